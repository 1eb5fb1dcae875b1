/*
 * Drives a walking enemy in a 2D platformer. It patrols by translating left or right, turns at
 * walls and ledges found with short raycasts, speeds up to ram the hero when a longer raycast sees
 * the hero close ahead, and dies when shot or stomped. Start caches components and finds the hero
 * and game manager objects by name; Update runs the per-frame logic, gated by heroReadyToPlay and
 * activated, and writes flags that FixedUpdate turns into forces. ApplyDamage, OnTriggerEnter2D
 * and OnCollisionEnter2D only set flags such as enemyShotRight, enemyStompedLeft or
 * collisionDetected, and Update acts on them later. Setting recycle makes the next Update restore
 * nearly all state so the instance can be reused, and every recycle also starts a launch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

[Serializable]
public class harry_controls : MonoBehaviour {

	/// <summary>
	/// Frame step used by every timer and movement step. It starts at 0.02 and is refreshed from
	/// Time.deltaTime in Update only while the enemy is not deactivated, capped at one second.
	/// </summary>
	[HideInInspector]
	public float cachedDeltaTime;

	// COMPONENTS
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	[HideInInspector]
	public Animator anim;
	
	// OUTSIDE VARIABLES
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

	// MISC VARIABLES
	[HideInInspector]
	public bool destroyedByHero;
	[HideInInspector]
	public int rewardCounter;
	[HideInInspector]
	public int enemyValue;
    /// <summary>
    /// Filled in Start from GetComponentsInChildren. The first collider found is taken as the body
    /// collider and the second as the stomp collider, and each `as` cast yields null if the types
    /// come in another order.
    /// </summary>
    [HideInInspector]
    Collider2D[] colls = new Collider2D[2];
    [HideInInspector]
    public PolygonCollider2D bodyColl;
    [HideInInspector]
    public BoxCollider2D stompColl;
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
    /// <summary>
    /// Accumulates frame time. When it reaches updateInterval (0.2 seconds), the distance and pit
    /// checks run and the timer restarts, so those checks run about five times a second.
    /// </summary>
    [HideInInspector]
    public float fractionalUpdateTimer;
    [HideInInspector]
    public float updateInterval;
    /// <summary>
    /// Patrol speed set in the Inspector. Start copies it to defaultWalkingSpeed and doubles it for
    /// maxWalkingSpeed; ramming raises it toward that cap and slowBackDown lowers it back.
    /// </summary>
    public float walkingSpeed;
    [HideInInspector]
    public float defaultWalkingSpeed;
    [HideInInspector]
    public float maxWalkingSpeed;
    [HideInInspector]
    public float speedChangeRate;
    [HideInInspector]
    public Vector3 defaultWalk;
    [HideInInspector]
    public Vector3 slowWalk;
    [HideInInspector]
    public Vector3 backwards;
    [HideInInspector]
    public float rateOfRotation;
    [HideInInspector]
    public bool ramEnabled;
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
    public float randomIncreaseFraction;
    [HideInInspector]
    public bool slowBackDown;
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
    [HideInInspector]
    public float timeSinceDeath;
    [HideInInspector]
    public float timeToDie;
    [HideInInspector]
    public bool enemyDied;
	/// <summary>
	/// Offsets from the enemy's position for ray origins. Ground and wall rays start lower by the Y
	/// offset and ahead by the X offset on the facing side; the enemy-detecting ray uses only its X
	/// offset.
	/// </summary>
	public float groundDetectXOriginOffset;
    public float groundDetectYOriginOffset;
    public float wallDetectXOriginOffset;
    public float wallDetectYOriginOffset;
    public float enemyDetectXOriginOffset;
    [HideInInspector]
    public Vector3 shortRayOrigin;
    [HideInInspector]
    public float shortRayDistance;
    [HideInInspector]
    public RaycastHit2D shortRayHit;
    [HideInInspector]
    public Collider2D shortRayHitColl;
    [HideInInspector]
	public Vector2 rightGroundCheck;
    [HideInInspector]
    public Vector2 leftGroundCheck;
    [HideInInspector]
    public Vector3 rightSideCheck;
    [HideInInspector]
    public Vector3 leftSideCheck;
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
    public float maxTurningTime;
    [HideInInspector]
    public float turningTimer;
    [HideInInspector]
    public bool movementEnabled;
    [HideInInspector]
    public bool collisionDetected;
    [HideInInspector]
    public bool stompedTriggered;
    [HideInInspector]
	public bool enemyStompedRight;
	[HideInInspector]
	public bool enemyStompedLeft;
    [HideInInspector]
    public float forceFactor;
    [HideInInspector]
    public float forceChangeRate;
    [HideInInspector]
    public bool heroIsFlashing;
    [HideInInspector]
    public bool heroFlashed;
    [HideInInspector]
    public bool forceRight;
    [HideInInspector]
    public bool forceLeft;
    [HideInInspector]
    public float horizForceBoost;
    [HideInInspector]
    public float vertForceBoost;
    [HideInInspector]
    public Vector3 positionOfDeath;
    [HideInInspector]
	public bool enemyShotRight;
    [HideInInspector]
    public bool enemyShotLeft;
    [HideInInspector]
    public string originName;
	[HideInInspector]
    public float movementRate;
    /// <summary>
    /// Once-flag for ramming: set to 1 when a ram draws its random acceleration, and cleared when
    /// the ram times out or the slowdown finishes.
    /// </summary>
    [HideInInspector]
    public int x;
    /// <summary>
    /// Once-flag for the run-away reversal after touching the hero. It is set to 1 there and no
    /// code in this class sets it back to 0, so that reversal happens once per instance.
    /// </summary>
    [HideInInspector]
    public int x2;
    /// <summary>
    /// Counts damage messages sent to the hero. It is only ever incremented, so contact damages the
    /// hero once per instance.
    /// </summary>
    [HideInInspector]
    public int x3;
    [HideInInspector]
    public int y;
    [HideInInspector]
    public bool animate;
    [HideInInspector]
    public bool activated;
	/// <summary>
	/// Chooses the sorting order applied on death: -7 when true, 18 when false.
	/// </summary>
	public bool uponDeathFallBehindObjs;
    [HideInInspector]
    public bool deactivated;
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
    /// <summary>
    /// When true, the periodic distance check never deactivates this enemy for being far from the
    /// hero.
    /// </summary>
    public bool stayActiveOffscreen;
    [HideInInspector]
    public float maxDistanceAway;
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
    public float five;
    [HideInInspector]
    public float enemyScale;
    [HideInInspector]
	public float defaultEnemyScale;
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
    public GameObject collObj;
    /// <summary>
    /// When true, the next Update restores the starting state and then clears this flag.
    /// </summary>
    [HideInInspector]
    public bool recycle;
    [HideInInspector]
    public int recycleIndex;
    [HideInInspector]
    public bool isBeingLaunched;
    [HideInInspector]
    public bool launchedIntoBarrier;
    [HideInInspector]
    public float horizLaunchForce;
    [HideInInspector]
    public float defaultHorizLaunchForce;
    [HideInInspector]
    public float vertLaunchForce;
    [HideInInspector]
    public float defaultVertLaunchForce;
    [HideInInspector]
    public float horizLaunchForceChangeRate;
    [HideInInspector]
    public float vertLaunchForceChangeRate;
    [HideInInspector]
    public float minLaunchForce;
    [HideInInspector]
    public bool launchLeft;
    [HideInInspector]
    public bool launchRight;
    [HideInInspector]
    public bool launchDirectionSet;
    [HideInInspector]
    public float timeSinceBeingLaunched;
    [HideInInspector]
    public float maxLaunchingTime;
    [HideInInspector]
    private int[] msgParameters = new int[2];

    [HideInInspector]
    public bool heroReadyToPlay;

    /// <summary>
    /// Found by name in Start and played once per stomp in OnTriggerEnter2D.
    /// </summary>
    [HideInInspector]
    public AudioSource enemyStompedSound;		      // The sound of the enemy being stomped
 	
	// Use this for initialization
	void Start () {

        // Gives timers a nonzero step before Update first reads Time.deltaTime.
        cachedDeltaTime = 0.02f;

        spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
        anim = GetComponent(typeof(Animator)) as Animator;
        // The animator stays off until Update sees that the hero is ready to play or has died.
        anim.enabled = false;

        // The hero references stay null when no active object named hero_lucas is found; later
        // code checks hero or heroRbody before most uses.
        if (GameObject.Find("hero_lucas"))
        {
            // HERO
            hero = GameObject.Find("hero_lucas");
            if (hero.activeInHierarchy == true)
            {
                heroTransform = hero.GetComponent(typeof(Transform)) as Transform;
                heroRbody = hero.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
                heroControls = hero.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr;
            }
        }

        // GAMESETUP
        _GM = GameObject.Find("_GM");
        gameSetupControls = _GM.GetComponent(typeof(GameSetup)) as GameSetup;
		GM_TimeSinceLevelLoad = 0;

        // MISC
        colls = GetComponentsInChildren<Collider2D>();
        bodyColl = colls[0] as PolygonCollider2D;
        stompColl = colls[1] as BoxCollider2D;

        enemy = GetComponent(typeof(Transform)) as Transform;
        rbody = GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
        // The scene's gravity scale is kept so that recycling can restore it after death has
        // raised it.
        defaultGravityScale = rbody.gravityScale;
        gravityChangeRate = 0.1f;
        gravityUponDeath = 20;
		angularVelChangeRate = 3;

		fractionalUpdateTimer = 0;
		updateInterval = 0.2f;

		rewardCounter  = 0;
        enemyValue = 105;

	    // WALKING
	    defaultWalkingSpeed = walkingSpeed;
		maxWalkingSpeed = walkingSpeed * 2;
		speedChangeRate = 2f;
	    // defaultWalk points left along local x, and Update negates it to walk right. slowWalk is
	    // the same direction at a quarter of the length and is used while no ground is detected
	    // ahead.
	    defaultWalk = new Vector3(-1, 0, 0);
        slowWalk = new Vector3(-0.25f, 0, 0);
		// Death-spin axis. Scaled by rateOfRotation, it spins the body at 400 degrees per second
		// about z (10 × 40).
		backwards = new Vector3(0, 0, -10);

	    // TURNING
        rateOfRotation = 40.0f;

	    // RAM
        ramEnabled = false;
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
        randomIncreaseFraction = 0.12f;

	    // GROUND DETECTION
        groundDetected = true;

        // INITIAL DIRECTION
        facingLeft = true;

	    // HEALTH
	    damage = 30;
	    // ApplyDamage subtracts the sent amount from this health. For example, two hits of 10
	    // bring it to 0 and set enemyDied, and one hit of 20 or more kills outright.
	    health = 20;
	    timeSinceDeath = 0;
        timeToDie = 7;
	    enemyDied = false;

	    // TERRAIN DETECTION
        shortRayDistance = 0;
        // The ground probe directions point two units forward for each unit down, so the short ray
        // looks diagonally below the leading edge.
        rightGroundCheck = new Vector2(2, -1);
		leftGroundCheck = new Vector2(-2, -1);
		rightSideCheck = new Vector3(1, 0, 0);
        leftSideCheck = new Vector3(-1, 0, 0);
        // The wall probes are only 0.05 units long, so only a collider almost touching the front
        // counts as a wall.
        rayTravelingLeftDistance = 0.05f;
        rayTravelingRightDistance = 0.05f;
        // Reach of the medium ray. A ram needs the hero within half of it (fraction below 0.5, so
        // under 2 units).
        medRayDistance = 4;
        maxTurningTime = 0.25f;

        // MOVEMENT ENABLED
        movementEnabled = true;

	    // STOMPING
	    forceFactor = 5;
        forceChangeRate = 14.5f;
        horizForceBoost = 75;
        vertForceBoost = 260;

	    originName = gameObject.name;

	    // PARAMATERS
        movementRate = 2.9f;
        activated = true;

	    // HURT COLORS
        defaultColor = spriteRenderer.color;
        // Three hurt colors that Update cycles through, one per frame, while the enemy is hurt.
        hurtColor1 = new Vector4(0.05f, 0.05f, 0.05f, 0.85f);
        hurtColor2 = new Vector4(1f, 1f, 1f, 0.5f);
        hurtColor3 = new Vector4(0.01f, 0.01f, 0.01f, 0.95f);
        hurtTimer = 0;
        timeToHurt = 1.2f;

	    // FALLING AND PIT DEATH
        enemyStartingPos = enemy.position;
	    startingYPos = enemy.position.y;
		// Falling more than 25 units below the starting height deactivates the enemy in the
		// periodic check.
		pointOfOblivion = startingYPos - 25;

	    // POSITIONING
        heroPosX = 0.1f;
        enemyPosX = 0.2f;
        heroPosY = 0.1f;
        enemyPosY = 0.2f;
        // A hero more than 25 units to the right of the enemy triggers deactivation unless
        // stayActiveOffscreen is set.
        maxDistanceAway = 25;

	    // ARTHIMETIC
        fullRate = 58f;
        tenth = 0.1f;
        quarter = 0.25f;
        half = 0.5f;
        one = 1.0f;
        five = 5.0f;

	    // SCALING
		rbody.fixedAngle = true;
		// The starting x scale. Update writes its negation into local scale x when facing right,
		// which mirrors the sprite.
		enemyScale = enemy.localScale.x;
		defaultEnemyScale = enemyScale;

	    // RECYCLAGE
	    recycleIndex = 0;

	    // LAUNCHING
	    horizLaunchForce = 300;
		defaultHorizLaunchForce = horizLaunchForce;
		vertLaunchForce = 40;
		defaultVertLaunchForce = vertLaunchForce;
        horizLaunchForceChangeRate = 50;
        vertLaunchForceChangeRate = 8;
        minLaunchForce = vertLaunchForceChangeRate * 1.5f;
        timeSinceBeingLaunched = 0;
        maxLaunchingTime = 3.5f;

        // ENEMY STOMPED SOUND
        enemyStompedSound = GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource)) as AudioSource;		// The sound of the enemy being stomped
	    
	}
	
	// Update is called once per frame
	void Update () {

		// Recycle reset. It restores flags, colliders, color, health, timers and launch values to
		// their Start settings, takes the current position as the new start, and begins a launch
		// so FixedUpdate throws the reused instance in.
		if (recycle)
        {
            // ACTIVATION
            deactivated = false;
            activated = true;
            enemyShotLeft = false;
			enemyShotRight = false;
            isTurningRight = false;
            isTurningLeft = false;
			stompedTriggered = false;
            enemyStompedRight = false;
            enemyStompedLeft = false;
			wallDetectedRight = false;
			wallDetectedLeft = false;
            collisionDetected = false;
            forceRight = false;
            forceLeft = false;

            // HURT COLOR
            spriteRenderer.color = defaultColor;
            enemyHurt = false;

            // FORCE
            heroFlashed = false;
            heroIsFlashing = false;
            
            // COLLIDERS
            bodyColl.enabled = true;
            stompColl.enabled = true;
            
            // MISC
            destroyedByHero = false;
            rewardCounter = 0;
            rbody.gravityScale = defaultGravityScale;

            // RAM
            fractionalUpdateTimer = 0;
            ramTheHero = false;
            ramTimer = 0;
            rammingCollision = false;
            ramTimer = 0;
            rammingCollisionTimer = 0;
            stuckTimer = 0;
            timeSinceStuck = 0;
            enemyStuck = false;
            posXCache1 = 100;
            posXCache2 = 500;
            directionCache1 = 2;
            directionCache2 = 1;
            timeInterval = 1.25f;
            movementDifference = 10;
            tempRamTimer = 0;
            randomIncreaseFraction = 0.12f;

            // GROUND DETECTION
            groundDetected = true;

            // HEALTH
            health = 20;
            timeSinceDeath = 0;
            enemyDied = false;

            // MOVEMENT ENABLED
            movementEnabled = true;

            // STOMPING
            forceFactor = 5;
            forceChangeRate = 14.5f;
            horizForceBoost = 75;
            vertForceBoost = 260;

            // HURT
            hurtTimer = 0;

            // POSITIONING
            enemyStartingPos = enemy.position;
            startingYPos = enemy.position.y;
            enemyPosX = enemy.position.x;
            heroPosY = 0.1f;
            enemyPosY = 0.2f;
            // Without a hero transform, heroPosX is placed one unit left of the enemy.
            if (heroTransform)
				heroPosX = heroTransform.position.x;
			else
				heroPosX = enemyPosX - one;

            // ROTATION
            int x = 0;
            Quaternion rot = enemy.rotation;
            rot.z = x;
            enemy.rotation = rot;
            rbody.fixedAngle = true;

            // SCALING
            enemyScale = defaultEnemyScale;

            // RECYCLE
            recycleIndex = 0;

            // LAUNCHING
            isBeingLaunched = true;
			launchedIntoBarrier = false;
			horizLaunchForce = defaultHorizLaunchForce;
            vertLaunchForce = defaultVertLaunchForce;
            launchDirectionSet = false;
			timeSinceBeingLaunched = 0;

            // ANIMATION
            anim.SetBool("recycle", true);
            anim.SetBool("die", false);
            anim.SetBool("hurt", false);

            // SOLDIER RECYCLED
            recycle = false;

        }
        else
        {
            // recycleIndex is 0 only on the first frame after Start or a recycle, so the recycle
            // animator flag is cleared once; after that the counter just grows.
            if (recycleIndex < one)
				anim.SetBool("recycle", false);
            recycleIndex++;
        }

		// The animator starts when the game manager reports that the hero died or the hero script
		// reports that it is ready.
		if (heroReadyToPlay == false)
		{
			if (gameSetupControls.GM_HeroDied == true)
			{
				anim.enabled = true;
				heroReadyToPlay = true;
			}

			else if (heroControls.readyToPlay == true)
			{
				anim.enabled = true;
				heroReadyToPlay = true;
			}
		}

		if (heroReadyToPlay == true)
		{
				
			// Once deactivated, activated is cleared, which stops all the behavior below until a
			// recycle sets both flags back.
			if (deactivated && activated)
			{
				activated = false;
			}

			if (!deactivated)
			{
				
				// UPDATE CACHED CHARACTERISTICS
				cachedDeltaTime = Time.deltaTime;
				enemyPosX = enemy.position.x;
				// Caps the step at one second, so a long stall cannot advance timers or movement
				// by more than one second's worth in a single frame.
				if (cachedDeltaTime > one) 
					cachedDeltaTime = one;
				
				// CORRECT SCALING IF ENEMY IS DEFINTIELY FACING "RIGHT"

				if (!enemyDied && facingRight)
				{
					float scaleX = -enemyScale;
					Vector3 temp = enemy.localScale;
					temp.x = scaleX;
					enemy.localScale = temp;
				}
				
				else if (!enemyDied)
				{
					float scaleX = enemyScale;
					Vector3 temp = enemy.localScale;
					temp.x = scaleX;
					enemy.localScale = temp;
				}

				// BOOLEAN ANIMATE
				if (anim.enabled)
					animate = true;
				else
					animate = false;

			}


			if (activated)
			{

				// FRACTIONAL UPDATING
				if (fractionalUpdateTimer < updateInterval)
				{
					fractionalUpdateTimer += cachedDeltaTime;
				}
				
				else
				{

					fractionalUpdateTimer = 0;
					
					// UPDATES THE VARIABLES CACHED IN THIS OBJECT BASED ON TIME
					
					GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
					GM_HeroDied = gameSetupControls.GM_HeroDied;
                    
					// HERO POSITION DEPENDENT ENABLING AND DISABLING

					if (!deactivated && !stayActiveOffscreen && !enemyStompedRight 
						&& !enemyStompedLeft && !heroFlashed && hero)
					{

						// ACTIVATE AND DEACTIVATE
						heroPosX = heroTransform.position.x;
						// Only distance to the right of the enemy counts. For example, an enemy at
						// x 10 and a hero at x 36 deactivates the enemy (36 > 35), while a hero at
						// x −30 does not.
						if (heroPosX > (enemyPosX + maxDistanceAway))
						{
                            animate = false;
							deactivated = true;
							// SetActive(false) stops Update and FixedUpdate on this object. Within
							// this class, deactivated is set back to false only by the recycle
							// block.
							gameObject.SetActive(false);
						}
					}

					if (!deactivated)

						// IF ENEMY FALLS OFF CLIFF
						if (enemy.position.y < pointOfOblivion)
						{
                            animate = false;
							deactivated = true;
							gameObject.SetActive(false);
						}

				}


				// LAUNCHING
				if (isBeingLaunched)
				{
					timeSinceBeingLaunched += cachedDeltaTime;
					
					// These reductions run only while each force is still above its change rate,
					// and they use the capped frame step.
					if (horizLaunchForce > horizLaunchForceChangeRate)
						horizLaunchForce -= horizLaunchForceChangeRate * five * cachedDeltaTime;
					
					if (vertLaunchForce > vertLaunchForceChangeRate)
						vertLaunchForce -= vertLaunchForceChangeRate * cachedDeltaTime;
					
					// Any of three conditions ends the launch: weak vertical force, 3.5 seconds
					// elapsed, or OnCollisionEnter2D reporting a collision with something not
					// tagged enemy.
					if (vertLaunchForce < minLaunchForce 
					    || timeSinceBeingLaunched > maxLaunchingTime || launchedIntoBarrier)
					{
						launchLeft = false;
						launchRight = false;
						timeSinceBeingLaunched = 0;
						isBeingLaunched = false;
					}
				}

				
				// SHORT RAY
				shortRayHitColl = null;
				shortRayOrigin = enemy.position;
				shortRayOrigin.y = shortRayOrigin.y - groundDetectYOriginOffset;
				
				if (facingRight)
				{
					shortRayOrigin.x = shortRayOrigin.x + groundDetectXOriginOffset;
					shortRayHit = Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
				} 
				else 
				{
					shortRayOrigin.x = shortRayOrigin.x - groundDetectXOriginOffset;
					shortRayHit = Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
				}
				
				if (shortRayHit.collider)
					shortRayHitColl = shortRayHit.collider;
				
				if (shortRayHitColl && shortRayHit.fraction < tenth)
					groundDetected = true;
				else
					groundDetected = false;

				// RAY
				collHit = null;
				
				// Wall check with the 0.05-unit ray ahead. A hit reverses facing and starts a
				// 0.25-second turn, unless it is tagged projectile or trigger, or it is the hero
				// while the hero is alive. After the hero dies, the hero counts as a wall too.
				if (facingRight && !enemyDied && !isBeingLaunched)		// voor rechts
				{
					
					rayTravelingRightOrigin = enemy.position;
					rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + wallDetectXOriginOffset;
					rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - wallDetectYOriginOffset;
					rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, 
					                         rightSideCheck, rayTravelingRightDistance);
					
					
					if (rayTravelingRightHit.collider)
						collHit = rayTravelingRightHit.collider;
					
					if (collHit)
					{
						if (GM_HeroDied && !collHit.CompareTag("projectile") 
						    && !collHit.CompareTag("trigger"))
						{
							// This guard skips a reversal while a turn toward this side is still
							// running, so the enemy cannot flip back and forth within one turn
							// window.
							if (!isTurningRight)
							{
								wallDetectedRight = true;
								wallDetectedLeft = false;
								facingLeft = true;
								facingRight = false;
								isTurningLeft = true;
								turningTimer = 0;
							}
						}
						
						else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") 
						         && !collHit.CompareTag("trigger"))
						{
							if (!isTurningRight)
							{
								wallDetectedRight = true;
								wallDetectedLeft = false;
								facingLeft = true;
								facingRight = false;
								isTurningLeft = true;
								turningTimer = 0;
							}
						}
					}
					
					else
						wallDetectedRight = false;
				}
				
				else if (facingLeft && !enemyDied && !isBeingLaunched)		// voor links
				{
					
					rayTravelingLeftOrigin = enemy.position;
					rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - wallDetectXOriginOffset;
					rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - wallDetectYOriginOffset;
					rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin,
					                         leftSideCheck, rayTravelingLeftDistance);
					
					
					if (rayTravelingLeftHit.collider)
						collHit = rayTravelingLeftHit.collider;
					
					if (collHit)
					{
						if (GM_HeroDied && !collHit.CompareTag("projectile") 
						    && !collHit.CompareTag("trigger"))
						{
							if (!isTurningLeft)
							{
								wallDetectedLeft = true;
								wallDetectedRight = false;
								facingRight = true;
								facingLeft = false;
								isTurningRight = true;
								turningTimer = 0;
							}
						}
						
						else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") 
						         && !collHit.CompareTag("trigger"))
						{
							if (!isTurningLeft)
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
					
					else
						wallDetectedLeft = false;
				}
				
				
				// MEDIUM RAY
				medRayTravRightHitColl = null;
				medRayTravLeftHitColl = null;
				
				// The 4-unit ray ahead sets holdFire while another enemy is in front. It starts a
				// ram when the hero is under 2 units away, no opposite turn is in progress and the
				// hero is alive.
				if (facingRight)		// voor rechts
				{
					
					mediumRayTravelingRightOrigin = enemy.position;
					mediumRayTravelingRightOrigin.x = mediumRayTravelingRightOrigin.x + enemyDetectXOriginOffset;
					mediumRayTravelingRightHit = Physics2D.Raycast(mediumRayTravelingRightOrigin, 
					                             rightSideCheck, medRayDistance);
					
					if (mediumRayTravelingRightHit.collider)
						medRayTravRightHitColl = mediumRayTravelingRightHit.collider;
					
					if (medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("enemy"))
						holdFire = true;
					else
						holdFire = false;					
					
					
					if (!ramTheHero && medRayTravRightHitColl && mediumRayTravelingRightHit.fraction < half 
					    && medRayTravRightHitColl.CompareTag("hero") 
					    && !isTurningLeft && !GM_HeroDied)
						ramTheHero = true;
					
				}
				
				else if (facingLeft)		// voor links
				{
					
					mediumRayTravelingLeftOrigin = enemy.position;
					mediumRayTravelingLeftOrigin.x = mediumRayTravelingLeftOrigin.x - enemyDetectXOriginOffset;
					mediumRayTravelingLeftHit = Physics2D.Raycast(mediumRayTravelingLeftOrigin, 
					                            leftSideCheck, medRayDistance);
					
					if (mediumRayTravelingLeftHit.collider)
						medRayTravLeftHitColl = mediumRayTravelingLeftHit.collider;
					
					if (medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("enemy"))
						holdFire = true;
					else
						holdFire = false;
					
					
					if (!ramTheHero && medRayTravLeftHitColl && mediumRayTravelingLeftHit.fraction < half
					    && medRayTravLeftHitColl.CompareTag("hero")
					    && !isTurningRight && !GM_HeroDied)
						ramTheHero = true;
					
				}
				

				// RUNNING
				if (movementEnabled && groundDetected)
				{
					// Walks at full speed while ground is detected ahead and at a quarter speed
					// otherwise; negating the direction vector moves right.
					if (facingLeft)
						enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime);
					else
						enemy.Translate(-defaultWalk * walkingSpeed * cachedDeltaTime);
				}
				
				if (movementEnabled && !groundDetected)
				{
                    if (facingLeft)
						enemy.Translate(slowWalk * walkingSpeed * cachedDeltaTime);
					else
						enemy.Translate(-slowWalk * walkingSpeed * cachedDeltaTime);
				}
				
				// TURNING AROUND WITHOUT RUNNING INTO BACKSIDE OF TILE
				if (!groundDetected && movementEnabled && !isBeingLaunched)
				{
					
					// Losing the ground ahead reverses facing so the enemy backs off a ledge.
					// After this first test fires, the second one fails because isTurningRight is
					// then true.
					if (facingLeft && !isTurningLeft)
					{	
						isTurningRight = true;
						turningTimer = 0;
						
						facingRight = true;
						facingLeft = false;
					}
					
					if (facingRight && !isTurningRight)
					{
						isTurningLeft = true;
						turningTimer = 0;
						
						facingLeft = true;
						facingRight = false;
					}
				}
				
				
				// SMOOTH TURNING THING
				if (isTurningRight || isTurningLeft)
					turningTimer += cachedDeltaTime;
				
				// Turn flags stay set for maxTurningTime (0.25 seconds). During that time the wall
				// and ledge checks will not reverse back toward the side being turned from.
				if (isTurningRight || isTurningLeft)
					if (turningTimer > maxTurningTime)
					{
						isTurningRight = false;
						isTurningLeft = false;
						turningTimer = 0;
					}
				
				
				// RUN AWAY BEHAVIOR
				if (collisionDetected && !isTurningRight && !isTurningLeft)
				{
					
					// Touching the hero makes the enemy turn away once per instance. Any speed
					// built up by a ram starts easing back to default.
					if (x2 == 0)
					{
						
						if (walkingSpeed > defaultWalkingSpeed)
							slowBackDown = true;
						
						if (facingRight)
						{
							facingLeft = true;
							facingRight = false;
							isTurningLeft = true;
							turningTimer = 0;
						}
						
						else if (facingLeft)
						{
							facingRight = true;
							facingLeft = false;
							isTurningRight = true;
							turningTimer = 0;
						}
						
						x2 = 1;
					}
					// collisionDetected is cleared even when x2 blocks the reversal, but only once
					// no turn is running.
					collisionDetected = false;
				}		
				
				
				// HURT
				if (!enemyHurt && !enemyDied)
				{
					// A shot starts the hurt state only when the enemy is not already hurt, so
					// further shots during the 1.2 seconds do not restart the timer or the color
					// cycle.
					if (enemyShotRight || enemyShotLeft)
					{
                        if (animate)
						    anim.SetBool("hurt", true);

						enemyHurt = true;
						spriteRenderer.color = hurtColor1;
					}
				}

				if (enemyHurt)
				{
					hurtTimer += cachedDeltaTime;
					
					if (hurtTimer < timeToHurt)		// 1.2f
					{
						// The color moves one step per frame: hurtColor1 to 2 to 3 and back to 1.
						// On the first hurt frame currentColor still holds the previous color, so
						// the cycle begins on the next frame.
						if (currentColor == hurtColor1)
							spriteRenderer.color = hurtColor2;
						else if (currentColor == hurtColor2)
							spriteRenderer.color = hurtColor3;
						else if (currentColor == hurtColor3)
							spriteRenderer.color = hurtColor1;
					}
					
					else
					{
                        if (animate)
						    anim.SetBool("hurt", false);
						hurtTimer = 0;
						spriteRenderer.color = defaultColor;
						enemyHurt = false;
					}
					
					// currentColor keeps this frame's color, because the cycle compares against it
					// on the next frame.
					currentColor = spriteRenderer.color;
				}
				
				
				// ROTATION UPON DEATH
				if (enemyShotRight || enemyShotLeft)
				{
					
					// Shot death. On the first dead frame gravity jumps to 20, the draw order
					// changes, the die animation starts and walking stops. After that,
					// enemyShotRight spins one way and drifts along local −x, and enemyShotLeft
					// the other way and +x; both facing branches give the same result.
					if (enemyDied)
					{
						
						if (movementEnabled)
						{
							rbody.gravityScale = gravityUponDeath;
							if (uponDeathFallBehindObjs)
								spriteRenderer.sortingOrder = -7;
							else
								spriteRenderer.sortingOrder = 18;
                            if (animate)
						        anim.SetBool("die", true);
							movementEnabled = false;
						}
						
						if (enemyShotRight)
						{
							
							if (facingRight)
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
							
							if (facingRight)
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
						
						// DESTROYED
						if (!destroyedByHero)
						{
							bodyColl.enabled = false;
							destroyedByHero = true;
                        }
					}
					
					// IF ENEMY SHOT, UPDATE FACING DIRECTION(S)

					if (enemyShotRight && facingLeft && !isTurningLeft && !enemyDied)
					{
						isTurningRight = true;
						turningTimer = 0;
						facingRight = true;
						facingLeft = false;
						enemyShotRight = false;
					}
					
					if (enemyShotLeft && facingRight && !isTurningRight && !enemyDied)
					{
						isTurningLeft = true;
						turningTimer = 0;
						facingLeft = true;
						facingRight = false;
						enemyShotLeft = false;
					}
					
					// ENEMY SHOT, BUT NO DIRECTIONAL CHANGE
					if (enemyShotRight && facingRight && !enemyDied)
						enemyShotRight = false;
						
					if (enemyShotLeft && facingLeft && !enemyDied)
						enemyShotLeft = false;

				}

				


				// STOMPINGS
				if (enemyStompedRight || enemyStompedLeft)
				{
					// DECREASE FORCE UPON DEATH
					if (!GM_HeroDied && forceFactor > 0)
					{
						
						// The hero is told to flash once per stomp. forceFactor then counts down,
						// so the bounce FixedUpdate gives the hero fades out.
						if (!heroFlashed)
						{
							heroControls.flashColors = true;
							heroFlashed = true;
							heroIsFlashing = true;
						}

						forceFactor -= forceChangeRate * cachedDeltaTime;
					}

				    // A stomp kills regardless of remaining health.
				    enemyDied = true;
				    
				    if (uponDeathFallBehindObjs)
						spriteRenderer.sortingOrder = -7;
					else
						spriteRenderer.sortingOrder = 18;

                    // First stomped frame: the body collider turns off, rotation is freed so
                    // FixedUpdate's angular velocity spins the body, the die animation starts and
                    // gravity becomes heavy.
                    if (!destroyedByHero)
                    {
                        bodyColl.enabled = false;
	                    rbody.fixedAngle = false;
                        if (animate)
						    anim.SetBool("die", true);
                        rbody.gravityScale = gravityUponDeath;
                        destroyedByHero = true;
				    }

					// MOVEMENT
					if (enemyStompedRight)
					{
						enemy.position = new Vector3 (enemy.position.x - movementRate * cachedDeltaTime, 
						                              enemy.position.y, enemy.position.z);
					}
					
					else
					{
						enemy.position = new Vector3 (enemy.position.x + movementRate * cachedDeltaTime, 
						                              enemy.position.y, enemy.position.z);
					}
				}
				

				// RAMMING

				if (ramEnabled)
				{
					
					// This block runs only while ramEnabled is true. A ram lasts timeToRam (1.75
					// seconds); after that the enemy eases back to walking speed, and clearing x
					// makes the next ram draw a new acceleration.
					if (ramTimer > timeToRam)
					{
						ramTheHero = false;
						slowBackDown = true;
						timeSinceStuck = 0;
						ramTimer = 0;
						x = 0;
					}

					
					if (ramTheHero && !GM_HeroDied)
					{					
						if (x == 0)
						{
							randomIncreaseFraction = UnityEngine.Random.Range(tenth,quarter);
							x = 1;
						}
						
						ramTimer += cachedDeltaTime;
						
						// Example: with walkingSpeed 3 and a fraction of 0.2, speed rises by 0.2 ×
						// 58 = 11.6 units per second each second, reaching the cap of 6 in about
						// 0.26 seconds.
						if (ramTimer < timeToRam && walkingSpeed < maxWalkingSpeed)
							walkingSpeed += randomIncreaseFraction * fullRate * cachedDeltaTime;
					}

					if (ramTheHero && GM_HeroDied)
					{
						ramTheHero = false;
						slowBackDown = true;
						timeSinceStuck = 0;
					}

				
					if (slowBackDown)
					{
						
						// Speed drops by 2 units per second each second. Once it is at or below
						// default, it is set exactly to default and x is cleared.
						if (walkingSpeed > defaultWalkingSpeed)
							walkingSpeed -= speedChangeRate * cachedDeltaTime;
						
						else if (walkingSpeed <= defaultWalkingSpeed)
						{
							walkingSpeed = defaultWalkingSpeed;
							slowBackDown = false;
							x = 0;
						}
						
						// Slowing back also cancels any ram still flagged.
						if (ramTheHero)
						{
							ramTheHero = false;
							timeSinceStuck = 0;
						}
					}

				}

				
				// RAM COLLISION TIMING
				if (rammingCollision)
					rammingCollisionTimer += cachedDeltaTime;
				
				
				// DEATH TIMEOUT
				if (enemyDied)
				{

					// timeSinceDeath is 0 only on the first dead frame, so both colliders are
					// disabled just once.
					if (timeSinceDeath == 0)
				{
						bodyColl.enabled = false;
						stompColl.enabled = false;
					}
					
					timeSinceDeath += cachedDeltaTime;
					
					// After 7 seconds dead, the enemy is deactivated.
					if (timeSinceDeath > timeToDie)
                    {
                        animate = false;					
						deactivated = true;
						gameObject.SetActive(false);
					}
					
					if (enemyStompedRight || enemyStompedLeft)
					{
						// For stomps, the hero's flashing stops once the bounce force is nearly
						// spent (below 0.25) or, after 0.75 seconds, once the hero is grounded.
						if (forceFactor < quarter || (timeSinceDeath > 0.75f && hero && heroControls.grounded))
						{
							if (hero && heroIsFlashing)
							{
								heroControls.stopFlashingColors = true;
								heroIsFlashing = false;
							}
							
							// DEATH
							if (!deactivated && timeSinceDeath > timeToDie)
                            {
                                animate = false;
							    deactivated = true;
							    gameObject.SetActive(false);
							}
						}
					}
				}
					
				
				// ENVELOP REWARDS
				if (destroyedByHero && rewardCounter < 1)
				{
						
					// rewardCounter makes the kill count and the 105-point score award happen once
					// per life; recycling resets it to 0.
					gameSetupControls.GM_EnemiesDetroyedCount 
						= gameSetupControls.GM_EnemiesDetroyedCount + 1;
					
					GameSetup.GM_HeroScore += enemyValue;
					rewardCounter++;
				}
				
				
				// RUN AWAY IF HERO DIES
				if (GM_HeroDied)
					slowBackDown = true;
				

			}
			
		}
	}

    /// <summary>
    /// Applies physics for flags that Update sets. While stomped, each step raises gravity scale
    /// and angular velocity and pushes the hero; while dead from a shot, each step raises gravity;
    /// during a launch, each step adds the launch force.
    /// </summary>
    private void FixedUpdate()
    {
        if (heroReadyToPlay == true)
        {
            if (!deactivated)
            {
                if (enemyStompedRight || enemyStompedLeft)
                {

					// Gravity scale grows by 0.1 per physics step on top of the 20 set at death,
					// so the body falls faster the longer it drops.
					rbody.gravityScale += gravityChangeRate;

                    // The hero is pushed in the direction OnTriggerEnter2D recorded from the
                    // hero's facing. For example, forceFactor 5 gives (375, 1300) on the first
                    // step.
                    if (!GM_HeroDied && heroRbody && forceFactor > 0)
					{
						if (forceRight)
							heroRbody.AddForce(new Vector2(forceFactor * horizForceBoost, 
														   forceFactor * vertForceBoost));

						else if (forceLeft)
							heroRbody.AddForce(new Vector2(-forceFactor * horizForceBoost,
														   forceFactor * vertForceBoost));
					}



					if (enemyStompedRight)
						rbody.angularVelocity += angularVelChangeRate;
					else
						rbody.angularVelocity -= angularVelChangeRate;
                }

                else if (enemyShotRight || enemyShotLeft)
                {
                    if (enemyDied)
                        rbody.gravityScale += gravityChangeRate;
                }
                

                // LAUNCHING
                if (isBeingLaunched)
                {

                    // Facing is set from launchLeft once per launch, so Update's scaling and rays
                    // match the launch direction.
                    if (!launchDirectionSet)
                    {
						
						if (launchLeft)
						{
							facingLeft = true;
							facingRight = false;
						}
						else
						{
							facingRight = true;
							facingLeft = false;
						}
						
						launchDirectionSet = true;
                    }

                    // The launch force is added every physics step until Update ends the launch,
                    // shrinking as Update lowers the values.
                    if (launchLeft)
						rbody.AddForce(new Vector2(-horizLaunchForce, vertLaunchForce));
					else
						rbody.AddForce(new Vector2(horizLaunchForce, vertLaunchForce));
                }
            }
        }
    }

    /// <summary>
    /// Expects at least two ints: [0] is subtracted from health, and [1] picks the side, where 1
    /// sets enemyShotLeft and any other value sets enemyShotRight. Hits are ignored while no camera
    /// sees the sprite or after deactivation. Health at or below 0 sets enemyDied, and Update plays
    /// out the death.
    /// </summary>
    public void ApplyDamage(int[] msgParameters)
    {

		if (spriteRenderer.isVisible && !deactivated)
        {

			if (msgParameters[1] == 1)
				enemyShotLeft = true;
			else
				enemyShotRight = true;

			health = health - msgParameters[0];

			if (health <= 0)
				enemyDied = true;
		}
	}

	/// <summary>
	/// Contact with a hero-tagged collider while the hero is alive counts as a stomp. It records
	/// the hero's facing for the bounce force, stops walking, plays the sound and sets the stomp
	/// flag matching the enemy's own facing.
	/// </summary>
	void OnTriggerEnter2D(Collider2D otherCollider)
	{

		if (heroReadyToPlay == true)
		{
			if (gameObject.activeSelf && !deactivated && otherCollider.CompareTag("hero") 
				&& !heroControls.heroDied)
			{
	            
                if (hero)
					if (heroControls.facingRight)
					{
						forceRight = true;
						forceLeft = false;
					}
					else
					{
						forceLeft = true;
						forceRight = false;
					}
				        
				stompedTriggered = true;
				movementEnabled = false;

                enemyStompedSound.Play();				

				
				if (facingRight)
				{
					positionOfDeath = enemy.position;
					enemyStompedRight = true;
				}
				else
				{
					positionOfDeath = enemy.position;
					enemyStompedLeft = true;
				}
			}
		}
	}

	void OnCollisionEnter2D(Collision2D coll)
	{

		if (heroReadyToPlay == true)
		{
			if (gameObject.activeSelf && !deactivated)
            {
                collObj = coll.gameObject;

                // A launched enemy that hits anything not tagged enemy ends its launch through
                // launchedIntoBarrier.
                if (isBeingLaunched && !collObj.CompareTag("enemy"))
					launchedIntoBarrier = true;

				// Hero contact before any stomp reverses the enemy through collisionDetected. Once
				// per instance, it also sends damage (30) to the hero's ApplyDamage.
				if (!stompedTriggered && collObj.CompareTag("hero"))
				{
					if (ramTheHero)
						rammingCollision = true;

					collisionDetected = true;

					if (collisionDetected && x3 < 1)
					{
						collObj.SendMessage("ApplyDamage", damage);
						x3++;
					}
				}
			}
		}
	}
}
