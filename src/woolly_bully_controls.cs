using UnityEngine;

public class woolly_bully_controls : MonoBehaviour
{
	public bool isGroupLeader;
	
	[HideInInspector]
	public bool enemyGroupActivated;
	
	[HideInInspector]
	public woolly_bully_group_controls groupControls;
	
	[HideInInspector]
	public float cachedDeltaTime;
	
	
	//access controls for unique enemy
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	[HideInInspector]
	public Animator anim;
	
	
	
	
	
	[HideInInspector]
	public float GM_TimeSinceLevelLoad;
	
	[HideInInspector]
	public GameObject hero;
	
	[HideInInspector]
	public Transform heroTransform;
	
	[HideInInspector]
	public Rigidbody2D heroRbody;
	
	[HideInInspector]
	public hero_lucas_scr heroControls;
	
	[HideInInspector]
	public GameObject _GM;
	
	[HideInInspector]
	public GameSetup gameSetupControls;
	
	
	
	[HideInInspector]
	public bool GM_HeroDied;
	
	
	
	[HideInInspector]
	public bool destroyedByHero;
	
	[HideInInspector]
	public int rewardCounter;
	
	[HideInInspector]
	public int enemyValue;
	
	
	//access controls for each enemy collider
	[HideInInspector]
	private Collider2D[] colls = new Collider2D[3];
	
	[HideInInspector]
	public PolygonCollider2D bodyColl;
	
	[HideInInspector]
	public PolygonCollider2D tuskTip;
	
	[HideInInspector]
	public BoxCollider2D chargeBarrier;
	
	[HideInInspector]
	public tusk_tip_controls tuskTipControls;
	
	
	
	[HideInInspector]
	public Transform enemy;
	
	[HideInInspector]
	public Rigidbody2D rbody;
	
	[HideInInspector]
	public float defaultMass;
	
	[HideInInspector]
	public float defaultGravityScale;
	
	[HideInInspector]
	public float gravityChangeRate;
	
	[HideInInspector]
	public float gravityUponDeath;
	
	[HideInInspector]
	public float angularVelChangeRate;
	
	[HideInInspector]
	public float fractionalUpdateTimer;
	
	[HideInInspector]
	public float updateInterval;
	
	public float walkingSpeed;
	
	[HideInInspector]
	public float defaultWalkingSpeed;
	
	[HideInInspector]
	public float maxWalkingSpeed;
	
	[HideInInspector]
	public float speedChangeRate;
	
	[HideInInspector]
	public float chargeIncreaseRate;
	
	[HideInInspector]
	public Vector3 defaultWalk;
	
	[HideInInspector]
	public Vector3 slowWalk;
	
	[HideInInspector]
	public Vector3 backwards;
	
	[HideInInspector]
	public float rateOfRotation;
	
	
	
	//variables for ramming the hero
	[HideInInspector]
	public bool ramEnabled; // ramTheHero will be disabled in Unity by default

	[HideInInspector]
	public bool defaultRamDisabled; // if true, the movement script can never enable ramTheHero=TRUE
	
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
	
	[HideInInspector]
	public float stuckTimer;
	
	[HideInInspector]
	public float timeSinceStuck;
	
	[HideInInspector]
	public bool enemyStuck;
	
	[HideInInspector]
	public float posXCache1;
	
	[HideInInspector]
	public float posXCache2;
	
	[HideInInspector]
	public int directionCache1; // exercise the difference of the "2" possible states of the movementDifference variable by using numerals instead of booleans (converted to integers)
	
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
	///////////////////////////////////////////
	
	
	//modifier
	[HideInInspector]
	public float randomIncreaseFraction;
	
	
	//variables for slowing down enemy after ram
	[HideInInspector]
	public bool slowBackDown;
	///////////////////////////////////////////
	
	[HideInInspector]
	public bool groundDetected;
	
	[HideInInspector]
	public bool facingRight;
	
	[HideInInspector]
	public bool facingLeft;
	
	
	//variables for damage / health
	[HideInInspector]
	public int damage;
	
	[HideInInspector]
	public int health;
	
	[HideInInspector]
	public float timeSinceDeath;
	
	[HideInInspector]
	public bool enemyDied;
	///////////////////////////////////////////
	
	//A - short downward RAY for detecting ground
	[HideInInspector]
	public Vector3 shortRayOrigin;
	
	[HideInInspector]
	public float shortRayDistance;
	
	[HideInInspector]
	public RaycastHit2D shortRayHit;
	
	[HideInInspector]
	public Collider2D shortRayHitColl;
	
	public float groundDetectOriginOffset; // 1.5f
	
	public float originHorizAdjustment; // 0.1f
	
	
	//offsets for detecting walls & running into unique enemy
	public float wallDetectXOriginOffset; // 2f
	
	[HideInInspector]
	public float wallDetectYOriginOffset;
	
	public float enemyDetectXOriginOffset; // 2.3f
	/////////////////////////////////////////////
	
	
	//B - diagonal rays for detecting ground & walls
	[HideInInspector]
	public Vector2 rightGroundCheck; // (2, -1)
	
	[HideInInspector]
	public Vector2 leftGroundCheck; // (-2, -1)
	
	//C - horizontal Ray for detecting walls
	[HideInInspector]
	public Vector3 rightSideCheck; // (1, 0, 0)
	
	[HideInInspector]
	public Vector3 leftSideCheck; // (-1, 0, 0)
	
	//D - horizontal RAY TRAVELING LEFT (Relocates itself every 6 frames to make use of the MOVING OBJECT method of detecting oncoming trees / walls)
	[HideInInspector]
	public Vector3 rayTravelingLeftOrigin;
	
	[HideInInspector]
	public float rayTravelingLeftDistance;
	
	[HideInInspector]
	public RaycastHit2D rayTravelingLeftHit;
	
	//E - horizontal RAY TRAVELING RIGHT (Relocates itself every 6 frames to make use of the MOVING OBJECT method of detecting oncoming trees / walls)
	[HideInInspector]
	public Vector3 rayTravelingRightOrigin;
	
	[HideInInspector]
	public float rayTravelingRightDistance;
	
	[HideInInspector]
	public RaycastHit2D rayTravelingRightHit;
	
	//determines if in current animation state of underlying objects, it is sensing and turning based on T_E_R_R_A_I_N ONLY
	[HideInInspector]
	public Collider2D collHit;
	
	//F - MEDIUM radius horizontal ray for detecting enemies (at the nose) & turning towards hero
	[HideInInspector]
	public Vector3 mediumRayTravelingRightOrigin;
	
	[HideInInspector]
	public RaycastHit2D mediumRayTravelingRightHit;
	
	//G - MEDIUM radius horizontal ray for detecting enemies (at the nose) & turning towards hero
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
	///////////////////////////////////////////
	
	
	
	[HideInInspector]
	public bool wallDetectedRight;
	
	[HideInInspector]
	public bool wallDetectedLeft;
	
