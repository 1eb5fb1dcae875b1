using UnityEngine;

[System.Serializable]
public class mythic_bat_controls : MonoBehaviour {
	
	public bool isGroupLeader;
	public bool maintainVFlightPos;
	[HideInInspector]
	public float vFlightSpeed;
	[HideInInspector]
	public float vFlightHorizMove;
	[HideInInspector]
	public bool enemyGroupActivated;
	[HideInInspector]
	public enemy_group_controls groupControls;
	[HideInInspector]
	public float cachedDeltaTime;
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	public bool enemyFireEnabled;
	[HideInInspector]
	public bool enemyFireActivated;
	
	[HideInInspector]
	public GameObject _GM;
	
	[HideInInspector]
	public GameSetup gameSetupControls;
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
	public bool GM_HeroDied;
	[HideInInspector]
	public bool destroyedByHero;
	[HideInInspector]
	public int rewardCounter;
	[HideInInspector]
	public int enemyValue;
	
	// This array is used to store all colliders on the
	// child containing this script.
	[HideInInspector]
	private Collider2D[] enemyColliders = new Collider2D[2];
	
	// This colider is enabled along with its rigidbody
	// when the enemy is shot by the hero's lance.
	[HideInInspector]
	public BoxCollider2D stompColl;
	
	// This collider is disabled along with its rigidbody
	// when the enemy is shot by the hero's lance.
	[HideInInspector]
	public PolygonCollider2D bodyColl;
	
	[HideInInspector]
	public Rigidbody2D rbody;
	[HideInInspector]
	public Transform enemy;
	[HideInInspector]
	public bool allowRotation;
	[HideInInspector]
	public float fractionalUpdateTimer;
	[HideInInspector]
	public float updateInterval;
	
	[HideInInspector]
	public float defaultMovementSpeed;
	[HideInInspector]
	public float movementSpeed;
	[HideInInspector]
	public float maxMovementSpeed;
	[HideInInspector]
	public float speedChangeRate;
	[HideInInspector]
	public float forceDecreaseRate;
	[HideInInspector]
	public float gravityChangeRate;
	[HideInInspector]
	public float tinyIncrement;
	[HideInInspector]
	public float quarter;
	[HideInInspector]
	public float half;
	[HideInInspector]
	public float fivePct;
	
	[HideInInspector]
	public float randomHorizontalMove;
	[HideInInspector]
	public float randomHorizontalMoveTimer;
	[HideInInspector]
	public float randomHorizontalMoveTime;
	[HideInInspector]
	public float randomVerticalMove;
	[HideInInspector]
	public float randomVerticalMoveTimer;
	[HideInInspector]
	public float randomVerticalMoveTime;
	
	// These integers defines how many "big" moves and medium-speed moves must be taken within a certain horizontal distance from the hero.
	// This is to ensure that the enemy is equally likely to move AWAY from the hero than toward the hero, for a more difficult game-play.
	// BE SURE TO CHANGE THE LENGTH OF EACH ASSOCIATED ARRAY WHEN YOU CHANGE THEIR SIZE VALUES!!!!
	[HideInInspector]
	public int numOfHorizontalMoves;
	[HideInInspector]
	public int numOfBigHorizontalMoves;
	[HideInInspector]
	public int numOfFixedVerticalMoves;
	[HideInInspector]
	public int numOfBigVerticalMoves;
	[HideInInspector]
	public int numOfSmallUpwardMoves;
	[HideInInspector]
	public int numOfMedUpwardMoves;
	[HideInInspector]
	public int numOfSmallDownwardMoves;
	[HideInInspector]
	public int numOfMedDownwardMoves; 
	[HideInInspector]
	public int numOfHorizontalMoveTimes;
	[HideInInspector]
	public int numOfVerticalMoveTimes;
	// Again, the reason for these non-common movement arrays is to ensure that the enemy will be just as likely to fall away from the HERO,
	// as to fall toward the HERO, for a more difficult game-play.
	[HideInInspector]
	public int horizontalMovesIndex;
	[HideInInspector]
	public int bigHorizontalMovesIndex;
	[HideInInspector]
	public int fixedVerticalMovesIndex;
	[HideInInspector]
	public int bigVerticalMovesIndex;
	[HideInInspector]
	public int smallUpwardMovesIndex;
	[HideInInspector]
	public int medUpwardMovesIndex;
	[HideInInspector]
	public int smallDownwardMovesIndex;
	[HideInInspector]
	public int medDownwardMovesIndex;
	[HideInInspector]
	public int horizontalMoveTimesIndex;
	[HideInInspector]
	public int verticalMoveTimesIndex;
	
	// These arrays are used to store a usable horizontal or vertical move within a certain span of distance from the HERO.
	private float[] horizontalMoves = new float[8];
	private float[] bigHorizontalMoves = new float[3];
	private float[] fixedVerticalMoves = new float[6];
	private float[] bigVerticalMoves = new float[3];
	private float[] smallUpwardMoves = new float[4];
	private float[] medUpwardMoves = new float[4];
	private float[] smallDownwardMoves = new float[6];
	private float[] medDownwardMoves = new float[6];
	private float[] horizontalMoveTimes = new float[6];
	private float[] verticalMoveTimes = new float[6];
	
	[HideInInspector]
	public bool facingRight;
	[HideInInspector]
	public bool facingLeft;
	[HideInInspector]
	public int damage;
	[HideInInspector]
	public int damageToEnemy;
	[HideInInspector]
	public int health;
	[HideInInspector]
	public float timeSinceDeath;
	[HideInInspector]
	public float timeToDie;
	[HideInInspector]
	public bool updateUponDeath;
	[HideInInspector]
	public bool enemyDied;
	
