using UnityEngine;

[System.Serializable]
public class sb_projectile_controls : MonoBehaviour
{
	//---------------------
	// timing variables
	//---------------------
	[HideInInspector]
	public float cachedDeltaTime;

	[HideInInspector]
	public Animator anim;
	[HideInInspector]
	public SpriteRenderer spriteRenderer;

	[HideInInspector]
	public string cloneOrigin;
	
	[HideInInspector]
	public GameObject master_time;
	[HideInInspector]
	public master_time_scr masterTimeControls;
	[HideInInspector]
	public float GM_TimeSinceLevelLoad;
	
	[HideInInspector]
	public bool activated;
	
	[HideInInspector]
	public Transform projectile;
	[HideInInspector]
	public Rigidbody2D rbody;
	
	[HideInInspector]
	public GameSetup gameSetupControls;
	
	[HideInInspector]
	public GameObject heroObj;
	[HideInInspector]
	public Transform hero;
	[HideInInspector]
	public hero_lucas_scr heroControls;
	
	[HideInInspector]
	public float defaultGravityScale;
	
	[HideInInspector]
	public BoxCollider2D[] projectileColliders;
	[HideInInspector]
	public BoxCollider2D collider1;
	
	[HideInInspector]
	public bool damageApplied;
	
	[HideInInspector]
	public float timeToLive;
	[HideInInspector]
	public float defaultTimeToLive;
	
	[HideInInspector]
	public float expired;
	
	[HideInInspector]
	public float trajectoryCheckTime;
	
	[HideInInspector]
	public int damage;
	[HideInInspector]
	public bool heroDamageApplied;
	
	[HideInInspector]
	public Vector3 pointOfImpact;
	[HideInInspector]
	public float impactOffset;
	
	[HideInInspector]
	public bool impactMade;
	[HideInInspector]
	public float timeSinceImpact;
	
	[HideInInspector]
	public bool colliderDisabled;
	
	[HideInInspector]
	public bool isPulsating;
	[HideInInspector]
	
	public float timeOfImpactAnimation;
	
	[HideInInspector]
	public float speedDecreaseMultiplier;
	
	[HideInInspector]
	public bool recycle;
	[HideInInspector]
	public int x;
	
	[HideInInspector]
	public int propulsionIndex;
	
	[HideInInspector]
	public int directionOfForce;
	
	[HideInInspector]
	public int trajectoryAngle;
	
	[HideInInspector]
	public bool heroWithinImpactRadius;
	
	[HideInInspector]
	public Vector3 cacheArea;
	
	[HideInInspector]
	public Vector3 projectileOrigin;
	[HideInInspector]
	public float distanceTraveled;
	[HideInInspector]
	public float minDistance;
	[HideInInspector]
	public float maxDistance;
	
	[HideInInspector]
	public bool animate;
	
	[HideInInspector]
	public TrailRenderer projectileTrail;
	
	[HideInInspector]
	public float impactRadius;
	
	//------------------------
	// start function
	//------------------------
	public void Start()
	{
		// Placeholder until the first active frame replaces it with Time.deltaTime.
		cachedDeltaTime = 0.02f;
		
		anim = (Animator)gameObject.GetComponent(typeof(Animator));
		spriteRenderer = renderer as SpriteRenderer;

		master_time = GameObject.Find("master_time");
		masterTimeControls = (master_time_scr)master_time.GetComponent(typeof(master_time_scr));
		GM_TimeSinceLevelLoad = 0;
		
		projectile = (Transform)gameObject.GetComponent(typeof(Transform));
		rbody = (Rigidbody2D)gameObject.GetComponent(typeof(Rigidbody2D));
		
		gameSetupControls = (GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup));
		
		// Hero references are only looked up while the hero is alive, so hero and heroControls
		// stay null if the shot starts after a death.
		if (gameSetupControls.GM_HeroDied == false)
		{
			heroObj = GameObject.Find("hero_lucas");
			hero = (Transform)heroObj.GetComponent(typeof(Transform));
			heroControls = (hero_lucas_scr)heroObj.GetComponent(typeof(hero_lucas_scr));
		}
		