	[HideInInspector]
	public bool isTurningRight;
	
	[HideInInspector]
	public bool isTurningLeft;
	
	[HideInInspector]
	public bool turnRightOnDelay;
	
	[HideInInspector]
	public bool turnLeftOnDelay;
	
	[HideInInspector]
	public float timeSinceDelayTurn;
	
	[HideInInspector]
	public float turnDelay;
	
	[HideInInspector]
	public float maxTurningTime;
	
	[HideInInspector]
	public float turningTimer;
	
	[HideInInspector]
	public bool movementEnabled;
	
	[HideInInspector]
	public bool collisionDetected;
	
	[HideInInspector]
	public Vector3 positionOfDeath;
	
	[HideInInspector]
	public bool enemyShotRight;
	
	[HideInInspector]
	public bool enemyShotLeft;
	
	[HideInInspector]
	public string originName;
	
	[HideInInspector]
	public float movementRate; // FREQUENCY of raycast in seconds
	
	[HideInInspector]
	public int x;	//used to update collider parameters 1 time per
	
	[HideInInspector]
	public int x2;
	
	[HideInInspector]
	public int x3;
	
	[HideInInspector]
	public int y;
	
	
	//variable for controlling indicators / animations
	[HideInInspector]
	public bool animate;
	
	[HideInInspector]
	public bool activated;
	
	[HideInInspector]
	public bool deactivated;
	///////////////////////
	
	
	
	[HideInInspector]
	public bool enemyHurt;
	
	[HideInInspector]
	public float hurtTimer;
	
	[HideInInspector]
	public float timeToHurt;
	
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
	
	
	
	[HideInInspector]
	private int[] msgParameters = new int[2];
	
	public bool uponDeathFallBehindObjs;
	
	[HideInInspector]
	public Vector3 enemyStartingPos;
	 
	[HideInInspector]
	public float startingYPos;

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

	[HideInInspector]
	public float distanceToHero;

	[HideInInspector]
	public bool heroIsClose;

	[HideInInspector]
	public bool enemyRightOfHero;

	[HideInInspector]
	public bool enemyLeftOfHero;

	public bool stayActiveOffscreen;

	[HideInInspector]
	public bool tuskRammingHero;
	
	[HideInInspector]
	public bool cachedTuskRammingHero;
	
	[HideInInspector]
	public bool tuskRammingRight;
	
	[HideInInspector]
	public bool changedTuskRamDir;
	
	[HideInInspector]
	public bool tuskRammingLeft;
	
	[HideInInspector]
	public float timeSinceTuskRamming;
	
	[HideInInspector]
	public float tuskRamDuration;
	
	[HideInInspector]
	public bool isAwayFromHero;
	
	[HideInInspector]
	public float tuskRamImpactYPoint;
	
	[HideInInspector]
	public float heroImpactYPoint;
	///////////////////////
	
	[HideInInspector]
	public bool puncturingOrgans;

	[HideInInspector]
	public float maxDistanceAway;

	//utility variables
	[HideInInspector]
	public float fullRate;

	[HideInInspector]
	public float tenth;

	[HideInInspector]
	public float quarter;

	[HideInInspector]
	public float half;

	[HideInInspector]
	public float one;

	[HideInInspector]
	public float oneAndQuarter;

	[HideInInspector]
	public float ten;
	
	[HideInInspector]
	public float enemyScale;
	
	[HideInInspector]
	public bool isFrozen;
	//////////////////////////////////
	
	
	
	
	//-------------------
	//BEHAVIOR VARIABLES |
	//-------------------
	//standing if turning AT or NEAR A_N_Y hazard
		[HideInInspector]
		public float minStandTime;
		
		[HideInInspector]
		public float maxStandTime;
	
	//paw ground if hero is in front of us OR we detect turning //WHILE_I_N_O_T_ standing
		[HideInInspector]
		public float minPawTime;
		
		[HideInInspector]
		public float maxPawTime;
	
	//charge if stopped pawing ground OR if we detect other enemies (to initiate ramming behavior)
		[HideInInspector]
		public float minChargeTime;
		
		[HideInInspector]
		public float maxChargeTime;
	
	//-------------------
	//stand behavior
	[HideInInspector]
	public bool stand;
	
	[HideInInspector]
	public bool isStanding;
	
	[HideInInspector]
	public float timeSinceStanding;
	
	[HideInInspector]
	public float timeToStand;
	
	[HideInInspector]
	public bool heroInFront;
	
	//-------------------
	//paw ground behavior
	[HideInInspector]
	public bool pawGround;
	
	[HideInInspector]
	public bool isPawingGround;
	
	[HideInInspector]
	public float timeSincePawing;
	
	[HideInInspector]
	public float timeToPaw;
	
	
	//--------------------
	//charge behavior
	[HideInInspector]
	public bool charge;
	
	[HideInInspector]
	public bool isCharging;
	
	[HideInInspector]
	public float timeSinceCharging;
	
	[HideInInspector]
	public float timeToCharge;
	
	[HideInInspector]
	public bool takeMammothShit;
	
	[HideInInspector]
	public bool isTakingMammothShit;
	
	[HideInInspector]
	public float timeSinceTakingShit;
	
	[HideInInspector]
	public float timeToTakeMammothShit;
	
	[HideInInspector]
	public Transform mammothShit;
	
	[HideInInspector]
	public Vector3 posOfMammothShit;
	
	[HideInInspector]
	public bool isChargingHeroRight;
	
	[HideInInspector]
	public bool isChargingHeroLeft;
	
	
	//----------------
	//object pool
	[HideInInspector]
	public GameObject mammothShitPool;
	
	[HideInInspector]
	public mammoth_shit_pool_controls mammothShitPoolControls;
	
	[HideInInspector]
	public GameObject mammothShitClone;
	
	[HideInInspector]
	public Transform shitCloneTransform;
	
	[HideInInspector]
	public bool heroReadyToPlay;
	
	
	//sound variables
	[HideInInspector]
	public AudioSource woollyBullyDie;
	
	[HideInInspector]
	public AudioSource woollyBullyHurt;
	
	
	
