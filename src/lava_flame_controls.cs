/*
 * Drives a pooled lava flame that shoots straight up or down from its starting height, speeding up
 * as it goes, and burns the hero on contact. Start sets recycleOnDelay, so the first launch waits
 * a random delay; when that delay runs out, Update resets the flame to its start and sets travelUp
 * or travelDown from the inspector flags. Reaching 12 units past the start stops the travel and
 * schedules the next random delay, so the flame loops. OnTriggerEnter2D damages the hero only
 * while the flame is visible to a camera, then hides the sprite and disables the collider until
 * the next reset.
 */
using UnityEngine;

[System.Serializable] 
public class lava_flame_controls : MonoBehaviour 
{
	[HideInInspector] public float cachedDeltaTime;

	[HideInInspector] public Animator anim;
	[HideInInspector] public SpriteRenderer spriteRenderer;
	[HideInInspector] public float GM_TimeSinceLevelLoad;

	[HideInInspector] public Rigidbody2D rbody;
	[HideInInspector] public Transform lavaFlame;

	[HideInInspector] public float defaultGravityScale;

	public float projectileSpeed;
	[HideInInspector] public float defaultProjectileSpeed;
	[HideInInspector] public float minProjSpeed;
	[HideInInspector] public float maxProjSpeed;

	[HideInInspector] private CircleCollider2D[] projColls = new CircleCollider2D[1];
	[HideInInspector] public CircleCollider2D coll1;
	[HideInInspector] public bool collDisabled;

	[HideInInspector] public int damage;

	[HideInInspector] public GameObject hero;
	[HideInInspector] public hero_lucas_scr heroControls;
	[HideInInspector] public GameSetup gameSetup;

	[HideInInspector] public bool heroDamageApplied;

	[HideInInspector] public Vector3 positionOfImpact;
	[HideInInspector] public float impactOffset;
	[HideInInspector] public bool impactMade;
	[HideInInspector] public float timeSinceImpact;

	[HideInInspector] public float speedChangeRate;

	[HideInInspector] public bool recycle;

	[HideInInspector] public int x;
	[HideInInspector] public Vector3 up;
	[HideInInspector] public Vector3 down;
	[HideInInspector] public bool travelUp;
	[HideInInspector] public bool travelDown;
	[HideInInspector] public bool projTraveling;
	[HideInInspector] public float timeOfImpactEffects;
	public bool isGoingUpFlame;
	public bool isGoingDownFlame;
	[HideInInspector] public float currentYPos;
	[HideInInspector] public float startingYPos;
	[HideInInspector] public float topBoundary;
	[HideInInspector] public float bottomBoundary;

	//TO DELAY RECYCLING ON ARRIVAL
	[HideInInspector] public bool temporarilyDeactivated;
	[HideInInspector] public float timeSinceDeactivated;
	[HideInInspector] public float timeToReactivate;
	[HideInInspector] public bool readyToReactivate;
	[HideInInspector] public bool reactivate;

	[HideInInspector] public bool fullTrajectoryReached;
	[HideInInspector] public bool recycleOnDelay;
	public float minRecyclingDelay;
	public float maxRecyclingDelay;
	[HideInInspector] public float recyclingDelay;

	[HideInInspector] public Transform flameSparks;
	[HideInInspector] public bool sparksActivated;
	[HideInInspector] public float timeSinceSparksActivated;
	[HideInInspector] public float timeOfSparksAnimation;

	[HideInInspector] public bool projVisible;
	private float defaultAlpha;
	

