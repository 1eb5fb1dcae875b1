/*
 * Drives a 2D boss car that patrols back and forth, reverses at walls and ledges, speeds up to ram
 * the hero, runs the hero over on a bumper hit, and plays a timed death sequence that marks the
 * level completed. Start looks up scene objects, sets tuning values and fills three rings of
 * random timings and speeds. Update runs the rest as flag-driven regions whose order matters,
 * because flags set in one region are read later in the same frame or in the next. Turn decisions
 * only write the request flags driveForward and driveInReverse; the applied state in
 * isDrivingForward and isDrivingInReverse changes only near the end of Update. FixedUpdate adds
 * ram force, ApplyDamage takes hits, and OnCollisionEnter2D reports hero contact back to Update
 * through flags.
 */
using UnityEngine;

[System.Serializable]
public class pope_boss_controls : MonoBehaviour {

	[HideInInspector]
	public GameSetup gameSetup;
	/// <summary>
	/// Frame delta, refreshed and clamped to at most one second at the top of each Update; every
	/// timer and translation in this class advances by it.
	/// </summary>
	[HideInInspector]
	public float cachedDeltaTime;
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	[HideInInspector]
	public Animator anim;
	[HideInInspector]
	public float GM_TimeSinceLevelLoad;
	
	//Hero
	[HideInInspector]
	public GameObject hero;
	[HideInInspector]
	public Transform heroTransform;
	[HideInInspector]
	public Rigidbody2D heroRbody;
	[HideInInspector]
	public hero_lucas_scr heroControls;

	//_GM
	[HideInInspector]
	public GameObject _GM;
	[HideInInspector]
	public GameSetup gameSetupControls;
	/// <summary>
	/// Local copy of the game manager's hero-died flag, refreshed only on the interval tick, so
	/// reactions to the hero's death can lag by about 0.2 seconds.
	/// </summary>
	[HideInInspector]
	public bool GM_HeroDied;

	//Common
	[HideInInspector]
	public bool destroyedByHero;
	/// <summary>
	/// Counts rewards paid; the Count Down region pays only while this is below 1, so the kill is
	/// scored once.
	/// </summary>
	[HideInInspector]
	public int rewardCounter;
	[HideInInspector]
	public int enemyValue;

	//Colliders
	[HideInInspector] private Collider2D[] colls = new Collider2D[4];
	[HideInInspector]
	public PolygonCollider2D carColl;
	[HideInInspector]
	public CircleCollider2D popeColl;
	[HideInInspector]
	public PolygonCollider2D frontBumper;
	[HideInInspector]
	public BoxCollider2D backBumper;
	
	//Control Scripts
	[HideInInspector]
	public front_bumper_controls frontBumperControls;
	[HideInInspector]
	public back_bumper_controls backBumperControls;
	
	//Other GameObjects
	[HideInInspector]
	public Transform enemy;
	[HideInInspector]
	public GameObject smokeBurst;
	[HideInInspector]
	public GameObject popeSmokedEffects;
	[HideInInspector]
	public GameObject popeSmackedTitle;
	
	//Physics
	[HideInInspector]
	public Rigidbody2D rbody;
	[HideInInspector]
	public float defaultMass;
	[HideInInspector]
	public float defaultGravityScale;
	[HideInInspector]
	public float gravityChangeRate;
	[HideInInspector]
	public float angularVelChangeRate;
	
	//Update Definitions
	[HideInInspector]
	public float fractionalUpdateTimer;
	/// <summary>
	/// Seconds between the throttled checks in Update Intervals, which sync with the game manager
	/// and may deactivate the object.
	/// </summary>
	[HideInInspector]
	public float updateInterval;
	
	//Movement
	[HideInInspector]
	public float drivingSpeed;
	[HideInInspector]
	public float defaultDrivingSpeed;
	[HideInInspector]
	public float maxDrivingSpeed;
	[HideInInspector]
	public float speedChangeRate;
	[HideInInspector]
	public float reverseReduction;
	[HideInInspector]
	public float birdyFlippingSpeed;
	[HideInInspector]
	public float hurtSpeed;
	/// <summary>
	/// While set, Update pins drivingSpeed to birdyFlippingSpeed and halves engine volume every
	/// frame; it is cleared once the run-over timer leaves its running range.
	/// </summary>
	[HideInInspector]
	public bool maintainBirdy;
	[HideInInspector]
	public Vector3 defaultDrive;
	[HideInInspector]
	public Vector3 slowDrive;
	[HideInInspector]
	public Vector3 backwards;
	[HideInInspector]
	public float rateOfRotation;

	//Ram
	[HideInInspector]
	public bool ramEnabled;
	/// <summary>
	/// Set when the hero is seen within medRayDistance ahead or when the car is stuck; while it is
	/// set together with ramEnabled, Update raises drivingSpeed and FixedUpdate pushes the body
	/// toward its facing side.
	/// </summary>
	[HideInInspector]
	public bool ramTheHero;
	[HideInInspector]
	public float ramTimer;
	[HideInInspector]
	public float timeToRam;
	[HideInInspector]
	public bool rammingCollision;
	[HideInInspector]
	public float rammingCollisionTimer;
	
	//Stuck
	[HideInInspector]
	public float stuckTimer;
	[HideInInspector]
	public float timeSinceStuck;
	[HideInInspector]
	public float maxStuckTime;
	[HideInInspector]
	public bool enemyStuck;
	/// <summary>
	/// The seeded direction codes differ (2 here, while a left-facing sample is coded 1), so while
	/// the boss still faces left the first comparison leaves movementDifference at its seeded 10
	/// and reports no stuck state.
	/// </summary>
	[HideInInspector]
	public float posXCache1;
	[HideInInspector]
	public float posXCache2;
	[HideInInspector]
	public int directionCache1;
	[HideInInspector]
	public int directionCache2;
	[HideInInspector]
	public float timeInterval;
	[HideInInspector]
	public float movementDifference;
	[HideInInspector]
	public bool ramTemporarilyEnabled;
	[HideInInspector]
	public float tempRamTimer;
	[HideInInspector]
	public float timeToAllowTempRam;
	[HideInInspector]
	public float randomIncreaseFraction;
	[HideInInspector]
	public bool slowBackDown;
	
	//Health and Damage
	[HideInInspector]
	public bool groundDetected;
	[HideInInspector]
	public bool facingRight;
	[HideInInspector]
	public bool facingLeft;
	[HideInInspector]
	public int damage;
	[HideInInspector]
	public int health;
	
	//Deactivation
	[HideInInspector]
	public float timeSinceDeath;
	[HideInInspector]
	public bool enemyDied;

	//Ground
	[HideInInspector]
	public Vector3 shortRayOrigin;
	[HideInInspector]
	public float shortRayDistance;
	[HideInInspector]
	public RaycastHit2D shortRayHit;
	[HideInInspector]
	public Collider2D shortRayHitColl;
	[HideInInspector]
	public float shortRayOriginOffset;
	[HideInInspector]
	public float originAdjustmentA;
	[HideInInspector]
	public float originAdjustmentB;
	[HideInInspector]
	public float originAdjustmentC;
	[HideInInspector]
	public Vector2 rightGroundCheck;
	[HideInInspector]
	public Vector2 leftGroundCheck;
	[HideInInspector]
	public Vector3 rightSideCheck;
	[HideInInspector]
	public Vector3 leftSideCheck;
	