	void Start()
	{
		// A group leader expects a woolly_bully_group_controls on its parent, because
		// OnBecameVisible uses it.
		if(isGroupLeader) groupControls = (woolly_bully_group_controls)transform.parent.GetComponent(typeof(woolly_bully_group_controls));
		
		cachedDeltaTime = 0.02f;
		
		
		//object access variables
		spriteRenderer = renderer as SpriteRenderer;
		anim = (Animator)GetComponent(typeof(Animator));
		// The animator stays off until the hero is ready to play or has died, and Update switches
		// it on at that point.
		anim.enabled = false;

		if (GameObject.Find("hero_lucas"))
		{
			hero = GameObject.Find("hero_lucas");
			
			if (hero.activeInHierarchy)
			{
				heroTransform = (Transform)hero.GetComponent(typeof(Transform));
				heroRbody = (Rigidbody2D)hero.GetComponent(typeof(Rigidbody2D));
				heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
			}
			
		}

		_GM = GameObject.Find ("_GM");
		gameSetupControls = (GameSetup)_GM.GetComponent(typeof(GameSetup));

		GM_TimeSinceLevelLoad = 0;

		//establish access to colliders
		colls = GetComponentsInChildren<Collider2D>();
		
		bodyColl = colls[0] as PolygonCollider2D;
		
		tuskTip = (PolygonCollider2D)transform.Find("tusk_tip").GetComponent(typeof(PolygonCollider2D));
		tuskTipControls = (tusk_tip_controls)transform.Find("tusk_tip").gameObject.GetComponent(typeof(tusk_tip_controls));
		
		chargeBarrier = colls[1] as BoxCollider2D;
		chargeBarrier.enabled = false;
		
		//specific accessibility variables
		enemy = (Transform)this.GetComponent(typeof(Transform));
		
		rbody = (Rigidbody2D)this.GetComponent(typeof(Rigidbody2D));
		
		
		defaultGravityScale = rbody.gravityScale;
		gravityChangeRate = 0.6f;
		gravityUponDeath = 40;
		
		angularVelChangeRate = 6;
		
		fractionalUpdateTimer = 0;
		updateInterval = 0.2f; // <- adjust this value to adjust sensor update rate (which is less efficient than traditional 'Update' or 'FixedUpdate') - currentValue = 1/5th seconds // = (bodyWidth * 0.2 / HierarchyLevel);
		
		rewardCounter = 0;
		
		enemyValue = 175;
		
		
		//-------------------
		//RIGIDBODY variables|
		//-------------------
		//how fast unique enemy is moving
		defaultWalkingSpeed = walkingSpeed;
		
		// A charge or ram tops out at 2.5 times the inspector walking speed.
		maxWalkingSpeed = walkingSpeed * 2.5f;
		
		speedChangeRate = 2.7f;
		
		chargeIncreaseRate = 2;
		
		defaultWalk = new Vector3(-1, 0, 0); // <- default vector
		
		slowWalk = new Vector3(-0.25f, 0, 0);
		
		backwards = new Vector3(0, 0, -10);
		
		rateOfRotation = 50;
		
		
		ramEnabled = false;
		
		defaultRamDisabled = true;
		
		ramTimer = 0;
		
		timeToRam = 1.75f;
		
		rammingCollisionTimer = 0;
		
		stuckTimer = 0;

		timeSinceStuck = 0;
		
		posXCache1 = 100;
		
		posXCache2 = 500;
		
		directionCache1 = 2;
		
		directionCache2 = 1;
		
		timeInterval = 1.25f;
		
		movementDifference = 10;
		
		tempRamTimer = 0;
		
		//modifier
		randomIncreaseFraction = 0.12f;

		
		
		
		
		//variable used to signifiy... if unique enemy is "hitting the ground"
		groundDetected = true;

		
		//which way the enemy begins on LEVEL LOAD in UNITY	
		facingLeft = true;
		
		
		//health
		damage = 30;
		health = 40;

		timeSinceDeath = 0;
		
		enemyDied = false;
		
		
		//A - short RAY for detecting GROUND
		shortRayDistance = 0;
		
		wallDetectYOriginOffset = 0.2f;
		
		//B - diagonal rays for detecting ground & walls
		rightGroundCheck = new Vector2(2, -1);
		
		leftGroundCheck = new Vector2(-2, -1);
		

		//C - horizontal ray for detecting walls
		rightSideCheck = new Vector3(1, 0, 0);
		
		leftSideCheck = new Vector3(-1, 0, 0);
		
		//D - moving horizontal ray detection left
		rayTravelingLeftDistance = 0.1f;
		
		//E - moving horizontal ray detection right
		rayTravelingRightDistance = 0.1f;
		
		//F - MEDIUM radius horizontal ray for detecting enemies (at the nose) & turning towards hero
		medRayDistance = 4;
		
		//ROTATIONAL & DIRECTIONAL variables
		timeSinceDelayTurn = 0;
		
		turnDelay = 0.4f;
		
		maxTurningTime = 0.25f;
		
		//prepare for movement
		movementEnabled = true;
		
		//totem grabbing variables
		originName = this.name;
		
		//accessbility to custom script - field in Unity determining .02 TIMES THIS VALUE seconds
		movementRate = 2.9f;
		
		
		//sprite colors upon being hit by hero
		defaultColor = spriteRenderer.color;
		
		hurtColor1 = new Vector4(0.3f, 0.3f, 0.3f, 1);
		
		hurtColor2 = new Vector4(1, 1, 1, 1);
		
		hurtColor3 = new Vector4(0.55f, 0.25f, 0.25f, 1);
		
		hurtTimer = 0;
		
		timeToHurt = 2.2f;
		
		enemyStartingPos = enemy.position;

		startingYPos = enemy.position.y;
		
		pointOfOblivion = startingYPos - 25;
		
		heroPosX = 0.1f;
		enemyPosX = 0.2f;
		
		heroPosY = 0.1f;
		enemyPosY = 0.2f;
		
		vertDistFromImpactPoint = 0.1f;
		distanceToHero = 0.1f;



		tuskRammingHero = false;
		
		cachedTuskRammingHero = false;
		
		timeSinceTuskRamming = 0;
		
		tuskRamDuration = 3.3f;
		
		tuskRamImpactYPoint = 0;
		
		heroImpactYPoint = 0;



		maxDistanceAway = 25;

		fullRate = 58;

		tenth = 0.1f;

		quarter = 0.25f;

		half = 0.5f;

		one = 1;

		oneAndQuarter = 1.25f;

		ten = 10;

		rbody.fixedAngle = true;
		
		
		//------------------
		//SPECIALTY BEHAVIORS
		//------------------
		//get enemy scale so that touching hero can mirror the scaling in rotating the OWB enemy
		enemyScale = enemy.localScale.x;
		
		
		//standing behavior
		minStandTime = 1.5f;
		
		maxStandTime = 3.5f;

		minPawTime = 1.5f;

		maxPawTime = 3.5f;

		minChargeTime = 5;

		maxChargeTime = 14;

		isStanding = true;
		
		timeSinceStanding = 0;
		
		// Rounds to two decimals, so 2.347 becomes 2.35.
		timeToStand = Mathf.Round(Random.Range(minStandTime, maxStandTime) * 100) / 100;
		
		
		timeSincePawing = 0;
		
		timeToPaw = Mathf.Round(Random.Range(minPawTime, maxPawTime) * 100) / 100;
		
		
		timeSinceCharging = 0;
		
		timeToCharge = Mathf.Round(Random.Range(minChargeTime, maxChargeTime) * 100) / 100;
		
		
		timeSinceTakingShit = 0;
		
		timeToTakeMammothShit = 3;
		
		mammothShit = (Transform)transform.Find("mammoth_shit").GetComponent(typeof(Transform));
		
		mammothShit.gameObject.SetActive(false);
		
		posOfMammothShit = mammothShit.position;
		
		
		mammothShitPool = GameObject.Find("mammoth_shit_pool");
		
		mammothShitPoolControls = (mammoth_shit_pool_controls)mammothShitPool.GetComponent(typeof(mammoth_shit_pool_controls));
		
		
		//sound variables
		woollyBullyDie = (AudioSource)GameObject.Find("woolly_bully_die").GetComponent(typeof(AudioSource)); // <- sound effect
		
		woollyBullyHurt = (AudioSource)GameObject.Find("woolly_bully_hurt").GetComponent(typeof(AudioSource)); // <- sound effect
	}
	
