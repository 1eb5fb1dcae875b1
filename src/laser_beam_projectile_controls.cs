/*
 * Drives one pooled laser shot from firing to removal. FixedUpdate pushes the body with a fixed
 * force, picked from the facing flags and trajectoryAngle, until the first collision.
 * OnCollisionEnter2D then stops propulsion, freezes rotation and gravity, records the impact side
 * and point, and sends damage to the hero at most once per shot. Update counts down the lifetime,
 * ends shots that fly too far or stall, plays the impact animation, and parks the object at
 * cacheArea before deactivating it. Nothing in this class sets activated or recycle to true, or
 * chooses the facing flags, trajectoryAngle or cloneOrigin; these are inputs.
 */
using UnityEngine;

[System.Serializable]
public class laser_beam_projectile_controls : MonoBehaviour 
{
	/// <summary>
	/// Frame time used by every timer here; it starts at 0.02 in Start and is refreshed from
	/// Time.deltaTime at the top of each Update.
	/// </summary>
	[HideInInspector] public float cachedDeltaTime;
	
	[HideInInspector] public Animator anim;
	[HideInInspector] public SpriteRenderer spriteRenderer;
	
	[HideInInspector] public string cloneOrigin;
	
	[HideInInspector] public bool originObjFacingRight;
	[HideInInspector] public bool originObjFacingLeft;
	
	[HideInInspector] public float GM_TimeSinceLevelLoad;
	
	[HideInInspector] public bool activated;
	
	[HideInInspector] public Transform projectile;
	[HideInInspector] public Rigidbody2D rbody;
	
	[HideInInspector] public GameSetup gameSetupControls;

	[HideInInspector] public GameObject heroObj;
	[HideInInspector] public Transform hero;

	[HideInInspector] public float defaultGravityScale;
	
	[HideInInspector] public CircleCollider2D projectileColl;
	
	[HideInInspector] public bool damageApplied;
	
	[HideInInspector] public float timeToLive;
	[HideInInspector] public float defaultTimeToLive;
	[HideInInspector] public float checkTime;

	[HideInInspector] public int damage;
	
	[HideInInspector] public bool heroDamageApplied;
	
	/// <summary>
	/// 0 while flying; 1 or 2 after a hit, chosen in OnCollisionEnter2D from originObjFacingRight.
	/// With 1, Update snaps the shot just left of the impact x; with 2, just right of it.
	/// </summary>
	[HideInInspector] public int impactStatus;
	
	[HideInInspector] public Vector3 pointOfImpact;
	[HideInInspector] public float impactRadius;
	[HideInInspector] public float impactOffset;
	
	[HideInInspector] public bool impactMade;
	
	[HideInInspector] public float timeSinceImpact;
	[HideInInspector] public float timeOfImpactAnimation;
	[HideInInspector] public float speedDecreaseMultiplier;
	
	[HideInInspector] public bool recycle;
	[HideInInspector] public int x;
	/// <summary>
	/// 0 until the first qualifying collision, then 1. FixedUpdate adds force only while it is 0,
	/// and the recycle step puts it back to 0.
	/// </summary>
	[HideInInspector] public int propulsionIndex;
	[HideInInspector] public int directionOfForce;
	
	/// <summary>
	/// Only the eleven values from -90 to -150, in steps of 6, produce a push in FixedUpdate; any
	/// other value leaves the shot with no added force.
	/// </summary>
	[HideInInspector] public int trajectoryAngle;
	
	[HideInInspector] public bool heroWithinImpactRadius;
	
	/// <summary>
	/// Parking position (10, -10, 0); every removal path moves the shot here before deactivating
	/// it.
	/// </summary>
	[HideInInspector] public Vector3 cacheArea;
	
	[HideInInspector] public Vector3 projectileOrigin;
	
	[HideInInspector] public float distanceTraveled;
	[HideInInspector] public float minDistance;
	[HideInInspector] public float maxDistance;
	
	[HideInInspector] public bool animate;
	[HideInInspector] public bool traveling;
	
