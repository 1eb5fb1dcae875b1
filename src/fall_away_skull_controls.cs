using UnityEngine;
using System;

[Serializable]
public class fall_away_skull_controls : MonoBehaviour
{
	[HideInInspector]
	public CircleCollider2D activator;
	
	[HideInInspector]
	public float cachedDeltaTime;
	
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	[HideInInspector]
	public Animator anim;
	
	[HideInInspector]
	public bool animate;
	
	[HideInInspector]
	public Transform platform;

	[HideInInspector]
	public Collider2D other;

	[HideInInspector]
	public bool heroActivatedPlatform; //when true the platform will begin falling all by itself

	[HideInInspector]
	public float timeSinceActivated; //the amount of time since the player first touched this platform this life

	[HideInInspector]
	public float timeToLive; //the total amount of time this platform will exist before falling away

	[HideInInspector]
	public float fallingSpeed; //the speed at which it will fall away

	[HideInInspector]
	public float maxFallingSpeed; //the max speed at falling speed will reach

	[HideInInspector]
	public float rateOfIncrease;  //the amount by which falling speed is multiplied to gradually get faster

	[HideInInspector]
	public float maxTranslationSpeed; //twice the starting fallingSpeed

	[HideInInspector]
	public Transform heroTransform; //this will be used to translate the hero if he is within the parameters

	[HideInInspector]
	public float timeSincePullingHero; //the amount of time for which the hero will be 'pulled'

	[HideInInspector]
	public bool pullEnabled; //indicates whether the hero is caught in the 'pull' or not

	[HideInInspector]
	public bool pullHero; //enables or disables the pull on hero when he makes a jump _from_ the platform

	[HideInInspector]
	public float timeToPullHero; //the total amount of time for which the hero will be dragged down

	[HideInInspector]
	public bool heroPulled; //enables the pull to be initiated the moment the platform starts dropping away

	[HideInInspector]
	public KeyCode jump; //in case the player ever wants to change which key makes the hero jump.  In this game it will be [spacebar]

	[HideInInspector]
	public Vector3 down; //a vector with the direction to send the platform falling

	[HideInInspector]
	public bool fallAway; //enables the platform to fall away 

	[HideInInspector]
	public Color activatedColor; //this is the color the platform will be once the hero lands on it and it prepares to fall away

	[HideInInspector]
	public float startingYPos; //the y coordinate at which the platform begins its journy toward oblivion
	
	[HideInInspector]
	public float pointOfOblivion; //the y coordinate which the platform must reach to be deactivated and never respawn

	[HideInInspector]
	public bool deactivated; //indicates that the platform can no longer be encountered by the player

	[HideInInspector]
	public float tenth;

	// Use this for initialization
	void Start ()
	{
		activator = (CircleCollider2D)(GetComponent(typeof(CircleCollider2D)));
		cachedDeltaTime = 0.02f; //fixedDeltaTime
		spriteRenderer = renderer as SpriteRenderer;
		anim = (Animator)(GetComponent(typeof(Animator)));
		animate = true;
		platform = (Transform)(GetComponent(typeof(Transform)));
		timeSinceActivated = 0;
		timeToLive = 1.1f;
		fallingSpeed = 3.5f;
		// The speed caps at 17.5 and rises by 9 per second, so it reaches the cap about 1.56 s
		// after falling starts.
		maxFallingSpeed = fallingSpeed * 5;
		rateOfIncrease = 9.0f;
		maxTranslationSpeed = fallingSpeed * 2.0f;
		down = new Vector3(0, -1, 0);
		// The Vector4 converts implicitly to a Color: mostly red and fully opaque.
		activatedColor = new Vector4(0.95f, 0.05f, 0.08f, 1.0f);
		
		if(GameObject.Find("hero_lucas") != null)
		{
			heroTransform = 
				(Transform)GameObject.Find("hero_lucas").GetComponent(typeof(Transform));			
		}
		
		startingYPos = platform.position.y;
		// The platform is deactivated for good once it is 25 units below its start.
		pointOfOblivion = startingYPos - 25;
		timeSincePullingHero = 0;
		pullEnabled = true;
		timeToPullHero = 0.2f;
		jump = KeyCode.Space;
		tenth = 0.1f;
	}

	void Update ()
	{
		if(deactivated == false)
		{
			cachedDeltaTime = Time.deltaTime;
		
			if(heroActivatedPlatform == true)
			{
				timeSinceActivated += cachedDeltaTime;
				
				if(pullEnabled == true)
				{
					// Jump only counts after 0.1 s, so holding the key on landing does not cancel
					// the pull.
					if(timeSinceActivated > tenth)
					{
						if(Input.GetKey(jump))
						{
							pullHero = false;
							pullEnabled = false;
						}
					}
				}
			
				if(fallAway == false)
				{
					// timeToLive counts down 1.1 s from activation, then the platform falls.
					timeToLive -= cachedDeltaTime;
			
					if(heroPulled == false)
					{
						//set fallAway to true and, unless the hero has jumped off,
						//start pulling him down with the platform
						
						if(timeToLive < 0.0f)
						{
							fallAway = true;

							// The hero is dragged only if he has not jumped during the countdown.
							if(pullEnabled == true)
							{							
								pullHero = true;							
							}

							timeSincePullingHero += cachedDeltaTime;
							
							if(animate == true)
							{
								anim.SetBool("shake", false);
							}
							
							heroPulled = true;							
						}
					}
				}
				
				//move the platform down at increasing speed until it reaches a specific
				//point and, for a short time, also move the hero down at the same speed
				if(fallAway == true)
				{
				
					// Disabling the object stops its Update, and deactivated guards the rest of
					// this pass.
					if(platform.position.y < pointOfOblivion)
					{
						deactivated = true;
						gameObject.SetActive(false);
					}
				
				
					if(fallingSpeed < maxFallingSpeed)
					{
						fallingSpeed += rateOfIncrease * cachedDeltaTime;
					}

					platform.Translate((down * fallingSpeed * cachedDeltaTime), 
						Space.World);

					// The hero moves down with the platform at the same speed for 0.2 s, unless he
					// has jumped clear.
					if(pullHero == true && heroTransform != null && 
						timeSincePullingHero < timeToPullHero)
					{
						timeSincePullingHero += cachedDeltaTime;
						heroTransform.Translate((down * fallingSpeed * 
							cachedDeltaTime), Space.World);								
					}
					else
					{
						pullHero = false;
					}	
				}
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if(heroActivatedPlatform == false)
		{
			if(other.gameObject.CompareTag("hero"))
			{
				spriteRenderer.color = activatedColor;

				if(animate == true)
				{
					anim.SetBool("shake", true);
				}

				heroActivatedPlatform = true;
				// The activator is disabled so the trigger fires only once per platform.
				activator.enabled = false;
			}
		}
	}
}
