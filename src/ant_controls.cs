using UnityEngine;

[System.Serializable]

public class ant_controls : MonoBehaviour {

	//----- Vars -----
	[HideInInspector]	public float cachedDeltaTime;

	[HideInInspector]	public SpriteRenderer spriteRenderer;		// Cached reference to renderer

	//===== Components =====
	[HideInInspector]	public Animator anim;
	[HideInInspector]	public float GM_TimeSinceLevelLoad;
	[HideInInspector]	private Collider2D[] colls = new Collider2D[3];

	//===== Objects/GameObjects =====
	[HideInInspector]	public GameObject hero;
	[HideInInspector]	public Transform heroTransform;

	[HideInInspector]	public Rigidbody2D heroRbody;

	//----- UnityScript/C# move-to scripts -----
	[HideInInspector]	public hero_lucas_scr heroControls;

	[HideInInspector]	public GameObject _GM;					// Reference to Game Master
	[HideInInspector]	public GameSetup gameSetupControls;		// Access to all Game Master controls
	[HideInInspector]	public bool GM_HeroDied;

	//----- Scripts/CSharp/UnityScript needed for triggered events -----
	[HideInInspector]	public bool destroyedByHero;
	[HideInInspector]	public int rewardCounter;
	[HideInInspector]	public int enemyValue;

	[HideInInspector]	public PolygonCollider2D bodyColl;		// "Body" Polygon Collider  (Collider #1)
	[HideInInspector]	public CircleCollider2D headStompColl;	// If Player hits "Head" Circle Collider->Player should be damaged
	[HideInInspector]	public CircleCollider2D bodyStompColl;	// If Player hits "Body" Circle Collider->Player should bounce (away)

	[HideInInspector]	public Transform enemy;
	[HideInInspector]	public Rigidbody2D rbody;

	[HideInInspector]	public float defaultMass;
	[HideInInspector]	public float defaultGravityScale;
	[HideInInspector]	public float gravityChangeRate;
	[HideInInspector]	public float angularVelChangeRate;

	[HideInInspector]	public float fractionalUpdateTimer;		// To minimize CPU needs, using a fraction of time since level load to determine when to update certain scripts rather than checking every single Update
	[HideInInspector]	public float updateInterval;			// fractionalUpdateTimer should equal this variable to trigger updates every so often

	[HideInInspector]	public float movementSpeed;
	[HideInInspector]	public float defaultMovementSpeed;
	[HideInInspector]	public float maxMovementSpeed;
	[HideInInspector]	public float speedChangeRate;			// Amount to increase the speed whenever the enemy rams the Player (or Stomper)
	[HideInInspector]	public Vector3 defaultMove;
	[HideInInspector]	public Vector3 slowMove;
	[HideInInspector]	public Vector3 backwards;
	[HideInInspector]	public float rateOfRotation;
	[HideInInspector]	public bool ramEnabled;
	[HideInInspector]	public bool ramTheHero;
	[HideInInspector]	public float ramTimer;
	[HideInInspector]	public float timeToRam;					// Amount of time to ram the hero (stomper) after seeing the player in a straight line
	[HideInInspector]	public bool rammingCollision;
	[HideInInspector]	public float rammingCollisionTimer;
	[HideInInspector]	public float stuckTimer;
	[HideInInspector]	public float timeSinceStuck;
	[HideInInspector]	public bool enemyStuck;
	[HideInInspector]	public float posXCache1;
	[HideInInspector]	public float posXCache2;
	[HideInInspector]	public int directionCache1;				// '1' is facingLeft, '2' is facingRight
	[HideInInspector]	public int directionCache2;				// '1' is facingLeft, '2' is facingRight
	[HideInInspector]	public float timeInterval;
	[HideInInspector]	public float movementDifference;
	[HideInInspector]	public bool ramTemporarilyEnabled;
	[HideInInspector]	public float tempRamTimer;
	[HideInInspector]	public float randomIncreaseFraction;
	[HideInInspector]	public bool slowBackDown;
	[HideInInspector]	public bool groundDetected;
	[HideInInspector]	public bool facingRight;
	[HideInInspector]	public bool facingLeft;
	[HideInInspector]	public int damage;
	[HideInInspector]	public int health;
	[HideInInspector]	public float timeSinceDeath;
	[HideInInspector]	public float timeToDie;
	[HideInInspector]	public bool enemyDied;

	[HideInInspector]	public Vector3 shortRayOrigin;
	[HideInInspector]	public float shortRayDistance;
	[HideInInspector]	public RaycastHit2D shortRayHit;
	[HideInInspector]	public Collider2D shortRayHitColl;
	[HideInInspector]	public float shortRayOriginOffset;
	[HideInInspector]	public float originAdjustmentA;
	[HideInInspector]	public float originAdjustmentB;
	[HideInInspector]	public float originAdjustmentC;
	[HideInInspector]	public Vector2 rightGroundCheck;
	[HideInInspector]	public Vector2 leftGroundCheck;
	[HideInInspector]	public Vector3 rightSideCheck;
	[HideInInspector]	public Vector3 leftSideCheck;
	[HideInInspector]	public Vector3 rayTravelingLeftOrigin;
	[HideInInspector]	public float rayTravelingLeftDistance;
	[HideInInspector]	public RaycastHit2D rayTravelingLeftHit;
	[HideInInspector]	public Vector3 rayTravelingRightOrigin;
	[HideInInspector]	public float rayTravelingRightDistance;
	[HideInInspector]	public RaycastHit2D rayTravelingRightHit;
	[HideInInspector]	public Collider2D collHit;
	[HideInInspector]	public Vector3 medRayTravRightOrigin;
	[HideInInspector]	public RaycastHit2D medRayTravRightHit;
	[HideInInspector]	public Vector3 medRayTravLeftOrigin;
	[HideInInspector]	public float medRayDistance;
	[HideInInspector]	public RaycastHit2D medRayTravLeftHit;
	[HideInInspector]	public Collider2D medRayTravLeftHitColl;
	[HideInInspector]	public Collider2D medRayTravRightHitColl;
	[HideInInspector]	public bool holdFire;					// Wait till Player is within line-of-sight before firing
	[HideInInspector]	public bool wallDetectedRight;
	[HideInInspector]	public bool wallDetectedLeft;
	[HideInInspector]	public bool isTurningRight;				// If true, don't keep turning until some time threshold has passed
	[HideInInspector]	public bool isTurningLeft;				// If true, don't keep turning until some time threshold has passed
	[HideInInspector]	public float maxTurningTime;
	[HideInInspector]	public float turningTimer;
	[HideInInspector]	public bool movementEnabled;
	[HideInInspector]	public bool collisionDetected;
	[HideInInspector]	public bool stompedTriggered;
	[HideInInspector]	public bool enemyStompedRight;
	[HideInInspector]	public bool enemyStompedLeft;
	[HideInInspector]	public float forceFactor;
	[HideInInspector]	public float forceChangeRate;
	[HideInInspector]	public bool heroIsFlashing;
	[HideInInspector]	public bool heroFlashed;
	[HideInInspector]	public bool forceRight;
	[HideInInspector]	public bool forceLeft;
	[HideInInspector]	public float horizForceBoost;
	[HideInInspector]	public float vertForceBoost;
	[HideInInspector]	public Vector3 positionOfDeath;
	[HideInInspector]	public bool enemyShotRight;
	[HideInInspector]	public bool enemyShotLeft;
	[HideInInspector]	public string originName;
	[HideInInspector]	public float movementRate;				// Rate of movement for when platform flies back and forth due to enemy stomping from Player