		defaultGravityScale = rbody.gravityScale;
		
		timeToLive = 5f;
		defaultTimeToLive = timeToLive;
		
		// Any value below zero works here; assigning it to timeToLive forces the expiry branch on
		// the same frame.
		expired = -0.1f;
		
		// With a 5 second life this is 3.5, so a shot still within 2 units of its origin after 1.5
		// seconds counts as stuck.
		trajectoryCheckTime = defaultTimeToLive - 1.5f;
		
		damage = 30;
		heroDamageApplied = false;
		
		speedDecreaseMultiplier = 0.8f;
		
		impactOffset = 0.1f;
		timeSinceImpact = 0;
		
		timeOfImpactAnimation = 0.25f;
		
		// this offscreen area on the x,y coordinate system is where I want to cache/position the recycled projectiles.
		cacheArea = new Vector3(10,-10,0);
		
		// Origin starts at the cache area; whatever activates the shot is expected to set the real
		// firing point, or distanceTraveled is measured from the cache area.
		projectileOrigin = cacheArea;
		distanceTraveled = 0;
		minDistance = 2.0f;
		maxDistance = 150f;
		
		animate = true;
		
		// projectile trail
		projectileTrail = (TrailRenderer)gameObject.GetComponent(typeof(TrailRenderer));
		projectileTrail.sortingLayerName = "sb_projectile";
		
		// impact radius around the point of bounce where, if the hero is within this radius, the hero will take damage also
		impactRadius = 2.25f;
		