	//Collisions
	[HideInInspector]
	public Vector3 rayTravelingLeftOrigin;
	[HideInInspector]
	public float rayTravelingLeftDistance;
	[HideInInspector]
	public RaycastHit2D rayTravelingLeftHit;
	[HideInInspector]
	public Vector3 rayTravelingRightOrigin;
	[HideInInspector]
	public float rayTravelingRightDistance;
	[HideInInspector]
	public RaycastHit2D rayTravelingRightHit;
	[HideInInspector]
	public Collider2D collHit;
	[HideInInspector]
	public Vector3 mediumRayTravelingRightOrigin;
	[HideInInspector]
	public RaycastHit2D mediumRayTravelingRightHit;
	[HideInInspector]
	public Vector3 mediumRayTravelingLeftOrigin;
	[HideInInspector]
	public float medRayDistance;
	[HideInInspector]
	public RaycastHit2D mediumRayTravelingLeftHit;
	[HideInInspector]
	public Collider2D medRayTravLeftHitColl;
	[HideInInspector]
	public Collider2D medRayTravRightHitColl;
	[HideInInspector]
	public bool holdFire;
	[HideInInspector]
	public bool wallDetectedRight;
	[HideInInspector]
	public bool wallDetectedLeft;
	[HideInInspector]
	public bool isTurningRight;
	[HideInInspector]
	public bool isTurningLeft;
	[HideInInspector]
	public bool isTurning;
	[HideInInspector]
	public float timeSinceLastTurn;
	[HideInInspector]
	public bool reverseOnDelay;
	[HideInInspector]
	public float delayTimer;
	[HideInInspector]
	public float reverseTimeWhileHurt;
	[HideInInspector]
	public float reverseTimeWhileNotHurt;
	[HideInInspector]
	public float timeToReverse;
	[HideInInspector]
	public float randomTimeToChangeDir;
	[HideInInspector]
	public int numOfRandomTimes;
	[HideInInspector]
	public int numOfRandomDriveSpeeds;
	[HideInInspector]
	public int numOfRandomHurtSpeeds;
	/// <summary>
	/// Cursors into the three random rings; each wraps to 0 on reaching its count, so the values
	/// repeat in a fixed cycle.
	/// </summary>
	[HideInInspector]
	public int randomTimesIndex;
	[HideInInspector]
	public int randomDriveSpeedsIndex;
	[HideInInspector]
	public int randomHurtSpeedsIndex;
	/// <summary>
	/// Six direction-change delays in seconds, filled once in Start with values from 1.5 to 6
	/// rounded to hundredths.
	/// </summary>
	private float[] randomTimes = new float[6];
	/// <summary>
	/// Fifteen cruise speeds from 7 to 12, drawn in Start and handed out one per finished turn.
	/// </summary>
	private float[] randomDriveSpeeds = new float[15];
	/// <summary>
	/// Fifteen hurt speeds from 3.5 to 7.5, handed out one per new hit.
	/// </summary>
	private float[] randomHurtSpeeds = new float[15];
	[HideInInspector]
	public float maxTurningTime;
	[HideInInspector]
	public float turningTimer;
	[HideInInspector]
	public bool movementEnabled;
	[HideInInspector]
	public bool collisionDetected;
	[HideInInspector]
	public bool enemyShotRight;
	[HideInInspector]
	public bool enemyShotLeft;
	
	//Boss Smoked
	[HideInInspector]
	public bool bossSmoked;
	[HideInInspector]
	public float timeSinceBossSmoked;
	[HideInInspector]
	public float timeToEnabledSmokedEffects;
	[HideInInspector]
	public bool smokedEffectsEnabled;
	[HideInInspector]
	public float timeSinceSmokedEffectsEnabled;
	[HideInInspector]
	public float timeToStopSmokedEffects;
	[HideInInspector]
	public bool smokedEffectsComplete;
	[HideInInspector]
	public float completionWaitTime;
	
	//Object Names
	[HideInInspector]
	public string originName;
	
	//Standard
	[HideInInspector]
	public float movementRate;
	/// <summary>
	/// Gate for the ram boost: 0 means a new random increase fraction must be drawn, 1 means the
	/// current fraction is in use.
	/// </summary>
	[HideInInspector]
	public int x;
	/// <summary>
	/// x2 is set to 1 after the first collision-triggered turn and is not reset anywhere in this
	/// class, so that reversal happens at most once.
	/// </summary>
	[HideInInspector]
	public int x2;
	/// <summary>
	/// x3 counts damage sent to the hero on contact; the check against 1 lets only the first
	/// contact deal damage.
	/// </summary>
	[HideInInspector]
	public int x3;
	/// <summary>
	/// y limits the position comparison in Stuck Logic to one per timeInterval cycle; it goes back
	/// to 0 each time a new position is cached.
	/// </summary>
	[HideInInspector]
	public int y;
	[HideInInspector]
	public bool animate;
	
	//Activation
	[HideInInspector]
	public bool activated;
	[HideInInspector]
	public bool deactivated;
	[HideInInspector]
	public float timeToDeactivate;
	
	//Health & Damage
	[HideInInspector]
	public bool enemyHurt;
	[HideInInspector]
	public float hurtTimer;
	[HideInInspector]
	public float timeToHurt;
	/// <summary>
	/// Captured from the sprite in Start and restored when the hurt flash ends; hurtColor1 to
	/// hurtColor3 form the flash cycle and are replaced with greys after death.
	/// </summary>
	[HideInInspector]
	public Color defaultColor;
	[HideInInspector]
	public Color hurtColor1;
	[HideInInspector]
	public Color hurtColor2;
	[HideInInspector]
	public Color hurtColor3;
	[HideInInspector]
	public Color currentColor;
	[HideInInspector] private int[] msgParameters = new int[2];
	
	//Fallen Enemy
	public bool uponDeathFallBehindObjs;

	//Run Over
	[HideInInspector]
	public Vector3 enemyStartingPos;
	[HideInInspector]
	public float startingYPos;
	/// <summary>
	/// Y level 50 units below the start position; once the car falls beneath it, the object
	/// deactivates on the next interval tick.
	/// </summary>
	[HideInInspector]
	public float pointOfOblivion;
	[HideInInspector]
	public float heroPosX;
	[HideInInspector]
	public float enemyPosX;
	[HideInInspector]
	public float heroPosY;
	[HideInInspector]
	public float enemyPosY;
	[HideInInspector]
	public float vertDistFromImpactPoint;
	
	//Misc
	public bool stayActiveOffscreen;
	/// <summary>
	/// True from the bumper hit until the run-over sequence ends; cachedRunningOverHero holds the
	/// previous frame's value, so the impact setup runs only on the frame this turns true.
	/// </summary>
	[HideInInspector]
	public bool runningOverHero;
	[HideInInspector]
	public bool cachedRunningOverHero;
	[HideInInspector]
	public bool runningOverHeroRight;
	[HideInInspector]
	public bool changedRunOverDir;
	[HideInInspector]
	public bool runningOverHeroLeft;
	[HideInInspector]
	public float timeSinceRunningOverHero;
	[HideInInspector]
	public float runningOverHeroDuration;
	[HideInInspector]
	public bool isAwayFromHero;
	[HideInInspector]
	public float bumperImpactYPoint;
	[HideInInspector]
	public float heroImpactYPoint;
	[HideInInspector]
	public bool applyingRunOverEffects;
	[HideInInspector]
	public bool heroHitFrontBumper;
	[HideInInspector]
	public bool heroHitBackBumper;
	[HideInInspector]
	public bool heroRunOver;
	[HideInInspector]
	public bool park;
	/// <summary>
	/// Requested direction, written by every turn decision; isDrivingForward and isDrivingInReverse
	/// hold the applied state and are synced in Check for Direction Switch near the end of Update.
	/// </summary>
	[HideInInspector]
	public bool driveForward;
	[HideInInspector]
	public bool driveInReverse;
	[HideInInspector]
	public bool isDrivingForward;
	[HideInInspector]
	public bool isDrivingInReverse;
	[HideInInspector]
	public bool heroRanDown;
	[HideInInspector]
	public float maxDistanceAway;
	[HideInInspector]
	public float fullRate;
	/// <summary>
	/// tenth, quarter, half and one are fixed fractions used as thresholds for timers and distances
	/// and as the delta clamp.
	/// </summary>
	[HideInInspector]
	public float tenth;
	[HideInInspector]
	public float quarter;
	[HideInInspector]
	public float half;
	[HideInInspector]
	public float one;
	[HideInInspector]
	public float enemyScale;
	[HideInInspector]
	public float enemyXPos;
	[HideInInspector]
	public float heroXPos;
	[HideInInspector]
	public bool enemyRightOfHero;
	[HideInInspector]
	public bool enemyLeftOfHero;
	/// <summary>
	/// Set by ApplyDamage on the killing hit; the next Update stops every looping or voice sound
	/// and clears it.
	/// </summary>
	[HideInInspector]
	public bool updateUponDeath;
	[HideInInspector]
	public bool bossActivated;

