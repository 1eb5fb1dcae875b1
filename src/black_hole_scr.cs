/*
 * Pulls the hero toward this object every frame from Start until the hero touches its trigger,
 * then runs a closing sequence. Update moves the hero in world space along a direction picked per
 * axis by comparing positions. That motion is scaled by a pull speed that ramps slowly for 2.5 s
 * and fast after, and by a multiplier cycled from 15 random values made in Start. OnTriggerEnter2D
 * stops the pull, swaps sounds, sets the close animation and starts a timer. Update ends that
 * timer after 0.8 s by making the sprite transparent and turning off the camera's horizontal
 * movement.
 */
using System;
using UnityEngine;

[System.Serializable]
public class black_hole_scr : MonoBehaviour
{
	[HideInInspector] public float cachedDeltaTime;

	[HideInInspector] public SpriteRenderer spriteRenderer;

	[HideInInspector] public Animator anim;
		
	
	[HideInInspector] public GameObject hero;
	[HideInInspector] public Transform heroTransform;
	[HideInInspector] public Rigidbody2D heroRbody;
	[HideInInspector] public hero_lucas_scr heroControls;
	
	[HideInInspector] public bool heroEnteringBlackHole;
	[HideInInspector] public float timeSinceHeroEntrance;
	[HideInInspector] public float entryTime;
	
	[HideInInspector] public bool applyGravitationalPull;
	[HideInInspector] public bool initialEffectsApplied;
	[HideInInspector] public Transform blackHole;
	[HideInInspector] public float horizontalDirection;
	[HideInInspector] public float verticalDirection;
	[HideInInspector] public float forward;
	[HideInInspector] public float backwards; 
	[HideInInspector] public float up;
	[HideInInspector] public float down;
	
	[HideInInspector] public float fluctuator;
	[HideInInspector] public float pullSpeed;
	[HideInInspector] public float smallPullChangeRate;
	[HideInInspector] public float fullPullChangeRate;
	
	[HideInInspector] public bool heroLeftOfBlackHole;
	[HideInInspector] public bool heroRightOfBlackHole; 
	[HideInInspector] public bool heroAboveBlackHole;
	[HideInInspector] public bool heroBelowBlackHole;
	
	[HideInInspector] public float blackHolePosX;
	[HideInInspector] public float blackHolePosY;
	[HideInInspector] public float heroTransformPosX;
	[HideInInspector] public float heroTransformPosY;
    
	[HideInInspector] public int numOfFluctuators;
	[HideInInspector] public int fluctuatorsIndex;
	/// <summary>
	/// Update reads one value per pulling frame and wraps to index 0 after the last, so the pull
	/// jitters in a repeating 15-frame pattern.
	/// </summary>
	private float[] fluctuators = new float[15];
	[HideInInspector] public float timeSinceApplyingGravPull;
	[HideInInspector] public float waitTime;
	