	[HideInInspector]	public int x;							// One-time controller variable -> Simulate click (float is too time-sensitive) -> Randomize ram movementSpeed increase
		[HideInInspector]	public int x2;						// One-time controller variable -> CollisionDetected - could use BOOL instead!
		[HideInInspector]	public int x3;						// One-time controller variable -> Return enemy color to MAD
	[HideInInspector]	public int y;							// One-time controller variable -> Movement stuck

	//===== Bools =====
	[HideInInspector]	public bool animate;
	[HideInInspector]	public bool activated;
	[HideInInspector]	public bool deactivated;
	[HideInInspector]	public bool enemyHurt;
	[HideInInspector]	public float hurtTimer;
	[HideInInspector]	public float timeToHurt;
	[HideInInspector]	public bool enemyMad;
	[HideInInspector]	public float madTimer;
	[HideInInspector]	public float timeToBeMad;

	[HideInInspector]	public Color defaultColor;				// Default color that the enemy-ant will revert back to after HURT or MAD state
	[HideInInspector]	public Color hurtColor1;
	[HideInInspector]	public Color hurtColor2;
	[HideInInspector]	public Color hurtColor3;
	[HideInInspector]	public Color madColor1;
	[HideInInspector]	public Color madColor2;
	[HideInInspector]	public Color madColor3;
	[HideInInspector]	public Color currentColor;				// Track the current color in relation to the possible HURT or MAD colors

	[HideInInspector]	private int[] msgParameters = new int[2];

		// Script Options
		public bool uponDeathFallBehindObjs;					// If enemy-ant dies, make it fall behind all other objects for effect

	[HideInInspector]	public Vector3 enemyStartingPos;		// Use this positional data to potentially reset AI ->enemy.transform.position = enemyStartingPos;
	
	[HideInInspector]	public float startingYPos;
	[HideInInspector]	public float pointOfOblivion;
	[HideInInspector]	public bool sillySkate;
	[HideInInspector]	public float randomFloat;

	//===== Misc Operators =====
	[HideInInspector]	public float heroPosX;					// Cached X position of the hero sprite for faster Update() checks
	[HideInInspector]	public float enemyPosX;					// Cached X position of the enemy-ant object for faster Update() checks
	[HideInInspector]	public float heroPosY;					// Cached Y position of the hero sprite for faster Update() checks
	[HideInInspector]	public float enemyPosY;					// Cached Y position of the enemy-ant object for faster Update() checks
	[HideInInspector]	public float vertDistFromImpactPoint;
	// Special Operators/Controls
	public bool stayActiveOffscreen;							// Allow the enemy/NPC to remain active, even offscreen

	//===== Misc Operators =====
	[HideInInspector]	public float maxDistanceAway;			// If object's transform position is X amount of units away, it can de-activate until Player comes back
	[HideInInspector]	public float fullRate;					// Full rate of change ('1.0') equals +58
	[HideInInspector]	public float tenth;						// A tenth of a full rate of change (0.1) equals around +5.8
	[HideInInspector]	public float quarter;					// Quarter rate of change is 0.25
	[HideInInspector]	public float half;						// Half rate of change is 0.5
	[HideInInspector]	public float one;						// One full rate of change 1.0
	[HideInInspector]	public float enemyScale;			// Cache variable -> Set the SIZE that the sprite maintains when Changing directions

	//===== Booleans =====
	[HideInInspector]	public bool heroReadyToPlay;

	// Objects
	[HideInInspector]	public AudioSource enemyStompedSound;


	//===== METHODS =====