		projectileColliders = gameObject.GetComponentsInChildren<BoxCollider2D>();
		// Only the first BoxCollider2D found is toggled on impact and recycle; any further
		// colliders stay enabled.
		collider1 = projectileColliders[0];
		
	}
	
	//------------------------
	// update function
	//------------------------
	public void Update ()
	{
		// Restores every per-shot flag to its Start value so a pooled shot behaves like a fresh
		// one; activation and the origin are left to the caller.
		if (recycle == true)
		{
			// re-enable collider after being turned off from an impact from a previous firing
			collider1.enabled = true;
			
			// zero-out rotation on the z register
			int rotAng = 0;
			Quaternion rotation = projectile.rotation; // gets the (x, y, z) euler angles of the projectile object
			// This writes the z component of the quaternion, not an euler angle; it only yields
			// zero rotation when the other components describe no tilt.
			rotation.z = rotAng; // sets the z euler angle representation to 0 degrees
			projectile.rotation = rotation;
			
			timeToLive = defaultTimeToLive;
			
			heroDamageApplied = false;
			
			rbody.gravityScale = defaultGravityScale;
			rbody.fixedAngle = false;
			
			impactMade = false;
			colliderDisabled = false;
			
			isPulsating = false;
			timeSinceImpact = 0;
			
			damageApplied = false;
			
			x = 0;
			propulsionIndex = 0;
			
			heroWithinImpactRadius = false;
			
			animate = true;
			
			recycle = false;
		}
		
		if (activated == true)
		{
			// Real frame time replaces the 0.02 placeholder only while the shot is active.
			cachedDeltaTime = Time.deltaTime;
			
			GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
			
			if (!gameObject || gameObject.activeSelf == false || anim.enabled == false)
			{
				animate = false;
			}
			
			timeToLive -= cachedDeltaTime;
			
			distanceTraveled = Vector3.Distance(projectileOrigin,projectile.position);

			// && binds tighter than ||, so this expires a shot that went past 150 units, or one
			// that is past the 1.5 second mark while still within 2 units of its origin.
			if (distanceTraveled > maxDistance || timeToLive < trajectoryCheckTime && distanceTraveled < minDistance)
			{
				timeToLive = expired;
			}
			
			// Expiry parks the shot in the cache area before deactivating so it never sits visible
			// at its last spot.
			if (timeToLive < 0)
			{
				projectile.position = cacheArea;
				activated = false;
				animate = false;

				gameObject.SetActive(false);
			}
			
			// isPulsating keeps SetBool from being called again every frame.
			if (impactMade == false && animate == true && isPulsating == false)
			{
				// skullboss projectile pulsates continuously as it travels
				anim.SetBool("pulsate",true);
				isPulsating = true;
			}
			
			if (impactMade == true)
			{
				timeSinceImpact += cachedDeltaTime;
				
				Vector3 impactPosition = projectile.position;
				// Holds the shot 0.1 units left of where it struck while the 0.25 second impact
				// animation plays; y is left free.
				impactPosition.x = pointOfImpact.x - impactOffset;
				projectile.position = impactPosition;
				
				if (colliderDisabled == false)
				{
					// colliders are turned off so that the ground under the projectile (the reason for the change in the projectile's collision behavior) doesn't destroy the projectile
					collider1.enabled = false;
					colliderDisabled = true;
				}
				
				// The trail is hidden here but recycle does not turn it back on.
				if (timeSinceImpact > timeOfImpactAnimation)
				{
					projectileTrail.renderer.enabled = false;
					projectile.position = cacheArea;
					
					activated = false;
					animate = false;

					gameObject.SetActive(false);
				}
			}
		}
	}

	//------------------------
	// fixed update function
	//------------------------
	public void FixedUpdate()
	{
		// Force is added every physics step until the first collision sets propulsionIndex to 1,
		// so the shot keeps accelerating along its angle; any other trajectoryAngle value gets no
		// force and falls only under gravity.
		if (impactMade == false && propulsionIndex == 0)
		{
			if (trajectoryAngle == -126)
			{
				rbody.AddForce(new Vector2(-6000, -4375));
			}
			else if (trajectoryAngle == -180)
			{
				rbody.AddForce(new Vector2(0, -7500));
			}
			else if (trajectoryAngle == 126)
			{
				rbody.AddForce(new Vector2(6000, -4375));
			}
			else if (trajectoryAngle == -150)
			{
				rbody.AddForce(new Vector2(-4000, -6900));
			}
			else if (trajectoryAngle == 150)
			{
				rbody.AddForce(new Vector2(4000, -6900));
			}
		}
	}

	//----------------------
	// collision functions
	//----------------------
	public void OnCollisionEnter2D(Collision2D coll)
	{
		// propulsionIndex makes this block run once per firing, on the first contact of any kind.
		if (propulsionIndex == 0)
		{
			// this keeps the projectile from rotating as it slides across a surface
			rbody.fixedAngle = true;
			
			// this will turn-off the effect of gravity on the projectile
			rbody.gravityScale = 0;
			
			// Contact with the object named cloneOrigin is not treated as an impact, though
			// gravity and rotation are still locked above.
			if (coll.gameObject.name != cloneOrigin && impactMade == false)
			{
				pointOfImpact = projectile.position;
				
				// this is the radius in which the hero can receive damage should she be within this radius when the projectile hits a surface
				if (gameSetupControls.GM_HeroDied == false && Vector3.Distance(hero.position,pointOfImpact) < impactRadius)
				{
					heroWithinImpactRadius = true;
					
					// hero is within projectile blast range - calculate the direction of the blast
					if (heroControls.facingRight == true)
					{
						directionOfForce = 2; // right to left
					}
					else
					{
						directionOfForce = 1; // left to right
					}
				}
				
				// when the projectile initially hits a surface
				if (heroControls && (heroWithinImpactRadius == true || coll.gameObject.CompareTag("hero")))
				{
					// tells the hero controls that the hit was the skullboss and not just a regular enemy
					heroControls.hitBySkullBoss = true;
					
					// this is done so the hero dies and the game will end
					heroControls.health = 0;
				}
				
				impactMade = true;
			}
			propulsionIndex = 1;
		}
		
		// Damage is sent at most once per firing, for a direct hero hit or a blast within the
		// radius.
		if (damageApplied == false)
		{
			if (coll.gameObject.CompareTag("hero") || heroWithinImpactRadius == true)
			{
				if (gameSetupControls.GM_HeroDied == false)
				{
					hero.gameObject.SendMessage("ApplyDamage",damage);
				}
				damageApplied = true;
			}
		}
	}
}