	//Audio
	[HideInInspector]
	public AudioSource driveForwardSound;
	[HideInInspector]
	public AudioSource driveReverseSound;
	[HideInInspector]
	public AudioSource growl;
	[HideInInspector]
	public AudioSource poof;
	[HideInInspector]
	public AudioSource rave;
	[HideInInspector]
	public AudioSource evilLaugh;
	[HideInInspector]
	public AudioSource ugh;
	[HideInInspector]
	public AudioSource scream;
	[HideInInspector]
	public AudioSource headFall;
	[HideInInspector]
	public AudioSource splat;
	[HideInInspector]
	public float defaultDriveVolume;
	[HideInInspector]
	public float slowDriveVolume;
	
	/// <summary>
	/// Looks up scene objects by name, sets tuning constants and seeds the random rings. The
	/// results for _GM, the bumpers, the effect children, the title and the sound objects are used
	/// at once, so each named object must exist when Start runs; the hero is looked up
	/// conditionally.
	/// </summary>
	public void Start () {
		
		gameSetup = (GameSetup) GameObject.Find("_GM").GetComponent(typeof(GameSetup));
		
		//Common
		cachedDeltaTime = 0.02f;
		spriteRenderer = renderer as SpriteRenderer;
		anim = (Animator) GetComponent(typeof(Animator));
		
		//Hero
		if (GameObject.Find("hero_lucas"))
		{
			// The hero references stay null unless the hero exists and is active in the hierarchy;
			// later code guards some of its uses with a check of hero.
			hero = GameObject.Find("hero_lucas");
			if (hero.activeInHierarchy)
			{
				heroTransform = (Transform) hero.GetComponent(typeof(Transform));
				heroRbody = (Rigidbody2D) hero.GetComponent(typeof(Rigidbody2D));
				heroControls = (hero_lucas_scr) hero.GetComponent(typeof(hero_lucas_scr));
			}
		}
		
		//_GM
		_GM = GameObject.Find("_GM");
		gameSetupControls = (GameSetup) _GM.GetComponent(typeof(GameSetup));
		GM_TimeSinceLevelLoad = 0;
		
		// colliders
		colls = GetComponentsInChildren<Collider2D>();
		// Takes the first two colliders that GetComponentsInChildren returns as the car body and
		// the pope; the as casts give null if those slots hold other collider types, so the child
		// order matters.
		carColl = colls[0] as PolygonCollider2D;
		popeColl = colls[1] as CircleCollider2D;
		frontBumper = (PolygonCollider2D) transform.Find("front_bumper").GetComponent(typeof(PolygonCollider2D));
		frontBumperControls = (front_bumper_controls) transform.Find("front_bumper").gameObject.GetComponent(typeof(front_bumper_controls));
		backBumper = (BoxCollider2D) transform.Find("back_bumper").GetComponent(typeof(BoxCollider2D));
		backBumperControls = (back_bumper_controls) transform.Find("back_bumper").gameObject.GetComponent(typeof(back_bumper_controls));
		
		//Other GameObjects
		enemy = (Transform) GetComponent(typeof(Transform));
		smokeBurst = transform.Find("smoke_burst").gameObject;
		popeSmokedEffects = transform.Find("pope_smoked_effects").gameObject;
		// GameObject.Find returns only active objects, so the title has to be active when Start
		// runs; it is hidden right after and placed again at the end of the death sequence.
		popeSmackedTitle = GameObject.Find("pope_smacked_title");
		
		//Rendering
		popeSmackedTitle.SetActive(false);
		
		//Physics
		rbody = (Rigidbody2D) GetComponent(typeof(Rigidbody2D));
		defaultGravityScale = rbody.gravityScale;
		gravityChangeRate = 0.6f;
		angularVelChangeRate = 6f;
		
		//Update Dynamics
		fractionalUpdateTimer = 0;
		// Throttled checks run about five times a second.
		updateInterval = 0.200f;
		
		//Common
		rewardCounter = 0;
		enemyValue = 1700;
		
		//Movement
		speedChangeRate = 3.5f;
		reverseReduction = 0.45f;
		birdyFlippingSpeed = 3f;
		defaultDrive = new Vector3(-1, 0, 0);
		slowDrive = new Vector3(-0.25f, 0, 0);
		backwards = new Vector3(0, 0, -10);
		rateOfRotation = 50f;
		
		//Ram
		ramEnabled = true;
		ramTimer = 0;
		timeToRam = 1.75f;
		rammingCollisionTimer = 0;
		
		//Stuck
		stuckTimer = 0;
		timeSinceStuck = 0;
		maxStuckTime = 4f;
		posXCache1 = 100;
		posXCache2 = 500;
		directionCache1 = 2;
		directionCache2 = 1;
		timeInterval = 1.25f;
		movementDifference = 10f;
		tempRamTimer = 0;
		timeToAllowTempRam = 10f;
		randomIncreaseFraction = 0.12f;
		
		//Health and Damage
		groundDetected = true;
		facingLeft = true;
		damage = 30;
		health = 40;
		
		//Deactivation
		timeSinceDeath = 0;
		enemyDied = false;
		
		//Ground
		shortRayDistance = 0;
		// The ground ray starts 2.6 below the car's position and 2.8 ahead of it in the travel
		// direction, and is aimed down and outward by rightGroundCheck or leftGroundCheck.
		shortRayOriginOffset = 2.6f;
		originAdjustmentA = 0.8f;
		originAdjustmentB = 2.8f;
		originAdjustmentC = 0.2f;
		rightGroundCheck = new Vector2(2, -1);
		leftGroundCheck = new Vector2(-2, -1);
		rightSideCheck = new Vector3(1, 0, 0);
		leftSideCheck = new Vector3(-1, 0, 0);
		
		//Collisions
		rayTravelingLeftDistance = 0.1f;
		rayTravelingRightDistance = 0.1f;
		medRayDistance = 1f;
		timeSinceLastTurn = 0;
		maxTurningTime = 0.25f;
		
		//Reverse on Delay
		delayTimer = 0;
		reverseTimeWhileHurt = 0.05f;
		reverseTimeWhileNotHurt = 0.12f;
		timeToReverse = 0.2f;
		
		//Movement Enabled
		movementEnabled = true;
		
		//Boss Smoked
		timeSinceBossSmoked = 0;
		timeToEnabledSmokedEffects = 2.5f;
		timeSinceSmokedEffectsEnabled = 0;
		timeToStopSmokedEffects = 1.1f;
		completionWaitTime = 5f;
		
		//Object Names
		originName = gameObject.name;
		
		//Standard
		movementRate = 2.9f;
		
		//Activation
		defaultColor = spriteRenderer.color;
		// Color converts implicitly from Vector4, so these are black with alpha 0.35, 0.85 and 1.
		hurtColor1 = new Vector4(0, 0, 0, 0.35f);
		hurtColor2 = new Vector4(0, 0, 0, 0.85f);
		hurtColor3 = new Vector4(0, 0, 0, 1f);
		timeToDeactivate = 7f;
		
		//Health & Damage
		hurtTimer = 0;
		timeToHurt = 1.4f;
		
		//Run Over
		enemyStartingPos = enemy.position;
		startingYPos = enemy.position.y;
		pointOfOblivion = startingYPos - 50;
		heroPosX = 0.1f;
		enemyPosX = 0.2f;
		heroPosY = 0.1f;
		enemyPosY = 0.2f;
		vertDistFromImpactPoint = 0.1f;
		runningOverHero = false;
		cachedRunningOverHero = false;
		timeSinceRunningOverHero = 0;
		runningOverHeroDuration = 5f;
			
		//Misc
		bumperImpactYPoint = 0;
		heroImpactYPoint = 0;
		driveForward = true;
		maxDistanceAway = 25f;
		fullRate = 58f;
		tenth = 0.1f;
		quarter = 0.25f;
		half = 0.5f;
		one = 1f;
		// fixedAngle stops the body from rotating, so the local axis used by Translate stays lined
		// up with the world-space side rays.
		rbody.fixedAngle = true;
		enemyScale = enemy.localScale.x;

		//Audio
		driveForwardSound = (AudioSource) GameObject.Find("drive_forward_sound").GetComponent(typeof(AudioSource));
		driveReverseSound = (AudioSource) GameObject.Find("drive_reverse_sound").GetComponent(typeof(AudioSource));
		growl = (AudioSource) GameObject.Find("growl").GetComponent(typeof(AudioSource));
		poof = (AudioSource) GameObject.Find("poof").GetComponent(typeof(AudioSource));
		rave = (AudioSource) GameObject.Find("rave").GetComponent(typeof(AudioSource));
		evilLaugh = (AudioSource) GameObject.Find("evil_laugh").GetComponent(typeof(AudioSource));
		ugh = (AudioSource) GameObject.Find("ugh").GetComponent(typeof(AudioSource));
		scream = (AudioSource) GameObject.Find("scream").GetComponent(typeof(AudioSource));
		headFall = (AudioSource) GameObject.Find("head_fall").GetComponent(typeof(AudioSource));
		splat = (AudioSource) GameObject.Find("splat").GetComponent(typeof(AudioSource));
		
		// The slow volume is half the forward source's starting volume, and both drive sources are
		// switched between these two levels.
		defaultDriveVolume = driveForwardSound.volume;
		slowDriveVolume = defaultDriveVolume / 2;
		
		//Randomization
		numOfRandomTimes = 6;
		numOfRandomDriveSpeeds = 15;
		numOfRandomHurtSpeeds = 15;
		randomTimesIndex = 0;
		// Each draw is rounded to hundredths: 3.14159 times 100 is 314.159, which rounds to 314
		// and divides back to 3.14.
		for(; randomTimesIndex < numOfRandomTimes; randomTimesIndex++)
			randomTimes[randomTimesIndex] = Mathf.Round(Random.Range(1.5f, 6f)*100)/100;
		randomDriveSpeedsIndex = 0;
		for(; randomDriveSpeedsIndex < numOfRandomDriveSpeeds; randomDriveSpeedsIndex++)
			randomDriveSpeeds[randomDriveSpeedsIndex] = Mathf.Round(Random.Range(7f, 12f)*100)/100;
		randomHurtSpeedsIndex = 0;
		for(; randomHurtSpeedsIndex < numOfRandomHurtSpeeds; randomHurtSpeedsIndex++)
			randomHurtSpeeds[randomHurtSpeedsIndex] = Mathf.Round(Random.Range(3.5f, 7.5f)*100)/100;
		// The cursors restart at 0 while the starting values come from the last slot, so in the
		// first cycle that slot is reused only at its end.
		randomTimesIndex = 0;
		randomDriveSpeedsIndex = 0;
		randomHurtSpeedsIndex = 0;
		// defaultDrivingSpeed keeps this first cruise speed as the level that Slow Back Down
		// returns to; later cruise speeds from the ring do not change it.
		randomTimeToChangeDir = randomTimes[numOfRandomTimes - 1];
		drivingSpeed = randomDriveSpeeds[numOfRandomDriveSpeeds - 1];
		defaultDrivingSpeed = drivingSpeed;
		// The ram boost adds speed only while drivingSpeed is below this cap.
		maxDrivingSpeed = 7.5f;
		hurtSpeed = randomHurtSpeeds[numOfRandomHurtSpeeds - 1];
	}
	