	public void Start() {
		// Placeholder step (seconds) until the hero is ready. After that, Update overwrites it
		// each frame with the clamped Time.deltaTime.
		cachedDeltaTime = 0.020f;									// Cache 0.020f

		//----- Renderers -----
		spriteRenderer = renderer as SpriteRenderer;				// Manually cache to avoid compiler-injection delay
		
		//----- Animators -----
		anim = (Animator) GetComponent(typeof(Animator));			// Recover this enemy-ant's animator-attached variables and allow changes to it
		// The animator stays off until heroControls.readyToPlay turns true in Update. Before that
		// the ant neither animates nor runs any AI.
		anim.enabled = false;

		//-----  Objects ----- 
		if (GameObject.Find ("hero_lucas")) {						// If a Hero is found within the scene...
			// Hero references are set only when "hero_lucas" exists and is active at Start. Update
			// reads heroControls.readyToPlay on every frame with no null check, so the scene must
			// contain an active hero when this runs.
			hero = GameObject.Find ("hero_lucas");					
			if (hero.activeInHierarchy) {							// And this Hero is active (as in NOT DEAD)...
				heroTransform   = (Transform) 		hero.GetComponent(typeof(Transform));
				heroRbody       = (Rigidbody2D) 	hero.GetComponent(typeof(Rigidbody2D));
				heroControls    = (hero_lucas_scr)	hero.GetComponent(typeof(hero_lucas_scr));
			}
		}
		// GameObject.Find returns null when no "_GM" object exists. The next line would then
		// throw, so the scene must hold a "_GM" carrying GameSetup.
		_GM = GameObject.Find("_GM");								// _GM Object should always exist by default
		gameSetupControls = (GameSetup) _GM.GetComponent(typeof(GameSetup));
		GM_TimeSinceLevelLoad=0;									// Game Time should always start at '0'

		//---- Colliders -----
		colls 					= GetComponentsInChildren<Collider2D>();
		// Indices follow the order GetComponentsInChildren returns. The prefab must list the
		// PolygonCollider2D first and a CircleCollider2D second, or these casts yield null. Fewer
		// than two colliders throws here.
		bodyColl				= colls [0] as PolygonCollider2D;				// '0' = Body
		headStompColl			= colls [1] as CircleCollider2D;				// '1' = Head
		bodyStompColl			= colls [1] as CircleCollider2D;				// '1' = Head

		enemy   				= (Transform)   		GetComponent(typeof(Transform));
		rbody   				= (Rigidbody2D) 		GetComponent(typeof(Rigidbody2D));
		defaultGravityScale 	= rbody.gravityScale;
		gravityChangeRate       = 0.6f;
		angularVelChangeRate	= 8.0f;

		fractionalUpdateTimer	= 0;
		updateInterval			= 0.2f;
		
		rewardCounter 			= 0;
		enemyValue				= 160;

		movementSpeed			= 3.0f;
		defaultMovementSpeed	= this.movementSpeed;
		maxMovementSpeed		= 5.0f;
		speedChangeRate			= 2.5f;
		defaultMove				= new Vector3 (-1, 0, 0);
		slowMove				= new Vector3 (-0.25f, 0, 0);
		backwards				= new Vector3 (0, 0, -10);
		rateOfRotation			= 85;
		ramEnabled				= true;
		ramTimer				= 0;
		timeToRam				= 1.75f;							// Once impact with the player/hero, the timer is reset
		
		rammingCollisionTimer	= 0;
		
		stuckTimer				= 0;
		this.timeSinceStuck		= 0;
		// The two caches start 400 apart and face opposite ways. That keeps the stuck check from
		// firing before the first real samples are taken.
		posXCache1				= 100f;
		posXCache2				= 500f;
		directionCache1			= 2;
		directionCache2			= 1;
		timeInterval			= 1.25f;
		// Starting at 10, well above the 0.25 stuck threshold, so the ant is not "stuck" on its
		// first frames.
		movementDifference		= 10;
		tempRamTimer			= 0;
		// Overwritten on every ram by Random.Range(tenth, quarter). This start value only lasts
		// until then.
		randomIncreaseFraction	= 0.12f;
		groundDetected			= true;
		facingLeft				= true;
		damage					= 30;
		health					= 40;
		timeSinceDeath			= 0;
		// Seconds after death before the GameObject is set inactive.
		timeToDie				= 7.0f;								// Placed here for easier access and for general convenience (just in case!)
		enemyDied				= false;

		shortRayDistance		= 0.0f;
		shortRayOriginOffset 	= 1.400f;
		originAdjustmentA		= 0.800f;
		originAdjustmentB		= 1.500f;
		originAdjustmentC		= 0.200f;
		rightGroundCheck		= new Vector2(2,-1);
		leftGroundCheck			= new Vector2(-2,-1);
		rightSideCheck			= new Vector3(1,0,0);
		leftSideCheck			= new Vector3(-1,0,0);
		rayTravelingLeftDistance  = 0.1f;
		rayTravelingRightDistance = 0.1f;
		medRayDistance			= 4.0f;
		
		maxTurningTime			= 0.25f;
		movementEnabled			= true;
		forceFactor				= 5f;
		forceChangeRate			= 14.5f;
		horizForceBoost			= 70f;
		vertForceBoost			= 285f;

		originName				= gameObject.name;
		movementRate			= 2.9f;								// Rate of movement for when platform flies back and forth due to stomping from Player
		
		//----- Sprite Color looks -----
		defaultColor			= this.spriteRenderer.color;
		hurtColor1				= new Vector4(1.0f,1.0f,1.0f,0.1f);
		hurtColor2				= new Vector4(1.0f,1.0f,1.0f,0.6f);
		hurtColor3				= new Vector4(1.0f,1.0f,1.0f,0.9f);
		hurtTimer				= 0;
		timeToHurt				= 1.75f;							// Once impact with the player/hero, the timer is reset
		//----- Mad Color -----
		madColor1				= new Vector4(0.85f,0f,0f,1.0f);
		madColor2				= new Vector4(0.70f,0.30f,0f,0.9f);
		madColor3				= new Vector4(0.55f,0f,0f,0.8f);
		madTimer				= 0;
		timeToBeMad				= 4.0f;								// Once impact with the player/hero, the timer is reset

		this.enemyStartingPos	= this.enemy.position;
		startingYPos			= this.enemy.position.y;
		// Falling 25 units below the spawn height deactivates the ant. For example, a spawn at y =
		// 3 deactivates below y = -22.
		pointOfOblivion			= startingYPos - 25f;
		
		heroPosX				= 0.1f;								// Cache the hero's X position at this point in the game 
		enemyPosX				= 0.2f;								// Cache the enemy's X position at this point in the game 
		heroPosY				= 0.1f;								// Cache the hero's Y position at this point in the game 
		enemyPosY				= 0.2f;								// Cache the enemy's Y position at this point in the game 
		vertDistFromImpactPoint	= 0.1f;
		maxDistanceAway			= 25.0f;							// If object's X position is 25.0 units away from the Player...

		fullRate				= 58f;								// Value of movement speed when rate-of-change is at 100% (full)
		tenth					= 0.1f;								// Value of movement speed when rate-of-change is at +10% (a tenth)
		quarter					= 0.25f;							// Value of movement speed when rate-of-change is at +25% (a quarter)
		half					= 0.5f;								// Value of movement speed when rate-of-change is at +50% (a half)
		one						= 1.0f;								// Value equal to 1.0 - used for Time.deltaTime comparisons

		this.rbody.fixedAngle	= true;
		this.enemyScale			= enemy.localScale.x;				// Set the SIZE that the sprite maintains when Changing directions

		//-----  Objects  -----
		this.enemyStompedSound	= (AudioSource) GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource));
	}


	// *** Update ***
	public void Update() {
		if (heroReadyToPlay == false) {
			// heroControls must not be null here. See the check in Start.
			if (heroControls.readyToPlay == true) {
				anim.enabled = true;
				heroReadyToPlay = true;
			}
		}

		if (heroReadyToPlay == true) {
			
			// Real frame time is used only once the hero is ready. Every timer and movement below
			// scales by this value.
			cachedDeltaTime = Time.deltaTime;
			// Clamps long frames to 1 second. For example, a 3 s hitch moves and ages timers as if
			// 1 s had passed, so the ant cannot jump through walls or skip whole states.
			if (cachedDeltaTime > one) {
				cachedDeltaTime = one;								// Override any high Time.deltaTime issues
			}


			//----- Controls and Operators -----
			if (!enemyDied) {
				// Flipping the X scale negative mirrors the sprite to face right. The unflipped
				// art therefore faces left. enemyScale keeps the prefab's original size.
				if (facingRight == true) {
					enemy.localScale = (new Vector3(-enemyScale,enemy.localScale.y,enemy.localScale.z));
				} else {
					enemy.localScale = (new Vector3(enemyScale,enemy.localScale.y,enemy.localScale.z));
				}
			}

			if (anim.enabled == true) {
				animate = true;
			} else {
				animate = false;
			}


			// *** Upon Activation (as triggered by the "Something" open collider with OnBecameVisible()) ***
			if (activated == true) {

				//----- Controls and Operators -----
				GM_HeroDied = gameSetupControls.GM_HeroDied;

				//----- Fractional Update Timer -----
				if (fractionalUpdateTimer >= updateInterval) {
					fractionalUpdateTimer = 0;
					GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;		// Track the moment-to-moment time (overall time)
					// The ant deactivates by distance only when the hero is more than
					// maxDistanceAway (25) units to its right. A hero far to its left never
					// deactivates it this way. Stomped, flashing or stayActiveOffscreen ants are
					// never deactivated here.
					if ((deactivated == false) && (stayActiveOffscreen == false) && (enemyStompedRight == false) && (enemyStompedLeft == false) && (heroFlashed == false) && (hero) ) {
						heroPosX = heroTransform.position.x;				// Cache the hero's X position at this point in the game 
						enemyPosX = enemy.position.x;						// Cache the enemy's X position at this point in the game 
						if (heroPosX > (enemyPosX + maxDistanceAway)) {		// Hero is too far away -> Begin deactivation process to optimize speed
							animate = false;
							deactivated = true;
						}
					}
					// The fall check runs even when the ant stays active offscreen, so an ant that
					// falls out of the level is always switched off.
					if (deactivated == false) {
						if (enemy.position.y < pointOfOblivion) {
							animate = false;
							deactivated = true;
						}
					}
				} else {
					fractionalUpdateTimer += cachedDeltaTime;
				}

				//----- SHORT Ray Controls -----
				shortRayHitColl = null;
				// The ground ray starts 1.4 below and 1.4 ahead of the body. It casts diagonally
				// down-forward, with directions (±2, -1), to probe for the edge of a ledge.
				shortRayOrigin = enemy.position;								// Set to Body to get eventual side or body Ray Origin position
				shortRayOrigin.y = shortRayOrigin.y - this.shortRayOriginOffset;
				
				if (facingRight == true) {
					shortRayOrigin.x = shortRayOrigin.x + this.shortRayOriginOffset;
					shortRayHit = Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
				} else {
					shortRayOrigin.x = shortRayOrigin.x - this.shortRayOriginOffset;
					shortRayHit = Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
				}
					if (shortRayHit.collider) {
						shortRayHitColl = shortRayHit.collider;
					}
					// Ground counts only when the hit lies within the first 10% of the ray. A
					// farther hit means a drop ahead, which triggers the slow move and the turn
					// below.
					if ((shortRayHitColl) && (shortRayHit.fraction < 0.10f)) {
						groundDetected = true;
					} else {
						groundDetected = false;
					}


				//===== TRAVELING Ray Controls =====
				collHit = null;
				if ((facingRight == true) && (enemyDied == false)) {
					// The wall probe starts 1.5 ahead and 0.2 below the centre and reaches only
					// 0.1 units. A hit therefore means something is touching the ant's front.
					rayTravelingRightOrigin = enemy.position;
					rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + originAdjustmentB;
					rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - originAdjustmentC;

					rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);

						if (rayTravelingRightHit.collider) {
							collHit = rayTravelingRightHit.collider;
						}
						if (collHit) {
							// Once the hero has died, the hero's body counts as a wall, so the ant
							// turns at it instead of pushing through. Projectiles and triggers are
							// always ignored.
							if ((this.GM_HeroDied == true) && (collHit.tag != "projectile") && (collHit.tag != "trigger")) {
								// While a right turn is still locked (maxTurningTime), a hit does
								// not flip the ant back. This prevents jittering between two
								// walls.
								if (isTurningRight == false) {
									wallDetectedRight = true;
									wallDetectedLeft = false;
									facingLeft = true;
									facingRight = false;
									isTurningLeft = true;
									turningTimer = 0;
								}
							} else if ((collHit.tag != "hero") && (collHit.tag != "projectile") && (collHit.tag != "trigger") && (isTurningRight == false)) {
								wallDetectedRight = true;
								wallDetectedLeft = false;
								facingLeft = true;
								facingRight = false;
								isTurningLeft = true;
								turningTimer = 0;
							}

						} else {
							wallDetectedRight = false;
						}

				} else if ((facingLeft == true) && (enemyDied == false)) {
					rayTravelingLeftOrigin = enemy.position;
					rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - originAdjustmentB;
					rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - originAdjustmentC;

					rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance);

						if (rayTravelingLeftHit.collider) {
							collHit = rayTravelingLeftHit.collider;
						}
						if (collHit) {
							if ((this.GM_HeroDied == true) && (collHit.tag != "projectile") && (collHit.tag != "trigger")) {
								if (isTurningLeft == false) {
									wallDetectedLeft = true;
									wallDetectedRight = false;
									facingRight = true;
									facingLeft = false;
									isTurningRight = true;
									turningTimer = 0;
								}
							} else if ((collHit.tag != "hero") && (collHit.tag != "projectile") && (collHit.tag != "trigger") && (isTurningLeft == false)) {
								wallDetectedLeft = true;
								wallDetectedRight = false;
								facingRight = true;
								facingLeft = false;
								isTurningRight = true;
								turningTimer = 0;
							}
						} else {
							wallDetectedLeft = false;
						}
				}

				//----- Medium Ray Controls -----
				this.medRayTravRightHitColl = null;
				this.medRayTravLeftHitColl = null;
				// The sight ray uses the same origin as the wall probe but reaches medRayDistance
				// (4) units ahead.
				if (facingRight == true) {
					medRayTravRightOrigin = enemy.position;
					medRayTravRightOrigin.x = medRayTravRightOrigin.x + originAdjustmentB;
					medRayTravRightOrigin.y = medRayTravRightOrigin.y - originAdjustmentC;
					medRayTravRightHit		= Physics2D.Raycast(medRayTravRightOrigin, rightSideCheck, medRayDistance);
					if (medRayTravRightHit.collider) {
						medRayTravRightHitColl = medRayTravRightHit.collider;
					}
					// holdFire is set only when another enemy is the first thing in line ahead.
					if ((medRayTravRightHitColl) && (medRayTravRightHitColl.tag == "enemy")) {
						holdFire = true;
					} else {
						holdFire = false;
					}
					// fraction < 0.5 of a 4-unit ray means the hero is within 2 units ahead. Only
					// a living hero starts a ram, and not during the opposite turn lock.
					if ((this.ramTheHero == false) && (this.medRayTravRightHitColl) && (medRayTravRightHit.fraction < 0.50f) && (medRayTravRightHitColl.tag == "hero") && (isTurningLeft == false) && (this.GM_HeroDied == false)) {
						this.ramTheHero = true;
					}
				} else if (facingLeft == true) {
					medRayTravLeftOrigin = enemy.position;
					medRayTravLeftOrigin.x = medRayTravLeftOrigin.x - originAdjustmentB;
					medRayTravLeftOrigin.y = medRayTravLeftOrigin.y - originAdjustmentC;
					medRayTravLeftHit		= Physics2D.Raycast(medRayTravLeftOrigin, leftSideCheck, medRayDistance);
					if (medRayTravLeftHit.collider) {
						medRayTravLeftHitColl = medRayTravLeftHit.collider;
					}
					if ((medRayTravLeftHitColl) && (medRayTravLeftHitColl.tag == "enemy")) {
						holdFire = true;
					} else {
						holdFire = false;
					}
					if ((this.ramTheHero == false) && (this.medRayTravLeftHitColl) && (medRayTravLeftHit.fraction < 0.50f) && (medRayTravLeftHitColl.tag == "hero") && (isTurningRight == false) && (this.GM_HeroDied == false)) {
						this.ramTheHero = true;
					}
				}


				//----- Default Horizontal Movement Controls -----
				if (movementEnabled == true) {
					// defaultMove is (-1,0,0), so facing left walks toward -X. At movementSpeed 3
					// that is 3 units per second.
					if (groundDetected == true) {
						if (facingLeft == true) {
							enemy.Translate(defaultMove * movementSpeed * cachedDeltaTime, Space.World);
						} else {
							enemy.Translate(-defaultMove * movementSpeed * cachedDeltaTime, Space.World);
						}
					}
				}


				//----- Change Direction Movement Controls -----
				if (movementEnabled == true) {
					// With no ground ahead, the ant creeps at a quarter speed (slowMove is -0.25
					// on X). At speed 3 that is 0.75 units per second while it turns at the ledge.
					if (groundDetected == false) {
						if (facingLeft == true) {
							enemy.Translate(slowMove * movementSpeed * cachedDeltaTime, Space.World);
						} else {
							enemy.Translate(-slowMove * movementSpeed * cachedDeltaTime, Space.World);
						}
					}
				}

				//----- Turning -----
				if ((groundDetected == false) && (movementEnabled == true)) {
					// A turn is blocked while the opposite turn is still locked. Without that, the
					// ant would flip every frame at a ledge.
					if ((facingLeft == true) && (isTurningLeft == false)) {
						isTurningRight = true;
						turningTimer = 0;
						facingRight = true;
						facingLeft = false;
					} else if ((facingRight == true) && (isTurningRight == false)) {
						isTurningLeft = true;
						turningTimer = 0;
						facingLeft = true;
						facingRight = false;
					}
				}

				// Turn locks last maxTurningTime (0.25 s) from the frame they were set. After
				// that, either side may trigger a new turn.
				if ((isTurningRight == true) || (isTurningLeft == true)) {
					turningTimer += cachedDeltaTime;
				} 
				if ((isTurningRight == true) || (isTurningLeft == true)) {
					if (turningTimer > maxTurningTime) {
						isTurningRight = false;
						isTurningLeft = false;
						turningTimer = 0;
					}
				}


				//----- Collision Detection -----
				// enemy has collided with the Player
				if ((collisionDetected == true) && (isTurningRight == false) && (isTurningLeft == false)) {
					// x2 is never reset in this class, so the contact reversal happens at most
					// once per ant.
					if (x2 == 0) {											// One-time controller variable -> avoid X/Y component bug
						// Contact during a ram makes the ant ease back toward its default speed.
						if (movementSpeed > defaultMovementSpeed) {
							this.slowBackDown = true;
						}

						if (facingRight == true) {
							facingLeft = true;
							facingRight = false;
							isTurningLeft = true;
							turningTimer = 0;
						} else if (facingLeft == true) {
							facingRight = true;
							facingLeft = false;
							isTurningRight = true;
							turningTimer = 0;
						}
						x2=1;												// One-time controller variable -> avoid X/Y component bug
					}
					this.collisionDetected = false;
				}


				//===== Activate when Induced MAD via RAM THE HERO (nullify by isGround-ed or by contact with the Player) =====
				if ((enemyMad == false) && (this.ramTheHero == true)) {
					enemyMad = true;
					currentColor = madColor1;
				}

				if (enemyMad == true) {
					madTimer += cachedDeltaTime;
					if (madTimer < timeToBeMad) {
						// The colour advances one step per frame (1→2→3→1) for timeToBeMad (4 s).
						// This relies on exact Color equality with currentColor, which is copied
						// from the renderer after every step.
						if (currentColor == madColor1) {
							this.spriteRenderer.color = madColor2;
						} else if (currentColor == madColor2) {
							this.spriteRenderer.color = madColor3;
						} else if (currentColor == madColor3) {
							this.spriteRenderer.color = madColor1;
						}
					} else {
						madTimer = 0;
						spriteRenderer.color = defaultColor;
						enemyMad = false;
					}
					this.currentColor = this.spriteRenderer.color;
				}


				//===== Activate when a Shot Hits =====
				if ((enemyHurt == false) && (this.enemyDied == false)) {
					if ((enemyShotRight == true) || (enemyShotLeft == true)) {
						enemyHurt = true;
						spriteRenderer.color = hurtColor1;
					}
				}

				if (enemyHurt == true) {
					hurtTimer += cachedDeltaTime;
					// The hurt flash cycles its three alpha levels every frame for timeToHurt
					// (1.75 s).
					if (hurtTimer < timeToHurt) {
						if (currentColor == hurtColor1) {
							this.spriteRenderer.color = hurtColor2;
						} else if (currentColor == hurtColor2) {
							this.spriteRenderer.color = hurtColor3;
						} else if (currentColor == hurtColor3) {
							this.spriteRenderer.color = hurtColor1;
						}
					} else {
						hurtTimer = 0;
						// If the ant is still mad when the hurt flash ends, the mad cycle keeps
						// its colour instead of the default.
						if (enemyMad == false) {
							spriteRenderer.color = defaultColor;
						}
						enemyHurt = false;
					}
					this.currentColor = this.spriteRenderer.color;
				}


				//----- Destroy all the Animations/Movements on the enemy -> Turn it on its back and set the FLY direction projectiles hit it! -----
				if ((enemyShotRight == true) && (enemyDied == true)) {
					if (movementEnabled == true) {
						rbody.gravityScale = 30;
						movementEnabled = false;
					}
					if (facingRight == true) {
						enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime);
						enemy.Translate(defaultMove * movementSpeed * cachedDeltaTime, Space.World);
					} else {
						enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime);
						enemy.Translate(defaultMove * movementSpeed * cachedDeltaTime, Space.World);
					}
					if (uponDeathFallBehindObjs) {
						spriteRenderer.sortingOrder = -7;
					}																		// -> Fall behind/Opaque
					// destroyedByHero, set once here, also triggers the score reward further down.
					if (destroyedByHero == false) {
						bodyColl.enabled = false;
						destroyedByHero = true;
					}
				}

				// A death from a shot on the left mirrors the case above: opposite spin and drift
				// toward +X.
				if ((enemyShotLeft == true) && (enemyDied == true)) {
					if (movementEnabled == true) {
						rbody.gravityScale = 30;
						movementEnabled = false;
					}
					if (facingRight == true) {
						enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime);
						enemy.Translate(-defaultMove * movementSpeed * cachedDeltaTime, Space.World);
					} else {
						enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime);
						enemy.Translate(-defaultMove * movementSpeed * cachedDeltaTime, Space.World);
					}
					if (uponDeathFallBehindObjs) {
						spriteRenderer.sortingOrder = -7;
					}																		// -> Fall behind/Opaque
					if (destroyedByHero == false) {
						bodyColl.enabled = false;
						destroyedByHero = true;
					}
				}

				// Turn to face the Player if Shot from Rear
				if ((enemyShotRight == true) && (facingLeft == true) && (isTurningLeft == false) && (this.enemyDied == false)) {
					isTurningRight = true;
					turningTimer = 0;
					facingRight = true;
					facingLeft = false;
					enemyShotRight = false;
				}
				if ((enemyShotLeft == true) && (facingRight == true) && (isTurningRight == false) && (this.enemyDied == false)) {
					isTurningLeft = true;
					turningTimer = 0;
					facingLeft = true;
					facingRight = false;
					enemyShotLeft = false;
				}

				// Cannot rotate upon death -> Locks the Angle and Directionality of the enemy
				if ((enemyShotRight == true) && (facingRight == true) && (this.enemyDied == false)) {
					enemyShotRight = false;
				}
				if ((enemyShotLeft == true) && (facingLeft == true) && (this.enemyDied == false)) {
					enemyShotLeft = false;
				}


				//----- With Player 'Stomps' enemy -----
				if ((enemyStompedRight == true) || (enemyStompedLeft == true)) {
					// forceFactor starts at 5 and loses forceChangeRate (14.5) per second,
					// reaching 0 after about 0.34 s. FixedUpdate uses it to size the hero's
					// bounce.
					if ((GM_HeroDied == false) && (forceFactor > 0)) {
						// The hero's flash is requested only once per stomp.
						if (heroFlashed == false) {
							this.heroControls.flashColors = true;
							this.heroFlashed = true;
							this.heroIsFlashing = true;
						}
						forceFactor = forceFactor - (forceChangeRate * cachedDeltaTime);
					}
					enemyDied = true;															// Change enemy state so controls are linked to this state
					if (uponDeathFallBehindObjs) {
						spriteRenderer.sortingOrder = -7;
					}																			// -> Fall behind/Opaque
					if (destroyedByHero == false) {
						// This one-time setup frees rotation, plays the "die" animation and sets
						// heavy gravity (40), so the body tumbles away.
						bodyColl.enabled = false;
						rbody.fixedAngle = false;
						anim.SetBool("die",true);												// TRUE
						rbody.gravityScale = 40;
						destroyedByHero = true;
					}
					// A stomped ant slides 2.9 units per second away from the side it faced when
					// stomped.
					if (enemyStompedRight == true) {
						enemy.position = new Vector3(enemy.position.x - movementRate * cachedDeltaTime,enemy.position.y,enemy.position.z);
					} else {
						enemy.position = new Vector3(enemy.position.x + movementRate * cachedDeltaTime,enemy.position.y,enemy.position.z);
					}
				}


				//===== RAM THE PLAYER! =====
				if (ramEnabled == true) {
					// A ram lasts timeToRam (1.75 s). After that it ends, speed eases back, and x
					// = 0 allows a new random boost.
					if (ramTimer > timeToRam) {
						ramTheHero = false;
						slowBackDown = true;
						ramTimer = 0f;
						x=0;
					}
					if ((ramTheHero == true) && (GM_HeroDied == false)) {					// Ram The Player state is TRUE so activate...
						if (x==0) {
							// The boost is drawn once per ram, between 0.1 and 0.25. Multiplied by
							// fullRate (58) that gives 5.8 to 14.5 speed units per second of
							// acceleration.
							randomIncreaseFraction = Random.Range(tenth,quarter);
							x=1;
						}
						ramTimer += cachedDeltaTime;
						// The cap is checked before adding, so a single frame can push speed
						// slightly past maxMovementSpeed (5).
						if ((ramTimer < timeToRam) && (movementSpeed < maxMovementSpeed)) {
							movementSpeed += randomIncreaseFraction * fullRate * cachedDeltaTime;
						}
					}
					if ((ramTheHero == true) && (GM_HeroDied == true)) {
						ramTheHero = false;
						slowBackDown = true;
					}
					//-----
					if (slowBackDown == true) {
						if (movementSpeed > defaultMovementSpeed) {
							// Speed drops by 2.5 per second. For example, easing from 5 back to 3
							// takes 0.8 s. It then snaps to exactly the default.
							movementSpeed -= speedChangeRate * cachedDeltaTime;
						} else {
							if (movementSpeed <= defaultMovementSpeed) {
								movementSpeed = defaultMovementSpeed;
								slowBackDown = false;
								x = 0;										// Reset the One-Time controller variable -> Activate randomizer
							}
						}
						// Slowing down always cancels any ram still flagged.
						if (ramTheHero == true) {
							ramTheHero = false;
						}
					}
				}
				if (rammingCollision == true) {
					rammingCollisionTimer += cachedDeltaTime;
				}


				//===== Enemy DIED-STOMPED-FLEW-DESTROYED-STUFF! =====
				if (enemyDied == true) {
					// This holds only on the first dead frame, because timeSinceDeath grows right
					// after. All three colliders are disabled once so the corpse cannot hurt or
					// bounce the hero.
					if (timeSinceDeath == 0) {						// Make sure the hero/stomper is not triggered by the enemy death sprite
						bodyColl.enabled = false;
						headStompColl.enabled = false;
						bodyStompColl.enabled = false;
					}

					this.timeSinceDeath += this.cachedDeltaTime;
					if (this.timeSinceDeath > timeToDie) {
						this.animate = false;
						this.deactivated = true;
						gameObject.SetActive(false);								// Ensure final death destruction has been achieved
					}

					//===== After initial enemy DEATH via Player/Stomper 'kick', wait some time (at lower VELOCITY) and then, SET FALSE on all Enemy-Ant components =====
					if ((enemyStompedRight == true) || (enemyStompedLeft == true)) {
						// The hero's flash stops once the bounce force is nearly spent (below
						// 0.25), or after 0.75 s if the hero has landed.
						if ((this.forceFactor < this.quarter) || ((this.timeSinceDeath > 0.75f) && (this.hero) && (this.heroControls.grounded == true))) {
							//-----
							if ((this.hero) && (this.heroIsFlashing == true)) {
								this.heroControls.stopFlashingColors = true;
								this.heroIsFlashing = false;
							}
							//-----
							if (this.deactivated == false) {
								if (this.timeSinceDeath > timeToDie) {
									this.animate = false;
									this.deactivated = true;
									gameObject.SetActive(false);					// Ensure destruction has been achieved
								}
							}
							//-----
						}
					}
					//-----
				}


				// rewardCounter limits the kill count and the score to one award per ant. For
				// example, a kill adds enemyValue (160) to the score.
				if ((destroyedByHero == true) && (rewardCounter<1)) {				// Do not require anything else
					gameSetupControls.GM_EnemiesDetroyedCount += 1;
					GameSetup.GM_HeroScore += enemyValue;
					rewardCounter++;
				}


				//===== Enemy has been stuck for a while -> Attempt Unstuck Solution -> Rotate and move in the opposite direction the enemy is facing! =====
					if (movementEnabled == true) {
						if (stuckTimer < timeInterval) {
							stuckTimer += cachedDeltaTime;
						} else {
							stuckTimer = 0.0f;
							y = 0;
							posXCache1 = enemy.position.x;
							if (facingLeft == true) {
								directionCache1 = 1;
							} else {
								directionCache1 = 2;
							}
						}
						if ((stuckTimer > timeInterval/2) && (y<1)) {
							posXCache2 = enemy.position.x;
							if (facingLeft == true) {
								directionCache2 = 1;
							} else {
								directionCache2 = 2;
							}
							// If the direction changed between the two samples, the previous
							// difference is kept.
							if ((posXCache1 > posXCache2) && (directionCache1 == directionCache2)) {
								movementDifference = posXCache1 - posXCache2;
							} else if ((posXCache2 > posXCache1) && (directionCache1 == directionCache2)) {
								movementDifference = posXCache2 - posXCache1;
							} else if ((posXCache1 == posXCache2) && (directionCache1 == directionCache2)) {
								movementDifference = 0f;
							}
							y++;
						}
						if (movementDifference < 0.25f) {
							enemyStuck = true;
						} 
						if (enemyStuck == true) {
							timeSinceStuck += cachedDeltaTime;
							// With ramming enabled, being stuck starts a ram to push free.
							if (ramEnabled == true) {
								ramTheHero = true;
								enemyStuck = false;
							} else {
								ramTemporarilyEnabled = true;
							}
							// After more than 4 s of accumulated stuck time, the ant reverses
							// direction.
							if (timeSinceStuck > 4.0f) {
								timeSinceStuck = 0f;
								if (facingRight == true) {
									facingLeft = true;
									facingRight = false;
									isTurningLeft = true;
									turningTimer = 0;
								} else {
									facingRight = true;
									facingLeft = false;
									isTurningRight = true;
									turningTimer = 0;
								}
							}
						}
						// Temporary ramming stays enabled for 10 s, then switches ramming off and
						// resets the timer.
						if (ramTemporarilyEnabled == true) {
							if (tempRamTimer < 10.0f) {
								ramEnabled = true;
							} else {
								ramEnabled = false;
								ramTemporarilyEnabled = false;
								tempRamTimer = 0;
							}
							tempRamTimer += cachedDeltaTime;
						}
					}


					//===== Hero has died (sometime during gameplay) -> Set to maximum slowdown speed -> Resume Walking Normally!!! =====
					if (GM_HeroDied == true) {
						this.slowBackDown = true;
					}
			}	// END of ACTIVATED = TRUE
		}
	}


	public void FixedUpdate() {
		if (heroReadyToPlay == true) {
			if ((deactivated == false) && ((enemyStompedRight == true) || (enemyStompedLeft == true))) {
				// Gravity grows by 0.6 every physics step while stomped, so the fall speeds up
				// over time.
				rbody.gravityScale = rbody.gravityScale + gravityChangeRate;
				
				
				// The hero bounce uses forceFactor. At the initial 5 the force is (±350, 1425). It
				// fades as forceFactor drops, and stops once forceFactor falls to 0 or below.
				if ((GM_HeroDied == false) && (heroRbody) && (forceFactor > 0)) {
				
					if (forceRight == true) {
						heroRbody.AddForce(new Vector2((forceFactor * horizForceBoost), (forceFactor * vertForceBoost)));
					} else if (forceLeft == true) {
						heroRbody.AddForce(new Vector2((-forceFactor * horizForceBoost), (forceFactor * vertForceBoost)));
					}
				}
				
				// Spin builds by 8 degrees per second on each physics step, in a direction set by
				// the stomp side.
				if (enemyStompedRight == true) {
					rbody.angularVelocity = rbody.angularVelocity + angularVelChangeRate;
				} else {
					rbody.angularVelocity = rbody.angularVelocity - angularVelChangeRate;
				}
				
			}

			if ((deactivated == false) && ((enemyShotRight == true) || (enemyShotLeft == true))) {
				if (enemyDied == true) {
					rbody.gravityScale = rbody.gravityScale + gravityChangeRate;
				}
			}

			// Ramming adds a small forward and upward push on every physics step, on top of the
			// Translate movement.
			if ((deactivated == false) && (ramEnabled == true) && (ramTheHero == true)) {
				if (facingRight == true) {
					rbody.AddForce(new Vector2((1),0.5f));
				} else {
					rbody.AddForce(new Vector2((-1),0.5f));
				}
			}
		}
	}

	/// <summary>
	/// The AI starts the first time the renderer becomes visible and never switches off through
	/// this path.
	/// </summary>
	public void OnBecameVisible() {
		if (activated == false) {
			activated = true;
		}
	}


	/// <summary>
	/// msgParameters[0] is the damage and msgParameters[1] the side: 1 means shot left, any other
	/// value means shot right. Damage counts only while the sprite is visible. Health starts at 40,
	/// so for example two hits of 20 kill the ant.
	/// </summary>
	public void ApplyDamage(int[] msgParameters) {
		if (spriteRenderer.isVisible == true) {						// If enemy is current visible...
			if (msgParameters[1] == 1) {
				this.enemyShotLeft = true;
			} else {
				this.enemyShotRight = true;
			}

			this.health = this.health - msgParameters[0];
			if (this.health <= 0) {
				this.enemyDied = true;
				this.anim.SetBool ("die",true);
			}
		}
	}


	public void OnTriggerEnter2D(Collider2D otherCollider) {
		// A stomp needs a live hero and an active ant. Touching the trigger kills the ant and
		// stops walking at once.
		if ((this.GM_HeroDied == false) && (this.gameObject.activeSelf == true) && otherCollider.CompareTag("hero") && (heroControls.heroDied == false)) {		// Upon Player/Stomper contact...
			if (this.hero) {
				// The bounce goes in the direction the hero is facing.
				if (heroControls.facingRight == true) {
					forceRight = true;
					forceLeft = false;
				} else {
					forceLeft = true;
					forceRight = false;
				}
			}
			stompedTriggered = true;
			movementEnabled = false;
			enemyStompedSound.Play();
			if (facingRight == true) {
				positionOfDeath = enemy.position;
				enemyStompedRight = true;
			} else {
				positionOfDeath = enemy.position;
				enemyStompedLeft = true;
			}
		}
	}	


	public void OnCollisionEnter2D(Collision2D coll) {
		// Solid contact counts only before a stomp. Otherwise a stomp could also damage the hero.
		if ((this.gameObject.activeSelf == true) && (this.stompedTriggered == false) && (coll.gameObject.CompareTag("hero"))) {
			if (ramTheHero == true) {
				this.rammingCollision = true;
			}
			this.collisionDetected = true;
			// x3 is never reset here, so the ant damages the hero by contact only once in its
			// lifetime.
			if (((collisionDetected == true)) && (x3 < 1)) {
				enemyMad = true;
				spriteRenderer.color = madColor1;
				// Sends an int (damage 30), so the hero's ApplyDamage must accept a single int.
				coll.gameObject.SendMessage ("ApplyDamage", this.damage);		// Enemy hit, send damage numbers to hero
				x3++;
			}
		}
	}

}