	[HideInInspector] public Color transparent;
	[HideInInspector] public Color opaque;
	
	
	/// <summary>
	/// Caches components and sets tuning values. The hero lookup runs only if GameSetup has not
	/// flagged the hero as dead, so hero and heroObj stay null otherwise; OnCollisionEnter2D checks
	/// the same GM_HeroDied flag before using them.
	/// </summary>
	void Start()
	{
		cachedDeltaTime = 0.02f;
		
		anim = GetComponent(typeof (Animator)) as Animator;
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
		
		GM_TimeSinceLevelLoad = 0;
		
		projectile = GetComponent(typeof (Transform)) as Transform;
		rbody = GetComponent(typeof (Rigidbody2D)) as Rigidbody2D;
		
	    gameSetupControls = GameObject.Find ("_GM").GetComponent(typeof (GameSetup)) as GameSetup;
		
		if (gameSetupControls.GM_HeroDied == false)
		{
		    heroObj = GameObject.Find ("hero_lucas");
		    hero = heroObj.GetComponent(typeof (Transform)) as Transform;
		}
		
		defaultGravityScale = rbody.gravityScale;
	    
		timeToLive = 7f;
		defaultTimeToLive = timeToLive;
		// checkTime is 5.5, so once 1.5 s of the 7 s lifetime have passed, Update starts testing
		// whether the shot has moved at least minDistance.
		checkTime = defaultTimeToLive - 1.5f;
		
		damage = 30;
		
		heroDamageApplied = false;
		
		// for impact:
		speedDecreaseMultiplier = 0.8f;
		impactRadius = 1.7f;
		impactOffset = 0.1f;
		timeSinceImpact = 0;
		timeOfImpactAnimation = 0.5f;
		
		cacheArea = new Vector3 (10, -10, 0);
		// projectileOrigin starts at the parking spot, so distanceTraveled is measured from there
		// unless projectileOrigin is changed before firing.
		projectileOrigin = cacheArea;
		distanceTraveled = 0;
		
		minDistance = 2.0f;
		maxDistance = 175.0f;
		
		animate = true;
		
		projectileColl = GetComponent(typeof (CircleCollider2D)) as CircleCollider2D;
		
		transparent = new Color (1, 1, 1, 0);
		opaque = new Color (1, 1, 1, 1);
		
		(GetComponent(typeof (TrailRenderer)) as TrailRenderer).sortingLayerName = "hero";
		(GetComponent(typeof (TrailRenderer)) as TrailRenderer).sortingOrder = 11;
	}
	
	
	/// <summary>
	/// Runs the recycle reset first, so a shot flagged for reuse starts its next activation clean.
	/// Then, only while activated, it handles lifetime, the range checks, the start-of-travel
	/// animation and the two impact sequences.
	/// </summary>
	void Update() 
	{
		cachedDeltaTime = Time.deltaTime;
	
		
		// Restores every per-shot value that firing or a hit changes: the collider, gravity, free
		// rotation, lifetime, impact and damage flags, and propulsionIndex. recycle clears itself
		// at the end, so this runs once per reuse.
		if (recycle == true)
		{
			projectileColl.enabled = true;
			
			int zRot = 0;
			Quaternion r = projectile.rotation;
			r.z = zRot;
			projectile.rotation = r;
			
			timeToLive = defaultTimeToLive;
			
			heroDamageApplied = false;
			
			rbody.gravityScale = defaultGravityScale;
			rbody.fixedAngle = false;
			
			// impact details:
			impactStatus = 0;
			
			impactMade = false;
			timeSinceImpact = 0;
			
			damageApplied = false;
			
			x = 0; // shared reset
			propulsionIndex = 0; // individual reset
			
			heroWithinImpactRadius = false; // individual reset
			
			animate = true; // reset
			
			recycle = false; // reset
		}
		
		
		if (activated == true) // this is the main activation block
		{	
			// When the object or its animator is inactive, animate goes false and blocks both the
			// travel start and the impact snap below. impactMade then stays false and
			// timeSinceImpact never advances, so the shot ends only through timeToLive.
			if (gameObject.activeSelf == false || anim.enabled == false)
			animate = false;
				
			GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
			
			timeToLive -= cachedDeltaTime;
			
			distanceTraveled = Vector3.Distance (projectileOrigin, projectile.position);
			
			// Ends the shot early when it is more than 175 units from projectileOrigin, or when it
			// is still within 2 units after 1.5 s. For example, at timeToLive 5.4 (below 5.5) with
			// a distance of 1.2 (below 2), timeToLive is forced to -0.1 and the block below
			// removes the shot this frame.
			if (distanceTraveled > maxDistance		||
				(timeToLive < checkTime && distanceTraveled < minDistance) )
			timeToLive = -0.1f;
	
			// Removal does not return. The rest of this block still runs this frame, but with
			// animate now false the travel start and the impact snap are skipped.
			if (timeToLive < 0)
			{
				projectile.position = cacheArea;
				activated = false;
				traveling = false;
				impactMade = false;
				
				animate = false;
				
				gameObject.SetActive (false);
			}
		
			// timeSinceImpact advances only after the impact snap below has set impactMade, so the
			// 0.5 s explosion window counts from the frame after the snap.
			if (impactMade == true)
				timeSinceImpact += cachedDeltaTime;
			
			
			// start traveling
			if (impactMade == false && traveling == false && animate == true)
			{
				spriteRenderer.color = transparent;
				anim.SetBool ("pulsate", true);
				traveling = true;
			}
				
			
			// The collider is turned off as soon as a hit is recorded, so no further contacts
			// reach OnCollisionEnter2D; the recycle step turns it back on.
			if (impactStatus == 1 || impactStatus == 2)
			projectileColl.enabled = false;
				
				
			// projectile impacted on left side of object
			if (impactStatus == 1)
			{
				// Snaps the shot impactOffset (0.1) left of the recorded impact x, keeping y and
				// z, and makes the sprite opaque for the impact animation. impactMade limits this
				// to one run.
				if (impactMade == false && animate == true)
				{
					projectile.position = new Vector3 (pointOfImpact.x - impactOffset, 
				                                        projectile.position.y, 
				                                        projectile.position.z);
					
					int zRot = 0;
					Quaternion r = projectile.rotation;
					r.z = zRot;
					projectile.rotation = r;	
					
					spriteRenderer.color = opaque;
					
					anim.SetBool ("impact_left_side", true);
	
					impactMade = true; // stops multiple collisions
				}
					
				// give time for explosion animation during impact sequence
				if (timeSinceImpact > timeOfImpactAnimation)
				{
					projectile.position = cacheArea;
					activated = false;
					traveling = false;
					impactMade = false;
					animate = false;
	
					gameObject.SetActive (false);
				}
			}
				
			// projectile impacted on right side of object
			if (impactStatus == 2)
			{
				// Mirror of the left-side case, snapping 0.1 to the right of the impact x.
				if (impactMade == false && animate == true)
				{
					projectile.position = new Vector3 (pointOfImpact.x + impactOffset, 
				                                        projectile.position.y, 
				                                        projectile.position.z);
					
					int zRot = 0;
					Quaternion r = projectile.rotation;
					r.z = zRot;
					projectile.rotation = r;
					
					spriteRenderer.color = opaque;
					
					anim.SetBool ("impact_right_side", true);
					
					impactMade = true; // stops multiple collisions
				}
					
				// give time for explosion animation during impact sequence
				if (timeSinceImpact > timeOfImpactAnimation)
				{
					projectile.position = cacheArea;
					activated = false;
					traveling = false;
					impactMade = false;
					animate = false;
					
					gameObject.SetActive (false);
				}
			}

		}
	}
	
	