	/// <summary>
	/// Regions run in a fixed order each frame. Turn decisions from several regions write the same
	/// request flags, and whichever writes last before Check for Direction Switch wins.
	/// </summary>
	public void Update()
	{
		#region Common
		cachedDeltaTime = Time.deltaTime;
		// A long frame, such as a 1.5 second hitch, is treated as 1 second, so timers and
		// translation cannot jump further.
		if (cachedDeltaTime > one) cachedDeltaTime = one;
		#endregion
		
		#region Reverse on Delay
		// A wall ahead while driving forward sets reverseOnDelay. After 0.05 seconds if hurt, or
		// 0.12 otherwise, the car switches to reverse unless a left turn is already under way, and
		// the delay is cleared either way.
		if (!enemyDied && reverseOnDelay)
		{
			delayTimer += cachedDeltaTime;
			
			if (enemyHurt)
				timeToReverse = reverseTimeWhileHurt;
			else
				timeToReverse = reverseTimeWhileNotHurt;
			
			if (delayTimer > timeToReverse)
			{
				if (!isTurningLeft)
				{
					wallDetectedLeft = true;
					wallDetectedRight = false;
					driveForwardSound.Stop();
					driveReverseSound.Play();
					isTurningRight = true;
					driveInReverse = true;
					driveForward = false;
					turningTimer = 0;
					facingRight = true;
					facingLeft = false;
				}
				delayTimer = 0;
				reverseOnDelay = false;
			}
		}
		#endregion
		
		#region Bird'g Flippng
		// Runs every frame of the run-over taunt and overrides any speed set earlier, so the car
		// crawls at 3 for as long as the taunt lasts.
		if (!enemyDied && maintainBirdy)
		{
			driveForwardSound.volume = slowDriveVolume;
			driveReverseSound.volume = slowDriveVolume;
			drivingSpeed = birdyFlippingSpeed;
		}
		#endregion
		
		#region Hurt Slowdown
		// Each new hit picks a hurtSpeed, and this holds drivingSpeed there for the rest of the
		// hurt flash; the inequality only skips rewriting the same values.
		if (enemyHurt && drivingSpeed != hurtSpeed)
		{
			driveForwardSound.volume = slowDriveVolume;
			driveReverseSound.volume = slowDriveVolume;
			drivingSpeed = hurtSpeed;
		}
		#endregion
		
		#region Main Auto Turn Logic
		// Skipped entirely when no hero was found at Start, or once the game manager copy reports
		// the hero dead.
		if (hero && !GM_HeroDied)
		{
			enemyXPos = enemy.position.x;
			heroXPos = heroTransform.position.x;
			
			// Equal x counts as left of the hero.
			if (enemyXPos > heroXPos)
			{
				enemyRightOfHero = true;
				enemyLeftOfHero = false;
			}
			else if (enemyXPos <= heroXPos)
			{
				enemyLeftOfHero = true;
				enemyRightOfHero = false;
			}
			
			// A periodic turn needs no turn in progress, ground under the car, and
			// randomTimeToChangeDir seconds since the last turn. It only turns toward the hero:
			// forward moves toward negative x, so a boss left of the hero switches to reverse, and
			// a boss right of the hero that is reversing switches to forward.
			if (!enemyDied && !isTurningRight && !isTurningLeft && groundDetected && timeSinceLastTurn > randomTimeToChangeDir)
			{
				if (enemyLeftOfHero && isDrivingForward)
				{
					driveForwardSound.Stop();
					driveReverseSound.Play();
					isTurningRight = true;
					driveInReverse = true;
					driveForward = false;
					turningTimer = 0;
					facingRight = true;
					facingLeft = false;
				}
				else if (enemyRightOfHero && isDrivingInReverse)
				{
					driveReverseSound.Stop();
					driveForwardSound.Play();
					isTurningLeft = true;
					driveForward = true;
					driveInReverse = false;
					turningTimer = 0;
					facingLeft = true;
					facingRight = false;
				}
			}
		}
		#endregion
		
		#region Run Over Logic
		if (!enemyDied && !runningOverHero)
		{
			// A hit counts only on the bumper at the front of travel: the front bumper while
			// driving forward, the back bumper while reversing. The timer starts at tenth instead
			// of 0 so the timer block below treats the sequence as running.
			if ((heroHitFrontBumper && isDrivingForward) || (heroHitBackBumper && isDrivingInReverse))
			{
				if (heroHitFrontBumper)
					frontBumperControls.bloodSplatter.SetActive(true);
				else
					backBumperControls.bloodSplatter.SetActive(true);
				
				timeSinceRunningOverHero = tenth;
				runningOverHero = true;
			}
		}
		
		// Runs on the one frame runningOverHero turns true. It records both y positions as
		// references for the separation checks, flags the game manager, hides the hero's sprite
		// and collider, and switches the car to the slow taunt.
		if (!enemyDied && runningOverHero && !cachedRunningOverHero)
		{
			bumperImpactYPoint = enemy.position.y;
			heroImpactYPoint = heroTransform.position.y;
			
			gameSetupControls.heroRunOver = true;
			heroControls.heroCry.Stop();
			heroControls.skipCrying = true;
			scream.Play();
			heroControls.heroRunOver.SetActive(true);
			
			// With zero gravity and the collider off, the hidden hero body neither falls nor
			// collides.
			heroRbody.gravityScale = 0f;
			heroTransform.collider2D.enabled = false;
			
			// Only the alpha of the hero's current color is set to 0; Color is a struct, so the
			// changed copy has to be written back.
			int a = 0;
			Color tmpRef = heroControls.spriteRenderer.color;    
			float tmp_a;
			tmpRef.a = tmp_a = a;
			Color tmp_heroControls_spriteRenderer_color;
			heroControls.spriteRenderer.color = tmp_heroControls_spriteRenderer_color = tmpRef;
			
			applyingRunOverEffects = true;
			growl.Stop();
			ugh.Play();
			
			// Remembers which way the car moved at impact; driving the other way later sets
			// changedRunOverDir, which ends the sequence.
			if (isDrivingForward)
				runningOverHeroRight = true;
			else if (isDrivingInReverse)
				runningOverHeroLeft = true;
			
			driveForwardSound.volume = slowDriveVolume;
			driveReverseSound.volume = slowDriveVolume;
			drivingSpeed = birdyFlippingSpeed;
			
			if (animate)
			{
				evilLaugh.Stop();
				rave.Stop();
				
				anim.SetBool("stopToFlipBirdy", true);
				anim.SetBool("forwardFistPump", false);
				anim.SetBool("backwardsBushNeck", false);
			}
			
			maintainBirdy = true;
		}
		
		// The run-over timer advances only while strictly between 0 and runningOverHeroDuration,
		// and outside that range any taunt is cleared. Example: starting at 0.1 with 0.02 second
		// frames it passes 5 after about 245 frames and then stops advancing.
		if (!(timeSinceRunningOverHero <= 0) && !(timeSinceRunningOverHero >= runningOverHeroDuration))
			timeSinceRunningOverHero += cachedDeltaTime;
		else if (maintainBirdy)
			maintainBirdy = false;
		
		if (runningOverHero)
		{
			// heroRanDown becomes true one second into the sequence, and the blood splatter is
			// hidden after half a second.
			if (!heroRanDown && timeSinceRunningOverHero > one)
				heroRanDown = true;
			
			if (applyingRunOverEffects && timeSinceRunningOverHero > half)
			{
				frontBumperControls.bloodSplatter.SetActive(false);
				backBumperControls.bloodSplatter.SetActive(false);
				applyingRunOverEffects = false;
			}
			
			// Ends the sequence after 5 seconds, on death, or when the direction changes.
			// heroRunOver is set here and never cleared in this class, so this cleanup runs at
			// most once per object.
			if ((runningOverHero && !heroRunOver) && (timeSinceRunningOverHero > runningOverHeroDuration || enemyDied || changedRunOverDir))
			{
				heroHitFrontBumper = false;
				heroHitBackBumper = false;
				driveReverseSound.Stop();
				driveForwardSound.Stop();
				rave.Stop();
				driveForward = true;
				driveInReverse = false;
				frontBumperControls.bloodSplatter.SetActive(false);
				backBumperControls.bloodSplatter.SetActive(false);
				runningOverHero = false;
				heroRunOver = true;
			}
			
			// Measures how far the car, and then the hero, has moved vertically from the car's
			// height at impact. The car moving more than 0.25 or the hero more than 0.5 sets
			// isAwayFromHero, which then stays set.
			enemyPosY = enemy.position.y;
			heroPosY = heroTransform.position.y;
			
			if (enemyPosY > bumperImpactYPoint)
				vertDistFromImpactPoint = enemyPosY - bumperImpactYPoint;
			else if (bumperImpactYPoint > enemyPosY)
				vertDistFromImpactPoint = bumperImpactYPoint - enemyPosY;
			
			if (!isAwayFromHero && vertDistFromImpactPoint > quarter)
				isAwayFromHero = true;
			
			if (heroPosY > bumperImpactYPoint)
				vertDistFromImpactPoint = heroPosY - bumperImpactYPoint;
			else if (bumperImpactYPoint > heroPosY)
				vertDistFromImpactPoint = bumperImpactYPoint - heroPosY;
			
			if (!isAwayFromHero && vertDistFromImpactPoint > half)
				isAwayFromHero = true;
			
			if ((runningOverHeroRight && isDrivingInReverse) || (runningOverHeroLeft && isDrivingForward))
			{
				changedRunOverDir = true;
			}
		}
		#endregion
		
		#region Animation
		// The Animator calls after this point follow the current enabled state; the run-over block
		// above uses the value from the previous frame.
		if (anim.enabled)
			animate = true;
		else
			animate = false;
		#endregion
		
		#region Activated
		// Everything from here up to the cached run-over flag runs only while activated is true;
		// this class only reads that flag.
		if (activated)
		{
			#region Update Intervals
			// Every updateInterval seconds the timer resets, the game manager values are read
			// again, and the object may switch itself off.
			if (fractionalUpdateTimer < updateInterval)
			{
				fractionalUpdateTimer += cachedDeltaTime;
			}
			else
			{
				fractionalUpdateTimer = 0;
				GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
				GM_HeroDied = gameSetupControls.GM_HeroDied;
				
				if (!deactivated && !stayActiveOffscreen && hero)
				{
					heroPosX = heroTransform.position.x;
					enemyPosX = enemy.position.x;
					
					// The boss deactivates when the hero is more than 25 units further along x:
					// with the enemy at x 10 it turns off for a hero at 36 and stays on for a hero
					// at 35. Bosses that stay active offscreen skip this, but the fall check below
					// still applies.
					if ((heroPosX > enemyPosX + maxDistanceAway))
					{
						animate = false;
						gameObject.SetActive(false);
						deactivated = true;
					}
				}
				if (!deactivated)
				{
					if (enemy.position.y < pointOfOblivion)
					{
						animate = false;
						gameObject.SetActive(false);
						deactivated = true;
					}
				}
			}
			#endregion
			
			// Cleared each frame so that a collider from an earlier cast cannot count; shortRayHit
			// itself keeps its last value when neither drive state is set, as in the first frame.
			shortRayHitColl = null;
			shortRayOrigin = enemy.position;
			shortRayOrigin.y = shortRayOrigin.y - shortRayOriginOffset;
	
			if (isDrivingInReverse)
			{
				shortRayOrigin.x = shortRayOrigin.x + originAdjustmentB;
				shortRayHit = Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
			}
			else if (isDrivingForward)
			{
				shortRayOrigin.x = shortRayOrigin.x - originAdjustmentB;
				shortRayHit = Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
			}

			if (shortRayHit.collider)
				shortRayHitColl = shortRayHit.collider;

			// Ground counts only when the hit lies within the first tenth of the ray, since
			// fraction is measured along the cast distance.
			if (shortRayHitColl && shortRayHit.fraction < tenth)
				groundDetected = true;
			else
				groundDetected = false;
			
			#region Wall Detection
			// Side rays start 2.8 ahead of the car in its travel direction and 0.2 below its
			// position, and reach 0.1 units. While the hero lives, hero, projectile and trigger
			// colliders are ignored; once the hero is dead only projectiles and triggers are, so
			// the hero's body also turns the car.
			collHit = null;
			
			if (isDrivingInReverse && !enemyDied)
			{
				rayTravelingRightOrigin = enemy.position;
				rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + originAdjustmentB;
				rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - originAdjustmentC;
				rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);
				
				if (rayTravelingRightHit.collider)
					collHit = rayTravelingRightHit.collider;
				
				if (collHit)
				{
					// An obstacle in the reverse direction switches the car straight to forward,
					// unless a right turn is under way.
					if (!enemyDied && GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
					{
						if (!enemyDied && !isTurningRight)
						{
							wallDetectedRight = true;
							wallDetectedLeft = false;
							driveReverseSound.Stop();
							driveForwardSound.Play();
							isTurningLeft = true;
							driveForward = true;
							driveInReverse = false;
							turningTimer = 0;
							facingLeft = true;
							facingRight = false;
						}
					}
					else if (!enemyDied && !collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
					{
						if (!enemyDied && !isTurningRight)
						{
							wallDetectedRight = true;
							wallDetectedLeft = false;
							driveReverseSound.Stop();
							driveForwardSound.Play();
							isTurningLeft = true;
							driveForward = true;
							driveInReverse = false;
							turningTimer = 0;
							facingLeft = true;
							facingRight = false;
						}
					}
				}
				else
					wallDetectedRight = false;
			}
			else if (isDrivingForward && !enemyDied)
			{
				rayTravelingLeftOrigin = enemy.position;
				rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - originAdjustmentB;
				rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - originAdjustmentC;
				rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance);
				
				if (rayTravelingLeftHit.collider)
					collHit = rayTravelingLeftHit.collider;
				
				if (collHit)
				{
					// Going forward, the two outcomes differ: with the hero dead the car reverses
					// at once, otherwise it only sets reverseOnDelay so that Reverse on Delay
					// flips it a moment later.
					if (GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
					{
						if (!enemyDied && !isTurningLeft)
						{
							wallDetectedLeft = true;
							wallDetectedRight = false;
							driveForwardSound.Stop();
							driveReverseSound.Play();
							isTurningRight = true;
							driveInReverse = true;
							driveForward = false;
							turningTimer = 0;
							facingRight = true;
							facingLeft = false;
						}
					}
					else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger") && !enemyDied)
						reverseOnDelay = true;
				}
				else
					wallDetectedLeft = false;
			}
			#endregion
			
			#region Cops Cant Fire at Me
			// Medium rays reach 1 unit from the same front offset at the car's own height.
			// holdFire shows whether an enemy-tagged collider is that close ahead, and a hero seen
			// there starts a ram unless the car is turning away or the hero is dead.
			medRayTravRightHitColl = null;
			medRayTravLeftHitColl = null;
			
			if (!enemyDied && isDrivingInReverse)
			{
				mediumRayTravelingRightOrigin = enemy.position;
				mediumRayTravelingRightOrigin.x = mediumRayTravelingRightOrigin.x + originAdjustmentB;
				mediumRayTravelingRightHit = Physics2D.Raycast(mediumRayTravelingRightOrigin, rightSideCheck, medRayDistance);
				
				if (mediumRayTravelingRightHit.collider)
					medRayTravRightHitColl = mediumRayTravelingRightHit.collider;
				
				if (medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("enemy"))
					holdFire = true;
				else
					holdFire = false;
				
				if (!ramTheHero && medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("hero") && !isTurningLeft && !GM_HeroDied)
					ramTheHero = true;
			}
			else if (!enemyDied && isDrivingForward)
			{
				mediumRayTravelingLeftOrigin = enemy.position;
				mediumRayTravelingLeftOrigin.x = mediumRayTravelingLeftOrigin.x - originAdjustmentB;
				mediumRayTravelingLeftHit = Physics2D.Raycast(mediumRayTravelingLeftOrigin, leftSideCheck, medRayDistance);
				
				if (mediumRayTravelingLeftHit.collider)
					medRayTravLeftHitColl = mediumRayTravelingLeftHit.collider;
				
				if (medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("enemy"))
					holdFire = true;
				else
					holdFire = false;
				
				if (!ramTheHero && medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("hero") && !isTurningRight && !GM_HeroDied)
					ramTheHero = true;
			}
			#endregion
			
			#region Movement
			// Full-speed translation needs ground and no park; the first frame that gets here also
			// starts the forward engine sound, once, through bossActivated.
			if (movementEnabled && !enemyDied && groundDetected && !park)
			{
				if (!bossActivated)
				{
					driveForwardSound.Play();
					bossActivated = true;
				}
				
				// Example: at speed 10 and delta 0.02, forward moves -0.2 units along local x and
				// reverse moves +0.09, because it is scaled by -reverseReduction.
				if (driveForward)
					enemy.Translate((defaultDrive * drivingSpeed * cachedDeltaTime));
				else if (driveInReverse)
					enemy.Translate((defaultDrive * -reverseReduction * drivingSpeed * cachedDeltaTime));
			}
			
			// Without ground the car creeps at a quarter of its speed, and Auto Turn below
			// reverses it in the same frame. Example: at speed 10 and delta 0.02 it moves 0.05
			// units instead of 0.2.
			if (movementEnabled && !enemyDied && !groundDetected)
			{
				if (driveForward)
					enemy.Translate((slowDrive * drivingSpeed * cachedDeltaTime));
				else if (driveInReverse)
					enemy.Translate((slowDrive * -drivingSpeed * cachedDeltaTime));
			}
			#endregion
			
			#region Auto Turn
			// Losing ground flips the request to the other direction unless a turn that way is
			// already running. Both checks read the applied state, which does not change until
			// Check for Direction Switch, so only one of them can fire.
			if (!enemyDied && !groundDetected && movementEnabled)
			{
				if (isDrivingForward && !isTurningLeft)
				{
					driveForwardSound.Stop();
					driveReverseSound.Play();
					isTurningRight = true;
					driveInReverse = true;
					driveForward = false;
					turningTimer = 0;
					facingRight = true;
					facingLeft = false;
				}
				if (isDrivingInReverse && !isTurningRight)
				{
					driveReverseSound.Stop();
					driveForwardSound.Play();
					isTurningLeft = true;
					driveForward = true;
					driveInReverse = false;
					turningTimer = 0;
					facingLeft = true;
					facingRight = false;
				}
			}
			
			// A turn lasts maxTurningTime, 0.25 seconds; while either turning flag is set, the
			// wall, shot and periodic checks that test it leave the direction alone.
			if (isTurningRight || isTurningLeft)
				turningTimer += cachedDeltaTime;
			if (isTurningRight || isTurningLeft)
			{
				if (turningTimer > maxTurningTime)
				{
					isTurningRight = false;
					isTurningLeft = false;
					turningTimer = 0;
				}
			}
			#endregion
			
			#region Collision Detection
			// Hero contact reported by OnCollisionEnter2D reverses the car and, if it is above its
			// default speed, starts slowing it down. Both inner checks read the applied state, so
			// only one fires. The flag is consumed whenever no turn is under way, even after x2
			// has blocked further reactions.
			if (!enemyDied && collisionDetected && !isTurningRight && !isTurningLeft)
			{
				if (x2 == 0)
				{
					if (drivingSpeed > defaultDrivingSpeed)
						slowBackDown = true;
					if (isDrivingInReverse)
					{
						driveReverseSound.Stop();
						driveForwardSound.Play();
						isTurningLeft = true;
						driveForward = true;
						driveInReverse = false;
						turningTimer = 0;
						facingLeft = true;
						facingRight = false;
					}
					if (isDrivingForward)
					{
						driveForwardSound.Stop();
						driveReverseSound.Play();
						isTurningRight = true;
						driveInReverse = true;
						driveForward = false;
						turningTimer = 0;
						facingRight = true;
						facingLeft = false;
					}
					x2 = 1;
				}
				
				collisionDetected = false;
			}
			#endregion
			
			#region Health & Damage
			// A new hit starts the flash, takes the next hurt speed from the ring and shows
			// hurtColor1. After death the flash shortens to 0.2 seconds, and once movement has
			// stopped the colors turn grey and the shot flags are cleared, so the death check in
			// Boss Smoked stops seeing them.
			if (!enemyHurt)
			{
				if (enemyShotRight || enemyShotLeft)
				{
					if (enemyDied)
					{
						timeToHurt = 0.2f;
						if (!movementEnabled)
						{
							hurtColor1 = new Vector4(0.2f, 0.2f, 0.2f, 1f);
							hurtColor2 = new Vector4(0.5f, 0.5f, 0.5f, 1f);
							hurtColor3 = new Vector4(0.8f, 0.8f, 0.8f, 1f);
							enemyShotRight = false;
							enemyShotLeft = false;
						}
					}
					hurtSpeed = randomHurtSpeeds[randomHurtSpeedsIndex];
					randomHurtSpeedsIndex++;
					if (randomHurtSpeedsIndex == numOfRandomHurtSpeeds)
						randomHurtSpeedsIndex = 0;
					enemyHurt = true;
					spriteRenderer.color = hurtColor1;
				}
			}
			if (enemyHurt)
			{
				hurtTimer += cachedDeltaTime;
				// Cycles one color per frame, 1 to 2 to 3 and back, by comparing with currentColor
				// from the previous frame; after timeToHurt the default color returns and the hit
				// ends. Example: with 1.4 seconds and 0.02 second frames the flash lasts about 70
				// frames.
				if (hurtTimer < timeToHurt)
				{
					if (currentColor == hurtColor1)
						spriteRenderer.color = hurtColor2;
					else if (currentColor == hurtColor2)
						spriteRenderer.color = hurtColor3;
					else if (currentColor == hurtColor3)
						spriteRenderer.color = hurtColor1;
				}
				else
				{
					if (enemyHurt)
					{
						hurtTimer = 0;
						spriteRenderer.color = defaultColor;
						enemyHurt = false;
					}
				}
				
				currentColor = spriteRenderer.color;
			}
			#endregion
			
			#region Boss Smoked
			// Death sequence timing, counted from when bossSmoked is set: the effects and the
			// falling sound start after 2.5 seconds and freeze the hero; the splat follows 1.1
			// seconds later; after 5 seconds the title is placed 4 units above the hero, the level
			// is marked complete if the hero is alive, and the timer stops.
			if (bossSmoked)
			{
				timeSinceBossSmoked += cachedDeltaTime;
				
				if (!smokedEffectsEnabled && !smokedEffectsComplete && timeSinceBossSmoked > timeToEnabledSmokedEffects)
				{
					popeSmokedEffects.SetActive(true);
					headFall.Play();
					if (hero)
						heroControls.freezeMovement = true;
					smokedEffectsEnabled = true;
				}
				
				if (timeSinceBossSmoked > completionWaitTime)
				{
					((Transform) popeSmackedTitle.GetComponent(typeof(Transform))).position = new Vector3(heroTransform.position.x, heroTransform.position.y + 4f, 1);
					if (!GM_HeroDied)
						gameSetup.heroCompletedLevel = true;
					bossSmoked = false;
				}
			}
			
			if (smokedEffectsEnabled && !smokedEffectsComplete)
			{
				timeSinceSmokedEffectsEnabled += cachedDeltaTime;
				if (timeSinceSmokedEffectsEnabled > timeToStopSmokedEffects)
				{
					headFall.Stop();
					splat.Play();
					smokedEffectsComplete = true;
				}
			}
			
			// Starts the death sequence in the first Update after the killing hit, while the shot
			// flag set by ApplyDamage is still up. Physics and effects are guarded by
			// movementEnabled, and the collider and reward flag by destroyedByHero, so each part
			// runs once.
			if (!bossSmoked && enemyDied)
			{
				if (enemyShotRight || enemyShotLeft)
				{
					if (movementEnabled)
					{
						rbody.gravityScale = 30f;
						
						if (uponDeathFallBehindObjs)
							spriteRenderer.sortingOrder = -7;
	
						driveForwardSound.Stop();
						driveReverseSound.Stop();
						poof.Play();
						smokeBurst.SetActive(true);
						
						if (animate)
							anim.SetBool("blow_up", true);
						movementEnabled = false;
					}
					if (!destroyedByHero)
					{
						popeColl.enabled = false;
						destroyedByHero = true;
					}
					bossSmoked = true;
				}
			}
			#endregion
			
			#region Class Specific Reactions to Being Shot
			// While alive and not running over the hero, a right shot while driving forward turns
			// to reverse and a left shot while reversing turns to forward, each consuming its
			// flag. Shots that arrive while the matching turn is blocked stay pending, and the two
			// checks below drop shots that need no turn.
			if (enemyShotRight && isDrivingForward && !isTurningLeft && !enemyDied && !runningOverHero)
			{
				driveForwardSound.Stop();
				driveReverseSound.Play();
				isTurningRight = true;
				driveInReverse = true;
				driveForward = false;
				turningTimer = 0;
				facingRight = true;
				facingLeft = false;
				enemyShotRight = false;
			}
			
			if (enemyShotLeft && isDrivingInReverse && !isTurningRight && !enemyDied && !runningOverHero)
			{
				driveReverseSound.Stop();
				driveForwardSound.Play();
				isTurningLeft = true;
				driveForward = true;
				driveInReverse = false;
				turningTimer = 0;
				facingLeft = true;
				facingRight = false;
				enemyShotLeft = false;
			}
			
			if (enemyShotRight && isDrivingInReverse && !enemyDied)
				enemyShotRight = false;
			
			if (enemyShotLeft && isDrivingForward && !enemyDied)
				enemyShotLeft = false;
			#endregion
			
			#region Ram Logic
			// Ram cycle: the first frame draws a boost fraction between 0.1 and 0.25, and speed
			// then climbs by fraction times 58 per second while under 7.5. After 1.75 seconds the
			// ram ends and slowBackDown lowers speed by 3.5 per second to defaultDrivingSpeed.
			// Example: a fraction of 0.2 adds 11.6 per second, about 0.23 per 0.02 second frame.
			if (!enemyDied && ramEnabled)
			{
				#region Reduce Drive Speed & Automatic Enable
				if (ramTimer > timeToRam)
				{
					ramTheHero = false;
					slowBackDown = true;
					timeSinceStuck = 0;
					ramTimer = 0;
					x = 0;
				}
				#endregion
				
				#region Increase Drive Speed
				if (ramTheHero && !GM_HeroDied)
				{
					if (x == 0)
					{
						randomIncreaseFraction = Random.Range(tenth, quarter);
						x = 1;
					}
					ramTimer += cachedDeltaTime;
					if (ramTimer < timeToRam && drivingSpeed < maxDrivingSpeed)
						drivingSpeed += randomIncreaseFraction * fullRate * cachedDeltaTime;
				}
				if (ramTheHero && GM_HeroDied)
				{
					ramTheHero = false;
					slowBackDown = true;
					timeSinceStuck = 0;
				}
				#endregion
				
				#region Slow Back Down
				// Reaching the default speed snaps drivingSpeed to it exactly, restores full
				// engine volume and clears x, so the next ram draws a fresh boost fraction.
				if (slowBackDown)
				{
					if (drivingSpeed > defaultDrivingSpeed)
					{
						drivingSpeed -= speedChangeRate * cachedDeltaTime;
					}
					else if (drivingSpeed <= defaultDrivingSpeed)
					{
						driveForwardSound.volume = defaultDriveVolume;
						driveReverseSound.volume = defaultDriveVolume;
						drivingSpeed = defaultDrivingSpeed;
						slowBackDown = false;
						x = 0;
					}
					if (ramTheHero)
					{
						ramTheHero = false;
						timeSinceStuck = 0; // slow back to default speed before another ram prep
					}
				}
				#endregion
			}
			#endregion
			
			#region Ram Collision Logic Uses Fixed Uptdate
			if (rammingCollision)
			{
				rammingCollisionTimer += cachedDeltaTime;
			}
			#endregion
			
			#region Deactivation
			if (enemyDied)
			{
				timeSinceDeath += cachedDeltaTime;
				if (!deactivated && gameObject && timeSinceDeath > timeToDeactivate)
				{
					animate = false;
				}
			}
			#endregion
			
			#region Count Down, Hit Result
			// Pays the kill once: adds enemyValue to the shared static score and one to the
			// destroyed count, after which rewardCounter blocks repeats.
			if (destroyedByHero && rewardCounter < 1)
			{
				gameSetupControls.GM_EnemiesDetroyedCount = gameSetupControls.GM_EnemiesDetroyedCount + 1;
				GameSetup.GM_HeroScore = GameSetup.GM_HeroScore + enemyValue;
				rewardCounter = rewardCounter + 1;
			}
			#endregion
			
			#region Stuck Logic
			// Stuck check: every 1.25 seconds the x position and facing are cached, and once past
			// half the interval, 0.625 seconds, a second sample is taken once per cycle. With
			// matching facing, movementDifference becomes the distance moved; with changed facing
			// it keeps its previous value. Less than 0.25 units counts as stuck.
			if (movementEnabled)
			{
				// cache position
				if (stuckTimer < timeInterval)
				{
					stuckTimer += cachedDeltaTime;
				}
				else
				{
					stuckTimer = 0;
					y = 0;
					posXCache1 = enemy.position.x;
					if (facingLeft) directionCache1 = 1;
					else directionCache1 = 2;
				}
				
				// compare cached positon
				if (stuckTimer > timeInterval*half && y < one)
				{
					posXCache2 = enemy.position.x;
					if (facingLeft) directionCache2 = 1;
					else directionCache2 = 2;

					// Example: samples of 12.0 and then 11.9 with the same facing give 0.1, below
					// quarter, so the car is stuck; 12.0 and then 10.5 give 1.5, so it is not.
					if (posXCache1 > posXCache2 && directionCache1 == directionCache2)
						movementDifference = posXCache1 - posXCache2;
					else if (posXCache2 > posXCache1 && directionCache1 == directionCache2)
						movementDifference = posXCache2 - posXCache1;
					else if (posXCache1 == posXCache2 && directionCache1 == directionCache2)
						movementDifference = 0;
					
					y++;
				}
				
				// compare diffence and react
				if (movementDifference < quarter)
					enemyStuck = true;
				
				// decision logic
				if (enemyStuck)
				{
					// The stuck flag is set again each frame while the last measured difference
					// stays under 0.25, so timeSinceStuck keeps growing until a ram ends or is
					// cancelled. With ramming enabled, a ram starts; otherwise ramming is allowed
					// temporarily. After more than 4 seconds, outside a run-over, the facing flips
					// and a turn starts without changing the drive request.
					timeSinceStuck += cachedDeltaTime;
					
					if (ramEnabled)
					{
						ramTheHero = true;
						enemyStuck = false;
					}
					else
					{
						ramTemporarilyEnabled = true;
					}
					
					if (!runningOverHero && timeSinceStuck > maxStuckTime)
					{
						if (facingRight)
						{
							facingLeft = true;
							facingRight = false;
							isTurningLeft = true;
							turningTimer = 0;
						}
						else
						{
							facingRight = true;
							facingLeft = false;
							isTurningRight = true;
							turningTimer = 0;
						}
					}
				}
				
				// ram temporarily disabled
				if (ramTemporarilyEnabled)
				{
					// ramEnabled is forced on until tempRamTimer reaches 10 seconds; then ramming
					// and the temporary flag switch off and the timer restarts.
					if (tempRamTimer < timeToAllowTempRam)
						ramEnabled = true;
					else
					{
						ramEnabled = false;
						ramTemporarilyEnabled = false;
						tempRamTimer = 0;
					}
					tempRamTimer += cachedDeltaTime;
				}
			}
			#endregion
			
			#region Out of Commission
			// While the game manager reports the hero dead, slowBackDown is requested every frame,
			// which the Ram Logic region acts on in the next frame and uses to cancel any ram.
			if (GM_HeroDied)
			{
				slowBackDown = true;
			}
			#endregion
		}
		#endregion

		// Saved after the run-over and activated regions so that the next frame can tell when
		// runningOverHero has just turned true.
		cachedRunningOverHero = runningOverHero;
		
		#region Check for Direction Switch
		// Copies the requested direction into the applied state, once per change, and starts the
		// matching animation and sound unless the run-over taunt is holding. The laugh plays only
		// once the boss has started moving and the hero is alive.
		if (!enemyDied && driveForward && !isDrivingForward)
		{
			if (animate && !maintainBirdy)
			{
				if (bossActivated)
				{
					rave.Stop();
					if (!GM_HeroDied)
						evilLaugh.Play();
				}
					
				anim.SetBool("forwardFistPump", true);
				anim.SetBool("backwardsBushNeck", false);
				anim.SetBool("stopToFlipBirdy", false);
			}
			isDrivingForward = true;
			isDrivingInReverse = false;
		}
		else if (!enemyDied && driveInReverse && !isDrivingInReverse)
		{
			if (animate && !maintainBirdy)
			{
				evilLaugh.Stop();
				rave.Play();
				
				anim.SetBool("backwardsBushNeck", true);
				anim.SetBool("forwardFistPump", false);
				anim.SetBool("stopToFlipBirdy", false);
			}
			isDrivingInReverse = true;
			isDrivingForward = false;
		}
		#endregion

		#region Bumper Hit Cleanup
		// Bumper hit flags last only until this point in each Update, so a hit must be reported
		// again before the next Update's Run Over Logic to count.
		if (heroHitFrontBumper || heroHitBackBumper)
		{
			heroHitFrontBumper = false;
			heroHitBackBumper = false;
		}
		#endregion
		
		#region Last Turned
		// The start of a turn resets timeSinceLastTurn. The end of a turn draws the next
		// direction-change delay and, unless the car is running over the hero or hurt, the next
		// cruise speed and full engine volume. timeSinceLastTurn advances only between turns.
		if (!enemyDied && !isTurning && (isTurningRight || isTurningLeft))
		{
			timeSinceLastTurn = 0;
			isTurning = true;
		}
		
		if (!enemyDied && !isTurningRight && !isTurningLeft && isTurning)
		{
			randomTimeToChangeDir = randomTimes[randomTimesIndex];
			randomTimesIndex++;
			if (randomTimesIndex == numOfRandomTimes) randomTimesIndex = 0;
			
			if (!runningOverHero && !enemyHurt)
			{
				driveForwardSound.volume = defaultDriveVolume;
				driveReverseSound.volume = defaultDriveVolume;
				drivingSpeed = randomDriveSpeeds[randomDriveSpeedsIndex];
				randomDriveSpeedsIndex++;
				if (randomDriveSpeedsIndex == numOfRandomDriveSpeeds) randomDriveSpeedsIndex = 0;
			}
			
			isTurning = false;
		}
		
		if (!isTurning)
			timeSinceLastTurn += cachedDeltaTime;
		#endregion
		
		#region Audio Management
		if (updateUponDeath)
		{
			driveReverseSound.Stop();
			driveForwardSound.Stop();
			rave.Stop();
			evilLaugh.Stop();
			growl.Stop();
			ugh.Stop();
			updateUponDeath = false;
		}
		#endregion
	}
	
	/// <summary>
	/// Each physics step of an active ram adds a force of (1, 0.5) or (-1, 0.5) to the body,
	/// depending on facingRight; nothing is applied once the object has deactivated itself.
	/// </summary>
	public void FixedUpdate()
	{
		#region Ram Collision Logic
		if (!deactivated)
		{
			if (ramEnabled && ramTheHero)
			{
				if (facingRight)
					rbody.AddForce(new Vector2(1, 0.5f));
				else
					rbody.AddForce(new Vector2(-1, 0.5f));
			}
		}
		#endregion
	}

	#region Hit Detection
	/// <summary>
	/// Receives hits: msgParameters[0] is the damage, and msgParameters[1] equal to 1 sets
	/// enemyShotLeft while any other value sets enemyShotRight. Hits on an invisible sprite are
	/// ignored. Example: with health 40 and hits of 15, health drops to 25, then 10, then -5, and
	/// the third hit kills.
	/// </summary>
	public void ApplyDamage(int[] msgParameters)
	{
		if (spriteRenderer.isVisible)
		{
			if (msgParameters[1] == 1)
				enemyShotLeft = true;
			else
				enemyShotRight = true;

			health = health - msgParameters[0];
			// The killing hit switches off both bumper objects and tells Update to silence the
			// sounds; the death effects start in the next Update.
			if (health <= 0)
			{
				frontBumper.gameObject.SetActive(false);
				backBumper.gameObject.SetActive(false);
				updateUponDeath = true;
				enemyDied = true;
			}
			else if (!GM_HeroDied)
				growl.Play();
		}
	}
	#endregion
	
	#region Collision Detection
	/// <summary>
	/// Only contact with a hero-tagged object counts. It flags the contact for Collision Detection
	/// in Update, marks a ram collision if a ram is active, and sends damage 30 to the hero on the
	/// first contact only.
	/// </summary>
	public void OnCollisionEnter2D(Collision2D coll)
	{
		if (gameObject.activeSelf && coll.gameObject.CompareTag("hero"))
		{
			if (ramTheHero)
				rammingCollision = true;
			
			collisionDetected = true;
			
			if (collisionDetected && x3 < 1)
			{
				if (!destroyedByHero)
					coll.gameObject.SendMessage("ApplyDamage", damage);
				x3++;
			}
		}
	}
	#endregion
}
