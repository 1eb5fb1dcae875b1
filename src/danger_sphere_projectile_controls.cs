using UnityEngine;

[System.Serializable]
public class danger_sphere_projectile_controls : MonoBehaviour
{

//-----------------------
// timing variables
//-----------------------
	[HideInInspector]
	public float cachedDeltaTime;

	[HideInInspector]
	public Animator anim;
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	[HideInInspector]
	public Transform projectile;
	
	[HideInInspector]
	public string cloneOrigin;
	[HideInInspector]
	public bool originObjFacingRight;
	[HideInInspector]
	public bool originObjFacingLeft;

//master time variables
	
	[HideInInspector]
	public float GM_TimeSinceLevelLoad;
	
	[HideInInspector]
	public Rigidbody2D rbody;
	
	[HideInInspector]
	public float defaultGravityScale;

	[HideInInspector]
	public CircleCollider2D projectileColl;
	
	[HideInInspector]
	public float projectileSpeed;
	[HideInInspector]
	public float defaultProjectileSpeed;
	
	[HideInInspector]
	public float decreaseRate;

	[HideInInspector]
	public bool enemyDamageApplied;
	
	[HideInInspector]
	public float timeToLive;
	[HideInInspector]
	public float timeOut;
	
	[HideInInspector]
	public float startingTimeToLive;
	
	[HideInInspector]
	public float earlyStageOfTraj;

	[HideInInspector]
	public int damage;
	[HideInInspector]
	public bool heroDamageApplied;
	
	[HideInInspector]
	public int impactStatus;
	[HideInInspector]
	public Vector3 positionOfImpact;
	[HideInInspector]
	public float impactOffset;
	
	[HideInInspector]
	public bool isTraveling;
	
	[HideInInspector]
	public bool impactMade;
	[HideInInspector]
	public float timeSinceImpact;
	
	[HideInInspector]
	public float timeOfImpactAnimation;
	
	[HideInInspector]
	public float speedDecreaseMultiplier;
	
	[HideInInspector]
	public bool recycle;
	[HideInInspector]
	public int x;
	
	[HideInInspector]
	public int directionOfForce;
	
	[HideInInspector]
	public Vector3 cacheArea;
	[HideInInspector]
	public Vector3 toTheRight;
	[HideInInspector]
	public Vector3 toTheLeft;
	[HideInInspector]
	public Vector3 toTheRightDown;
	[HideInInspector]
	public Vector3 toTheLeftDown;
	
	[HideInInspector]
	public bool animate;
	/// <summary>
	/// Reused for every message, so a receiver that keeps the array sees later writes.
	/// </summary>
	[HideInInspector]
	private int[] msgParameters = new int[2];
	
	[HideInInspector]
	public GameObject otherObj;
	
	[HideInInspector]
	public bool wallObstructingProj;
	
	[HideInInspector]
	public AudioSource dangerSphereWallHit;
	
	//------------------------
	// start function
	//------------------------
	public void Start()
	{
		cachedDeltaTime = 0.02f;
		
		anim = (Animator)gameObject.GetComponent(typeof(Animator));	// Holds component of game object

		spriteRenderer = renderer as SpriteRenderer;
		
		projectile = (Transform)GetComponent(typeof(Transform));
		
		// Speed falls by decreaseRate 1.5 per second, so 14.5 reaches zero after about 9.7
		// seconds, past the 6.25 second life; speed never goes negative in practice.
		projectileSpeed = 14.5f;
		defaultProjectileSpeed = projectileSpeed;
		
		decreaseRate = 1.5f;
		GM_TimeSinceLevelLoad = 0;
		
		rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		
		defaultGravityScale = rbody.gravityScale;

		projectileColl = (CircleCollider2D)GetComponent(typeof(CircleCollider2D));
		
		timeToLive = 6.25f;
		timeOut = 0;
		
		startingTimeToLive = timeToLive;
		
		// 6.25 - 0.40 = 5.85, so the first 0.4 seconds move straight and later ones drift
		// downward.
		earlyStageOfTraj = startingTimeToLive - 0.40f;
		
		damage = 15;
		heroDamageApplied = false;

		speedDecreaseMultiplier = 0.99f;

		x = 0;
		
		impactOffset = 0.3f;
		timeSinceImpact = 0;
		
		timeOfImpactAnimation = 0.400f;
		
		cacheArea = new Vector3(10,10,0);
		toTheRight = new Vector3(1.000f,0.000f,0.000f);
		toTheLeft = new Vector3(-1.000f,0.000f,0.000f);
		
		toTheRightDown = new Vector3(1.000f,-0.030f,0.000f);
		// Downward slope of 0.03 per unit of x: at speed 14 this drops about 0.42 units per
		// second.
		toTheLeftDown = new Vector3(-1.000f,-0.030f,0.000f);
		
		dangerSphereWallHit = (AudioSource)GameObject.Find("danger_sphere_wall_hit").GetComponent(typeof(AudioSource));
	}
	