	[HideInInspector]
	public Vector3 downwardRayOrigin;
	[HideInInspector]
	public float downwardRayDistance;
	[HideInInspector]
	public RaycastHit2D downwardRayHit;
	[HideInInspector]
	public bool destroyerDetectedBelow;
	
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
	public float wallDetXOriginOffset;
	[HideInInspector]
	public Collider2D collHit;
	
	[HideInInspector]
	public Vector3 downwardCheck;
	[HideInInspector]
	public Vector3 leftCheck;
	[HideInInspector]
	public Vector3 rightCheck;
	
	[HideInInspector]
	public Vector3 rightRotation;
	[HideInInspector]
	public Vector3 leftRotation;
	[HideInInspector]
	public Vector3 leftPushBack;
	[HideInInspector]
	public Vector3 rightPushBack;
	[HideInInspector]
	public float rateOfRotation;
	[HideInInspector]
	public bool wallDetectedRight;
	[HideInInspector]
	public bool wallDetectedLeft;
	[HideInInspector]
	public bool obstructed;
	[HideInInspector]
	public float timeSinceObstructed;
	[HideInInspector]
	public float maxObstructionTime;
	[HideInInspector]
	public float obstructionResetTime;
	
	[HideInInspector]
	public bool bumpedIntoSomething;
	[HideInInspector]
	public float timeToBump;
	[HideInInspector]
	public float bumpTimer;
	
	[HideInInspector]
	public bool movementEnabled;
	[HideInInspector]
	public bool collisionDetected;
	[HideInInspector]
	public float collisionTimer;
	
	[HideInInspector]
	public bool stompedTriggered;
	[HideInInspector]
	public bool enemyStompedRight;
	[HideInInspector]
	public bool enemyStompedLeft;
	[HideInInspector]
	public float velocityChangeRate;
	[HideInInspector]
	public float translationRate;
	[HideInInspector]
	public float reductionRate;
	[HideInInspector]
	public float forceFactor;
	[HideInInspector]
	public bool forceRight;
	[HideInInspector]
	public bool forceLeft;
	[HideInInspector]
	public float horizontalForceRate;
	[HideInInspector]
	public float verticalForceRate;
	[HideInInspector]
	public float xForce;
	[HideInInspector]
	public float yForce;
	[HideInInspector]
	public bool addStompForceRight;
	[HideInInspector]
	public bool addStompForceLeft;
	
	[HideInInspector]
	public bool heroIsFlashing;
	[HideInInspector]
	public bool heroFlashed;
	
	[HideInInspector]
	public Vector3 positionOfDeath;
	
	[HideInInspector]
	public bool enemyShotRight;
	[HideInInspector]
	public bool enemyShotLeft;
	
	[HideInInspector]
	public string right;
	[HideInInspector]
	public string left;
	
	[HideInInspector]
	public bool withinLineOfSightToHero;
	[HideInInspector]
	public float firingWaitTime;
	[HideInInspector]
	public float firingTimer;
	[HideInInspector]
	public float timeToFire;
	[HideInInspector]
	public float collisionDelayTimer;
	[HideInInspector]
	public bool enemyHurt;
	[HideInInspector]
	public float timeToHurt;
	[HideInInspector]
	public float hurtTimer;
	[HideInInspector]
	public bool enemyStinging;
	[HideInInspector]
	public float timeToSting;
	[HideInInspector]
	public float stingTimer;
	[HideInInspector]
	public bool enemyFiring;
	
	[HideInInspector]
	public int x;
	[HideInInspector]
	public int x2;
	[HideInInspector]
	public int x3;
	
	[HideInInspector]
	public Animator anim;
	
	[HideInInspector]
	public bool enemyDetected;
	
	[HideInInspector]
	public float enemyXPos;
	[HideInInspector]
	public float enemyYPos;
	[HideInInspector]
	public float heroXPos;
	[HideInInspector]
	public float heroYPos;
	
	[HideInInspector]
	public bool animate;
	[HideInInspector]
	public bool activated;
	[HideInInspector]
	public bool deactivated;
	[HideInInspector]
	public float longRange;
	[HideInInspector]
	public float closeRange;
	[HideInInspector]
	public float firingRange;
	
	[HideInInspector]
	private int[] msgParameters = new int[2];	
		
	public bool uponDeathFallBehindObjs;

	[HideInInspector]
	public float startingYPos;
	[HideInInspector]
	public float pointOfOblivion;
	[HideInInspector]
	public bool heroDiedWhileClimbing;
	[HideInInspector]
	public bool heroReadyToPlay;
	
	[HideInInspector]
	public AudioSource enemyStompedSound;
	
