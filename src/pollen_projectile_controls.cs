/*
 * Moves one pooled pollen shot along a straight line by translating it in code rather than by
 * physics forces, slowing it each frame, and handles its impact and removal. Update resets the
 * shot when recycle is set, counts down a lifetime that always runs, and translates the shot while
 * travelRight or travelLeft is set. On a recorded hit, Update disables the three colliders, snaps
 * the shot beside the impact point, and parks it at cacheArea once the impact effects time has
 * passed. OnCollisionEnter2D records the impact side from the travel flag, raises gravity, and
 * sends damage to the hero once per shot.
 */
using UnityEngine;

[System.Serializable]
public class pollen_projectile_controls : MonoBehaviour 
{
	[HideInInspector] public float cachedDeltaTime;
	
	[HideInInspector] public Animator anim;
	
	[HideInInspector] public string cloneOrigin;
	
	[HideInInspector] public string originObjDirection;
	
	[HideInInspector] public float GM_TimeSinceLevelLoad;
	
	[HideInInspector] public Rigidbody2D rbody;
	[HideInInspector] public Transform thisTransform;

	[HideInInspector] public float defaultGravityScale;
	
	/// <summary>
	/// Filled in Start from GetComponentsInChildren, which also returns this object's own
	/// colliders. The first three found become collider1 to collider3, so fewer than three makes
	/// Start throw.
	/// </summary>
	[HideInInspector] private CircleCollider2D[] circleColls = new CircleCollider2D[3];
	
	public CircleCollider2D collider1;
	public CircleCollider2D collider2;
	public CircleCollider2D collider3;
	
	[HideInInspector] public bool collidersDisabled;
	
	[HideInInspector] public float projectileSpeed;
	[HideInInspector] public float defaultProjectileSpeed;
	[HideInInspector] public float minProjSpeed;
	
	[HideInInspector] public int damage;
	
	[HideInInspector] public float timeToLive;
	[HideInInspector] public float startingTimeToLive;
	
	[HideInInspector] public GameObject hero;
	
	[HideInInspector] public bool heroDamageApplied;
	
	[HideInInspector] public int impactStatus;
	
	[HideInInspector] public Vector3 positionOfImpact;
		
	[HideInInspector] public float impactOffset;
	
	[HideInInspector] public bool impactMade;
	
	[HideInInspector] public float timeSinceImpact;
	/// <summary>
	/// Speed drops by 1.2 units per second while above minProjSpeed. From 14, it reaches 4.5 after
	/// about 7.9 s, close to the 8 s lifetime, and the last step can leave it slightly below 4.5.
	/// </summary>
	[HideInInspector] public float rateOfSpeedDecrease;
	[HideInInspector] public bool recycle;
	[HideInInspector] public int x;
	
	[HideInInspector] public Vector3 cacheArea;
	[HideInInspector] public Vector3 toTheRight;
	[HideInInspector] public Vector3 toTheLeft;
	[HideInInspector] public bool travelRight;
	[HideInInspector] public bool travelLeft;
	[HideInInspector] public bool projTraveling;
	[HideInInspector] public float timeOfImpactEffects;
	