	//------------------------
	// update function
	//------------------------
	public void Update()
	{
		cachedDeltaTime = Time.deltaTime;

		// Resets per-shot state for a pooled sphere; facing flags and wallObstructingProj are left
		// to the caller.
		if (recycle == true)
		{
			projectileColl.enabled = true;								// re-enable collider after being switched off after a projectile has been fired previously
			timeToLive = startingTimeToLive;							// "time to live" time remaining until projectile destroys itself
			int rotAngz = 0;											// zero-out rotation on the z register
			Quaternion rotationVal = projectile.rotation;				// gets the (x, y, z) euler angles of the projectile object
			rotationVal.z = rotAngz;									// sets the z euler angle representation to 0 degrees
			projectile.rotation = rotationVal;
			projectileSpeed = defaultProjectileSpeed;
			heroDamageApplied = false;
			
			rbody.gravityScale = defaultGravityScale;
			rbody.fixedAngle = false;
			
			isTraveling = false;
			
			impactStatus = 0;
			impactMade = false;
			timeSinceImpact = 0;
			
			enemyDamageApplied = false;
			
			x = 0;
			
			recycle = false;
		}
		
		GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
		
		if (gameObject.activeSelf == true && anim.enabled == true)
		{
			animate = true;
		}
		else
		{
			animate = false;
		}
		
		//-------------------------------------
		// hits a wall and back-propels
		//-------------------------------------
		if (wallObstructingProj == true)
		{
			if (originObjFacingRight == true)
			{
				impactStatus = 1;
				positionOfImpact = projectile.position;
			}
			else if (originObjFacingLeft == true)
			{
				impactStatus = 2;
				positionOfImpact = projectile.position;
			}
			
			// Looks the hero up by name each time, so this throws if no object named hero_lucas
			// exists.
			GameObject.Find("hero_lucas").SendMessage("ApplyDamage",30);
			(GameObject.Find("hero_lucas").GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr).backFire = true;
			wallObstructingProj = false;
		}
		
		//------------------------------
		// countdown to live
		//------------------------------
		timeToLive -= cachedDeltaTime;
		
		// timeOut is 0, so the sphere is deactivated once its remaining life drops below zero.
		if (timeToLive < timeOut)
		{
			projectile.position = cacheArea;
			animate = false;

			gameObject.SetActive(false);
		}

		//-----------------------------------
		// originates from object
		//-----------------------------------
		if (originObjFacingRight == true && impactMade == false)
		{
			if (isTraveling == false && animate == true)
			{
				// turns on trajectory animation for the projectile
				anim.SetBool("travel_right",true);
				
				isTraveling = true;
			}
			
			projectileSpeed -= decreaseRate * cachedDeltaTime;

			if (timeToLive > earlyStageOfTraj)
			{
				projectile.Translate(toTheRight * projectileSpeed * cachedDeltaTime,Space.World); // game object speed is constant
			}
			else
			{
				projectile.Translate(toTheRightDown * projectileSpeed * cachedDeltaTime,Space.World); // causes slight drop as object slides across floor
			}
		}
		
		if (originObjFacingLeft == true && impactMade == false)
		{
			if (isTraveling == false && animate == true)
			{
				// turns on trajectory animation for the projectile
				anim.SetBool("travel_left",true);
				
				isTraveling = true;
			}
			
			projectileSpeed -= decreaseRate * cachedDeltaTime;

			if (timeToLive > earlyStageOfTraj)
			{
				projectile.Translate(toTheLeft * projectileSpeed * cachedDeltaTime,Space.World); // game object speed is constant
			}
			else
			{
				projectile.Translate(toTheLeftDown * projectileSpeed * cachedDeltaTime,Space.World);  // causes slight drop as object slides across floor
			}
		}

		//---------------------
		// impacts left side
		//---------------------
		if (impactStatus == 1)
		{
			Vector3 impactPositionLeft = projectile.position;
			impactPositionLeft.x = positionOfImpact.x + impactOffset;	// this setup animates the object to slide off just slightly farther away from its original position
			projectile.position = impactPositionLeft;					// this keeps the animation in the same position on the x,y plane as it was when it initially collided
			
			// animate must be true for the impact to be marked; otherwise impactMade stays false
			// and travel movement continues.
			if (impactMade == false && animate == true)
			{
				projectileColl.enabled = false;				// colliders are turned off so that the ground under the projectile (the reason for the change in the projectile's collision behavior) doesn't destroy the projectile

				anim.SetBool("impact_left_side",true);

				impactMade = true;
			}
			
			// With 0.4 seconds of impact animation the sphere is parked and deactivated roughly
			// that long after impact.
			if (timeSinceImpact > timeOfImpactAnimation)
			{
				projectile.position = cacheArea;
				animate = false;

				gameObject.SetActive(false);
			}
		}
		
		//-----------------------
		// impacts right side
		//-----------------------
		if (impactStatus == 2)
		{
			Vector3 impactPositionRight = projectile.position;
			impactPositionRight.x = positionOfImpact.x - impactOffset;	// this setup animates the object to slide off just slightly farther away from its original position
			projectile.position = impactPositionRight;					// this keeps the animation in the same position on the x,y plane as it was when it initially collided
			
			if (impactMade == false && animate == true)
			{
				projectileColl.enabled = false;			// colliders are turned off so that the ground under the projectile (the reason for the change in the projectile's collision behavior) doesn't destroy the projectile

				anim.SetBool("impact_right_side",true);

				impactMade = true;
			}
			
			if (timeSinceImpact > timeOfImpactAnimation)
			{
				projectile.position = cacheArea;
				animate = false;

				gameObject.SetActive(false);
			}
		}
		
		if (impactMade == true)
		{
			// timeSinceImpact is exactly 0 only on the first impact frame, so the sound plays once
			// per impact.
			if (spriteRenderer.isVisible && timeSinceImpact == 0)
			{
				// only plays sound if its visible - there is no need to hear the sound when its not visible
				dangerSphereWallHit.Play();
			}
			timeSinceImpact += cachedDeltaTime;
		}
	}