	// Use this for initialization
	public virtual void Start() 
	{
		cachedDeltaTime = 0.02f;

		anim = (Animator)GetComponent(typeof(Animator));
		spriteRenderer = GetComponent<Renderer> () as SpriteRenderer;
		defaultAlpha = spriteRenderer.color.a;

		// A speed left at 0 in the inspector falls back to 8.5. The value set here becomes both
		// the reset speed and the starting speed of each trip.
		if(projectileSpeed == 0)
			projectileSpeed = 8.5f;
		defaultProjectileSpeed = projectileSpeed;
		minProjSpeed = projectileSpeed;
		maxProjSpeed = 14f;

		GM_TimeSinceLevelLoad = 0;

		rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		lavaFlame = (Transform)GetComponent(typeof(Transform));

		defaultGravityScale = rbody.gravityScale;

		damage = 30;

		hero = GameObject.Find("hero_lucas");
		heroControls = (hero_lucas_scr)hero.GetComponent (typeof(hero_lucas_scr));

		gameSetup = (GameSetup)GameObject.Find("_GM").GetComponent (typeof(GameSetup));

		heroDamageApplied = false;

		speedChangeRate = 3f;

		impactOffset = 0.1f;
		timeSinceImpact = 0;

		up = new Vector3 (0, 1, 0);
		down = new Vector3 (0, -1, 0);
		timeOfImpactEffects = 1.0f;
		currentYPos = lavaFlame.position.y;
		startingYPos = currentYPos;
		topBoundary = startingYPos + 12f;
		bottomBoundary = startingYPos - 12f;

		timeSinceDeactivated = 0;
		timeToReactivate = 0.5f;

		// The delay is rounded to two decimals: a roll of 1.2345 becomes 123.45, rounds to 123,
		// and ends as 1.23 seconds.
		recyclingDelay = Mathf.Round( Random.Range(minRecyclingDelay, maxRecyclingDelay) * 100) / 100;

		projColls = GetComponentsInChildren<CircleCollider2D>();
		// At least one CircleCollider2D must be on this object or its children, or index 0 throws.
		// Only this first collider is toggled by hits and resets.
		coll1 = projColls[0];

		//SPARKS ANIMATION
		flameSparks = transform.Find("flame_sparks");
		flameSparks.gameObject.SetActive(false);
		timeSinceSparksActivated = 0;
		timeOfSparksAnimation = 0.6f;

		recycleOnDelay = true;
	}

	// Update is called once per frame
	public virtual void Update () 
	{
		//DELTATIME SMOOTHING
		cachedDeltaTime = Time.deltaTime;

		GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;

		currentYPos = lavaFlame.position.y;

		//RECYCLING/REACTIVATING PROJECTILE
		//DELAY RECYCLING
		if( recycleOnDelay == true )
		{
			// The countdown runs only while recycleOnDelay is set, which happens in Start and on
			// reaching a boundary; the reset below clears it.
			recyclingDelay -= cachedDeltaTime;

			if( recycle == false &&
			   recyclingDelay < 0 )
				recycle = true;
		}

		if( recycle == true )
		{
			coll1.enabled = true;
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, defaultAlpha);

			//RESET ROTATION OF FLAME
			Quaternion _vector = lavaFlame.rotation;
			_vector.z = 0;
			lavaFlame.rotation = _vector;

			collDisabled = false;
			projectileSpeed = defaultProjectileSpeed;
			heroDamageApplied = false;
			rbody.gravityScale = defaultGravityScale;

			timeSinceImpact = 0;

			x = 0;

			fullTrajectoryReached = false;

			// Only y is restored, so the flame keeps its x and z and always relaunches from the
			// same height.
			Vector3 _vector2 = lavaFlame.position;
			_vector2.y = startingYPos;
			lavaFlame.position = _vector2;
			currentYPos = startingYPos;

			timeSinceDeactivated = 0;

			recycleOnDelay = false;

			recyclingDelay = Mathf.Round( Random.Range(minRecyclingDelay, maxRecyclingDelay) * 100) / 100;

			//RESET SPARKS PROPERTIES
			flameSparks.gameObject.SetActive(false);
			sparksActivated = false;
			timeSinceSparksActivated = 0;

			// If both inspector flags are set, the flame goes up.
			if( isGoingUpFlame == true )
				travelUp = true;
			else if( isGoingDownFlame == true )
				travelDown = true;

			recycle = false;
		}

		if( impactMade == true )
		{
			timeSinceImpact += cachedDeltaTime;

			//RESET BOOL, ALLOW FOR NEXT IMPACT
			if( timeSinceImpact > 10f )
			{
				timeSinceImpact = 0;

				impactMade = false;
			}
		}