	[HideInInspector] public AudioSource blackHoleSuck;
	[HideInInspector] public AudioSource blackHoleClose;
	

	
	
	
	
	
	// Use this for initialization
	public virtual void  Start (){
		cachedDeltaTime = 0.02f;
		Component rendererObj = this.renderer;
		spriteRenderer = rendererObj  as SpriteRenderer ;
		hero = GameObject.Find("hero_lucas");
		heroTransform = (Transform) hero.GetComponent(typeof(Transform));
		heroControls = (hero_lucas_scr) hero.GetComponent(typeof(hero_lucas_scr));
		timeSinceHeroEntrance = 0;
		entryTime = 0.8f;
		heroRbody = (Rigidbody2D) hero.GetComponent(typeof(Rigidbody2D));
		
		applyGravitationalPull = true;
		blackHole = (Transform) this.GetComponent(typeof(Transform));
		horizontalDirection = 0;
		verticalDirection = 0;
		forward = 1.0f;
		backwards = -1.0f;
		up = 0.4f; down = -0.4f;
		numOfFluctuators = 15;
		fluctuatorsIndex = 0;
		int _local_fluctuatorsIndex = 0;
		
		while (_local_fluctuatorsIndex < numOfFluctuators) 
		{
		// Each entry is a random value in [1.1, 2.9] rounded to two decimals: 2.3456 becomes
		// 234.56, rounds to 235 and ends as 2.35.
		fluctuators[_local_fluctuatorsIndex] = Mathf.Round(UnityEngine.Random.Range(1.1f, 2.9f) * 100) / 100;
		_local_fluctuatorsIndex += 1;
		}
		
		
		fluctuatorsIndex = 0;
		
		fluctuator = fluctuators[numOfFluctuators - 1];
		pullSpeed = 0;
		smallPullChangeRate = 0.05f;
		fullPullChangeRate = 1.1f;
		
		heroLeftOfBlackHole = true;
		
		blackHolePosX = 0;
		blackHolePosY = 0;
		heroTransformPosX = 0;
		heroTransformPosY = 0;
		
		timeSinceApplyingGravPull = 0;
		waitTime = 2.5f;
		
		blackHoleSuck = GameObject.Find("black_hole_suck").GetComponent(typeof(AudioSource)) as AudioSource;
		blackHoleClose = GameObject.Find("black_hole_close").GetComponent(typeof(AudioSource)) as AudioSource;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		cachedDeltaTime = Time.deltaTime;
		
		if (heroEnteringBlackHole)
		{
			timeSinceHeroEntrance += cachedDeltaTime;
			
			// Nothing changes for the first 0.8 s; after that the steps below run once, because
			// the flag is cleared.
			if (timeSinceHeroEntrance <= entryTime)
			{
			
			}
			else
			{
			Color spriteColor = spriteRenderer.color;
			spriteColor.a = 0;
			spriteRenderer.color = spriteColor;
			heroEnteringBlackHole = false;
			main_camera_controls mainCameraControls = (main_camera_controls) GameObject.Find("MainCamera").GetComponent(typeof(main_camera_controls));
			mainCameraControls.horizontalMovementEnabled = false;
			}
		}
		
		if (applyGravitationalPull)
		{
			timeSinceApplyingGravPull += cachedDeltaTime;
			
			// Gravity scale becomes 5 on the first pulling frame only.
			if (!initialEffectsApplied)
			{
			heroRbody.gravityScale = 5;
			initialEffectsApplied = true;
			}
			
			blackHolePosX = blackHole.position.x;
			blackHolePosY = blackHole.position.y;
			
			// If the hero was destroyed, the Unity null check fails and the last recorded position
			// is reused, which keeps the direction fixed.
			if (heroTransform)
			{
			heroTransformPosX = heroTransform.position.x;
	  		heroTransformPosY = heroTransform.position.y;
			}
			
			
			// Equal x counts as right of the hole, giving -1. The vertical pull is ±0.4 against ±1
			// horizontally, and heroAboveBlackHole is true when the hole's y exceeds the hero's.
			if (blackHolePosX > heroTransformPosX)
			{
			heroLeftOfBlackHole = true;
			horizontalDirection = forward;
			}
			else
			{
			heroLeftOfBlackHole = false;
			horizontalDirection = backwards;
			}
	  
	  		if (blackHolePosY > heroTransformPosY)
			{
			heroAboveBlackHole = true;
			verticalDirection = up;
			}
			else
			{
			heroAboveBlackHole = false;
			verticalDirection = down;
			}
			
			
	  		fluctuator = fluctuators[fluctuatorsIndex];
	  		fluctuatorsIndex += 1;
	  		
			if (fluctuatorsIndex == numOfFluctuators) 
			{
			fluctuatorsIndex = 0;
			}
	  
	  
		
			// At 0.05 per second for 2.5 s the speed reaches about 0.125; at 1.1 per second after
			// that it is about 1.225 a second later.
			if (timeSinceApplyingGravPull <= waitTime)
			{
		    pullSpeed += smallPullChangeRate * cachedDeltaTime;
			}
			else
			{
			pullSpeed += fullPullChangeRate * cachedDeltaTime;
			}
	
			if (heroTransform)
			{
			// With fluctuator 2.0, pullSpeed 1.0 and a 0.02 s frame, the hero moves 0.04 on x and
			// 0.016 on y that frame.
			heroTransform.Translate(new Vector3 (horizontalDirection * fluctuator, verticalDirection * fluctuator, 0) * pullSpeed * cachedDeltaTime,Space.World);
			}
		}
			
	
		
	}


	


	public virtual void  OnTriggerEnter2D ( Collider2D other  ){


		if (other.CompareTag("hero"))
		{
			if (!heroEnteringBlackHole)
			{
			// Disabling this box collider stops further entries, so the sequence runs once even
			// after Update clears heroEnteringBlackHole.
			BoxCollider2D boxColliders2D = (BoxCollider2D) this.GetComponent(typeof(BoxCollider2D));
			boxColliders2D.enabled = false;

			heroControls.heroEnteringBlackHole = true;

			blackHoleSuck.Stop();
			blackHoleClose.Play();
			
			anim.SetBool("close", true);
			
			applyGravitationalPull = false;
			heroEnteringBlackHole = true;
			}
		}	
		
		
	}


	public virtual void Main()
	{
		anim = (Animator) this.GetComponent(typeof(Animator));
	}

}