	//--------------------------
	// collision functions
	//--------------------------
	public void OnCollisionEnter2D(Collision2D coll)
	{
		otherObj = coll.gameObject;
		
		// Any non-hero contact, including the floor, counts as impact, which is why the collider
		// is disabled once the impact starts.
		if (!otherObj.CompareTag("hero"))
		{
			// this keeps the projectile from rotating as it slides across a surface
			rbody.fixedAngle = true;
			
			// Gravity is raised to 2.25 after contact; recycle restores the value from Start.
			rbody.gravityScale = 2.25f;

			damage = 15;

			// this determines if a projectile has collided with a wall 
			if (originObjFacingRight == true)
			{
				impactStatus = 1;										// on right side of wall collision
				positionOfImpact = projectile.position;					// allocate a fresh position value to the 'positionOfImpact' variable - otherwise, the position for the object will keep changing as the object keeps sliding
			}
			else if (originObjFacingLeft == true)
			{
				impactStatus = 2;										// on left side of wall impact
				positionOfImpact = projectile.position;					// allocate a fresh position value to the 'positionOfImpact' variable - otherwise, the position for the object will keep changing as the object keeps sliding
			}

			if (originObjFacingRight == true)
			{
				directionOfForce = 1; // right to left
			}
			else
			{
				directionOfForce = 2; // left to right
			}
			
			// Slot 0 is damage, slot 1 is direction: 1 for a right-facing shot, 2 otherwise.
			msgParameters[0] = damage;
			msgParameters[1] = directionOfForce;
			
			// send a message to the enemy object to apply an amount of damage; the other argument indicates the direction of the projectile's travel
			if (enemyDamageApplied == false && otherObj.CompareTag("enemy"))
			{
				// hit an enemy
				otherObj.SendMessage("ApplyDamage",msgParameters);
				enemyDamageApplied = true;
			}
		}
	}
}