	public void Start () {	
		// Fixed-height bats move at 5.5 with a horizontal factor of 1 instead of the random speed.
		if (maintainVFlightPos) { vFlightSpeed = 5.5f; vFlightHorizMove = 1.0f; }
		if (isGroupLeader) groupControls = (enemy_group_controls) transform.parent.GetComponent(typeof(enemy_group_controls));
		
		// A nominal 50 Hz delta is used until Update starts reading Time.deltaTime.
		cachedDeltaTime = 0.02f;
		
		spriteRenderer = renderer as SpriteRenderer;
		
		_GM = GameObject.Find("_GM");
		gameSetupControls = (GameSetup) _GM.GetComponent(typeof(GameSetup));
		
		hero = GameObject.Find("hero_lucas");
		heroTransform = (Transform) hero.GetComponent(typeof(Transform));
		heroRbody = (Rigidbody2D) hero.GetComponent(typeof(Rigidbody2D));
		
		fractionalUpdateTimer = 0; updateInterval = 1.25f;
		
		heroControls = (hero_lucas_scr) hero.GetComponent(typeof(hero_lucas_scr));		
		
		GM_TimeSinceLevelLoad = 0;
		GM_HeroDied = false;
		
		// This returns ALL of the colliders on the child containing this script.
		enemyColliders = GetComponentsInChildren<Collider2D>();
		
		// This stores the colliders into seperate variables so that they can all be turned on/off, accordingly.
		stompColl = enemyColliders[0] as BoxCollider2D;
		bodyColl = enemyColliders[1] as PolygonCollider2D;
		
		rbody = (Rigidbody2D) GetComponent(typeof(Rigidbody2D));
		// Rotation stays locked until a stomp sets allowRotation.
		rbody.fixedAngle = true;
		
		enemy = (Transform) GetComponent(typeof(Transform));
		
		rewardCounter = 0;
		enemyValue = 115;
		
		// Each bat gets its own speed, from 5.25 to 5.5. The cap is 30% above that.
		defaultMovementSpeed = Random.Range(5.25f, 5.5f);
		movementSpeed = defaultMovementSpeed;
		maxMovementSpeed = movementSpeed * 1.3f;
		speedChangeRate = 2.4f;
		gravityChangeRate = 21.0f;
		tinyIncrement = 0.001f;
		quarter = 0.25f;
		half = 0.5f;
		fivePct = 0.05f;
		
		forceDecreaseRate = 14f;
		
		// This variable will store a random range whose values are added to an enemey collectable so that it will randomly move either left or right, accordingly.
		randomHorizontalMove = Random.Range(-0.65f, -1.85f);
		randomHorizontalMoveTimer = 1.25f;
		randomHorizontalMoveTime = 1.75f;
		// This variable will store a random range whose values are added to an enemey collectable so that it will randomly move either up or down, accordingly.
		randomVerticalMove = -0.001f;
		randomVerticalMoveTimer = 1.0f;
		randomVerticalMoveTime = 1.15f;
		
		enemyStompedSound = (AudioSource) GameObject.Find ("enemy_stomped").GetComponent(typeof(AudioSource));
		
		// Again, the reason for these non-common movement arrays is to ensure that the enemy will be just as likely to fall away from the HERO,
		// as to fall toward the HERO, for a more difficult game-play.
		numOfHorizontalMoves = 8;
		numOfBigHorizontalMoves = 3;
		numOfFixedVerticalMoves = 6;
		numOfBigVerticalMoves = 3;
		numOfSmallUpwardMoves = 4;
		numOfMedUpwardMoves = 4;
		numOfSmallDownwardMoves = 6;
		numOfMedDownwardMoves = 6;
		numOfHorizontalMoveTimes = 6;
		numOfVerticalMoveTimes = 6;		

		
		// Again, these array fill-up for loops ensure that all enemies are just as likely to move AWAY from the HERO, as TOWARD the HERO.
		// This design decision makes the platforming action and avoidance necessary action, that much more essencial for the gamer.
		// In addition, these arrays were used to allow the developer to take control of which moves can be made, and with what actions,
		// independently and consistently.
		
		horizontalMovesIndex = 0;
		// Each value lies between -1.85 and -0.65 and is rounded to two decimals, so every
		// horizontal step points left. For example, -1.237 becomes -123.7, rounds to -124 and ends
		// as -1.24.
		for (; horizontalMovesIndex < numOfHorizontalMoves; horizontalMovesIndex++) horizontalMoves[horizontalMovesIndex] = Mathf.Round(Random.Range(-0.65f, -1.85f) * 100) / 100;
		
		bigHorizontalMovesIndex = 0;
		for (; bigHorizontalMovesIndex < numOfBigHorizontalMoves; bigHorizontalMovesIndex++) bigHorizontalMoves[bigHorizontalMovesIndex] = Mathf.Round(Random.Range(-0.75f, -1.25f) * 100) / 100;
		
		fixedVerticalMovesIndex = 0;
		for (; fixedVerticalMovesIndex < numOfFixedVerticalMoves; fixedVerticalMovesIndex++) fixedVerticalMoves[fixedVerticalMovesIndex] = Mathf.Round(Random.Range(-0.06f, 0.06f) * 100) / 100;
		
		bigVerticalMovesIndex = 0;
		for (; bigVerticalMovesIndex < numOfBigVerticalMoves; bigVerticalMovesIndex++) bigVerticalMoves[bigVerticalMovesIndex] = Mathf.Round(Random.Range(1.2f, 1.7f) * 100) / 100;
		
		smallUpwardMovesIndex = 0;
		for (; smallUpwardMovesIndex < numOfSmallUpwardMoves; smallUpwardMovesIndex++) smallUpwardMoves[smallUpwardMovesIndex] = Mathf.Round(Random.Range(0.1f, 0.2f) * 100) / 100;
		
		medUpwardMovesIndex = 0;
		for (; medUpwardMovesIndex < numOfMedUpwardMoves; medUpwardMovesIndex++) medUpwardMoves[medUpwardMovesIndex] = Mathf.Round(Random.Range(0.35f, 1.0f) * 100) / 100;
		
		smallDownwardMovesIndex = 0;
		for (; smallDownwardMovesIndex < numOfSmallDownwardMoves; smallDownwardMovesIndex++) smallDownwardMoves[smallDownwardMovesIndex] = Mathf.Round(Random.Range(-0.05f, -0.25f) * 100) / 100;
		
		medDownwardMovesIndex = 0;
		for (; medDownwardMovesIndex < numOfMedDownwardMoves; medDownwardMovesIndex++) medDownwardMoves[medDownwardMovesIndex] = Mathf.Round(Random.Range(-0.15f, -0.3f) * 100) / 100;
		
		horizontalMoveTimesIndex = 0;
		for (; horizontalMoveTimesIndex < numOfHorizontalMoveTimes; horizontalMoveTimesIndex++) horizontalMoveTimes[horizontalMoveTimesIndex] = Mathf.Round(Random.Range(0.5f, 2.35f) * 100) / 100;
		
		verticalMoveTimesIndex = 0;
		for (; verticalMoveTimesIndex < numOfVerticalMoveTimes; verticalMoveTimesIndex++) verticalMoveTimes[verticalMoveTimesIndex] = Mathf.Round(Random.Range(0.5f, 1.15f) * 100) / 100;
		

		// Each fill loop leaves its index equal to its array length, so every index is reset here.
		// Without this, the first read in Update would fall outside the array.
		horizontalMovesIndex = 0;
		bigHorizontalMovesIndex = 0;
		fixedVerticalMovesIndex = 0;
		bigVerticalMovesIndex = 0;
		smallUpwardMovesIndex = 0;
		medUpwardMovesIndex = 0;
		smallDownwardMovesIndex = 0;
		medDownwardMovesIndex = 0;
		horizontalMoveTimesIndex = 0;
		verticalMoveTimesIndex = 0;
		
		facingLeft = true;
		
		damage = 30;
		health = 10;
		timeSinceDeath = 0;
		timeToDie = 7f;

		downwardRayDistance = 3.5f;
		rayTravelingLeftOrigin = enemy.position;
		rayTravelingLeftOrigin = enemy.position;
		rayTravelingLeftDistance = 0.1f;
		rayTravelingRightDistance = 0.1f;
		
		wallDetXOriginOffset = 1.05f;

		downwardCheck = new Vector3(0, -2.75f, 0);
		
		leftCheck = new Vector3(-1, 0, 0);
		rightCheck = new Vector3(1, 0, 0);
	
		rightRotation = new Vector3(0, 0, -10);
		leftRotation = new Vector3(0, 0, 10);
		
		leftPushBack = new Vector3(-0.25f, 0, 0);
		rightPushBack = new Vector3(0.25f, 0, 0);
		
		rateOfRotation = 95.0f;
		
		timeSinceObstructed = 0;
		maxObstructionTime = 0.25f;
		obstructionResetTime = 1.5f;
		
		timeToBump = 1.0f;
		bumpTimer = 0;
		
		movementEnabled = true;
		collisionTimer = 0;
		
		velocityChangeRate = 880.0f;
		translationRate = 1.15f;
		reductionRate = 0.02f;
		forceFactor = 5.0f;
		
		horizontalForceRate = 3500;
		verticalForceRate = 9990;
		
		right = "right";
		left = "left";
		
		firingWaitTime = 2.5f;
		firingTimer = 0;
		timeToFire = 2f;
		
		collisionDelayTimer = 0;
		
		timeToHurt = 2.25f;
		hurtTimer = 0;
		
		timeToSting = 2.0f;
		stingTimer = 0;
		
		anim = (Animator) GetComponent(typeof(Animator));
		anim.enabled = false;
		
		longRange = 100f;
		closeRange = 2.0f;
		firingRange = 0.4f;
		
		// pointOfOblivion lies 25 units below the bat's starting height.
		startingYPos = enemy.position.y;
		pointOfOblivion = startingYPos - 25.0f;
	}