	/// <summary>
	/// AddForce runs on every physics step while the shot is activated, not impacted, and
	/// propulsionIndex is 0. The push therefore keeps accumulating, with the default
	/// ForceMode2D.Force, until the first qualifying collision; it is not a single impulse. The
	/// left-facing table is the right-facing one with x negated: -90 gives (9000, 0) facing right
	/// and (-9000, 0) facing left.
	/// </summary>
	void FixedUpdate()
	{
		// propel projectile depending on which way originObject (eyeball monster) is facing and the trajectoryAngle
		if (activated == true)
		{
		    if (impactMade == false && propulsionIndex == 0)
		    {
		        // Only originObjFacingLeft picks the direction. Any other state, including both
		        // flags false, pushes right, yet OnCollisionEnter2D would then record impactStatus
		        // 2 because it reads originObjFacingRight.
		        if (originObjFacingLeft == true)
		        {
		            if (trajectoryAngle == -90) // straight forward
						rbody.AddForce (new Vector2 (-9000, 0));
					
		            else
		            if (trajectoryAngle == -96)
						rbody.AddForce (new Vector2 (-8000, -830));
										
		            else
		            if (trajectoryAngle == -102)
						rbody.AddForce (new Vector2 (-7500, -1580));
					
		            else
		            if (trajectoryAngle == -108)
						rbody.AddForce (new Vector2 (-7000, -2290));
					
		            else
		            if (trajectoryAngle == -114)
						rbody.AddForce (new Vector2 (-6500, -2935));
					
		            else
		            if (trajectoryAngle == -120)
						rbody.AddForce (new Vector2 (-6000, -3490));
					
		            else
		            if (trajectoryAngle == -126)
						rbody.AddForce (new Vector2 (-6000, -4375));
					
		            else
		            if (trajectoryAngle == -132)
						rbody.AddForce (new Vector2 (-5500, -4930));
					
		            else
		            if (trajectoryAngle == -138)
						rbody.AddForce (new Vector2 (-5000, -5500));
					
		            else
		            if (trajectoryAngle == -144)
						rbody.AddForce (new Vector2 (-4500, -6125));
					
		            else
		            if (trajectoryAngle == -150)
						rbody.AddForce (new Vector2 (-4000, -6900));
					

		        }
		        else
		        {
		            if (trajectoryAngle == -90) // straight forward
		                rbody.AddForce (new Vector2 (9000, 0));
		                
		            else
		            if (trajectoryAngle == -96)
		                rbody.AddForce (new Vector2 (8000, -830)); 
		                
		            else
		            if (trajectoryAngle == -102)
		                rbody.AddForce (new Vector2 (7500, -1580)); 
		                
		            else
		            if (trajectoryAngle == -108)
		                rbody.AddForce (new Vector2 (7000, -2290)); 
		                
		            else
		            if (trajectoryAngle == -114)
		                rbody.AddForce (new Vector2 (6500, -2935)); 
		                
		            else
		            if (trajectoryAngle == -120)
		                rbody.AddForce (new Vector2 (6000, -3490)); 
		                
		            else
		            if (trajectoryAngle == -126)
		                rbody.AddForce (new Vector2 (6000, -4375)); 
		                
		            else
		            if (trajectoryAngle == -132)
		                rbody.AddForce (new Vector2 (5500, -4930)); 
		                
		            else
		            if (trajectoryAngle == -138)
		                rbody.AddForce (new Vector2 (5000, -5500)); 
		                
		            else
		            if (trajectoryAngle == -144)
		                rbody.AddForce (new Vector2 (4500, -6125)); 
		                
		            else
		            if (trajectoryAngle == -150)
		                rbody.AddForce (new Vector2 (4000, -6900));
		               
		        }
		    }
		}
	}
	
	
	// collision detect and damage dealt to hero
	void OnCollisionEnter2D (Collision2D coll)
	{
		// Runs only on the first collision of a shot with anything other than the object named
		// cloneOrigin; propulsionIndex is set to 1 at the end so later contacts skip it.
		if (propulsionIndex == 0 && coll.gameObject.name != cloneOrigin)
		{
		    // Freezes rotation and switches off gravity so the shot stays where it hit while
		    // Update plays the impact animation.
		    rbody.fixedAngle = true;
		    rbody.gravityScale = 0;
		    
			if (coll.gameObject.name != cloneOrigin)
			{
				// The impact side comes from the firer's facing, not from the contact: facing
				// right gives 1, anything else gives 2.
				if (originObjFacingRight == true)
					impactStatus = 1;
				else
					impactStatus = 2;
			}
				
			if (impactStatus == 1 || impactStatus == 2)
			{
				// pointOfImpact is the shot's position on the collision frame. The hero counts as
				// caught in the blast when within impactRadius (1.7) of it; for example, a hero
				// 1.5 units away sets heroWithinImpactRadius.
				pointOfImpact = projectile.position;
				
				if (gameSetupControls.GM_HeroDied == false && 
					Vector3.Distance (hero.position, pointOfImpact) < impactRadius)
				heroWithinImpactRadius = true;
			}
			
			if (originObjFacingRight == true)
			directionOfForce = 1;
			else
			directionOfForce = 2;
			
			propulsionIndex = 1; // stop collisions causing this section to re-run unnecessarily
		}
		
		
		// Damage is sent at most once per shot. It fires on contact with a hero-tagged object, or
		// on any contact once heroWithinImpactRadius is set, including the collision that just set
		// it. damageApplied is set even when the hero checks fail, so later contacts do not retry.
		if (damageApplied == false)
		{
			if (coll.gameObject.CompareTag("hero") || heroWithinImpactRadius == true)
			{
				// ApplyDamage is sent by name with damage (30) as its argument; SendMessage logs
				// an error if nothing on heroObj receives it.
				if (gameSetupControls.GM_HeroDied == false && heroObj.activeSelf == true) // this ensures preventing damage within certain conditions
				heroObj.SendMessage ("ApplyDamage", damage);
				
				damageApplied = true;
			}
		}
		
	}
}