	void Start()
	{
		cachedDeltaTime = 0.02f;
		
		anim = GetComponent(typeof (Animator)) as Animator;
		
		projectileSpeed = 14f;
		defaultProjectileSpeed = projectileSpeed;
		minProjSpeed = 4.5f;
		
		GM_TimeSinceLevelLoad = 0;
		
		rbody = GetComponent(typeof (Rigidbody2D)) as Rigidbody2D;
		thisTransform = GetComponent(typeof (Transform)) as Transform;
		defaultGravityScale = rbody.gravityScale;
		
		damage = 15;
		timeToLive = 8.0f;
		startingTimeToLive = timeToLive;
		
		hero = GameObject.Find ("hero_lucas");
		heroDamageApplied = false;
		
		// for impact
		rateOfSpeedDecrease = 1.20f;
		impactOffset = 0.5f;
		
		timeSinceImpact = 0;
		
		cacheArea = new Vector3 (10, 10, 0);
		toTheRight = new Vector3 (1, 0, 0);
		toTheLeft = new Vector3 (-1, 0, 0);
		
		timeOfImpactEffects = 1.0f;
		
		// allows us to disable all colliders once projectile has impacted
		circleColls = GetComponentsInChildren<CircleCollider2D>();
		
		collider1 = circleColls[0];
		collider2 = circleColls[1];
		collider3 = circleColls[2];
	}
	
	
	/// <summary>
	/// The lifetime countdown runs every frame the object is active, whether or not the shot is
	/// traveling. The recycle reset runs first, so a reused shot starts with full values.
	/// </summary>
	void Update() 
	{
		cachedDeltaTime = Time.deltaTime;
		
		GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
	
		// Re-enables the colliders and restores speed, lifetime, gravity, and the impact and
		// damage flags. The travel flags are not touched here; the removal paths clear them.
		if (recycle == true)
		{
			collider1.enabled = true;
			collider2.enabled = true;
			collider3.enabled = true;
			
			int zRot = 0;
			Quaternion r = thisTransform.rotation;
			r.z = zRot;
			thisTransform.rotation = r;
			
			collidersDisabled = false;
			
			projectileSpeed = defaultProjectileSpeed;
			timeToLive = startingTimeToLive;
			
			heroDamageApplied = false;
			
			rbody.gravityScale = defaultGravityScale;
		
			// impact details:
			impactStatus = 0;
			
			impactMade = false;
			timeSinceImpact = 0;
			
			x = 0;
			
			recycle = false;
		}
		
		timeToLive -= cachedDeltaTime;
		
		// Expiry parks and deactivates the shot but does not return, so the remaining steps still
		// run this frame.
		if (timeToLive < 0)
		{
			travelRight = false;
			travelLeft = false;
			projTraveling = false;

			thisTransform.position = cacheArea;

			gameObject.SetActive (false);
		}
		
		// travel to the right
		if (travelRight == true && impactMade == false)
		{	
			// Starts the travel animation once per flight, and only if the object and its animator
			// are active; projTraveling records that it has started.
			if (projTraveling == false && gameObject.activeSelf == true && anim.enabled == true)
			{
				anim.SetBool ("travel_right", true);
				projTraveling = true;	
			}
			
			if (projectileSpeed > minProjSpeed)
			projectileSpeed -= rateOfSpeedDecrease * cachedDeltaTime;
			
			// Translate uses the default Space.Self, so the shot's rotation affects the path. At
			// speed 14 and 0.02 s per frame, the shot moves 0.28 units. Movement stops once
			// impactMade is set.
			thisTransform.Translate (toTheRight * projectileSpeed * cachedDeltaTime);
		}
	
		// travel to the left
		if (travelLeft == true && impactMade == false)
		{	
			if (projTraveling == false && gameObject.activeSelf == true && anim.enabled == true)
			{
				anim.SetBool ("travel_left", true);
				projTraveling = true;	
			}
			
			if (projectileSpeed > minProjSpeed)
			projectileSpeed -= rateOfSpeedDecrease * cachedDeltaTime;
			
			thisTransform.Translate (toTheLeft * projectileSpeed * cachedDeltaTime);
		}

		if (collidersDisabled == false)
		{
			// All three colliders are disabled on the first Update after a hit is recorded, so
			// later contacts are no longer reported; collidersDisabled stops this from repeating.
			if (impactStatus == 1 || impactStatus == 2)
			{
				collider1.enabled = false;
				collider2.enabled = false;
				collider3.enabled = false;
				
				collidersDisabled = true;
			}
		}
		

		// projectile impacted on left side of object
		if (impactStatus == 1)
		{
			// impactStatus 1 comes from a hit while traveling right. The shot is snapped 0.5 to
			// the right of its position when the collision was reported, keeping y and z, and the
			// impact animation starts once.
			if (impactMade == false)
			{		
				thisTransform.position = new Vector3 (positionOfImpact.x + impactOffset, 
				                                      thisTransform.position.y, 
				                                      thisTransform.position.z);

				if (gameObject.activeSelf == true && anim.enabled == true)
				anim.SetBool ("impact_left_side", true);
				
				impactMade = true; // allows us to control the time the projectile will visibly remain after a collision
				
			}
			
			// timeSinceImpact is advanced at the end of Update, starting on the snap frame. At
			// 0.02 s per frame, the value first exceeds 1.0 about 51 frames after the snap, and
			// the shot is removed then.
			if (timeSinceImpact > timeOfImpactEffects)
			{				
				travelRight = false;
				
				projTraveling = false;
				
				thisTransform.position = cacheArea;
								
				gameObject.SetActive (false);
			}
		}
		
		// projectile impacted on right side of object
		if (impactStatus == 2)
		{
			// Mirror case for a hit while traveling left, snapping 0.5 to the left.
			if (impactMade == false)
			{	
				thisTransform.position = new Vector3 (positionOfImpact.x - impactOffset, 
				                                      thisTransform.position.y, 
				                                      thisTransform.position.z);
				if (gameObject.activeSelf == true && anim.enabled == true)
				anim.SetBool ("impact_right_side", true);
				
				impactMade = true; // allows us to control the time the projectile will visibly remain after a collision
			}
			
			if (timeSinceImpact > timeOfImpactEffects)
			{
				travelLeft = false;
				
				projTraveling = false;
				
				thisTransform.position = cacheArea;
				
				gameObject.SetActive (false);
			}	
		}
		
		if (impactMade == true)
			timeSinceImpact += cachedDeltaTime;
	

	}
	


	
	// collision detect and damage dealt to hero
	void OnCollisionEnter2D (Collision2D coll)
	{
		// Gravity goes to 5 on every contact, including one with the object named cloneOrigin,
		// before any check; the recycle step restores the default.
		rbody.gravityScale = 5;

		// this ensures that the red_beetle can't shoot itself while firing projectiles
		if (coll.gameObject.name != cloneOrigin && travelRight == true)
		{
			impactStatus = 1;
			positionOfImpact = thisTransform.position;
		}
		
		// If both travel flags are set, this check runs second, so impactStatus ends as 2.
		if (coll.gameObject.name != cloneOrigin && travelLeft == true)
		{
			impactStatus = 2;
			positionOfImpact = thisTransform.position;
		}
		
		// damage to hero
		if (coll.gameObject.CompareTag("hero") && heroDamageApplied == false && hero.activeSelf == true)
		{
			hero.SendMessage ("ApplyDamage", damage);
			heroDamageApplied = true;
		}	
	}
	
}