		if( sparksActivated == true )
		{
			timeSinceSparksActivated += cachedDeltaTime;

			if( timeSinceSparksActivated > timeOfSparksAnimation )
			{
				flameSparks.gameObject.SetActive(false);
				timeSinceSparksActivated = 0;

				sparksActivated = false;
			}
		}

		//RECYCLE ON DELAY WHEN FULL TRAJECTORY IS REACHED
		if( (isGoingUpFlame == true && currentYPos > topBoundary) ||
		   (isGoingDownFlame == true && currentYPos < bottomBoundary) )
		{
			// fullTrajectoryReached makes this stop run once per trip. For example, a flame that
			// starts at y = -5 stops going up once y passes 7, or stops going down once it drops
			// below -17.
			if( fullTrajectoryReached == false )
			{
				travelUp = false;
				travelDown = false;

				projTraveling = false;

				recycleOnDelay = true;

				fullTrajectoryReached = true;
			}
		}

		//IF PROJECTILE IS ACTIVATED INITIALLY TO MOVE UP...
		if (travelUp == true) 
		{
			//ONLY SET TO TRUE WHEN THE PROJECTILE IS ACTIVATED THE FIRST TIME FROM RESETTING IN THE POOL
			if( projTraveling == false && 
			    gameObject.activeSelf == true && 
			    anim.enabled == true ) 
			{
				anim.SetBool("travel_up", true);

				projTraveling = true;
			}

			// Speed grows by 3 units per second each second, from its starting value toward 14.
			// From 8.5 this takes about 1.8 seconds, and the last step can pass 14 slightly.
			if( projectileSpeed < maxProjSpeed )
				projectileSpeed += speedChangeRate * cachedDeltaTime;

			// Space.World keeps the motion vertical whatever the flame's rotation.
			lavaFlame.Translate (up * projectileSpeed * cachedDeltaTime, Space.World);
		}

		//IF PROJECTILE IS ACTIVATED INITIALLY TO MOVE DOWN...
		if (travelDown == true) 
		{
			if( projTraveling == false && 
			    gameObject.activeSelf == true && 
			    anim.enabled == true ) 
			{
				anim.SetBool("travel_down", true);
				
				projTraveling = true;
			}

			if( projectileSpeed < maxProjSpeed )			
				projectileSpeed += speedChangeRate * cachedDeltaTime;

			lavaFlame.Translate (down * projectileSpeed * cachedDeltaTime, Space.World);
		}
	}

	public virtual void OnTriggerEnter2D (Collider2D coll) 
	{
		// projVisible follows OnBecameVisible and OnBecameInvisible, so a flame that no camera
		// sees cannot hurt the hero.
		if( projVisible == true )
		{
			if( impactMade == false && 
			    coll.gameObject.CompareTag("hero") )
			{
				// An immune hero takes no damage and the collider stays on, but impactMade is
				// still set below.
				if( heroControls.immuneFromDamage == false )
				{
					// The raised gravity scale lasts until the next reset restores the default.
					rbody.gravityScale = 5;

					positionOfImpact = lavaFlame.position;

					if( heroDamageApplied == false &&
					   gameSetup.GM_HeroDied == false &&
					   hero.activeSelf == true )
					{
						flameSparks.gameObject.SetActive(true);

						// Detaching leaves the sparks at the hit point instead of moving with the
						// flame. flameSparks still refers to them, so the sparks timer and the
						// reset keep toggling them where they were left.
						lavaFlame.DetachChildren();

						// Alpha is set to 0 to hide the flame; the recycle restores it.
						spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, 0);
						sparksActivated = true;
					
						heroControls.heroBlasted = true;

						hero.SendMessage ("ApplyDamage", damage);

						heroDamageApplied = true;
					}

					// With the collider off, no more triggers reach this flame until the reset
					// turns coll1 back on.
					coll1.enabled = false;
					collDisabled = true;
				}

				impactMade = true;
			}
		}
	}

	public virtual void OnBecameVisible() 
	{
		if( projVisible == false )
			projVisible = true;
	}


	public virtual void OnBecameInvisible() 
	{
		if( projVisible == true )
			projVisible = false;
	}

}