	void Update()
	{
		if(!heroReadyToPlay && gameSetupControls.GM_HeroDied)
		{
			anim.enabled = true;
			heroReadyToPlay = true;
		}
		
		if(!heroReadyToPlay && heroControls.readyToPlay)
		{
			anim.enabled = true;
			heroReadyToPlay = true;
		}
		
		if(heroReadyToPlay)
		{
		
		cachedDeltaTime = Time.deltaTime;

		// Caps a frame step at 1 s, so a long stall cannot shove the enemy far in one frame.
		if(cachedDeltaTime > one) cachedDeltaTime = one;
		
		if(!isFrozen)
		{

		//BEHAVIORS 1 seconds BEFORE a turn
		
		//-----------------
		//standing behavior
		if(stand)
		{
			if(animate)
			{
				anim.SetBool("stand", true);
				
				anim.SetBool("pawGround", false);
				
				anim.SetBool("charge", false);
				
				anim.SetBool("shit", false);
			}
			
			
			timeToPaw = Mathf.Round(Random.Range(minPawTime, maxPawTime) * 100) / 100;
			
			walkingSpeed = defaultWalkingSpeed;
			
			isStanding = true;
			
			isPawingGround = false;
			
			isCharging = false;
			
			isTakingMammothShit = false;
			
			
			timeSincePawing = 0;
			
			timeSinceCharging = 0;
			
			timeSinceTakingShit = 0;
			
			
			stand = false;
		}
		
		//---------------------
		//paw ground behavior
		if(pawGround)
		{
			if(animate)
			{
				anim.SetBool("pawGround", true);
				
				anim.SetBool("stand", false);
				
				anim.SetBool("charge", false);
				
				anim.SetBool("shit", false);
			}
			
			
			isPawingGround = true;
			
			isStanding = false;
			
			isCharging = false;
			
			isTakingMammothShit = false;
			
			
			pawGround = false;
		}
		
		//-----------------------
		//charge behavior
		if(charge)
		{
			if(animate)
			{
				anim.SetBool("charge", true);
				
				anim.SetBool("pawGround", false);
			}
			
			
			isCharging = true;
			
			isPawingGround = false;
			
			
			charge = false;
		}
		
		//increased walking speed while moving in charge state
		if(isCharging && walkingSpeed < maxWalkingSpeed) walkingSpeed += chargeIncreaseRate * cachedDeltaTime;
		
		
		//some specificity for ramming the hero (1 second before turn)
		if(tuskRammingHero && !cachedTuskRammingHero)
		{
			tuskRamImpactYPoint = enemy.position.y;
			heroImpactYPoint = heroTransform.position.y;
			
			//reset tusked ram (along with toggling wallDetectedRight or Left to true) when ram impact collides with enemy "facing" off-of-me to its left
			if(facingRight) tuskRammingRight = true;
			else tuskRammingLeft = true;
		}
		
		//tuskRam duration AND distance away reset
		if(tuskRammingHero)
		{
			timeSinceTuskRamming += cachedDeltaTime;
			
			// Ends the ram after its duration, on death, once enemy or hero has moved off the
			// impact height, or once facing has flipped. isAwayFromHero and changedTuskRamDir are
			// never cleared here, so once set they end every later ram at once.
			if(timeSinceTuskRamming > tuskRamDuration || enemyDied || isAwayFromHero || changedTuskRamDir) tuskRammingHero = false;
			
			
			enemyPosY = enemy.position.y;
			
			heroPosY = heroTransform.position.y;


			//TUSK point of impact away from hero detection
			if(enemyPosY > tuskRamImpactYPoint) vertDistFromImpactPoint = enemyPosY - tuskRamImpactYPoint;

			else if(tuskRamImpactYPoint > enemyPosY) vertDistFromImpactPoint = tuskRamImpactYPoint - enemyPosY;


			// The enemy counts as away once it is more than 0.25 above or below the impact height.
			// For example, an impact at y = 3.0 with the enemy now at 3.3 gives 0.3.
			if(!isAwayFromHero && vertDistFromImpactPoint > quarter) isAwayFromHero = true;
			
			
			//HERO point of impact away from HERO detection
			if(heroPosY > tuskRamImpactYPoint) vertDistFromImpactPoint = heroPosY - tuskRamImpactYPoint;

			else if(tuskRamImpactYPoint > heroPosY) vertDistFromImpactPoint = tuskRamImpactYPoint - heroPosY;
			
			
			// The hero gets a wider band of 0.5. This check reuses vertDistFromImpactPoint, so the
			// enemy's distance from just above is overwritten here.
			if(!isAwayFromHero && vertDistFromImpactPoint > half) isAwayFromHero = true;
			
			
			//turn off tusked ram after detecting a change in direction
			//1 second BEFORE turn (below)
			if(tuskRammingRight && facingLeft || tuskRammingLeft && facingRight) changedTuskRamDir = true;
		}
		
		
		//prevent scaling if we're dead or in gameOver state
		if(!enemyDied && facingRight)
		{
			// A negative x scale mirrors the sprite to face right. A dead enemy keeps its last
			// facing.
			enemy.localScale = new Vector3(-enemyScale, enemy.localScale.y, enemy.localScale.z);
		}
		
		//prevent scaling if we're dead or in gameOver state
		else if(!enemyDied)
		{
			enemy.localScale = new Vector3(enemyScale, enemy.localScale.y, enemy.localScale.z);
		}
		
		
		//will be set to false automatically when isFrozen variable turns true AND animations have stopped
		if(anim.enabled) animate = true;
		
		else animate = false;

		
		//general CHEAP way to test for distance away & collider behavior
		if (activated) // <- all object activity on hold until OnBecameVisible method sets this var. to TRUE...
		{
			
			//--------------------------------------------------
			//fractional amount to limit checks by rays / camera
			if(fractionalUpdateTimer < updateInterval) fractionalUpdateTimer += cachedDeltaTime; // (SEE NOTES)
			
			else // <- above method with 1 second value allows us to UPDATE at the END of its runtime, below...
			{
				fractionalUpdateTimer = 0;


				//update unique enemy each frame with current game states via GameSetup Gameobject	
				GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;

				GM_HeroDied = gameSetupControls.GM_HeroDied;
				//-------------------------------------------------------
				
				
				//Self-deactivation if we stray too far away from hero or go 'out of bounds' BELOW LEVEL 0
				if(!deactivated && hero)
				{
					heroPosX = heroTransform.position.x;
					enemyPosX = enemy.position.x;
					
					
					// Switches off once the hero is more than maxDistanceAway (25) units to the
					// right. Enemies ahead of the hero are never switched off by this check, and
					// stayActiveOffscreen skips it entirely.
					if(!stayActiveOffscreen && heroPosX > enemyPosX + maxDistanceAway)
					{
						animate = false;
						
						// After deactivation Update no longer runs, so deactivated mainly stops a
						// repeat within the same pass.
						this.gameObject.SetActive(false);
						
						deactivated = true;
					}
					
					//left or right of hero behavior(s) // if turning towards hero -> MORE_ IMPORTANT -> ramming hero
					//-------------------------------
					if(heroPosX > enemyPosX)
					{
						enemyLeftOfHero = true;
						enemyRightOfHero = false;
						
						distanceToHero = heroPosX - enemyPosX;
					}

					else
					{
						enemyRightOfHero = true;
						enemyLeftOfHero = false;
						
						distanceToHero = enemyPosX - heroPosX;
					}
					//-------------------------------
					
					
					//left or right of hero behavior(s) // if turning towards hero -> MORE_ IMPORTANT -> ramming hero
					//-------------------------------
					if(distanceToHero < ten) heroIsClose = true;

					else heroIsClose = false;
					//-------------------------------
				}
					
				//turning DFB will automatically set animate = false;
				
				if(!deactivated)
				{
					// pointOfOblivion is 25 below the start height, so an enemy that has fallen
					// out of the level switches itself off.
					if(enemy.position.y < pointOfOblivion)
					{
						animate = false;
						
						this.gameObject.SetActive(false);
						
						deactivated = true;
					}
				}

			} //endif at top portion of fractional attempt to save mobile perf.
			//--------------------------------------------------
				
			
			//R_A_Y_ _T_R_A_C_I_N_G methods are all UN_F_R_A_C_T_I_ONED -> these routines only_ fire when we_'_re_ visible (sheds alot of ineffincies)
			
			//A - short downward that for detecting CLIFFS to turn around
			shortRayHitColl = null;
			
			shortRayOrigin = enemy.position;
			
			shortRayOrigin.y -= groundDetectOriginOffset;
			
			
			if(facingRight)
			{
				shortRayOrigin.x += originHorizAdjustment;
				
				shortRayHit = Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
			}
			
			else
			{
				shortRayOrigin.x -= originHorizAdjustment;
				
				shortRayHit = Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
			}
				
				
			if(shortRayHit.collider) shortRayHitColl = shortRayHit.collider;
			
			// fraction is the share of the ray's length at which the hit lies. shortRayDistance is
			// 0 here, so the result rests on Physics2D's handling of a zero-length cast.
			if(shortRayHitColl && shortRayHit.fraction < tenth) groundDetected = true;
			
			else groundDetected = false;


			//3 - detect walls
			//----------------------------------------------------------
			collHit = null;

			if (facingRight && !enemyDied) // <- experimental to negate bug in HITTING_ FLIPPING (WILD BEHAVIOR) -> '!enemyDied' ->UPDATE: adding "&& !isTurningRight" did work
			{
				rayTravelingRightOrigin = enemy.position;
				
				rayTravelingRightOrigin.x += wallDetectXOriginOffset;
				
				rayTravelingRightOrigin.y -= wallDetectYOriginOffset;
				
				
				rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);

				if(rayTravelingRightHit.collider) collHit = rayTravelingRightHit.collider;

				if(collHit) // <- _A lot going on here: since stiff/passive, modified package 'custom collision behavior' = externalForces, we A LSO INCLUDE the posiblility this enemy is rushing FACING RIGHT-> at the hero -> when charging at the hero (* READ NOTE BELOW) MUST be prevented from act. inifintely by NOTing the fact that when Charging active -> this ram will be cut short/non-existant
					{
					
					// While the hero is dead, any solid hit except projectiles and triggers is
					// ignored, so the enemy keeps walking and does not turn.
					if(GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
					{
						//do nothing but continue walking for dead hero // (turn around if hero did not die, but EW obj or ET OB)
					}
					
					else if(!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger") && !isTurningRight)
					{
						// While charging, a platform ahead only queues a delayed turn, so the
						// enemy runs on for up to turnDelay or until it loses ground.
						if((charge || isCharging) && collHit.CompareTag("platform")) // hero can move BEHIND this totem enemy and it will roll away in the process
						{
							turnLeftOnDelay = true;		// <- for now, they'll keep turning even with AN EW in _their_ way  (for now...)
						}
						
						else
						{
							// Flips facing at once and starts the short turning window. The
							// !isTurningRight guard keeps a wall that is still in the ray from
							// flipping the enemy back and forth.
							wallDetectedRight = true;		// <- true   (but it's actually the "leftWall", colliding with the RIGHT side of the enemy)
							
							wallDetectedLeft = false;
							
								
							facingLeft = true;
							
							facingRight = false;

							isTurningLeft = true;
								
							turningTimer = 0;
						}
					}
				}
				else wallDetectedRight = false;
			}

			else if (facingLeft && !enemyDied)
			{
				rayTravelingLeftOrigin = enemy.position;
				
				rayTravelingLeftOrigin.x -= wallDetectXOriginOffset;
				
				rayTravelingLeftOrigin.y -= wallDetectYOriginOffset;
				
				
				rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance);

				if(rayTravelingLeftHit.collider) collHit = rayTravelingLeftHit.collider;

				if(collHit)
				{
					
					if(GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
					{
						//do nothing but continue walking for dead hero // (turn around if hero did not die, but EW obj or ET WO)
					}
					
					else if(!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger") && !isTurningLeft)
					{
						if((charge || isCharging) && collHit.CompareTag("platform")) // hero can move BEHIND this totem enemy and it will roll away in the process
						{
							turnRightOnDelay = true;
						}
						
						else
						{
							wallDetectedLeft = true;
							
							wallDetectedRight = false;
							
							facingRight = true;
							
							facingLeft = false;

							isTurningRight = true;
							
							turningTimer = 0;
						}
					}
				}
				else wallDetectedLeft = false;
			}
			
			//delayed turn behavior
			if(turnRightOnDelay || turnLeftOnDelay)
			{
				timeSinceDelayTurn += cachedDeltaTime;
				
				// Losing ground forces the queued turn early, so a delayed turn never carries the
				// enemy off a ledge.
				if(timeSinceDelayTurn > turnDelay || !groundDetected)
				{
					if(turnRightOnDelay)
					{
						isTurningRight = true;
						
						turningTimer = 0;
								
						facingRight = true;
						
						facingLeft = false;
					}
					
					else
					{
						isTurningLeft = true;
						
						turningTimer = 0;
								
						facingLeft = true;
						
						facingRight = false;
					}
					
					
					timeSinceDelayTurn = 0;
					
					turnRightOnDelay = false;
					
					turnLeftOnDelay = false;
					
					// The charge-into-hero push ends with the turn. It also drops the charge
					// barrier that OnCollisionEnter2D enabled.
					if(isChargingHeroRight || isChargingHeroLeft)
					{
						chargeBarrier.enabled = false;
						
						isChargingHeroRight = false;
						
						isChargingHeroLeft = false;
					}
				}
			}
			//----------------------------------------------------------
			
			
			//5 - MEDIUM distance ray to detect OTHER unique enemies
			medRayTravRightHitColl = null;
			
			medRayTravLeftHitColl = null;
			
			
			if(facingRight)
			{
				mediumRayTravelingRightOrigin = enemy.position;
				
				mediumRayTravelingRightOrigin.x += enemyDetectXOriginOffset;
				
				mediumRayTravelingRightHit = Physics2D.Raycast(mediumRayTravelingRightOrigin, rightSideCheck, medRayDistance);
				
				
				if(mediumRayTravelingRightHit.collider) medRayTravRightHitColl = mediumRayTravelingRightHit.collider;
				
				
				//do not fire imminently if we detect enemy collider in front of us
				if(medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("enemy")) holdFire = true;
				
				else holdFire = false;
				
				
				//hero in front of us stuff
				if(medRayTravRightHitColl && mediumRayTravelingRightHit.fraction < half && medRayTravRightHitColl.CompareTag("hero") && !isTurningLeft && !GM_HeroDied) heroInFront = true;
				
				else heroInFront = false;
			}

			else if(facingLeft)
			{
				mediumRayTravelingLeftOrigin = enemy.position;
				
				mediumRayTravelingLeftOrigin.x -= enemyDetectXOriginOffset;
				
				mediumRayTravelingLeftHit = Physics2D.Raycast(mediumRayTravelingLeftOrigin, leftSideCheck, medRayDistance);
				
				
				if(mediumRayTravelingLeftHit.collider) medRayTravLeftHitColl = mediumRayTravelingLeftHit.collider;
				
				
				//do not fire imminently if we detect enemy collider in front of us
				if(medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("enemy")) holdFire = true;
				
				else holdFire = false;
				
				
				//hero in front of us stuff
				if(medRayTravLeftHitColl && mediumRayTravelingLeftHit.fraction < half && medRayTravLeftHitColl.CompareTag("hero") && !isTurningRight && !GM_HeroDied) heroInFront = true;
				
				else heroInFront = false;
			}
			
			//...............................................................................
			//special case charging (avoid rotation type "climbing" where <60 impacts position
			if(movementEnabled && groundDetected && isCharging) if(facingLeft) enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime); else enemy.Translate(-defaultWalk * walkingSpeed * cachedDeltaTime);
			
			if(movementEnabled && !groundDetected && isCharging) if(facingLeft) enemy.Translate(slowWalk * walkingSpeed * cachedDeltaTime); else enemy.Translate(-slowWalk * walkingSpeed * cachedDeltaTime);
			
			
			//suppliment the fact that we MISSED the ground below us, set to true, then....
			if(!groundDetected && movementEnabled)
			{
				if(facingLeft && !isTurningLeft)
				{
					isTurningRight = true;

					turningTimer = 0;

					facingRight = true;

					facingLeft = false;
				}
					
				if(facingRight && !isTurningRight)
				{
					isTurningLeft = true;
					
					turningTimer = 0;

					facingLeft = true;

					facingRight = false;
				}
			}
			//-------------------------------------------------------------------------------
			
			
			//RESET boolean TURNING VARIABLES ONCE_ WE REACH THRESHOLD UNDER............
			if(isTurningRight || isTurningLeft) turningTimer += cachedDeltaTime;
			
			// A turn lasts 0.25 s. During that time the wall and cliff checks leave it alone,
			// which stops repeated flips.
			if(isTurningRight || isTurningLeft) if(turningTimer > maxTurningTime)
			{
				isTurningRight = false;
				
				isTurningLeft = false;
				
				turningTimer = 0;
			}
			//...........................................................................
			

			//GENERALIZED BEHAVIOR enforcing timers limiting each behavior cycle

			//--------------
			//STANDING CYCLE
			//--------------
			if(isStanding)
			{
				timeSinceStanding += cachedDeltaTime;

				//general mammoth shit behavior
				if(!isTakingMammothShit && timeSinceStanding > one && timeSinceStanding < oneAndQuarter) takeMammothShit = true;
					
					
				if(timeSinceStanding > timeToStand || heroInFront)
				{
					// The stand cannot end mid-drop. The cycle change waits until the 3 s drop
					// finishes.
					if(!isTakingMammothShit) // <- don't need these exact statements
					{
						timeToStand = Mathf.Round(Random.Range(minStandTime, maxStandTime) * 100) / 100;
					
						timeSinceStanding = 0;
					
						pawGround = true;
					
						isStanding = false;
					}
				}
			}
			
			
			//------------------
			//PAWING GROUND CYCLE
			//------------------
			if(isPawingGround)
			{
				timeSincePawing += cachedDeltaTime;
				
				if(timeSincePawing > timeToPaw)
				{
					timeSincePawing = 0;
					
					charge = true;
				}
			}
			
			
			//------------------
			//CHARGE CYCLE
			//------------------
			if(isCharging)
			{
				timeSinceCharging += cachedDeltaTime;

				// A charge does not time out while the hero is within 10 units, so the enemy keeps
				// charging a nearby hero.
				if(timeSinceCharging > timeToCharge && !heroIsClose)
				{
					timeSinceCharging = 0;
				
					timeToCharge = Mathf.Round(Random.Range(minChargeTime, maxChargeTime) * 100) / 100;
					
					isCharging = false;
					
					stand = true;
				}
			}
			
			
			//-----------------
			//IF_ HURT BY HERO_ CONTINUE PAWING GROUND
			//-----------------
			if(enemyHurt && isStanding && !pawGround && !isPawingGround) pawGround = true;
			
			
			//-------------------------------------------------
			//TAKING MAMMOTH SHIT - OVERLAPPING N_USING OTHER STATES
			//-------------------------------------------------
			if(takeMammothShit)
			{
				if(animate) anim.SetBool("shit", true);
				
				isTakingMammothShit = true;
				
				takeMammothShit = false;
			}

			if(isTakingMammothShit)
			{
				timeSinceTakingShit += cachedDeltaTime;
				
				if(timeSinceTakingShit > timeToTakeMammothShit)
				{
					posOfMammothShit = mammothShit.position;

					mammothShitClone = null;


					//object pool method
					mammothShitClone = mammothShitPoolControls.GetNextClone();


					if(mammothShitClone)
					{
						shitCloneTransform = (Transform)mammothShitClone.GetComponent(typeof(Transform));


						//adjust positioning well per BEHAVIOR (turning)
						shitCloneTransform.position = posOfMammothShit;
						
						
						//adjust mammophu shit prefab for scaling
						if(facingRight)
						{
							shitCloneTransform.localScale = new Vector3(-enemyScale, shitCloneTransform.localScale.y, shitCloneTransform.localScale.z);
						}
						
						//prevent scaling if we're dead, this doesn't encompass facingRight
						else if(!enemyDied)
						{
							shitCloneTransform.localScale = new Vector3(enemyScale, shitCloneTransform.localScale.y, shitCloneTransform.localScale.z);
						}
						
						
						//start thrown arch
						((mammoth_shit_controls)mammothShitClone.GetComponent(typeof(mammoth_shit_controls))).recycle = true;
					}
					
					
					//--------------------------
					if(animate) anim.SetBool("shit", false); // <- set complete release of shit
					
					timeSinceTakingShit = 0;
					
					isTakingMammothShit = false;
				}
			}
			//-------------------------------------------------
			
			
			//do not track
			//.............
			if(!enemyHurt && !enemyDied) if(enemyShotRight || enemyShotLeft)
			{
				stand = true;
				
				enemyHurt = true;
				
				spriteRenderer.color = hurtColor1;
			}
			
			if(enemyHurt)
			{
				hurtTimer += cachedDeltaTime;
				
				if(hurtTimer < timeToHurt)
				{
					// currentColor holds last frame's colour, so the sprite cycles 1 → 2 → 3 → 1
					// until timeToHurt (2.2 s) passes.
					if(currentColor == hurtColor1) spriteRenderer.color = hurtColor2;
					
					else if(currentColor == hurtColor2) spriteRenderer.color = hurtColor3;
					
					else if(currentColor == hurtColor3) spriteRenderer.color = hurtColor1;
				}
				
				else
				{
					hurtTimer = 0;
					
					spriteRenderer.color = defaultColor;
					
					enemyHurt = false;
				}
				
				currentColor = spriteRenderer.color;
			}
			
			if(enemyShotRight || enemyShotLeft) if(enemyDied)
			{
				// Death setup runs once. Clearing movementEnabled also stops stuck detection and
				// cliff turns.
				if(movementEnabled)
				{
					rbody.gravityScale = gravityUponDeath;

					if(uponDeathFallBehindObjs) spriteRenderer.sortingOrder = -7;


					if(animate) anim.SetBool("die", true);
					
					movementEnabled = false;
				}
				
				
				// A dead enemy spins and slides away from the side it was shot from, whatever way
				// it faces. FixedUpdate raises gravity each step at the same time.
				if(enemyShotRight)
				{
					if(facingRight)
					{
						enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime);
						
						enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime);
					}
					
					else
					{
						enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime);
						
						enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime);
					}
					
				}
				
				else
				{
					if(facingRight)
					{
						enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime);
						
						enemy.Translate(-defaultWalk * walkingSpeed * cachedDeltaTime);
					}
					
					else
					{
						enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime);
						
						enemy.Translate(-defaultWalk * walkingSpeed * cachedDeltaTime);
					}
				}
				
				
				if(!destroyedByHero) // <- emergency measure to prevent boomerang behavior in changing animations
				{
					bodyColl.enabled = false;
					
					tuskTip.enabled = false;
					
					
					destroyedByHero = true;
				}
			}
			
			// A live enemy shot from behind turns to face the shot. A shot from the front just
			// clears the flag.
			if(enemyShotRight && facingLeft && !isTurningLeft && !enemyDied)
			{
				isTurningRight = true;
				turningTimer = 0;
				
				facingRight = true;
				facingLeft = false;
				
				enemyShotRight = false;
			}
			
			if(enemyShotLeft && facingRight && !isTurningRight && !enemyDied)
			{
				isTurningLeft = true;
				turningTimer = 0;
				
				facingLeft = true;
				facingRight = false;
				
				enemyShotLeft = false;
			}
			
			if(enemyShotRight && facingRight && !enemyDied) enemyShotRight = false;
			
			if(enemyShotLeft && facingLeft && !enemyDied) enemyShotLeft = false;
			//..............
			
			
			//boost forward if detected PAST threshold
			if(ramEnabled)
			{
				if(ramTimer > timeToRam) // RESET RamBool & SLOW<== DOWN_ AT END OF PERIOD
				{
					ramTheHero = false;
					
					slowBackDown = true;
					
					timeSinceStuck = 0; // <- technically this variable represents once collision impact is over? experimental results...

					ramTimer = 0;
					
					
					x = 0;
				}
				
				
				//walkingSpeed
				if(ramTheHero && !GM_HeroDied)
				{
					
					// x is set to 1 for the rest of a ram, so the random boost fraction (0.1–0.25)
					// is drawn once per ram.
					if(x == 0)
					{
						randomIncreaseFraction = Random.Range(tenth, quarter);
						
						x = 1;
					}
					
					ramTimer += cachedDeltaTime;
					
					// With a fraction of 0.2, speed rises by 0.2 × 58 ≈ 11.6 per second, capped
					// near maxWalkingSpeed.
					if(ramTimer < timeToRam && walkingSpeed < maxWalkingSpeed) walkingSpeed += randomIncreaseFraction * fullRate * cachedDeltaTime;
				}
				
				//stop ramming if hero dies mid-way through
				if(ramTheHero && GM_HeroDied)
				{
					ramTheHero = false;
					
					slowBackDown = true;
					
					timeSinceStuck = 0; // <- stop enemy stuck behavior while ramming hero is in effect
				}
				
				if(slowBackDown)
				{
					// Speed drops by 2.7 per second until it reaches the default, then snaps to it
					// exactly.
					if(walkingSpeed > defaultWalkingSpeed) walkingSpeed -= speedChangeRate * cachedDeltaTime;

					else if(walkingSpeed <= defaultWalkingSpeed)
					{
						walkingSpeed = defaultWalkingSpeed;
						
						slowBackDown = false;
						
						
						x = 0;
					}
					
					//override potential delayed prefab impulses to not conflict with this slow down NEXT_cycle
					if(ramTheHero)
					{
						ramTheHero = false;
						
						timeSinceStuck = 0;
					}
				}
			}
			
			//ram collision timer
			if(rammingCollision) rammingCollisionTimer += cachedDeltaTime;
			
			//death
			//.....
			if (enemyDied)
			{
				// timeSinceDeath is exactly 0 only on the first dead frame, so the colliders are
				// disabled once.
				if (timeSinceDeath == 0)
				{
					bodyColl.enabled = false;
					
					tuskTip.enabled = false;
				}
				
				
				timeSinceDeath += cachedDeltaTime;
				
				//deactivate enemy, stopping animations
				if(!deactivated && this.gameObject && timeSinceDeath > 7)
				{
					animate = false;
					
					this.gameObject.SetActive(false);
					
					deactivated = true;
				}
			}
			//.....
			
			
			//reward points for destroying enemy
			if(destroyedByHero && rewardCounter < 1)
			{
				gameSetupControls.GM_EnemiesDetroyedCount += 1;
				
				GameSetup.GM_HeroScore += enemyValue;
				
				rewardCounter += 1;
			}
			
			
			//detect if enemy is stuck on level geometry
			//------------------------------------------
			if(movementEnabled)
			{
				// A stuck check runs every timeInterval (1.25 s). X is sampled at the start and
				// again at the halfway point, and y limits the second sample to one per cycle.
				if(stuckTimer < timeInterval) stuckTimer += cachedDeltaTime;
				
				else
				{
					stuckTimer = 0;

					y = 0;
					
					posXCache1 = enemy.position.x;
					
					//normal walking
					if(facingLeft) directionCache1 = 1;
					
					else directionCache1 = 2;
				}


				if(stuckTimer > timeInterval * half && y < one)
				{
					posXCache2 = enemy.position.x;
					
					//normal walking
					if(facingLeft) directionCache2 = 1;
					
					else directionCache2 = 2;
					
					
					// The distance is measured only if facing did not change between the samples.
					// Otherwise the previous movementDifference stays.
					if(posXCache1 > posXCache2 && directionCache1 == directionCache2) movementDifference = posXCache1 - posXCache2;
					
					else if(posXCache2 > posXCache1 && directionCache1 == directionCache2) movementDifference = posXCache2 - posXCache1;
					
					else if(posXCache1 == posXCache2 && directionCache1 == directionCache2) movementDifference = 0;
					
					y += 1;
				}
				
				// Under 0.25 units moved in about 0.6 s counts as stuck. timeSinceStuck != 0 means
				// this can only follow a stuck period already in progress.
				if(movementDifference < quarter && timeSinceStuck != 0) enemyStuck = true;
				
				
				// defaultRamDisabled is set true in Start and never cleared here, so this branch
				// depends on other code changing it.
				if(!defaultRamDisabled && enemyStuck)
				{
					timeSinceStuck += cachedDeltaTime;
					
					
					if(ramEnabled)
					{
						ramTheHero = true;
					
						enemyStuck = false;
					}
					
					else ramTemporarilyEnabled = true;
					
					
					
					//reverse direction for ram behavior
					if(timeSinceStuck > 4)
					{
						if(facingRight) 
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
				
				
				//timer for imposeRam restraints duration (so that this behavior doesn't occur OW)
				if(ramTemporarilyEnabled)
				{
					// Ramming is allowed for 10 s after being stuck, then switched off again.
					if(tempRamTimer < 10) ramEnabled = true;
					
					else
					{
						ramEnabled = false;
						
						ramTemporarilyEnabled = false;
						
						tempRamTimer = 0;
					}
					
					tempRamTimer += cachedDeltaTime;
				}
			}
			
			//destroyed hero = walking forwards only
			if(GM_HeroDied) slowBackDown = true;
		}
		

		//global update
		cachedTuskRammingHero = tuskRammingHero;
		
		} // <- end all GM (non-hero death cases = isFrozen)
		
		
		//charge behavior
		if(isChargingHeroRight)
		{
			// A charge into the hero drags the hero up and forward for the first 0.25 s of the
			// delayed turn. This runs even while frozen.
			if(heroTransform && timeSinceDelayTurn < quarter) heroTransform.Translate(new Vector3(0.7f, quarter, 0) * walkingSpeed * cachedDeltaTime);
		}
				
		else if(isChargingHeroLeft)
		{
			if(heroTransform && timeSinceDelayTurn < quarter) heroTransform.Translate(new Vector3(-0.7f, quarter, 0) * walkingSpeed * cachedDeltaTime);
		}
		
		}
	}
	
	void FixedUpdate()
	{
		if(heroReadyToPlay)
		{
		
		if(!deactivated)
		{
			//death with no animation
			//-----------------------
			if(enemyShotRight || enemyShotLeft) if(enemyDied)
			{
				// Adds 0.6 to gravity scale each physics step after death, on top of the 40 set in
				// Update, so the body falls ever faster.
				rbody.gravityScale += gravityChangeRate;
			}
			//-----------------------
			
			
			//Charging & Ramming
			//------------------
			if(ramEnabled && ramTheHero) if(facingRight) rbody.AddForce(new Vector2(1, 0.5f));
				
			else rbody.AddForce(new Vector2(-1, 0.5f));
			//------------------
		}
		
		}
	}
	
	void OnBecameVisible() // <- shortcut function for activating the enemy (because we're testing perf. over a defined distance - we can't use OnTriggerEnter)
	{
		if(!activated)
		{
			// The group leader wakes its whole group the first time it is seen. Members activate
			// themselves only when they become visible.
			if(isGroupLeader && !enemyGroupActivated)
			{
				groupControls.activateGroup = true;
				
				enemyGroupActivated = true;
			}
			
			activated = true; // <- should turn on all Updates, especially fractionalUpdate
		}
	}
	
	/// <summary>
	/// msgParameters[0] is the damage, and msgParameters[1] == 1 means a shot from the left.
	/// Off-screen hits are ignored.
	/// </summary>
	void ApplyDamage(int[] msgParameters) // called by hero's projectile scripts
	{
		if(spriteRenderer.isVisible)
		{
			if(msgParameters[1] == 1) enemyShotLeft = true; // <- used with custom script 'testForEnemyDamage_v5.0'
		
			else enemyShotRight = true;
			
			health -= msgParameters[0]; // <- message int[] packaged from player projectiles
			
			
			//sound FX
			if(health <= 0)
			{
				//dying sound
				woollyBullyDie.Play();
				
				enemyDied = true;
			}
			
			else
			{
				//hurting sound
				
				woollyBullyHurt.Play();
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll) // <- utility plugin handles this (fxs) as a VARIABLE / optional...
	{
		if(heroReadyToPlay)
		{
		
		// Contact counts only with objects tagged "hero".
		if(gameObject.activeSelf && coll.gameObject.CompareTag("hero"))
		{
			if(ramTheHero) rammingCollision = true;
			
			
			// collisionDetected is never reset here, so the hero takes contact damage only on the
			// first touch.
			if(!collisionDetected)
			{
				// A charge straight into the hero queues a turn away and starts the hero push.
				// turnDelay grows by 3 s and is never restored, so it stays longer for the rest of
				// this enemy's life.
				if((isCharging && enemyRightOfHero && facingLeft) || (isCharging && enemyLeftOfHero && facingRight))
				{
					if(facingLeft)
					{
						isChargingHeroLeft = true;
						
						turnRightOnDelay = true;
						turnLeftOnDelay = false;
					}
					
					else
					{
						isChargingHeroRight = true;
						
						turnLeftOnDelay = true;
						turnRightOnDelay = false;
					}
					
					turnDelay += 3;
				}

				chargeBarrier.enabled = true;
				
				hero.SendMessage("ApplyDamage", damage);
				
				collisionDetected = true;
			}
		}
		
		}
	}
}