	public void Update () {
		if (!heroReadyToPlay && heroControls.readyToPlay) { anim.enabled = true; heroReadyToPlay = true; }
		
		if (heroReadyToPlay) {
			cachedDeltaTime = Time.deltaTime;
			
			GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
			
			if (anim.enabled) animate = true;
			else animate = false;

			// Once the timer reaches updateInterval it is never incremented or reset again. After
			// the first 1.25 s, this block runs on every frame.
			if (fractionalUpdateTimer >= updateInterval) {
				if (!enemyStompedRight && !enemyStompedLeft && !heroFlashed && hero) {
					// The bat is switched off for good once the hero is more than longRange (100)
					// units to its right, but never while a stomp or hero flash is under way.
					if (heroTransform.position.x > enemy.position.x + longRange) {
						animate = false;
						
						gameObject.SetActive(false); deactivated = true;
					}
				}
				
				// Stomp push on the hero is cancelled as soon as he starts climbing, so
				// FixedUpdate stops adding force to him.
				if (addStompForceRight || addStompForceLeft) { if (heroControls.heroClimbing) { addStompForceRight = false; addStompForceLeft = false; } }
			}
			else fractionalUpdateTimer += cachedDeltaTime;
			
			if (activated) {
				// These 2 internal timers are used to store the previously defined time interval, to randomize both horizontal and vertical movements.
				randomHorizontalMoveTimer += cachedDeltaTime;
				randomVerticalMoveTimer += cachedDeltaTime;
				
				if (hero && !GM_HeroDied) {
					// This variable stores the current position of the enemy, so that comparisons to the position of the HERO can be made accordingly.
					enemyXPos = enemy.position.x;
					enemyYPos = enemy.position.y;
					
					// This variable stores the current position of the HERO, so that comparisons to the position of the ENEMY can be made accordingly.
					heroXPos = heroTransform.position.x;
					heroYPos = heroTransform.position.y;
					
					// This if-statement randomly chooses whether to move left or right regardless of the HERO, while also following the HERO.
					// In this way, the enemy will likely follow the HERO, until it eventually bumps into an obstacle and must move the other way.
					if (randomHorizontalMoveTimer > randomHorizontalMoveTime) {
						randomHorizontalMoveTimer = 0;
						
						// All three branches draw from the same cyclic table, so the hero's side
						// has no effect on the chosen step. The index wraps at
						// numOfHorizontalMoves so the eight values repeat in order.
						if (enemyXPos > heroXPos + closeRange) { randomHorizontalMove = horizontalMoves[horizontalMovesIndex];
							horizontalMovesIndex++;
							if (horizontalMovesIndex == numOfHorizontalMoves) horizontalMovesIndex = 0;
						}
						else if (enemyXPos < heroXPos - closeRange) {
							randomHorizontalMove = horizontalMoves[horizontalMovesIndex];
							horizontalMovesIndex++;
							if (horizontalMovesIndex == numOfHorizontalMoves) horizontalMovesIndex = 0;
						}
						else { randomHorizontalMove = horizontalMoves[horizontalMovesIndex];
							horizontalMovesIndex++;
							if (horizontalMovesIndex == numOfHorizontalMoves) horizontalMovesIndex = 0;
						}
						
						// The wait until the next horizontal pick also cycles through its own
						// table, giving 0.5 to 2.35 s between changes.
						randomHorizontalMoveTime = horizontalMoveTimes[horizontalMoveTimesIndex];
						horizontalMoveTimesIndex++;
						if (horizontalMoveTimesIndex == numOfHorizontalMoveTimes) horizontalMoveTimesIndex = 0;
					}
					
					if (randomVerticalMoveTimer > randomVerticalMoveTime) {
						randomVerticalMoveTimer = 0;
						
						// Fixed-height bats only take the small ±0.06 values, whatever the hero's
						// height.
						if (maintainVFlightPos) { randomVerticalMove = fixedVerticalMoves[fixedVerticalMovesIndex];
							fixedVerticalMovesIndex++;
							if (fixedVerticalMovesIndex == numOfFixedVerticalMoves) fixedVerticalMovesIndex = 0;
						}
						else if (enemyYPos > heroYPos + closeRange) {
							// A bat above the hero with something detected below climbs instead of
							// descending. After a bump it uses the smaller downward steps.
							if (destroyerDetectedBelow) { randomVerticalMove = medUpwardMoves[medUpwardMovesIndex];
								medUpwardMovesIndex++;
								if (medUpwardMovesIndex == numOfMedUpwardMoves) medUpwardMovesIndex = 0;
							}
							else if (!bumpedIntoSomething) { randomVerticalMove = medDownwardMoves[medDownwardMovesIndex];
								medDownwardMovesIndex++;
								if (medDownwardMovesIndex == numOfMedDownwardMoves) medDownwardMovesIndex = 0;
							}
							else { randomVerticalMove = smallDownwardMoves[smallDownwardMovesIndex];
								smallDownwardMovesIndex++;
								if (smallDownwardMovesIndex == numOfSmallDownwardMoves) smallDownwardMovesIndex = 0;
							}
						}
						else if (enemyYPos < heroYPos - closeRange) {
							if (!bumpedIntoSomething) { randomVerticalMove = smallUpwardMoves[smallUpwardMovesIndex];
								smallUpwardMovesIndex++;
								if (smallUpwardMovesIndex == numOfSmallUpwardMoves) smallUpwardMovesIndex = 0;
							}
							else randomVerticalMove = tinyIncrement;
						}
						else { randomVerticalMove = fixedVerticalMoves[fixedVerticalMovesIndex];
							fixedVerticalMovesIndex++; if (fixedVerticalMovesIndex == numOfFixedVerticalMoves) fixedVerticalMovesIndex = 0;
								
							// If the y-values of the enemy and the hero are within a tolerable distance of "firingRange", then within sight-value is true.
							if (enemyFireEnabled && enemyYPos < heroYPos + firingRange && enemyYPos > heroYPos - firingRange) withinLineOfSightToHero = true;
							else withinLineOfSightToHero = false;	
						}
						
						randomVerticalMoveTime = verticalMoveTimes[verticalMoveTimesIndex];
						verticalMoveTimesIndex++;
						if (verticalMoveTimesIndex == numOfVerticalMoveTimes) verticalMoveTimesIndex = 0;
					}
				}

				// timeSinceObstructed is nonzero only after a wall hit sets it to tinyIncrement.
				// Zero means no obstruction is being timed. After obstructionResetTime (1.5 s) the
				// bat can be obstructed again.
				if (obstructed && timeSinceObstructed != 0) {
					timeSinceObstructed += cachedDeltaTime;
					if (timeSinceObstructed > obstructionResetTime) { obstructed = false; timeSinceObstructed = 0; }
				}
				
				// This if-statement will randomly move the enemy if one of its 2 wall-colliders (one on the left and one on the right) detects a wall and is still within a certain timeframe to detect an obstruction.
				if (wallDetectedRight || wallDetectedLeft) {
					// The escape move fires only in the window from 0.25 s to 0.375 s after the
					// wall was first seen. Both timers are set to half their wait so the next
					// ordinary pick comes sooner.
					if (timeSinceObstructed > maxObstructionTime && timeSinceObstructed < maxObstructionTime * 1.5f) {
						randomVerticalMoveTimer = randomVerticalMoveTime * half;
						randomHorizontalMoveTimer = randomHorizontalMoveTime * half;
						
						randomHorizontalMove = bigHorizontalMoves[bigHorizontalMovesIndex];
						bigHorizontalMovesIndex++;
						if (bigHorizontalMovesIndex == numOfBigHorizontalMoves) bigHorizontalMovesIndex = 0;
	
						randomVerticalMove = bigVerticalMoves[bigVerticalMovesIndex];
						bigVerticalMovesIndex++;
						if (bigVerticalMovesIndex == numOfBigVerticalMoves) bigVerticalMovesIndex = 0;
					}
				}
				
				// Touching another bat overrides the chosen vertical step with an upward one from
				// 0.75 to 1.25 on every frame. Fixed-height bats are exempt.
				if (enemyDetected && !maintainVFlightPos) randomVerticalMove = Random.Range(0.75f, 1.25f);
				
				// Rotation is unlocked once after a stomp, so the spin added in FixedUpdate can
				// take effect.
				if (allowRotation) { rbody.fixedAngle = false; allowRotation = false; }
				
				// This variable is grabbing a value from the centralized GameSetup variables.
				GM_HeroDied = gameSetupControls.GM_HeroDied;
				
				// The death position is recorded once, and movement and firing stop from the first
				// frame after death.
				if (enemyDied && !updateUponDeath) { positionOfDeath = enemy.position; movementEnabled = false; enemyFireEnabled = false; updateUponDeath = true; }
				
				if (bumpedIntoSomething) {
					bumpTimer += cachedDeltaTime;
					
					// In testing, this if-statement subcase sought to both restore and increase the movement speed of the enemy,
					// as soon as an obstacle is "evaded" thereby allowing the enemy to attempt to track the hero accordingly.
					if (movementSpeed < maxMovementSpeed) movementSpeed += speedChangeRate * cachedDeltaTime;
				}
				
				// A bump lasts timeToBump (1 s) and then clears, letting the next statement ease
				// speed back down to the default.
				if (bumpedIntoSomething && bumpTimer > timeToBump) { bumpTimer = 0; bumpedIntoSomething = false; }
				
				// In testing further, this if-statement is used to complete the "..Speed += something.." logic to eventually restore the constantly mutating
				// movement speed of the enemy, back to its default movement speed (as defined in the initialization).
				if (!bumpedIntoSomething && movementSpeed > defaultMovementSpeed) movementSpeed -= speedChangeRate * cachedDeltaTime;
				
				// The hit is cleared every frame so a stale collider cannot keep enemyDetected or
				// a wall flag set.
				collHit = null;
				if (facingLeft) {
					// The reason I set ONE central value at line: "rayTravelingLeftOrigin = enemy.position;", below,
					// is because SetPosition calls were made unnecessarily when assigning values to BOTH RaycastOrigin vector3's in testing.. as it turns out
					rayTravelingLeftOrigin = enemy.position;
					
					// The reason for the "- wallDetXOriginOffset" at line, below, is to allow the collider to be a
					// "moving raycast2d collider", attached to the enemy, and such that the raycast casting point is always behind the raycast collider.
					rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - wallDetXOriginOffset;
					
					rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftCheck, rayTravelingLeftDistance);
					if (rayTravelingLeftHit.collider) collHit = rayTravelingLeftHit.collider;
					
					// This if-statement tells the raycast colliders which objects to exclude.
					if (collHit && !collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger") && !collHit.CompareTag("points_obj")) {
						wallDetectedLeft = true; wallDetectedRight = false;
						
						// The obstruction clock is started only on the first hit, so continuous
						// contact does not restart the 0.25 s escape window.
						if (!obstructed) { timeSinceObstructed = tinyIncrement; obstructed = true; }
					}
					else wallDetectedLeft = false;
				}
				else if (facingRight) {
					rayTravelingRightOrigin = enemy.position;
					rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + wallDetXOriginOffset;
					
					rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightCheck, rayTravelingRightDistance);
					if (rayTravelingRightHit.collider) collHit = rayTravelingRightHit.collider;
					
					// This if-statement tells the raycast colliders which objects to exclude.
					if (collHit && !collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger") && !collHit.CompareTag("points_obj")) {
						wallDetectedRight = true; wallDetectedLeft = false;
						
						if (!obstructed) { timeSinceObstructed = tinyIncrement; obstructed = true; }
					}
					else wallDetectedRight = false;
				}
				
				// This if-statement allows the game to recognize when 2 enemies intersect, so that they can adjust their respective up/down and left/right movements (to avoid collision) accordingly.
				// The conditions placed on this if-statement are NECESSARY, because enemies tended to freeze (in free space) when bumping into the "player's tree" (i.e., when the tree was NOT supposed to stop the enemy either)...
				if (collHit && collHit.CompareTag("enemy")) enemyDetected = true; else enemyDetected = false;

				// These 2 if-statements set the enemies' direction of motion (vertically and horizontally) regardless of where it is heading or whatnot, while it is still living and NOT STOMPED.
				// Please note that the vertical and horizontal motions are independent of gravity, so that the mechanics will work when the player tries to "jump on" an enemy while it is in free space.
				if (facingLeft && movementEnabled && !enemyDied) { 
					// Per frame the step is direction times speed times delta. For example, -1.2 ×
					// 5.3 × 0.02 moves about 0.127 units left. Fixed-height bats always use -1
					// horizontally at speed 5.5.
					if (maintainVFlightPos) enemy.Translate(new Vector3(-vFlightHorizMove, randomVerticalMove, 0) * vFlightSpeed * cachedDeltaTime);
					else enemy.Translate(new Vector3(randomHorizontalMove, randomVerticalMove, 0) * movementSpeed * cachedDeltaTime);
				}
				if (facingRight && movementEnabled && !enemyDied) { enemy.Translate(new Vector3(randomHorizontalMove, randomVerticalMove, 0) * movementSpeed  * cachedDeltaTime); }
				
				if (enemyShotRight || enemyShotLeft) {
					if (enemyDied) {
						// The lance death block runs once, guarded by destroyedByHero. Raising
						// gravityScale by 15 makes the body fall while it spins.
						if (!destroyedByHero) { movementEnabled = false; enemyFireEnabled = false; rbody.gravityScale += 15f; 
							// This instantly changes the dead enemy to a boss who, instead of dropping behind objects when killed,
							// will stay on top of any overlapping layers while its rigidbody2d is dynamically falling.					
							if (uponDeathFallBehindObjs) spriteRenderer.sortingOrder = -7;
							
							// This will turn-off the enemy's body collider so that he will not interact with objects
							// while the rigidbody2D is doing the "knock-back" actions defined below in the "if-statement" clearly..
							bodyColl.enabled = false; destroyedByHero = true;
						}
						
						// The .fixedAngle reference at the top of this file allows the code below to work properly.
						if (enemyShotRight) { enemy.Rotate(rightRotation * rateOfRotation * cachedDeltaTime); enemy.Translate(leftPushBack * movementSpeed * cachedDeltaTime); }
						else { enemy.Rotate(leftRotation * rateOfRotation * cachedDeltaTime); enemy.Translate(rightPushBack * movementSpeed * cachedDeltaTime); }
					}

				}
				
				// The hurt state lasts timeToHurt (2.25 s) after the last shot flag was cleared.
				if (enemyShotLeft || enemyShotRight) enemyHurt = true;
				if (enemyHurt) hurtTimer += cachedDeltaTime;
				if (enemyHurt && hurtTimer > timeToHurt) { hurtTimer = 0; enemyHurt = false; }
				
				// These conditional-statements allow for the enemy to still be dislodged when within one other collider, such as the enemyDies() collider.
				if (enemyShotRight && facingRight && !enemyDied) enemyShotRight = false;
				if (enemyShotLeft && facingLeft && !enemyDied) enemyShotLeft = false;
				
				if (enemyStompedRight || enemyStompedLeft) {
					// Stomp feedback continues only while forceFactor is above zero. At 14 per
					// second from 5 it runs for about 0.36 s.
					if (!gameSetupControls.GM_HeroDied && forceFactor > 0) {
						if (!heroFlashed) { heroControls.flashColors = true; heroFlashed = true; heroIsFlashing = true; }
						
						// forceRight wins if both flags are set. The push direction follows the
						// way the hero was facing on contact.
						if (forceRight) addStompForceRight = true;
						else if (forceLeft) addStompForceLeft = true;
						
						forceFactor -= forceDecreaseRate * cachedDeltaTime;
					}
					
					// The stomp death is handled once, as for the lance, by setting
					// destroyedByHero.
					if (!destroyedByHero) { enemyDied = true; allowRotation = true;
						// This instantly changes the dead enemy to a boss who, instead of dropping behind objects when killed,
						// will stay on top of any overlapping layers while its rigidbody2d is dynamically falling.					
						if (uponDeathFallBehindObjs) spriteRenderer.sortingOrder = -7;
						
						// This will turn-off the enemy's body collider so that he will not interact with objects
						// while the rigidbody2D is doing the "knock-back" actions defined below in the "if-statement" clearly..
						bodyColl.enabled = false; destroyedByHero = true;
					}
					
					// The .fixedAngle reference at the top of this file allows the code below to work properly.
					// When stomped by the landing hero, this chunk of logic will move the body towards the side its stomped on.
					if (enemyStompedRight) enemy.position = new Vector3(enemy.position.x - (translationRate * cachedDeltaTime), enemy.position.y, enemy.position.z);
					// When stomped by the landing hero, this chunk of logic will move the body towards the side its stomped on.
					else enemy.position = new Vector3(enemy.position.x + (translationRate * cachedDeltaTime), enemy.position.y, enemy.position.z);
				}
				
				if (enemyDied) { timeSinceDeath += cachedDeltaTime;
					// x counts to one so the colliders are switched off only on the first frame
					// after death.
					if (x < 1) { stompColl.enabled = false; bodyColl.enabled = false; x++; }
					
					// This if-statement allows the bats to be deactivated after a certain amount of time, if need-be.
					if (timeSinceDeath > timeToDie) { animate = false; gameObject.SetActive(false); }
				
					if (enemyStompedRight || enemyStompedLeft) {
						// Hero flashing stops once the push has mostly faded (below 0.25) or,
						// after 0.75 s, as soon as the hero is on the ground.
						if ((forceFactor < quarter || (timeSinceDeath > 0.75f && hero && heroControls.grounded))) {
							// This disables the constant-flashing of the hero's colors after he is stomped & jumps onto an enemy's corpse.
							if (hero && heroIsFlashing) { heroControls.stopFlashingColors = true; heroIsFlashing = false; }
							
							// This if-statement allows the bats to be deactivated after a certain amount of time, if need-be.
							if (timeSinceDeath > timeToDie) { animate = false; gameObject.SetActive(false); }
						}
					}
				}
				
				// This rewards the hero only once for each destroyed enemy.
				if (destroyedByHero && rewardCounter < 1) { gameSetupControls.GM_EnemiesDetroyedCount += 1; GameSetup.GM_HeroScore += enemyValue; rewardCounter += 1; }
			}
		}
	}
	
	public void FixedUpdate () {
		if (heroReadyToPlay && !deactivated) {
			// This chunk of code is used to both rotate the body while an attack is on-going, and
			// to gradually drop the body as a result of this attack while the attack is on-going.
			if (enemyStompedRight || enemyStompedLeft) {
				// Each physics step adds 21 × 0.05 = 1.05 to gravityScale, so a stomped body falls
				// faster every step.
				rbody.gravityScale += gravityChangeRate * fivePct;
				
				// Each step changes spin by 880 × 0.02 = 17.6 degrees per second, clockwise for a
				// right stomp.
				if (enemyStompedRight) rbody.angularVelocity -= velocityChangeRate * reductionRate;
				else rbody.angularVelocity += velocityChangeRate * reductionRate;
			}
			
			// At the start, forceFactor 5 gives x = 3500 × 5 × 0.02 = 350 and y = 9990 × 5 × 0.02
			// = 999. As forceFactor drops below zero, the clamps below keep the push from
			// reversing.
			if (addStompForceRight) { xForce = horizontalForceRate * forceFactor * reductionRate;
				yForce = verticalForceRate * forceFactor * reductionRate;
				
				if (xForce < 0) xForce = 0;
				if (yForce < 0) yForce = 0;
				
				if (!gameSetupControls.GM_HeroDied) heroRbody.AddForce(new Vector2(xForce, yForce));
			}
			else if (addStompForceLeft) { xForce = horizontalForceRate * -forceFactor * reductionRate;
				yForce = verticalForceRate * forceFactor * reductionRate;
				
				if (xForce > 0) xForce = 0;
				if (yForce < 0) yForce = 0;
				
				if (!gameSetupControls.GM_HeroDied) heroRbody.AddForce(new Vector2(xForce, yForce));
			}

			// This chunk of code is used to both rotate the body while an attack is on-going, and
			// to gradually drop the body as a result of this attack while the attack is on-going.
			if (enemyShotRight || enemyShotLeft) {
				// Each physics step adds 21 × 0.02 = 0.42 to gravity for a bat killed by the
				// lance.
				if (enemyDied) { rbody.gravityScale += gravityChangeRate * reductionRate; }
			}
		}
	}
	
	public void OnBecameVisible () {
		if (!activated) {
			// Only the group leader activates its group, and only once. groupControls was set in
			// Start only for leaders.
			if (isGroupLeader && !enemyGroupActivated) { groupControls.activateGroup = true; enemyGroupActivated = true; }
			
			activated = true;
		}
	}
	
	public void OnBecameInvisible () {
		// Leaving view disables the bat only when the hero is to its right, so bats ahead of the
		// hero stay alive off screen.
		if (!deactivated && !enemyStompedRight && !enemyStompedLeft && !heroFlashed && hero) {
			if (heroTransform.position.x > enemy.position.x) {
				animate = false;
				
				gameObject.SetActive(false); deactivated = true;
			}
		}
	}
	
	public void ApplyDamage(int[] msgParameters) {
		// Hits are ignored while the sprite is off screen.
		if (spriteRenderer.isVisible) {
			// Element 0 is the damage and element 1 the direction. The value 1 means a hit from
			// the left, and any other value means a hit from the right.
			if (msgParameters[1] == 1) enemyShotLeft = true; else enemyShotRight = true;
			
			health -= msgParameters[0];
			
			// Health starts at 10, so a single hit of 10 or more kills.
			if (health <= 0) { enemyDied = true; }
		}
	}
	
	public void OnTriggerEnter2D(Collider2D otherCollider) {
		if (gameObject.activeSelf && otherCollider.CompareTag("hero")) {
			if (hero && hero.activeSelf) { 
				// This if-statement checks to see if the hero has activated climbing mode when the enemy collides with him, by running into him, landing on him, etc.
				if (heroControls.climbStarted) { heroDiedWhileClimbing = true;
					if (!collisionDetected) {
						collisionDetected = true;
						// Damage is sent only while the delay timer is still zero. After the first
						// hit the timer grows, so later contacts deal no damage.
						if (collisionDelayTimer == 0) hero.SendMessage("ApplyDamage", damage);
					}
					
					if (collisionDetected) collisionDelayTimer += cachedDeltaTime;
					bumpedIntoSomething = true;
				}
				else if (heroControls.facingRight) { forceRight = true; forceLeft = false; }
				else { forceLeft = true; forceRight = false; }
			}
			
			// Any other hero trigger contact is a stomp. It stops the bat, plays the sound and
			// picks the stomp side from the facing flags.
			if (!heroDiedWhileClimbing) { stompedTriggered = true;  movementEnabled = false; enemyFireEnabled = false;
				enemyStompedSound.Play();
			
				if (facingRight) { positionOfDeath = enemy.position; enemyStompedRight = true; }
				else { positionOfDeath = enemy.position; enemyStompedLeft = true; }
			}
		}
	}
	
	public void OnCollisionEnter2D(Collision2D coll) {
		if (gameObject.activeSelf) {
			// Body contact with the hero hurts him only if no stomp has happened.
			if (coll.gameObject.CompareTag("hero") && !stompedTriggered){ collisionDetected = true;
				if (collisionDelayTimer == 0) coll.gameObject.SendMessage("ApplyDamage", damage);
			}	
			
			if (collisionDetected) collisionDelayTimer += cachedDeltaTime;
			// Every solid collision counts as a bump, which raises speed and softens vertical
			// moves for timeToBump.
			bumpedIntoSomething = true;
		}
	}
}
