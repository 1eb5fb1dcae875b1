using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class skull_boss_controls : MonoBehaviour
{
	// below are common variables that apply to other bosses because the logic is similar
	// generally, variables that can be changed within the inspector window are declared as
	// public. this allows the developer to define specific heights & distances rather
	// than guessing the associated values.

	[HideInInspector]
	public float cachedDeltaTime = 0.02f;
	[HideInInspector]
	public float GM_TimeSinceLevelLoad = 0;

	// Rendering 
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	// Pooling Controls
	[HideInInspector]
	public GameObject projectile_pool;
	[HideInInspector]
	public sb_proj_pool_controls projectilePoolingControls;
	[HideInInspector]
	public sb_projectile_controls projectile1Controls, projectile2Controls, projectile3Controls;

	// game controls
	[HideInInspector]
	public GameObject _GM;
	[HideInInspector]
	public GameSetup gameSetupControls;

	// hero objects
	[HideInInspector]
	public GameObject hero;
	[HideInInspector]
	public Transform heroTransform;
	[HideInInspector]
	public Rigidbody2D heroRbody;
	[HideInInspector]
	public hero_lucas_scr heroControls;
	[HideInInspector]
	public Vector3 heroPosUponDeath;
	
	[HideInInspector]
	public bool updatedUponHeroDeath = false;

	// hero components
	[HideInInspector]
	public Vector3 heroPos;

	[HideInInspector]
	public float distanceToHero = 99.0f;
	[HideInInspector]
	public float distanceToAwaken;

	[HideInInspector]
	public bool GM_HeroDied = false;
	
	[HideInInspector]
	public bool destroyedByHero = false;

	[HideInInspector]
	public int rewardCounter = 0; // when enemy is defeated by hero, add off value associated with enemy
	[HideInInspector]
	public int enemyValue = 850;
	
	// skull boss body colliders
	[HideInInspector]
	public Collider2D[] colls;
	[HideInInspector]
	public PolygonCollider2D idleBodyColl;
	[HideInInspector]
	public PolygonCollider2D movingBodyColl;

	[HideInInspector]
	public Transform enemy;

	[HideInInspector]
	public GameObject smokeBurst;

	// Enemy Object and Movement
	[HideInInspector]
	public Vector3 enemyPos;
	[HideInInspector]
	public Vector3 posOfFiring; // holds position of skull when it begins to fire clones
	[HideInInspector]
	public Rigidbody2D rbody;
	[HideInInspector]
	public float defaultGravityScale;
	[HideInInspector]
	public bool flyUpward = true;
	[HideInInspector]
	public bool flyDownward = false;
	[HideInInspector]
	public bool allowRotation = false; // used to help align enemy's angle of approach
	[HideInInspector]
	public float fractionalUpdateTimer = 0;
	[HideInInspector]
	public float updateInterval = 0.2f;

	// variables for setting movement speed and other parameters.
	// generally, values with default are reset when a condition
	// is true or false
	[HideInInspector]
	public float movementSpeed; // horizontal movement (-) = left & (+) = right
	[HideInInspector]
	public float defaultMovementSpeed;
	[HideInInspector]
	public float maxMovementSpeed;
	[HideInInspector]
	public float speedIncreaseRate;
	[HideInInspector]
	public float randomHorizontalMove; // used to simulate erratic movement
	[HideInInspector]
	public float randomHorizontalMoveTimer = 1.25f, randomHorizontalMoveTime = 1.75f;
	[HideInInspector]
	public float randomVerticalMove;
	[HideInInspector]
	public float randomVerticalMoveTimer = 1.0f, randomVerticalMoveTime = 1.15f;

	// variables used to limit vertical movement
	[HideInInspector]
	public float lift;
	[HideInInspector]
	public bool groundDetected = true;

	// flag used to determine which direction enemy is facing
	[HideInInspector]
	public bool facingRight;
	[HideInInspector]
	public bool facingLeft;

	// variables used to determine damage and max health associated with enemy
	[HideInInspector]
	public int damage = 30;

	[HideInInspector]
	public int health = 40;

	// enemy death variables
	[HideInInspector]
	public float timeSinceDeath = 0.0f;
	[HideInInspector]
	public float timeToDie = 2.20f;
	[HideInInspector]
	public float timeToAppearExit = 3.5f;
	[HideInInspector]
	public bool updateUponDeath = false;
	[HideInInspector]
	public bool enemyDied;
	
	// fire enables
	[HideInInspector]
	public bool enemyFireEnabled = false; // wait until enemy is away from hero to commence firing
	[HideInInspector]
	public float timeToActivateFire = 5.5f;
	[HideInInspector]
	public bool enemyFireActivated = false;

	// ray used to detect ground and prevent skull from trying to fly through the terrain
	[HideInInspector]
	public Vector3 shortRayOrigin; // ray used to detect land
	[HideInInspector]
	public float shortRayDistance = 0.1f;
	[HideInInspector]
	public RaycastHit2D shortRayHit;
	[HideInInspector]
	public float shortRayYOriginOffset = 1.89f;

	[HideInInspector]
	public Vector2 groundCheck = new Vector2(0, -0.1f);

	[HideInInspector]
	public Vector3 toTheRight = new Vector3(1, 0, 0);
	[HideInInspector]
	public Vector3 toTheLeft = new Vector3(-1, 0, 0);

	[HideInInspector]
	public Vector3 pushLeft = new Vector3(-0.25f, 0, 0);
	[HideInInspector]
	public Vector3 pushRight = new Vector3(0.25f, 0, 0);

	// ray used to detect walls in left & right direction
	[HideInInspector]
	public Vector3 rayTravelingLeftOrigin;
	[HideInInspector]
	public RaycastHit2D rayTravelingLeftHit;
	[HideInInspector]
	public Vector3 rayTravelingRightOrigin;
	[HideInInspector]
	public RaycastHit2D rayTravelingRightHit;
	[HideInInspector]
	public Collider2D collHit; // used to confine collider hit to 2D

	[HideInInspector]
	public bool wallDetectedRight = false;
	[HideInInspector]
	public bool wallDetectedLeft = false;

	[HideInInspector]
	public bool isTurningRight, isTurningLeft;
	[HideInInspector]
	public float maxTurningTime = 0.5f, turningTimer = 0;

	[HideInInspector]
	public bool clonesFiredInSameDir = false; // flag used when all projectiles are fired in same direction

	// variables related timing between skull wings open and closed
	[HideInInspector]
	public bool movementEnabled = false; // waits until skull wings open before initiating flight pattern
	[HideInInspector]
	public float timeSinceAwake = 0;
	[HideInInspector]
	public float timeToAwake = 1.5f;

	// flags used to enable various effects exhibited by the skull boss
	[HideInInspector]
	public bool idle = true;
	[HideInInspector]
	public bool awake = false;
	[HideInInspector]
	public bool move = false;
	[HideInInspector]
	public bool stomp = false;
	[HideInInspector]
	public bool smokeBurstExit = false;
	[HideInInspector]
	public bool flutterSoundPlaying = false;

	// timers used to determine when to stop stomping attack
	[HideInInspector]
	public bool applyStompEffects = false;
	[HideInInspector]
	public float stompEffectsTimer = 0, stompEffectsTime;

	// timers used to determine when fire effects are terminated when enemy is destroyed
	[HideInInspector]
	public float smokeExitTimer = 0;
	[HideInInspector]
	public float smokeExitTime = 0.60f;
	[HideInInspector]
	public Vector3 posOfSmokeExit; // used if enemy is destroyed
	
	// impactRange used to determine if hero is in range of stomping attack
	[HideInInspector]
	public float impactRange = 2.2f;

	[HideInInspector]
	public Vector2 origin;
	[HideInInspector]
	public int layerMask = -5; // everything except for the specified layer mask
	[HideInInspector]
	public float maxDepth = Mathf.Infinity;
	[HideInInspector]
	public float minDepth = Mathf.NegativeInfinity;
	[HideInInspector]
	public Collider2D[] hits;
	[HideInInspector]
	public Collider2D hit;
	[HideInInspector]
	public bool heroBlasted;
	[HideInInspector]
	public Color charcoal = new Vector4(0.11f, 0.11f, 0.11f, 1); // color used to mimic fire blast from enemy sprite and player sprite

	[HideInInspector]
	public bool updatedUponSmokeExit;

	[HideInInspector] // area stompAttack activated in is larger than the impactRange - makes it easier for hero to avoid taking damage
	public float stompRange;

	// variables related to times between enemy stomp attacks and travel of enemy between specific places
	[HideInInspector]
	public float actionTimer = 0, timeToAct;
	
	// flags and variables used to detect enemy contact with terrain, hero
	// projectiles and to push and prevent enemy from infinite projectile bounces
	[HideInInspector]
	public bool contactRight, contactLeft;
	[HideInInspector]
	public GameObject collidedObj;
	[HideInInspector]
	public float contactThreshold = 1.5f; // range from -1.5 to 1.5 is detectable by skull
	[HideInInspector]
	public bool collisionDetected = false;
	[HideInInspector]
	public float collisionTimer = 0;
	[HideInInspector]
	public Vector2 contact;
	[HideInInspector]
	public float floorLevel = -1.5f;

	[HideInInspector]
	public bool stompedTriggered = false;
	[HideInInspector]
	public bool enemyStompedRight;
	[HideInInspector]
	public bool enemyStompedLeft;
	[HideInInspector]
	public float forceFactor = 5.0f; // amount to boost player if stomped by enemy
	[HideInInspector]
	public string forceDirection = string.Empty; // NONE or LEFT or RIGHT

	[HideInInspector]
	public Vector3 positionOfDeath;

	// projectile vars
	[HideInInspector]
	public bool enemyShotRight;
	[HideInInspector]
	public bool enemyShotLeft;
	[HideInInspector]
	public int projectileStatus = 1; // 1 - can fire; 2 - is firing; 3 - stop firing
	[HideInInspector]
	public bool firing; // flag used to signal enemy is firing - do not want this to repeatedly trigger
	[HideInInspector]
	public bool isFlutteringRight, isFlutteringLeft, isStomping, stompSoundPlayed = false;

	// projectile origin and offsets
	[HideInInspector]
	public string originName = string.Empty;
	[HideInInspector]
	public Vector3 projectileOrigin; // set projectile's starting position
	[HideInInspector]
	public Vector3 projectileOrigin_right;
	[HideInInspector]
	public Vector3 projectileOrigin_left;
	[HideInInspector]
	public float projectileXOriginOffset = 0.01f;
	[HideInInspector]
	public float projectileYOriginOffset = 0.35f;
	[HideInInspector]
	public GameObject projectileClone1, projectileClone2, projectileClone3;
	
	// projectile timing controls
	[HideInInspector]
	public float projectileReloadTime = 6.5f; // between clone fire
	[HideInInspector]
	public float projectileTimer = 0;
	[HideInInspector]
	public float timeToFire = 0.7f;
	[HideInInspector]
	public bool fireProjectile;
	[HideInInspector]
	public float firingTimer = 0;
	[HideInInspector]
	public float defaultTimeToFire; // used to retrieve original time to fire value
	[HideInInspector]
	public float reloadDelay;

	// angle approximation to hero
	[HideInInspector]
	public Vector3 relativePos;
	[HideInInspector]
	public float angleToTarget = 404; // field of view value - using signed angle approach
	[HideInInspector]
	public float range = 2.99f; // field of view value - using dist approach
	[HideInInspector]
	public bool rapidFire; // clones fire one after another

	// angles associated with each segment of motion
	[HideInInspector]
	public int trajectory1;
	[HideInInspector]
	public int trajectory2;
	[HideInInspector]
	public int trajectory3;
	[HideInInspector]
	public int[] firingAngles1 = new int[3]; // one angle per projectile clone
	[HideInInspector]
	public int[] firingAngles2 = new int[3];
	[HideInInspector]
	public int numOfFiringAngleArrays = 2; // 1st index is 0, second is 1
	[HideInInspector]
	public int randomIndex;
	[HideInInspector]
	public List<int> directionOfLastFewClones = new List<int>(); // holds indices of firing arrays
	[HideInInspector]
	public int cloneOneDirection;
	[HideInInspector]
	public int cloneTwoDirection;
	[HideInInspector]
	public int cloneThreeDirection;
	
	// enemy sprite controls
	[HideInInspector]
	public float collisionDelayTimer; // timer used to prevent enemy from infinite projectile bounce
	[HideInInspector]
	public bool enemyHurt;
	[HideInInspector]
	public float timeToHurt = 1.5f, hurtTimer = 0;
	[HideInInspector]
	public bool recycle = false; // flag set when clone is in motion
	[HideInInspector]
	public string cloneOrigin = string.Empty;
	[HideInInspector]
	public int x;

	[HideInInspector]
	public Animator anim;

	[HideInInspector]
	public bool jump = false;
	[HideInInspector]
	public float boost = 60.0f;
	[HideInInspector]
	public float defaultBoost;
	[HideInInspector]
	public float jumpTimer = 0;
	[HideInInspector]
	public float randomJumpTime;

	[HideInInspector]
	public bool animate = false;

	[HideInInspector]
	public main_camera_controls camControls;

	[HideInInspector]
	public float enemyXPos;
	[HideInInspector]
	public float enemyYPos;
	[HideInInspector]
	public float heroXPos;
	[HideInInspector]
	public float heroYPos;
	[HideInInspector]
	public float proximityCheck = 2.0f; // closer to enemy

	[HideInInspector]
	public float closeVertProximity = 0.65f; // checking vertical alignment allows enemy to fire verticle flowing comet

	[HideInInspector]
	public bool withinLineOfSightToHero = false;

	[HideInInspector]
	public float timeSinceObstructed = 0;
	[HideInInspector]
	public float maxTimeObstructed = 2.0f;

	[HideInInspector]
	public bool retreated;

	[HideInInspector]
	public bool smokeEntranceComplete;

	[HideInInspector]
	public Color defaultColor;
	public Color hurtColor;

	[HideInInspector]
	private int[] msgParameters = new int[2];

	[HideInInspector]
	public float two = 2.0f; // generalized number typically used when randomizing things

	public bool skipSmokeEntrance;

	[HideInInspector]
	public bool easyMode; // enemy specific easy mode triggered when general easy mode is defined

	// thresholdFire used to denote that the ground does not allow enemy to fire onto the terrain.
	// when the level ground is defined, projectiles are held until enemy is the appropriate distance
	// above the defined ground. when this threshold is passed, projectiles are allowed to
	// released
	[HideInInspector]
	public float groundLevel;
	[HideInInspector]
	public bool groundLevelDetected;
	[HideInInspector]
	public float vertFiringThreshold;
	[HideInInspector]
	public float thresholdRange; // term used to define range above floor
	[HideInInspector]
	public bool fireWhenReady;

	[HideInInspector]
	public bool heroReadyToPlay;

	// audio declarations
	[HideInInspector]
	public AudioSource skullLordFly, wingsOpen, stompDrop,
	prismAppear, sianar, hurt, dying, poof;

	public skull_boss_controls()
	{
		directionOfLastFewClones = new List<int>();
		msgParameters = new int[2];
	}

	public virtual void Start ()
	{
		cachedDeltaTime = 0.02f;
		GM_TimeSinceLevelLoad = 0;

		// Rendering
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;

		// Pooling controls
		projectile_pool = GameObject.Find("sb_projectile_pool");
		projectilePoolingControls = (sb_proj_pool_controls)projectile_pool.GetComponent(typeof(sb_proj_pool_controls));

		// game object & game controls
		_GM = GameObject.Find("_GM");
		gameSetupControls = (GameSetup)_GM.GetComponent(typeof(GameSetup));

		// hero object & components
		hero = GameObject.Find("hero_lucas");
		if (hero && hero.activeSelf) {
			heroTransform = (Transform)hero.GetComponent(typeof(Transform));
			heroPos = heroTransform.position;
			heroRbody = (Rigidbody2D)hero.GetComponent(typeof(Rigidbody2D));
			heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));

			heroPosUponDeath = heroPos;
		}

		distanceToHero = 99.0f;
		distanceToAwaken = Random.Range(3.00f, 9.50f);
		GM_HeroDied = false;

		// assign any colliders that are components or children of this object
		colls = transform.GetComponentsInChildren<Collider2D>();
		// Assumes the object and its children hold at least two PolygonCollider2D, and that the
		// idle one comes first in GetComponentsInChildren order.
		idleBodyColl = colls[0] as PolygonCollider2D;
		movingBodyColl = colls[1] as PolygonCollider2D;

		// assign enemy object
		enemy = (Transform)gameObject.GetComponent(typeof(Transform));
		// The first child is expected to be the smoke burst object.
		smokeBurst = enemy.GetChild(0).gameObject;

		// physics components
		rbody = (Rigidbody2D)gameObject.GetComponent(typeof(Rigidbody2D));
		defaultGravityScale = rbody.gravityScale;

		flyUpward = true;
		fractionalUpdateTimer = 0;
		updateInterval = 0.2f;
		rewardCounter = 0;
		enemyValue = 850;

		// miscellaneous initializations
		defaultMovementSpeed = 1.9f;
		movementSpeed = defaultMovementSpeed;
		// 1.9 × 2.5 = 4.75 units per second at most.
		maxMovementSpeed = defaultMovementSpeed * 2.50f;
		speedIncreaseRate = 1.45f;
		
		randomHorizontalMove = 0.05f;
		randomHorizontalMoveTimer = 1.25f;
		randomHorizontalMoveTime = 1.75f;

		randomVerticalMove = 0.05f;
		randomVerticalMoveTimer = 1.0f;
		randomVerticalMoveTime = 1.15f;

		lift = Random.Range(1.40f, 2.75f);
		groundDetected = true;

		cloneOneDirection = 0;
		cloneTwoDirection = 0;
		cloneThreeDirection = 0;

		originName = gameObject.name;

		projectileOrigin = enemy.position;

		// initialize projectile offsets
		projectileXOriginOffset = 0.01f;
		projectileYOriginOffset = 0.35f;

		damage = 30;
		health = 40;
		// Easy mode must be set before Start runs to take effect. It lowers health from 40 to 5.
		if (easyMode)
			health = 5;

		timeSinceDeath = 0;
		timeToDie = 2.20f;
		timeToAppearExit = 3.5f;
		timeToActivateFire = 5.5f;

		shortRayOrigin = enemy.position;
		shortRayDistance = 0.1f;
		shortRayYOriginOffset = 1.89f;

		// explinatory:
		// negative y value in vector points cast ray (groundCheck) downward - this is used to determine
		// the distance to travel along the y-axis, shortRayDistance is used to determine the length
		// to travel along the y-axis so, it is localized to the skull's origin and so shorter in
		// length than the hitRay used to check for walls either in left or right direction
		groundCheck = new Vector2(0, -0.1f);

		// used to update direction of hit ray
		toTheRight = new Vector3(1, 0, 0);
		toTheLeft = new Vector3(-1, 0, 0);

		// used to push skull away from terrain
		pushLeft = new Vector3(-0.25f, 0, 0);
		pushRight = new Vector3(0.25f, 0, 0);
		
		// time allocation for turning left and right - reached when sprite is alltered via scale
		maxTurningTime = 0.5f;

		movementEnabled = false; // waits until skull lord is awake to initiate movement - see Update()
		timeSinceAwake = 0.0f; // time skull wings are held in the open position
		timeToAwake = 1.5f; // length of time skull lords wings are open

		// idle is active at the start of the scene because enemy spawns on the right
		// side of screen. idle enables the collision damage in skull boss controls
		idle = true;

		// timer & time associated with applyStompEffects flag. applyStompEffects is enabled within
		// the Update() portion of this script
		stompEffectsTimer = 0;
		stompEffectsTime = Random.Range(0.75f, 2.25f);

		smokeExitTimer = 0;
		smokeExitTime = 0.6f;
		
		// initialize variables using in stompAttack - see Update()
		impactRange = 2.2f;

		origin = new Vector2(enemyPos.x, enemyPos.y);

		// -5 sets every bit except bit 2, which is Unity's built-in Ignore Raycast layer.
		layerMask = -5; // everything except for the specified layer mask
		maxDepth = Mathf.Infinity;
		minDepth = Mathf.NegativeInfinity;

		charcoal = new Vector4(0.11f, 0.11f, 0.11f, 1);

		// 2.2 × 2.5 = 5.5. The stomp range is wider than the impact range.
		stompRange = impactRange * 2.5f;
		
		actionTimer = 0;
		timeToAct = Random.Range(3.0f, 6.5f);

		// contact threshold causes projectile to bounce uncontrollable to a considerable
		// distance - this is used to prevent skull from bouncing off edges -> 1.5 to make
		// sure skull does not bounce off terrain
		contactThreshold = 1.5f;

		// initialize timer used to prevent continual bounce associated with projectile
		collisionTimer = 0.0f;
		
		// floorLevel determines at what point player detects terrain -> too low
		// hero will fall through terrain and too high and terrain will look
		// distorted between hero sprite and terrain
		floorLevel = -1.5f;

		// stompAttack vars
		forceFactor = 5.0f; // amount to boost player if stomped by enemy
		forceDirection = string.Empty; // NONE or LEFT or RIGHT

		// enemy projectile vars
		// assign status of current fire sequence - 1 is inactive, 2 is active and then
		// 3 & we restart the sequence
		// 1 - can fire; 2 - is firing; 3 - stop firing
		projectileStatus = 1;

		// between clone fire
		projectileReloadTime = 6.5f;
		projectileTimer = 0;

		timeToFire = 0.7f;
		firingTimer = 0;

		// Keeps the base value so each random draw of timeToFire stays between 0.7 and 1.4 rather
		// than growing with each cycle.
		defaultTimeToFire = timeToFire; // assign to variable to use it to prevent infinite growth of var

		angleToTarget = 404.0f;
		range = 2.99f;
		rapidFire = true;

		firingAngles1 = new int[3];
		firingAngles1[0] = -126; // clone three
		firingAngles1[1] = -180; // clone two
		firingAngles1[2] = 126; // clone one
		firingAngles2 = new int[3];
		firingAngles2[0] = -150;
		firingAngles2[1] = -180;
		firingAngles2[2] = 150;

		numOfFiringAngleArrays = 2; // 1st index is 0, 2nd is 1

		// initialize variables associated with bounce controls
		collisionDelayTimer = 0.0f;

		// enemy sprite variables & components
		timeToHurt = 1.5f;
		hurtTimer = 0;
		cloneOrigin = string.Empty;

		anim = (Animator)GetComponent(typeof(Animator));
		anim.enabled = false;

		boost = 60.0f;
		defaultBoost = boost;
		jumpTimer = 0;
		randomJumpTime = Random.Range(1.5f, 5.5f);

		// cam controls used for camera shake effects
		camControls = (main_camera_controls)GameObject.Find("MainCamera").GetComponent(typeof(main_camera_controls));

		// used to limit enemy from flying close and directly over the hero when randomizing movement
		proximityCheck = 2.0f;
		closeVertProximity = 0.65f;

		timeSinceObstructed = 0;
		maxTimeObstructed = 2.0f;

		// Captured after the renderer is found. The hurt flash toggles between this colour and
		// hurtColor.
		defaultColor = spriteRenderer.color;

		two = 2.0f;

		groundLevel = -1.0f;
		vertFiringThreshold = -1.0f;
		thresholdRange = 2.5f;

		skullLordFly = (AudioSource)GameObject.Find("skull_lord_fly").GetComponent(typeof(AudioSource));
		wingsOpen = (AudioSource)GameObject.Find("wings_open").GetComponent(typeof(AudioSource));
		stompDrop = (AudioSource)GameObject.Find("stomp_drop").GetComponent(typeof(AudioSource));
		prismAppear = (AudioSource)GameObject.Find("prism_appear").GetComponent(typeof(AudioSource));
		sianar = (AudioSource)GameObject.Find("sianar").GetComponent(typeof(AudioSource));
		hurt = (AudioSource)GameObject.Find("hurt").GetComponent(typeof(AudioSource));
		dying = (AudioSource)GameObject.Find("dying").GetComponent(typeof(AudioSource));
		poof = (AudioSource)GameObject.Find("poof").GetComponent(typeof(AudioSource));
	}
	
	public virtual void Update ()
	{
		// Nothing below runs, and the animator stays off, until the hero reports ready. This holds
		// the boss still during any intro.
		if (!heroReadyToPlay && heroControls.readyToPlay) {
			anim.enabled = true;
			heroReadyToPlay = true;
		}

		if (heroReadyToPlay) {
			cachedDeltaTime = Time.deltaTime;
			GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;

			if (skipSmokeEntrance) {
				smokeEntranceComplete = true;
				skipSmokeEntrance = false;
			}

			if (!smokeEntranceComplete) {
				smokeBurst.SetActive(true);
				// Uses time since level load, so the entrance smoke lasts until 0.75 s into the
				// level, however late the hero became ready.
				if (GM_TimeSinceLevelLoad > 0.75f) {
					smokeBurst.SetActive(false);
					smokeEntranceComplete = true;
				}
			}

			enemyPos = enemy.position; // update every frame because enemy will move around a lot

			// updata distance between hero and enemy
			if (heroPos.x > enemyPos.x)
				distanceToHero = heroPos.x - enemyPos.x;
			else
				distanceToHero = enemyPos.x - heroPos.x;

			if (anim.enabled)
				animate = true;
			else
				animate = false;

			// instead of calling update and constantly querying hero's location, do it
			// via an update interval; this interval can be small or large depending
			// on performance of game during testing
			if (fractionalUpdateTimer < updateInterval) {
				fractionalUpdateTimer += cachedDeltaTime;
			}
			else {
				fractionalUpdateTimer = 0;

				GM_HeroDied = gameSetupControls.GM_HeroDied;

				// The hero's position at death is captured once and then used as the wander
				// target.
				if (GM_HeroDied && !updatedUponHeroDeath) {
					if (heroTransform)
						heroPosUponDeath = heroTransform.position;

					updatedUponHeroDeath = true;
				}
				
				if (hero && hero.activeSelf) {
					heroPos = heroTransform.position;
				}
			}

			// updateUponDeath makes this setup run once. It freezes movement and fire and marks
			// the kill so the reward and portal logic below can run.
			if (enemyDied && !updateUponDeath) {
				gameSetupControls.stopTheClock = true;
				positionOfDeath = enemyPos;
				movementEnabled = false;
				enemyFireEnabled = false;
				destroyedByHero = true;
				anim.SetBool("prepareToDie", true);
				updateUponDeath = true;
			}
			
			if (idle) {
				// The boss wakes 2.5 s into the level regardless of where the hero is.
				if (GM_TimeSinceLevelLoad > 2.5f) {
					awake = true;
				}
			}

			if (awake) {
				// Switching colliders here swaps the idle body shape for the moving one. Clearing
				// idle keeps this from running again.
				if (idle) {
					movingBodyColl.enabled = true;
					idleBodyColl.enabled = false;
					idle = false;
					wingsOpen.Play();

					if (animate)
						anim.SetBool("awake", true);

					// A nonzero start value marks the wake-up as begun, because the wait below
					// only accumulates once timeSinceAwake != 0. Movement begins after timeToAwake
					// (1.5 s).
					timeSinceAwake = 0.05f;
				}
	
				awake = false;
			}

			// wait to allow wings to open
			if (!idle && !movementEnabled) {
				// timeSinceAwake stays at 0 until the awake block seeds it, so movement cannot
				// start before the wings open.
				if (timeSinceAwake != 0)
					timeSinceAwake += cachedDeltaTime;

				if (timeSinceAwake > timeToAwake) {
					if (animate)
						anim.SetBool("awake", false);

					timeSinceAwake = 0;
					movementEnabled = true;
					move = true;
				}
			}

			// -------------------------- BASIC MOVEMENT -------------------------- //
			
			// cast ray downward to detect terrain
			shortRayOrigin = enemyPos;
			// The ray starts 1.89 below the centre and is only 0.1 long, so it reports ground only
			// when the skull is nearly touching it.
			shortRayOrigin.y = shortRayOrigin.y - shortRayYOriginOffset;
			
			shortRayHit = Physics2D.Raycast(shortRayOrigin, groundCheck, shortRayDistance);

			if (shortRayHit.collider)
				groundDetected = true;
			else
				groundDetected = false;

			// assign ground level when skull hits terrain
			if (!groundLevelDetected && isStomping && groundDetected) {
				// Recorded only on the first landing of a stomp. For example, landing at y = -1.0
				// gives a firing threshold of 1.5.
				groundLevel = enemy.position.y;
				vertFiringThreshold = groundLevel + thresholdRange;
				groundLevelDetected = true;
			}


			// -------------------------- OBSTRUCTED CHECK -------------------------- //

			// resolves obstructed movement associated with infinite loop
			if (contactRight || contactLeft) {
				if (!smokeBurstExit) {
					if (facingRight && contactRight) {
						// Once the hero is dead, the hero body counts as a wall too. Only
						// projectiles and triggers are ignored.
						if (GM_HeroDied && !collidedObj.CompareTag("projectile") && !collidedObj.CompareTag("trigger")) {
							wallDetectedRight = true;
							wallDetectedLeft = false;
						}
						else if (!collidedObj.CompareTag("hero") &&
							!collidedObj.CompareTag("projectile") &&
							!collidedObj.CompareTag("trigger")) {
							wallDetectedRight = true;
							wallDetectedLeft = false;
						}
						else
							wallDetectedRight = false;
					}
					else if (facingLeft && contactLeft) {
						if (GM_HeroDied && !collidedObj.CompareTag("projectile") && !collidedObj.CompareTag("trigger")) {
							wallDetectedLeft = true;
							wallDetectedRight = false;
						}
						else if (!collidedObj.CompareTag("hero") &&
							!collidedObj.CompareTag("projectile") &&
							!collidedObj.CompareTag("trigger")) {
							wallDetectedLeft = true;
							wallDetectedRight = false;
						}
						else
							wallDetectedLeft = false;
					}
				}
			}

			// clear variables used in Update/Controls/WallDetection
			collidedObj = null;
			contactRight = false;
			contactLeft = false;

			// AI Movement Controls - external control should always be called last
			// so that all movement calculations take these variables into consideration
			if (!firing) {
				randomHorizontalMoveTimer += cachedDeltaTime;
				randomVerticalMoveTimer += cachedDeltaTime;

				if (hero && !GM_HeroDied) {
					enemyXPos = enemy.position.x;
					enemyYPos = enemy.position.y;
					
					heroXPos = heroTransform.position.x;
					heroYPos = heroTransform.position.y;

					if (randomHorizontalMoveTimer > randomHorizontalMoveTime) {
						randomHorizontalMoveTimer = 0;

						// Random.Range accepts min > max and returns a value between the two, so
						// this gives a leftward drift of 0.65 to 1.85 when the skull is more than
						// proximityCheck to the right of the hero.
						if (enemyXPos > heroXPos + proximityCheck)
							randomHorizontalMove = Random.Range(-0.65f, -1.85f);
						else if (enemyXPos < heroXPos - proximityCheck)
							randomHorizontalMove = Random.Range(0.65f, 1.85f);
						else
							randomHorizontalMove = Random.Range(-0.50f, 0.50f);

						randomHorizontalMoveTime = Random.Range(0.50f, 2.35f);
					}

					if (randomVerticalMoveTimer > randomVerticalMoveTime) {
						randomVerticalMoveTimer = 0;
						lift = Random.Range(1.40f, 2.75f);

						// Same pattern vertically: more than 2.0 above the hero gives a downward
						// drift, more than 2.0 below gives an upward one, otherwise a small jitter
						// of ±0.25.
						if (enemyYPos > heroYPos + proximityCheck)
							randomVerticalMove = Random.Range(-0.50f, -1.25f);
						else if (enemyYPos < heroYPos - proximityCheck)
							randomVerticalMove = Random.Range(0.50f, 1.25f);
						else {
							randomVerticalMove = Random.Range(-0.25f, 0.25f);

							// when enemy moves within close proximity to hero we can
							// activate fire
							if (!(enemyYPos >= heroYPos + closeVertProximity) &&
								!(enemyYPos <= heroYPos - closeVertProximity) &&
								enemyFireEnabled) // this reduces computational lag
								withinLineOfSightToHero = true;
							else
								withinLineOfSightToHero = false;
						}

						randomVerticalMoveTime = Random.Range(0.50f, 1.15f);
					}
				}
				else {
					enemyXPos = enemy.position.x;
					enemyYPos = enemy.position.y;
					
					heroXPos = heroPosUponDeath.x;
					heroYPos = heroPosUponDeath.y;

					if (randomHorizontalMoveTimer > randomHorizontalMoveTime) {
						randomHorizontalMoveTimer = 0;

						if (enemyXPos > heroXPos + proximityCheck)
							randomHorizontalMove = Random.Range(-0.65f, -1.85f);
						else if (enemyXPos < heroXPos - proximityCheck)
							randomHorizontalMove = Random.Range(0.65f, 1.85f);
						else
							randomHorizontalMove = Random.Range(-0.50f, 0.50f);

						randomHorizontalMoveTime = Random.Range(0.50f, 2.35f);
					}

					if (randomVerticalMoveTimer > randomVerticalMoveTime) {
						randomVerticalMoveTimer = 0;
						lift = Random.Range(1.40f, 2.75f);

						if (enemyYPos > heroYPos + proximityCheck)
							randomVerticalMove = Random.Range(-0.50f, -1.25f);
						else if (enemyYPos < heroYPos - proximityCheck)
							randomVerticalMove = Random.Range(0.50f, 1.25f);
						else {
							randomVerticalMove = Random.Range(-0.25f, 0.25f);

							// when enemy moves within close proximity to hero we can
							// activate fire
							if (!(enemyYPos >= heroYPos + closeVertProximity) &&
								!(enemyYPos <= heroYPos - closeVertProximity) &&
								enemyFireEnabled) // this reduces computational lag
								withinLineOfSightToHero = true;
							else
								withinLineOfSightToHero = false;
						}

						randomVerticalMoveTime = Random.Range(0.50f, 1.15f);
					}
				}

				if (wallDetectedRight || wallDetectedLeft) {
					timeSinceObstructed += cachedDeltaTime;
					// After 2 s blocked, the skull is forced left and upward so it can break free
					// of the obstruction.
					if (timeSinceObstructed > maxTimeObstructed) {
						randomHorizontalMove = Random.Range(-0.75f, -1.25f);
						randomVerticalMove = Random.Range(1.25f, 2.50f);
						timeSinceObstructed = 0;
					}
				}
				
				// A drift of exactly 0 counts as facing left.
				if (randomHorizontalMove > 0) {
					facingRight = true;
					facingLeft = false;
				}
				else {
					facingLeft = true;
					facingRight = false;
				}
			}

			// The flutter loop starts only once while fluttering and stops when stomping or
			// exiting, so Play is not restarted every frame.
			if (!flutterSoundPlaying && !isStomping) {
				if (isFlutteringRight || isFlutteringLeft) {
					skullLordFly.Play();
					flutterSoundPlaying = true;
				}
			}

			if (flutterSoundPlaying) {
				if (isStomping || smokeBurstExit) {
					skullLordFly.Stop();
					flutterSoundPlaying = false;
				}
			}

			// movement control
			if (movementEnabled && move && !firing) {
				// animate flutter left & right: set appropriate animation parameter
				// to enable animation transitions
				if (animate) {
					if (facingLeft) {
						if (!isFlutteringLeft) {
							anim.SetBool("flutterLeft", true);
							anim.SetBool("flutterRight", false);
							isFlutteringLeft = true;
							isFlutteringRight = false;
						}
					}
					else {
						if (!isFlutteringRight) {
							anim.SetBool("flutterRight", true);
							anim.SetBool("flutterLeft", false);
							isFlutteringRight = true;
							isFlutteringLeft = false;
						}
					}
				}

				// dodge left and right to confuse player && part of basic movement control
				if (facingLeft)
					enemy.Translate(toTheLeft * movementSpeed * cachedDeltaTime);
				else
					enemy.Translate(toTheRight * movementSpeed * cachedDeltaTime);

				// constant speed increase until max speed reached
				if (movementSpeed < maxMovementSpeed) {
					// Turning resets speed to default, so each change of direction starts slow.
					if (isTurningRight || isTurningLeft)
						movementSpeed = defaultMovementSpeed;
					else
						movementSpeed += speedIncreaseRate * cachedDeltaTime;
				}
				else
					movementSpeed = defaultMovementSpeed;
			}
			else {
				if (isFlutteringRight || isFlutteringLeft) {
					isFlutteringRight = false;
					isFlutteringLeft = false;

					if (animate) {
						anim.SetBool("flutterRight", false);
						anim.SetBool("flutterLeft", false);
					}
				}
			}

			// The turn timer only advances while moving, so a turn does not expire during the
			// wake-up or while frozen.
			if (isTurningRight || isTurningLeft) {
				if (movementEnabled)
					turningTimer += cachedDeltaTime;
			}
			
			if (isTurningRight) {
				if (turningTimer > maxTurningTime) {
					isTurningRight = false;
					turningTimer = 0;
				}
			}
			
			if (isTurningLeft) {
				if (turningTimer > maxTurningTime) {
					isTurningLeft = false;
					turningTimer = 0;
				}
			}
			
			if (collisionDetected)
				collisionTimer += cachedDeltaTime;

			// -------------------------- STOMP EFFECTS -------------------------- //

			if (isStomping && groundDetected && !stompSoundPlayed) { // execute once when landing on ground - this is not executed every frame
				stompDrop.Play();
				stompSoundPlayed = true;
			}

			if (movementEnabled && stomp && !smokeBurstExit) {
				if (animate && !isStomping) {
					anim.SetBool("stompDrop", true);
					isStomping = true;
				}

				// stompEffectsTimer == 0 limits this to one trigger per stomp. Seeding it to 0.05
				// blocks re-entry until the effects expire and reset it to 0.
				if (groundDetected && stompEffectsTimer == 0) {
					applyStompEffects = true;
					heroControls.freezeMovement = true;
					camControls.shakeCam = true;
					// The nonzero seed both blocks a retrigger and starts the countdown. The hero
					// stays frozen and the camera shakes for stompEffectsTime, which is 0.75 to
					// 2.25 s.
					stompEffectsTimer = 0.05f;
				}
			}
			else if (isStomping) {
				if (animate)
					anim.SetBool("stompDrop", false);

				stompSoundPlayed = false;
				isStomping = false;
			}

			if (applyStompEffects) {
				stompEffectsTimer += cachedDeltaTime;

				// The freeze applied to the hero at landing is released only here, so
				// applyStompEffects must be cleared through this path.
				if (stompEffectsTimer > stompEffectsTime) {
					camControls.stopShakingCam = true;
					heroControls.freezeMovement = false;
					stompEffectsTimer = 0;
					applyStompEffects = false;
				}
			}

			// -------------------------- WHEN ENEMY IS DEFEATED -------------------------- //
			
			// call anim exit & wait until skull is fully recessed into smoke.
			// here were are also locking the enemy position - this simplies the animation
			if (smokeBurstExit) {
				// smokeExitTimer is 0 only on the first exit frame. The die animation and the
				// locked exit position are therefore set once.
				if (smokeExitTimer == 0) {
					if (animate)
						anim.SetBool("die", true);

					posOfSmokeExit = enemyPos;
				}

				smokeExitTimer += cachedDeltaTime;

				// wait until skull is fully covered by smoke before disabling other components
				if (smokeExitTimer > smokeExitTime && !updatedUponSmokeExit) {
					poof.Play();
					smokeBurst.SetActive(true);
					spriteRenderer.enabled = false;
					idleBodyColl.enabled = false;
					movingBodyColl.enabled = false;
					move = false;
					stomp = false;
					updatedUponSmokeExit = true;
				}

				// The object deactivates 1.5 s into the exit, which is after the 0.6 s hide step,
				// so the smoke shows briefly first.
				if (smokeExitTimer > 1.50f)
					gameObject.SetActive(false);

				// Pinning the position every frame keeps physics or leftover velocity from moving
				// the hidden skull during the exit.
				enemy.position = posOfSmokeExit;
			}

			// break contact with hero && prevent projectiles from reoccuring
			if (enemyShotLeft || enemyShotRight) {
				// The hit flags are consumed once per hurt window. Hits that arrive during the
				// window stay flagged until it ends.
				if (!enemyHurt && !enemyDied) {
					hurt.Play();
					enemyHurt = true;
					enemyShotRight = false;
					enemyShotLeft = false;
				}
			}

			if (enemyHurt)
				hurtTimer += cachedDeltaTime;

			if (enemyHurt && (hurtTimer > timeToHurt)) {
				hurtTimer = 0;
				enemyHurt = false;
			}

			// Define death process
			if (enemyDied) {
				timeSinceDeath += cachedDeltaTime;

				// One-shot guard: x starts at 0 and is only ever incremented here, so the
				// colliders are switched off on the first death frame and never touched again.
				if (x < 1) {
					idleBodyColl.enabled = false;
					movingBodyColl.enabled = false;
					++x;
				}

				// Pinned every frame for the same reason, so the dying skull stays at
				// positionOfDeath.
				enemy.position = positionOfDeath; // enemy's dying position is not informed by hero's position

				if (!smokeBurstExit) {
					// timeToDie (2.2 s) after death, the exit sequence starts.
					if (gameObject && timeSinceDeath > timeToDie)
						smokeBurstExit = true;
				}
			}

			// update enemy count when enemies are killed by hero
			if (destroyedByHero && (rewardCounter < 1)) {
				++gameSetupControls.GM_EnemiesDetroyedCount;
				GameSetup.GM_HeroScore += enemyValue;
				++rewardCounter;
			}

			// when enemy exits, prism will appear along with sound
			// effect to signal exit portal reappears
			if (destroyedByHero && timeSinceDeath > timeToAppearExit) {
				prismAppear.Play();
				heroControls.prismPortal.SetActive(true);
				destroyedByHero = false;
			}

			// alternate between moving and stomping
			if (movementEnabled && !smokeBurstExit && !firing) {
				actionTimer += cachedDeltaTime;

				// The skull moves for twice timeToAct, which is 3.0 to 6.5 s doubled to 6 to 13 s,
				// before switching to a stomp. Stomps only start while the hero is alive.
				if (move && heroControls && !heroControls.heroDied && actionTimer > timeToAct * two) {
					stomp = true;
					move = false;
					
					stompEffectsTime = Random.Range(0.75f, 2.25f);
					actionTimer = 0;
				}
				
				// A stomp lasts as long as its stompEffectsTime draw. After that it returns to
				// moving with a fresh timeToAct.
				if (stomp && (actionTimer > stompEffectsTime)) {
					move = true;
					stomp = false;
					
					timeToAct = Random.Range(3.0f, 6.5f);
					actionTimer = 0;
				}
			}


			// -------------------------- PROJECTILE CONTROL -------------------------- //

			// projectileControl
			if (!enemyFireActivated && !enemyFireEnabled && GM_TimeSinceLevelLoad > timeToActivateFire) {
				enemyFireEnabled = true;
				enemyFireActivated = true;
			}

			// enemy may only fire while airborne before the ground level is known,
			// or while it is above the firing threshold once the ground level is known
			fireWhenReady = false;
			// Until a stomp has recorded the ground level, firing needs the skull to be off the
			// ground. Afterward it needs the skull above groundLevel + 2.5, so volleys are not
			// released into the terrain.
			if (!groundLevelDetected && !groundDetected)
				fireWhenReady = true;
			else if (groundLevelDetected && enemy.position.y > vertFiringThreshold)
				fireWhenReady = true;
			else
				fireWhenReady = false;

			if (enemyFireEnabled) {
				// A volley needs the skull moving, not hurt and not stomping. Moving to status 2
				// keeps this from retriggering before the cycle ends.
				if (fireProjectile && projectileStatus == 1 && move && !enemyHurt && !stomp) {
					sianar.Play();
					projectileStatus = 2;
					posOfFiring = enemyPos;
					firing = true; // stop movement of skull
					
					if (animate)
						anim.SetBool("fire", true);
				}

				// hold the skull at the position where firing began
				if (firing)
					enemy.position = posOfFiring;

				// allows enough time to elapse while enemy holds firing pose
				if (firingTimer != 0)
					firingTimer += cachedDeltaTime;

				if (firingTimer > timeToFire) {
					if (animate) {
						if (facingLeft) {
							anim.SetBool("flutterLeft", true);
							anim.SetBool("fire", false);
						}
						else {
							anim.SetBool("flutterRight", true);
							anim.SetBool("fire", false);
						}
					}

					firingTimer = 0;
					movementSpeed = defaultMovementSpeed; // reset to default
					fireProjectile = false;
					firing = false; // allow enemy to freely fly about once more and activate AI movement
				}

				if (projectileStatus == 2) {
					if (firingTimer == 0) {
						// The firing pose lasts 0.7 to 1.4 s (default to twice the default), and
						// the reload adds 6.5 to 12 s on top. For example, 1.0 + 8.0 gives a 9.0 s
						// cycle before projectileStatus returns to 1.
						timeToFire = Random.Range(defaultTimeToFire, defaultTimeToFire * two);
						reloadDelay = Random.Range(6.5f, 12.0f);
						projectileReloadTime = timeToFire + reloadDelay;
					}
					
					// Get angle to hero
					if (!gameSetupControls.GM_HeroDied) {
						heroPos = heroTransform.position;
						heroPos.z = 0; // remove noise of the unrelated z-axis
						
						// Setting z to 0 first keeps depth from affecting the local-space result
						// used for the angle.
						relativePos = enemy.InverseTransformPoint(heroPos); // transform target's position into skull's relative coordinates
						// Atan2 is given (x, y) rather than (y, x), so 0° points along the skull's
						// local up and positive angles lean toward local right. For example,
						// relativePos (1, 1) gives 45°.
						angleToTarget = Mathf.Atan2(relativePos.x, relativePos.y) * Mathf.Rad2Deg; // signed angle in degrees
					}
					
					// get a random angle array to fire angle clones
					randomIndex = Mathf.RoundToInt(Random.Range(0, numOfFiringAngleArrays));

					if (randomIndex == 1) {
						trajectory1 = firingAngles1[0];
						trajectory2 = firingAngles1[1];
						trajectory3 = firingAngles1[2];
					}
					else if (randomIndex == 0) {
						trajectory1 = firingAngles2[0];
						trajectory2 = firingAngles2[1];
						trajectory3 = firingAngles2[2];
					}
					else {
						trajectory1 = firingAngles1[0];
						trajectory2 = firingAngles1[1];
						trajectory3 = firingAngles1[2];
					}

					// ensures projectiles are not fired until angle adjusts
					firingTimer = 0.05f;
				}

				// Launching moves projectileStatus to 3, so this block runs once per firing cycle.
				if ((firingTimer > 0.03f) && projectileStatus == 2) {
					projectileTimer = 0;
					
					projectileOrigin = enemy.position;
					projectileOrigin.x = projectileOrigin.x - projectileXOriginOffset;
					projectileOrigin.y = projectileOrigin.y + projectileYOriginOffset;

					projectileClone1 = null;
					projectileClone2 = null;
					projectileClone3 = null;
					
					// get clones
					projectileClone1 = projectilePoolingControls.GetNextClone();
					projectileClone2 = projectilePoolingControls.GetNextClone();
					projectileClone3 = projectilePoolingControls.GetNextClone();

					// GetNextClone may return null when the pool is exhausted. The volley is fired
					// only if all three clones were obtained, but status still advances to 3, so
					// an empty pool costs that round rather than retrying.
					if (projectileClone1 && projectileClone2 && projectileClone3) {
						projectile1Controls = (sb_projectile_controls)projectileClone1.GetComponent(typeof(sb_projectile_controls));
						projectile2Controls = (sb_projectile_controls)projectileClone2.GetComponent(typeof(sb_projectile_controls));
						projectile3Controls = (sb_projectile_controls)projectileClone3.GetComponent(typeof(sb_projectile_controls));

						projectile1Controls.cloneOrigin = this.gameObject.name;
						projectile1Controls.trajectoryAngle = trajectory1;
						projectile1Controls.projectileOrigin = projectileOrigin;
						projectile1Controls.activated = true;
						
						projectile2Controls.cloneOrigin = this.gameObject.name;
						projectile2Controls.trajectoryAngle = trajectory2;
						projectile2Controls.projectileOrigin = projectileOrigin;
						projectile2Controls.activated = true;
						
						projectile3Controls.cloneOrigin = this.gameObject.name;
						projectile3Controls.trajectoryAngle = trajectory3;
						projectile3Controls.projectileOrigin = projectileOrigin;
						projectile3Controls.activated = true;

						projectileClone1.transform.position = projectileOrigin;
						projectileClone2.transform.position = projectileOrigin;
						projectileClone3.transform.position = projectileOrigin;
					}
					
					// Status 3 starts the reload count. Once projectileTimer exceeds
					// projectileReloadTime, status returns to 1.
					projectileStatus = 3;
				}

				if (projectileStatus == 3)
					projectileTimer += cachedDeltaTime;
				
				// reset to restart projectile control/fire sequence
				if (projectileTimer > projectileReloadTime)
					projectileStatus = 1;

				// internal control for rapidfire - will fire next round upon reload
				// timer if hero is still alive
				if (rapidFire && !fireProjectile && fireWhenReady)
					if (projectileStatus == 1 && heroControls && !heroControls.heroDied)
						fireProjectile = true;
			}

			// While hurt, the colour swaps every frame, which produces a flash that lasts
			// timeToHurt (1.5 s).
			if (enemyHurt && !enemyDied) {
				if (spriteRenderer.color == defaultColor)
					spriteRenderer.color = hurtColor;
				else if (spriteRenderer.color == hurtColor)
					spriteRenderer.color = defaultColor;
			}
			else
				spriteRenderer.color = defaultColor;
		}
	}

	public virtual void FixedUpdate ()
	{
		// Vertical velocity is set directly each physics step, so gravity never accumulates while
		// the skull is flying. Horizontal velocity is kept.
		if (heroReadyToPlay && movementEnabled && move && !firing) {
			if (flyUpward)
				rbody.velocity = new Vector2(rbody.velocity.x, lift);
			else if (flyDownward)
				rbody.velocity = new Vector2(rbody.velocity.x, -lift);
			else
				rbody.velocity = new Vector2(rbody.velocity.x, 0);
		}
	}

	public virtual void ApplyDamage (int[] msgParameters)
	{
		// renderer of current sprite must be active before accepting any
		// damage - off screen enemies cannot be damaged
		if (spriteRenderer.isVisible) {
			// an integer array is used to obtain values that cannot be
			// sent in message - taking damage - direction of hit
			if (msgParameters[1] == 1)
				enemyShotLeft = true;
			else
				enemyShotRight = true;

			health -= msgParameters[0]; // subtract damage from array

			// enemy disintegrates after health is <= 0
			if (health <= 0) {
				dying.Play();
				enemyDied = true;
			}
		}
	}

	public virtual void OnCollisionEnter2D (Collision2D coll)
	{
		if (heroReadyToPlay) {
			collidedObj = coll.gameObject;

			// Only the first contact point is used, and it is compared in world units against ±1.5
			// and the floor level of -1.5.
			contact = coll.contacts[0].point;

			// determine on which side the contact occurred
			if (contact.y > floorLevel) {
				if (contact.x > contactThreshold) {
					contactRight = true;
					contactLeft = false;
				}
				else if (contact.x < -contactThreshold) {
					contactLeft = true;
					contactRight = false;
				}
				else {
					contactRight = false;
					contactLeft = false;
				}
			}
			else {
				contactRight = false;
				contactLeft = false;
			}
			
			if (gameObject.activeSelf) {
				if (!stompedTriggered && collidedObj.CompareTag("hero")) {
					collisionDetected = true;
					
					// Contact damage is only applied while collisionDelayTimer is 0. Once a hero
					// collision starts the timer, later contacts do no damage.
					if (collisionDelayTimer == 0 && !gameSetupControls.GM_HeroDied)
						collidedObj.SendMessage("ApplyDamage", damage); // damage hero on contact
				}

				if (collisionDetected)
					collisionDelayTimer += cachedDeltaTime;
			}
		}
	}
}
