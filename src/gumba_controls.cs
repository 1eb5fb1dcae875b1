/*
 * Drives a ground-walking enemy in a 2D Unity scene: it waits until the hero is ready, switches on
 * when a camera first sees it, then each frame casts rays for ground, walls and the hero, walks,
 * turns, speeds up to ram, fires pooled projectiles and reacts to being shot or stomped. Update
 * holds nearly all of this as one long pass over shared boolean flags, and FixedUpdate only
 * applies the physics forces those flags request. ApplyDamage, OnTriggerEnter2D and
 * OnCollisionEnter2D only raise flags such as enemyShotRight, enemyStompedLeft or
 * collisionDetected, and Update acts on them on later frames. Start must run first, because it
 * caches the hero, the "_GM" setup object, the projectile pool and the audio sources found by
 * name.
 */
using UnityEngine;

[System.Serializable]
public class gumba_controls : MonoBehaviour
{
	/// <summary>
	/// When true, Start reads phm_group_controls from the parent object and OnBecameVisible raises
	/// that group's activateGroup flag once.
	/// </summary>
	public bool isGroupLeader;
	/// <summary>
	/// Latches after the leader has raised the group's activateGroup flag, so later visibility
	/// events do not raise it again.
	/// </summary>
	[HideInInspector] public bool enemyGroupActivated;
	[HideInInspector] public phm_group_controls groupControls;
	/// <summary>
	/// Starts at 0.02 and is replaced by Time.deltaTime at the top of every activated Update; every
	/// per-second rate in Update is multiplied by it.
	/// </summary>
	[HideInInspector] public float cachedDeltaTime;
    [HideInInspector] public SpriteRenderer spriteRenderer;
	[HideInInspector] public Animator anim;

	// Game Manager //
	[HideInInspector] public float GM_TimeSinceLevelLoad;
	/// <summary>
	/// Pool object found by name in Start; its phm_bullet_pooling_controls hands out projectile
	/// clones through GetNextClone.
	/// </summary>
	[HideInInspector] public GameObject projectilePool;
	[HideInInspector] public phm_bullet_pooling_controls projectilePoolingControls;

    // Game Setup script
	[HideInInspector] public GameObject hero;
    [HideInInspector] public Transform heroTransform;
    [HideInInspector] public Rigidbody2D heroRbody;
	[HideInInspector] public hero_lucas_scr heroControls;
	[HideInInspector] public GameObject _GM;
	[HideInInspector] public GameSetup gameSetupControls;
	/// <summary>
	/// Local copy of GameSetup.GM_HeroDied, refreshed every updateInterval, every frame while
	/// destroyedHero is true, and every frame while stomped.
	/// </summary>
	[HideInInspector] public bool GM_HeroDied;
	/// <summary>
	/// Set by OnCollisionEnter2D after this enemy sends damage to the hero; from then on Update
	/// copies GM_HeroDied every frame instead of every half second.
	/// </summary>
	[HideInInspector] public bool destroyedHero;
	/// <summary>
	/// Set when the enemy dies from shots or is stomped; it gates the one-time score reward.
	/// </summary>
	[HideInInspector] public bool destroyedByHero;
	/// <summary>
	/// The score is added only while this is below 1, so each enemy pays out once.
	/// </summary>
	[HideInInspector] public int rewardCounter;
	/// <summary>
	/// Points added to the static GameSetup.GM_HeroScore when destroyedByHero is first seen.
	/// </summary>
	[HideInInspector] public int enemyValue;

	/**********************/
	/** Enemy Components **/
	/**********************/
	[HideInInspector] private Collider2D[] colls = new Collider2D[3];
	/// <summary>
	/// Start takes the three colliders in the order GetComponentsInChildren returns them: index 0
	/// as the body circle, 1 as the stomp circle, 2 as the base box; a different child order makes
	/// the "as" casts yield null.
	/// </summary>
	[HideInInspector] public CircleCollider2D bodyColl;
	[HideInInspector] public CircleCollider2D stompColl;
	[HideInInspector] public BoxCollider2D baseColl;
	[HideInInspector] public Transform enemy;
	[HideInInspector] public Rigidbody2D rbody;
	[HideInInspector] public float defaultMass;
	[HideInInspector] public float defaultGravityScale;
	/// <summary>
	/// Multiplied by rateOfRotation and delta time: (0,0,10) * 90 gives 900 degrees per second
	/// about z, or 18 degrees in a 0.02 s frame, while a shot enemy spins after death.
	/// </summary>
	[HideInInspector] public Vector3 defaultRotation;
	[HideInInspector] public float rateOfRotation;
	/// <summary>
	/// Counts up to updateInterval (0.5 s); each time it wraps, Update refreshes level time and
	/// GM_HeroDied and checks for a fall past pointOfOblivion.
	/// </summary>
	[HideInInspector] public float fractionalUpdateTimer;
	[HideInInspector] public float updateInterval;

	/*******************/
	/** mPositionData **/
	/*******************/
	[HideInInspector] public float movementSpeed;
	/// <summary>
	/// Baseline walking speed; the ram ramp starts only when movementSpeed equals this exactly,
	/// which is why the slow-down snaps back to it.
	/// </summary>
	[HideInInspector] public float defaultMovementSpeed;
	/// <summary>
	/// Ceiling for the ram ramp; the check comes before the add, so the speed can end one step
	/// above 4.7.
	/// </summary>
	[HideInInspector] public float maxWalkingSpeed;
	/// <summary>
	/// Units per second taken off movementSpeed while slowBackDown is set.
	/// </summary>
	[HideInInspector] public float speedReductionRate;
	/// <summary>
	/// Per-second decay of forceFactor and increasedForceFactor after a stomp, which shortens the
	/// hero's bounce.
	/// </summary>
	[HideInInspector] public float forceDecreaseRate;
	[HideInInspector] public Vector3 defaultWalkLeft;
	/// <summary>
	/// Quarter-length step vectors used when no ground lies ahead: 0.25 * 2.8 gives 0.7 units per
	/// second at default speed.
	/// </summary>
	[HideInInspector] public Vector3 slowWalkLeft;
	[HideInInspector] public Vector3 defaultWalkRight;
	[HideInInspector] public Vector3 slowWalkRight;
	/// <summary>
	/// Gates the whole ram block in Update and the stuck response; ramTemporarilyEnabled can force
	/// it back on for a 10 second window.
	/// </summary>
	[HideInInspector] public bool ramEnabled;
	/// <summary>
	/// True while the enemy charges; it speeds up the walk and lets FixedUpdate push the body when
	/// a ram-force flag is set.
	/// </summary>
	[HideInInspector] public bool ram;
	/// <summary>
	/// Force added to the rigidbody every physics step during a stuck-triggered ram, forward with a
	/// small upward part.
	/// </summary>
	[HideInInspector] public Vector2 ramForceRight;
	[HideInInspector] public Vector2 ramForceLeft;
	[HideInInspector] public float ramTimer;
	/// <summary>
	/// A ram ends once ramTimer passes 1.75 s, even if the hero was never reached.
	/// </summary>
	[HideInInspector] public float timeToRam;
	[HideInInspector] public bool rammingCollision;
    /// <summary>
    /// Stuck detection works in 1.25 s windows: x position and facing are recorded when a window
    /// opens and again once past its halfway point.
    /// </summary>
    [HideInInspector] public float stuckTimer;
    [HideInInspector] public float timeSinceStuck;
    [HideInInspector] public bool enemyStuck;
    /// <summary>
    /// Start values differ and movementDifference starts at 10, so the enemy is not treated as
    /// stuck before the first real measurement.
    /// </summary>
    [HideInInspector] public float posXCache1;
    [HideInInspector] public float posXCache2;
    /// <summary>
    /// Direction codes: 1 for facing left, 2 for facing right; a distance is only measured when
    /// both samples share the same code.
    /// </summary>
    [HideInInspector] public int directionCache1;
    [HideInInspector] public int directionCache2;
    [HideInInspector] public float timeInterval;
    [HideInInspector] public float movementDifference;
    /// <summary>
    /// Less than 0.2 units of travel between the two samples marks the enemy as stuck.
    /// </summary>
    [HideInInspector] public float movementMinumum;
	/// <summary>
	/// While set, ramEnabled is held true until tempRamTimer reaches 10 s, then both are cleared.
	/// </summary>
	[HideInInspector] public bool ramTemporarilyEnabled;
	[HideInInspector] public float tempRamTimer;
	/// <summary>
	/// Re-rolled between 5.5 and 9.5 at the start of each ram, so charges accelerate at different
	/// rates.
	/// </summary>
	[HideInInspector] public float randomIncreaseFactor;
	/// <summary>
	/// While set, movementSpeed falls back toward the default and any active ram is cancelled.
	/// </summary>
	[HideInInspector] public bool slowBackDown;
	/// <summary>
	/// Result of the short ground ray each frame; losing it slows the walk and turns the enemy
	/// around.
	/// </summary>
	[HideInInspector] public bool groundDetected;
	/// <summary>
	/// The turn branches always set one of the two facing flags and clear the other; the enemy
	/// starts facing left.
	/// </summary>
	[HideInInspector] public bool facingRight;
	[HideInInspector] public bool facingLeft;

	/******************/
	/** mLifeControls **/
	/******************/
	[HideInInspector] public int damage;
	/// <summary>
	/// Reduced by ApplyDamage; at zero or below the enemy dies.
	/// </summary>
	[HideInInspector] public int health;
	/// <summary>
	/// Seconds since enemyDied became true; shot deaths disable the object after 2 s, stomps after
	/// 2.5 s.
	/// </summary>
	[HideInInspector] public float timeSinceDeath;
	/// <summary>
	/// Chooses the sprite sorting order used while a shot enemy falls: -7 behind, 10 in front;
	/// behind wins if both are set.
	/// </summary>
	public bool uponDeathFallBehindObjs;
	public bool uponDeathFallInFrontOfObjs;
	[HideInInspector] public float startingYPos;
	/// <summary>
	/// The enemy is disabled once it drops 25 units below its starting height, checked every
	/// updateInterval.
	/// </summary>
	[HideInInspector] public float pointOfOblivion;
	[HideInInspector] public bool enemyDied;

	/**********************/
	/** mFiringAbilities **/
	/**********************/
	[HideInInspector] public bool enemyFireEnabled;
	/// <summary>
	/// One-time latch: fire is enabled the first frame the enemy is grounded, not turning and the
	/// level is over 2 s old; death or a stomp later clears enemyFireEnabled and the latch keeps it
	/// off.
	/// </summary>
	[HideInInspector] public bool enemyFireActivated;

	/******************************/
	/** mHitsAndCollisionControls **/
	/******************************/
	[HideInInspector] public float tenth;
	/// <summary>
	/// Thresholds and offsets: half is the hit-fraction limit for the ram trigger, one the x offset
	/// of the right hero ray, tenth the ground-ray fraction limit.
	/// </summary>
	[HideInInspector] public float half;
	[HideInInspector] public float one;

	/***********/
	/** Rays **/
	/**********/
	// ground detection short ray //
	[HideInInspector] public Vector3 shortRayOrigin;
	[HideInInspector] public float shortRayDistance;
	[HideInInspector] public RaycastHit2D shortRayHit;
	/// <summary>
	/// The ground ray starts 0.8 below and 0.8 ahead of the centre; the left hero ray also uses
	/// this as its x offset.
	/// </summary>
	[HideInInspector] public float shortRayOriginOffset;
	[HideInInspector] public Collider2D shortRayCollHit;
	/// <summary>
	/// Diagonal ray directions, two across and one down, so the ground ray looks down and ahead of
	/// the feet.
	/// </summary>
	[HideInInspector] public Vector2 rightGroundCheck;
	[HideInInspector] public Vector2 leftGroundCheck;

	// wall detection //
	[HideInInspector] public Vector3 rightSideCheck;
	[HideInInspector] public Vector3 leftSideCheck;
	[HideInInspector] public Vector3 rayTravelingLeftOrigin;
	[HideInInspector] public float rayTravelingLeftDistance;
	[HideInInspector] public RaycastHit2D rayTravelingLeftHit;
	[HideInInspector] public Vector3 rayTravelingRightOrigin;
	[HideInInspector] public float rayTravelingRightDistance;
	[HideInInspector] public RaycastHit2D rayTravelingRightHit;
	/// <summary>
	/// Wall rays start 0.6 to the side and 0.2 below the centre and reach 0.1 units.
	/// </summary>
	[HideInInspector] public float wallDetectXOriginOffset;
	[HideInInspector] public float wallDetectYOriginOffset;

	// hero detection medium ray //
	[HideInInspector] public Vector3 mediumRayTravelingRightOrigin;
	[HideInInspector] public RaycastHit2D mediumRayTravelingRightHit;
	[HideInInspector] public Vector3 mediumRayTravelingLeftOrigin;
	[HideInInspector] public RaycastHit2D mediumRayTravelingLeftHit;
	/// <summary>
	/// With a 4 unit ray, a hit fraction below 0.5 means the hero is within 2 units of the ray
	/// origin, which starts the ram.
	/// </summary>
	[HideInInspector] public float mediumRayDistance;
	[HideInInspector] public Collider2D medRayCollHit;
	/// <summary>
	/// True when the first collider ahead on the hero ray is tagged "enemy"; it keeps
	/// projectileStatus from moving from 1 to 2.
	/// </summary>
	[HideInInspector] public bool holdFire;
	
	/******************/
	/** mTurnControls **/
	/******************/
	[HideInInspector] public bool wallDetectedRight;
	[HideInInspector] public bool wallDetectedLeft;
	[HideInInspector] public bool isTurningRight;
	[HideInInspector] public bool isTurningLeft;
	/// <summary>
	/// A turn flag stays set for just over 0.2 s; while either is set, most other turns, firing and
	/// fire readiness are held back.
	/// </summary>
	[HideInInspector] public float maxTurningTime;
	[HideInInspector] public float turningTimer;
	/// <summary>
	/// True once the last three shots all went the same way; the reload then waits for the enemy to
	/// face the other side.
	/// </summary>
	[HideInInspector] public bool clonesFiredInSameDir;
	
	/***********************/
	/** mCollisionControls **/
	/***********************/
	[HideInInspector] public bool movementEnabled;
	/// <summary>
	/// Raised by OnCollisionEnter2D on hero contact and cleared by Update the same frame it is
	/// handled.
	/// </summary>
	[HideInInspector] public bool collisionDetected;
	/// <summary>
	/// Set by the stomp trigger; afterwards hero collisions no longer deal damage.
	/// </summary>
	[HideInInspector] public bool stompedTriggered;
	[HideInInspector] public bool enemyStompedRight;
	[HideInInspector] public bool enemyStompedLeft;
	/// <summary>
	/// Multipliers for the bounce pushed onto the hero after a stomp, both decaying at
	/// forceDecreaseRate; the vertical one starts larger.
	/// </summary>
	[HideInInspector] public float forceFactor;
	[HideInInspector] public float increasedForceFactor;
	[HideInInspector] public float horizontalForceRate;
	[HideInInspector] public float verticalForceRate;
	[HideInInspector] public float reductionRate;
	/// <summary>
	/// heroFlashed makes sure flashColors is sent to the hero only once; heroIsFlashing is cleared
	/// when stopFlashingColors is sent.
	/// </summary>
	[HideInInspector] public bool heroIsFlashing;
	[HideInInspector] public bool heroFlashed;
	/// <summary>
	/// Horizontal sign of the stomp bounce, taken from the hero's facing at the moment of the
	/// stomp.
	/// </summary>
	[HideInInspector] public bool forceRight;
	[HideInInspector] public bool forceLeft;
	/// <summary>
	/// Position captured at the stomp; Update pins the enemy there every frame afterwards.
	/// </summary>
	[HideInInspector] public Vector3 positionOfDeath;
	/// <summary>
	/// Requested by the stuck response; FixedUpdate pushes with the matching ram force while ram
	/// holds, then clears the flag.
	/// </summary>
	[HideInInspector] public bool addRamForceRight;
	[HideInInspector] public bool addRamForceLeft;

	/**************************/
	/** mFiringAbilityRelated **/
	/**************************/
	[HideInInspector] public bool enemyShotRight;
	/// <summary>
	/// ApplyDamage sets enemyShotLeft when its second value is 1 and enemyShotRight otherwise;
	/// Update turns the enemy, flashes it, or spins it away if dead.
	/// </summary>
	[HideInInspector] public bool enemyShotLeft;
	[HideInInspector] public GameObject projectileClone;
	[HideInInspector] public bullet_num01_scr projectileControls;
	/// <summary>
	/// Firing state: 1 idle, 2 cleared to fire (no hurt, grounded, fire enabled, no holdFire, not
	/// turning), 3 shot taken on the right branch, 4 on the left branch; after the reload it
	/// returns to 1.
	/// </summary>
	[HideInInspector] public int projectileStatus;
	[HideInInspector] public bool isFiringRight;
	[HideInInspector] public bool isFiringLeft;
	/// <summary>
	/// A shot holds the facing and firing pose for 0.5 s and the next shot waits for the 2 s
	/// reload.
	/// </summary>
	[HideInInspector] public float projectileReloadTime;
	[HideInInspector] public float projectileTimer;
	[HideInInspector] public float timeToFire;
	[HideInInspector] public string originName;
	/// <summary>
	/// Spawn points are rebuilt from the current position every frame a shot is pending or active.
	/// </summary>
	[HideInInspector] public Vector3 projectileOrigin_right;
	[HideInInspector] public Vector3 projectileOrigin_left;
	[HideInInspector] public float projOriginRightXOffset;
	[HideInInspector] public float projOriginRightYOffset;
	[HideInInspector] public float projOriginLeftXOffset;
	[HideInInspector] public float projOriginLeftYOffset;
	/// <summary>
	/// Three-slot ring of recent shot directions: 2 right, 1 left, 0 not yet used.
	/// </summary>
	[HideInInspector] private int[] directionOfLastFewClones = new int[3];
	/// <summary>
	/// Starts at 2 so the first shot wraps to slot 0.
	/// </summary>
	[HideInInspector] public int directionIndex;
	[HideInInspector] public int cloneOneDirection;
	[HideInInspector] public int cloneTwoDirection;
	[HideInInspector] public int cloneThreeDirection;

	/******************/
	/** mMiscCounters **/
	/******************/
	[HideInInspector] public int x;
    [HideInInspector] public int x2;
    [HideInInspector] public int x3;
    [HideInInspector] public int y;

	/******************/
	/** mStateControls **/
	/******************/
	[HideInInspector] public bool animate;
	/// <summary>
	/// Set by OnBecameVisible and never cleared here; Update does nothing beyond the hero checks
	/// until it is true.
	/// </summary>
	[HideInInspector] public bool activated;
	/// <summary>
	/// Set when the enemy is disabled for leaving the screen behind the hero; it also stops
	/// FixedUpdate.
	/// </summary>
	[HideInInspector] public bool deactivated;
	/// <summary>
	/// When true, going off screen never disables this enemy.
	/// </summary>
	public bool keepAliveOffScreen;
	[HideInInspector] public bool enemyHurt;
	/// <summary>
	/// Latches once the hero is ready or GameSetup reports a hero death; it also enables the
	/// animator.
	/// </summary>
	[HideInInspector] public bool heroReadyToPlay;
	/// <summary>
	/// Mirror the animator walk bools so SetBool runs only when the walk direction changes.
	/// </summary>
	[HideInInspector] public bool isWalkingRight;
	[HideInInspector] public bool isWalkingLeft;

	/***********************/
	/** mColorManipulation **/
	/***********************/
	[HideInInspector] public float hurtTimer;
	/// <summary>
	/// Length of the hurt colour flashing after a hit, 1.75 s.
	/// </summary>
	[HideInInspector] public float timeToHurt;
	[HideInInspector] public Color defaultColor;
	[HideInInspector] public Color hurtColor1;
	[HideInInspector] public Color hurtColor2;
	[HideInInspector] public Color hurtColor3;
	/// <summary>
	/// Colour applied on the previous hurt frame, used to choose the next colour in the cycle.
	/// </summary>
	[HideInInspector] public Color currentColor;
	
	/**********************/
    /** mMsgParmsCounters **/
    /**********************/
    [HideInInspector] private int[] msgParameters = new int[2];

    /*******************/
	/** mSoundControls **/
	/*******************/
	[HideInInspector] public AudioSource phmFireProj;
	/// <summary>
	/// Found by name in Start; played once per stomp.
	/// </summary>
	[HideInInspector] public AudioSource enemySquished;

	/// <summary>
	/// Caches scene references and sets every tuning value; objects named "_GM", "phm_bullet_pool",
	/// "phm_fire_proj" and "enemy_squished" are looked up and their components read directly. If
	/// "hero_lucas" is missing or inactive, the hero transform, rigidbody and controls stay unset.
	/// </summary>
	public void Start()
	{
		if(isGroupLeader)
			groupControls = (phm_group_controls)transform.parent.GetComponent(typeof(phm_group_controls));

		// Placeholder step used until activation, when Update starts copying Time.deltaTime.
		cachedDeltaTime = 0.02f;
		spriteRenderer = renderer as SpriteRenderer;
		anim = (Animator)GetComponent(typeof(Animator));
		
		// The animator stays off until Update sees the hero ready.
		anim.enabled = false;
		
		// Hero components are read only when the object is active in the hierarchy.
		if(GameObject.Find("hero_lucas")) {
			
			hero = GameObject.Find("hero_lucas");
			
			if(hero.activeInHierarchy)
			{
				heroTransform = (Transform)hero.GetComponent(typeof(Transform));
				heroRbody = (Rigidbody2D)hero.GetComponent(typeof(Rigidbody2D));
				heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
			}
		}

		_GM = GameObject.Find("_GM");
        gameSetupControls = (GameSetup)_GM.GetComponent(typeof(GameSetup));

		projectilePool = GameObject.Find("phm_bullet_pool");
		projectilePoolingControls = (phm_bullet_pooling_controls)projectilePool.GetComponent(typeof(phm_bullet_pooling_controls));

		GM_TimeSinceLevelLoad = 0;
		
		// The array from GetComponentsInChildren replaces the three-slot array created at
		// declaration.
		colls = GetComponentsInChildren<Collider2D>();
		bodyColl = colls[0] as CircleCollider2D;
		stompColl = colls[1] as CircleCollider2D;
		baseColl = colls[2] as BoxCollider2D;

		enemy = (Transform)GetComponent(typeof(Transform));
		rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		
		defaultRotation = new Vector3(0, 0, 10);
		rateOfRotation = 90.0f;
		
		fractionalUpdateTimer = 0;
		updateInterval = 0.5f;
		rewardCounter = 0;
		enemyValue = 140;

		/***********/
		/** Setup **/
		/***********/
		movementSpeed = 2.8f;
        // Copied so the ram ramp and slow-down can return to this exact value.
        defaultMovementSpeed = movementSpeed;
		maxWalkingSpeed = 4.7f;

        speedReductionRate = 6.5f;
        forceDecreaseRate = 13.5f;

		defaultWalkLeft = new Vector3(-1.0f, 0.0f, 0.0f);
		slowWalkLeft = new Vector3(-0.25f, 0.0f, 0.0f);
		defaultWalkRight = new Vector3(1.0f, 0.0f, 0.0f);
		slowWalkRight = new Vector3(0.25f, 0.0f, 0.0f);

		ramForceRight = new Vector2(1.0f, 0.5f);
		ramForceLeft = new Vector2(-1.0f, 0.5f);

		ramEnabled = true;
		ramTimer = 0;
		timeToRam = 1.75f;
		
		stuckTimer = 0;
        timeSinceStuck = 0;
        posXCache1 = 100;
        posXCache2 = 500;
        directionCache1 = 2;
        directionCache2 = 1;
        timeInterval = 1.25f;
        movementDifference = 10.0f;
        movementMinumum = 0.2f;
		tempRamTimer = 0;
		// Only a starting value; each ram draws a new factor.
		randomIncreaseFactor = 7.5f;
		
		// Ground is assumed under the enemy until the first ground ray runs.
		groundDetected = true;
		facingLeft = true;
		
		damage = 30;
		health = 20;
		
		timeSinceDeath = 0;
		enemyDied = false;
		
		/**********************/
		/** rays and distance */
		/**********************/
		tenth = 0.1f;
		half = 0.5f;
		one = 1.0f;
		
		shortRayDistance = 0;
		shortRayOriginOffset = 0.8f;
		
		rightGroundCheck = new Vector2(2, -1);
		leftGroundCheck = new Vector2(-2, -1);
        

		rightSideCheck = new Vector3(1, 0, 0);
		leftSideCheck = new Vector3(-1, 0, 0);
		
		rayTravelingLeftDistance = 0.1f;
		rayTravelingRightDistance = 0.1f;
		wallDetectXOriginOffset = 0.6f;
		wallDetectYOriginOffset = 0.2f;
		
		// The hero-ray origins are rebuilt from the position every frame; these values only matter
		// before the first activated frame.
		mediumRayTravelingRightOrigin = enemy.position;
		mediumRayTravelingLeftOrigin = enemy.position;
		mediumRayDistance = 4.0f;

		maxTurningTime = 0.2f;
		movementEnabled = true;
		
		forceFactor = 5.0f;
		increasedForceFactor = 6.5f;
		// Scaled by forceFactor or increasedForceFactor and reductionRate each physics step; at
		// start the push is (3550 * 5 * 0.02, 9990 * 6.5 * 0.02) = (355, 1298.7).
		horizontalForceRate = 3550;
		verticalForceRate = 9990;
		reductionRate = 0.02f;
		
		// The enemy starts in the idle firing state and waits for the conditions that move it to
		// 2.
		projectileStatus = 1;
		projectileReloadTime = 2.0f;
		projectileTimer = 0;
		timeToFire = 0.5f;
		originName = gameObject.name;

        projectileOrigin_right = enemy.position;
		projectileOrigin_left = enemy.position;
		projOriginRightXOffset = 0.6f;
		projOriginRightYOffset = 0.02f;
		projOriginLeftXOffset = 0.7f;
		projOriginLeftYOffset = 0.04f;

		// With index 2, the first shot advances to slot 0.
		directionIndex = 2;
		cloneOneDirection = 0;
		cloneTwoDirection = 0;
		cloneThreeDirection = 0;
		
		/**************************/
		/** startingPos and colors */
		/***************************/
		defaultColor = spriteRenderer.color;
		hurtColor1 = (Color)new Vector4(0.30f, 0.85f, 0.75f, 1.0f);		// backAlley teal/strong
		hurtColor2 = (Color)new Vector4(0.15f, 0.45f, 0.45f, 1.0f);		// backAlley teal/light
		hurtColor3 = (Color)new Vector4(0.50f, 0.15f, 0.15f, 0.50f);	// backAlley gray-red/forced gray

		hurtTimer = 0;
		timeToHurt = 1.75f;
		
		startingYPos = enemy.position.y;
        // For example, a start at y = 3 gives a point of oblivion at y = -22.
        pointOfOblivion = startingYPos - 25.0f;

		phmFireProj = (AudioSource)GameObject.Find("phm_fire_proj").GetComponent(typeof(AudioSource));
		enemySquished = (AudioSource)GameObject.Find("enemy_squished").GetComponent(typeof(AudioSource));
	}
	
	/// <summary>
	/// Runs in a fixed order each frame: hero readiness, timers, rays, walking, turning, hurt and
	/// death handling, stomp handling, ramming, rewards, firing, then stuck detection; later
	/// sections read flags set earlier in the same frame.
	/// </summary>
	public void Update()
	{
		/******************/
		/*** HERO SETUP ***/
		/******************/
		if(!heroReadyToPlay && gameSetupControls.GM_HeroDied == true)
		{
			// Either a hero death reported by GameSetup or the hero's readyToPlay flag starts the
			// enemy; both paths latch heroReadyToPlay so this runs once.
			anim.enabled = true;
			heroReadyToPlay = true;
		}

		else
		{
			if(!heroReadyToPlay && heroControls.readyToPlay == true)
			{
				anim.enabled = true;
				heroReadyToPlay = true;
			}
		}

		// start of heroReadyToPlay //
		if(heroReadyToPlay == true) { 

			// animate follows anim.enabled every frame, though later sections can clear it before
			// disabling the object.
			if (anim.enabled == true)
				animate = true;
			
			else
				animate = false;

		/**************/
		/** ACTIVATE **/
		/**************/
		if (activated == true) {
			
			// The real frame time replaces the placeholder once the enemy is active.
			cachedDeltaTime = Time.deltaTime;
			
			/***************************/
			/** fractionalUpdateTimer **/
			/***************************/
			if(destroyedHero == true)
				GM_HeroDied = gameSetupControls.GM_HeroDied;
			
			// Every 0.5 s the timer wraps and the slower refresh below runs.
			if (fractionalUpdateTimer < updateInterval)
				fractionalUpdateTimer += cachedDeltaTime;

			else
			{
				fractionalUpdateTimer = 0;
				GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
				GM_HeroDied = gameSetupControls.GM_HeroDied;

				// An empty branch for "still above"; only falling below pointOfOblivion disables
				// the object.
				if(enemy.position.y >= pointOfOblivion)
				{ }
				else
				{
					animate = false;
					gameObject.SetActive(false);
				}
			}

			/***************/
			/** FireReady **/
			/***************/
			if (enemyFireActivated==false && enemyDied==false && groundDetected==true && isTurningLeft==false && isTurningRight==false && GM_TimeSinceLevelLoad > 2.0f)
			{
				// Runs at most once because enemyFireActivated stays true afterwards.
				enemyFireEnabled = true;
				enemyFireActivated = true;
			}
			
			/*******************/
			/** GroundDetect **/
			/*******************/
			shortRayOrigin = enemy.position;
			// The ground ray starts below and ahead of the enemy in the facing direction, so it
			// finds a ledge before the body reaches it.
			shortRayOrigin.y = shortRayOrigin.y - shortRayOriginOffset;
			
			if (facingRight == true) {
				shortRayOrigin.x = shortRayOrigin.x + shortRayOriginOffset;
				shortRayHit = Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
			}
			
			else
			{
				shortRayOrigin.x = shortRayOrigin.x - shortRayOriginOffset;
				shortRayHit = Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
			}
			
			// Ground counts only when the ray hits something within its first tenth.
			if (shortRayHit.collider && shortRayHit.fraction < tenth)
				groundDetected = true;
			
			else
				groundDetected = false;

			// The same field is reused to hold whatever the wall ray hits.
			shortRayCollHit = null;

			if (facingRight == true) {
				rayTravelingRightOrigin = enemy.position;
				rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + wallDetectXOriginOffset;
				rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - wallDetectYOriginOffset;
				
				rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);
				
				// The collider is converted to bool by Unity's object test, true when the ray hit
				// something.
				if (rayTravelingRightHit.collider == true)
				{
					shortRayCollHit = rayTravelingRightHit.collider;

					// Reaching the hero with the wall ray ends a ram: it starts the slow-down,
					// resets the ram timer and returns collision detection to discrete.
					if(ram == true && shortRayCollHit.CompareTag("hero"))
					{
						ram = false;
						slowBackDown = true;
						ramTimer = 0;
						x = 0;

						if(rbody.collisionDetectionMode == CollisionDetectionMode2D.Continuous)
							rbody.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					}

					// Once the hero is dead, a hero-tagged hit also counts as a wall so the enemy
					// turns away; while the hero lives only non-hero, non-projectile, non-trigger
					// hits turn it.
					if(GM_HeroDied == true && shortRayCollHit.CompareTag("projectile") == false && shortRayCollHit.CompareTag("trigger") == false) {
						
						// No reversal while the opposite turn is still running, which keeps the
						// enemy from flipping back and forth in one turn window.
						if (isTurningRight == false) {
							wallDetectedRight = true;
							wallDetectedLeft = false;
							facingLeft = true;
							facingRight = false;
							
							isTurningLeft = true;
							turningTimer = 0;
						}
					}
					
					else if(shortRayCollHit.CompareTag("hero") == false && shortRayCollHit.CompareTag("projectile") == false && shortRayCollHit.CompareTag("trigger") == false && isTurningRight == false) {

						wallDetectedRight = true;
						wallDetectedLeft = false;
						facingLeft = true;
						facingRight = false;
						
						isTurningLeft = true;
						turningTimer = 0;
					}
				}
				
				else
					wallDetectedRight = false;
			}
			
			else if (facingLeft == true) {
				// Mirror of the right-side wall check: a wall on the left makes the enemy face and
				// turn right.
				rayTravelingLeftOrigin = enemy.position;
				rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - wallDetectXOriginOffset;
				rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - wallDetectYOriginOffset;
				
				rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance);
				
				if (rayTravelingLeftHit.collider == true)
				{
					shortRayCollHit = rayTravelingLeftHit.collider;

					if(ram == true && shortRayCollHit.CompareTag("hero") == true)
					{
						ram = false;
						slowBackDown = true;
						ramTimer = 0;
						x = 0;

						if(rbody.collisionDetectionMode == CollisionDetectionMode2D.Continuous)
							rbody.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					}

					// GM_HeroDied is the local copy refreshed earlier in this frame or at the last
					// half-second refresh.
					if(GM_HeroDied && shortRayCollHit.CompareTag("projectile") == false && shortRayCollHit.CompareTag("trigger") == false)
                    { 
						if (isTurningLeft == false) {
							wallDetectedLeft = true;
							wallDetectedRight = false;
							facingRight = true;
							facingLeft = false;
							
							isTurningRight = true;
							turningTimer = 0;
						}
					}
					
					else if(shortRayCollHit.CompareTag("hero") == false && shortRayCollHit.CompareTag("projectile") == false && shortRayCollHit.CompareTag("trigger") == false && isTurningLeft == false) {

						wallDetectedLeft = true;
						wallDetectedRight = false;
						facingRight = true;
						facingLeft = false;
						
						isTurningRight = true;
						turningTimer = 0;
					}
				}
				
				else
					wallDetectedLeft = false;
			}

			/********************/
			/** HERO DETECTION **/
			/********************/
			medRayCollHit = null;
			
			// The hero ray starts one unit ahead of the centre and reaches 4 units in the facing
			// direction; only the first collider hit is inspected.
			if (facingRight == true) {
				mediumRayTravelingRightOrigin = enemy.position;
				mediumRayTravelingRightOrigin.x = mediumRayTravelingRightOrigin.x + one;
				mediumRayTravelingRightHit = Physics2D.Raycast(mediumRayTravelingRightOrigin, rightSideCheck, mediumRayDistance);
				
				if (mediumRayTravelingRightHit.collider)
					medRayCollHit = mediumRayTravelingRightHit.collider;
				
				// Another enemy first in line holds fire so it is not shot by this one.
				if (medRayCollHit && medRayCollHit.CompareTag("enemy"))
					holdFire = true;
				
				else
					holdFire = false;
				
				// A ram starts only when none is running, no slow-down is pending, the hero is
				// alive, the enemy is not turning away, and the hero is the first hit within half
				// the ray.
				if (ram == false && slowBackDown == false && GM_HeroDied == false && isTurningLeft == false && medRayCollHit && medRayCollHit.CompareTag("hero") && mediumRayTravelingRightHit.fraction < half)
					ram = true;
			}
			
			else { 
				mediumRayTravelingLeftOrigin = enemy.position;
				// The left hero ray starts 0.8 units to the left, while the right one starts 1
				// unit to the right.
				mediumRayTravelingLeftOrigin.x = mediumRayTravelingLeftOrigin.x - shortRayOriginOffset;
				mediumRayTravelingLeftHit = Physics2D.Raycast(mediumRayTravelingLeftOrigin, leftSideCheck, mediumRayDistance);
				
				if (mediumRayTravelingLeftHit.collider)
					medRayCollHit = mediumRayTravelingLeftHit.collider;
				
				if (medRayCollHit && medRayCollHit.CompareTag("enemy"))
					holdFire = true;
				
				else
					holdFire = false;
				
				if (ram == false && slowBackDown == false && GM_HeroDied == false && isTurningRight == false && medRayCollHit && medRayCollHit.CompareTag("hero") && mediumRayTravelingLeftHit.fraction < half)
					ram = true;
			}
			
			/***************/
			/** MOVE LEFT **/
			/***************/
			if (facingLeft == true && movementEnabled == true && groundDetected == true)
				enemy.Translate(defaultWalkLeft * movementSpeed * cachedDeltaTime, Space.Self);
			
			// Without ground ahead the enemy keeps creeping at a quarter step while the turn below
			// sends it back.
			if (facingLeft == true && movementEnabled == true && groundDetected == false)
				enemy.Translate(slowWalkLeft * movementSpeed * cachedDeltaTime, Space.Self);
			
			/****************/
			/** MOVE RIGHT **/
			/***************/
			if (facingRight == true && movementEnabled == true && groundDetected == true)
				enemy.Translate(defaultWalkRight * movementSpeed * cachedDeltaTime, Space.Self);
			
			if (facingRight == true && movementEnabled == true && groundDetected == false)
				enemy.Translate(slowWalkRight * movementSpeed * cachedDeltaTime, Space.Self);
			
			/*********************/
			/** WALK L/R ANIMS **/
			/*******************/
			if(animate == true)
			{			
				// Walk animations change only while moving and not in a firing pose; the walking
				// flags keep SetBool from running every frame.
				if(movementEnabled == true)
				{
					if(isFiringRight == false && isFiringLeft == false)
					{
						if(facingLeft == true && isWalkingLeft == false)
						{
							anim.SetBool("walkLeft", true);
							anim.SetBool("walkRight", false);
							isWalkingLeft = true;
							isWalkingRight = false;
						}

						if(facingRight == true && isWalkingRight == false)
						{
							anim.SetBool("walkRight", true);
							anim.SetBool("walkLeft", false);
							isWalkingRight = true;
							isWalkingLeft = false;
						}
					}
				}
			}
			
			/******************/
			/** SHOULD TURN? **/
			/*****************/
			if (groundDetected == false && movementEnabled == true) {
				// At a ledge the enemy reverses. The first branch sets isTurningRight, so the
				// second branch's check fails and only one flip happens per frame.
				if (facingLeft == true && isTurningLeft == false) {
					isTurningRight = true;
					turningTimer = 0;
					facingRight = true;
					facingLeft = false;
				}
				
				if (facingRight == true && isTurningRight == false) {
					isTurningLeft = true;
					turningTimer = 0;
					facingLeft = true;
					facingRight = false;
				}
			}
			
			// Turns last until the timer passes 0.2 s, then both turn flags and the timer reset.
			if(isTurningRight == true || isTurningLeft == true)
				turningTimer += cachedDeltaTime;
			
			if (isTurningRight == true || isTurningLeft == true) {
				if (turningTimer > maxTurningTime) {
					isTurningRight = false;
					isTurningLeft = false;
					turningTimer = 0;
				}
			}
			
			/**************************/
			/** CLONE COLLISION/SLOW **/
			/**************************/
			if(collisionDetected == true && isTurningRight == false && isTurningLeft == false)
			{
				// Hero contact reverses the enemy and ends any extra speed; x2 is set to 1 below,
				// so later contacts skip this while x2 stays 1.
				if(x2 == 0)
				{
					if(movementSpeed > defaultMovementSpeed)
						slowBackDown = true;
					
					// The first branch sets isTurningLeft, so the second branch's check fails in
					// the same frame; only one reversal happens.
					if(facingRight == true && isTurningLeft == false && isTurningRight == false) {
						facingLeft = true;
						facingRight = false;
						isTurningLeft = true;
						turningTimer = 0;
					}
					
					if(facingLeft == true && isTurningRight == false && isTurningLeft == false) {
						facingRight = true;
						facingLeft = false;
						isTurningRight = true;
						turningTimer = 0;
					}
					
					x2 = 1;
				}
				
				// The contact flag is cleared whether or not the reversal ran.
				collisionDetected = false;
			}
			
			/**********************/
			/** ENEMY HURT COLOR **/
			/*********************/
			
			if(enemyHurt == false && enemyDied == false) {
				// The first hit while alive starts the flashing and applies hurtColor1 at once.
				if(enemyShotRight == true || enemyShotLeft == true) { 
					
					enemyHurt = true;
					spriteRenderer.color = hurtColor1;
				}
			}
			
			// Colours rotate 1 to 2 to 3 to 1, one step per frame, for 1.75 s, then the default
			// tint returns. On the first hurt frame currentColor still holds the previous value,
			// so hurtColor1 stays for that frame.
			if (enemyHurt == true) {
				
				hurtTimer += cachedDeltaTime;
				
				if (hurtTimer < timeToHurt) {
					
					if(currentColor == hurtColor1)
						spriteRenderer.color = hurtColor2;

					else if(currentColor == hurtColor2)
						spriteRenderer.color = hurtColor3;
					
					else if(currentColor == hurtColor3)
						spriteRenderer.color = hurtColor1;
				}
				
				else {
					
					hurtTimer = 0;
					spriteRenderer.color = defaultColor;
					enemyHurt = false;
				}
				
				// Records what was applied so the next frame can choose the next colour.
				currentColor = spriteRenderer.color;
			}
			
			/******************/
			/** ENEMY DIED?? **/
			/******************/
			if(enemyShotRight == true || enemyShotLeft == true) {
				// A shot death adds weight and heavy gravity, stops movement and fire, sets the
				// sort order and turns off the body and base colliders; destroyedByHero makes this
				// run once.
				if (enemyDied == true && destroyedByHero == false) {
					
					rbody.mass = 0.75f;
					rbody.gravityScale = 30.0f;
					movementEnabled = false;
					enemyFireEnabled = false;
					
					if (uponDeathFallBehindObjs == true) 
						spriteRenderer.sortingOrder = -7;
					
					else if (uponDeathFallInFrontOfObjs == true) 
						spriteRenderer.sortingOrder = 10;

					bodyColl.enabled = false;
					baseColl.enabled = false;
					
					destroyedByHero = true;
				}
			}
			
			// The dead enemy spins and drifts away from the shot side; Translate in Space.Self
			// follows the rotating local axes, so the path curves while it spins.
			if (enemyShotRight == true && enemyDied == true) {
				enemy.Rotate(defaultRotation * rateOfRotation * cachedDeltaTime);
				enemy.Translate(defaultWalkLeft * movementSpeed * cachedDeltaTime, Space.Self);
			}
			
			else if (enemyShotLeft == true && enemyDied == true) {
				enemy.Rotate(-defaultRotation * rateOfRotation * cachedDeltaTime);
				enemy.Translate(defaultWalkRight * movementSpeed * cachedDeltaTime, Space.Self);
			}
			
			// A hit from the side it faces away from turns the enemy toward the shooter and clears
			// the flag; while dead the flags stay set so the spin above continues.
			if (enemyShotRight == true && facingLeft == true && isTurningLeft == false && enemyDied == false) {
				isTurningRight = true;
				turningTimer = 0;
				facingRight = true;
				facingLeft = false;
				enemyShotRight = false;
			}
			
			if (enemyShotLeft == true && facingRight == true && isTurningRight == false && enemyDied == false) {
				isTurningLeft = true;
				turningTimer = 0;
				facingLeft = true;
				facingRight = false;
				enemyShotLeft = false;
			}
			
			// Already facing that side, the hit flag is only cleared.
			if (enemyShotRight == true && facingRight == true && enemyDied == false)
				enemyShotRight = false;
			
			if (enemyShotLeft == true && facingLeft == true && enemyDied == false)
				enemyShotLeft = false;

			/**********************/
			/** ENEMY STOMPED!!! **/
			/*********************/
			if (enemyStompedRight == true || enemyStompedLeft == true) {

				// Refreshed every frame while stomped so the bounce stops as soon as the hero
				// dies.
				GM_HeroDied = gameSetupControls.GM_HeroDied;

				// While the vertical factor is above zero, both factors shrink by 13.5 per second;
				// forceFactor is only reduced when larger than one step, so it stays positive.
				// From 6.5 the vertical factor reaches zero after about 0.48 s, ending the bounce
				// in FixedUpdate.
				if(GM_HeroDied == false && increasedForceFactor > 0) {
					
					// The hero is told to flash colours only once per stomp.
					if(heroFlashed == false) {
						
						heroControls.flashColors = true;
						heroFlashed = true;
						heroIsFlashing = true;
					}
					
					if (forceFactor > forceDecreaseRate * cachedDeltaTime)
						forceFactor -= forceDecreaseRate * cachedDeltaTime;

					increasedForceFactor -= forceDecreaseRate * cachedDeltaTime;
				}

				// The enemy is held at the stomp position, x first and then y, keeping its current
				// z.
				enemy.position = new Vector3(positionOfDeath.x, enemy.position.y, enemy.position.z);
                enemy.position = new Vector3(enemy.position.x, positionOfDeath.y, enemy.position.z);

                bodyColl.enabled = false;
				baseColl.enabled = false;
				// A stomp counts as a death and as destroyed by the hero, so the death timers and
				// reward below apply.
				enemyDied = true;
				destroyedByHero = true;
			}
			
			/*********/
			/** RAM **/
			/********/
			if(ramEnabled == true) {

				// After 1.75 s of ramming, the charge ends, the slow-down begins and collision
				// detection returns to discrete.
				if (ramTimer > timeToRam) {
					ram = false;
					slowBackDown = true;
					ramTimer = 0;
					x = 0;
					
					if(rbody.collisionDetectionMode == CollisionDetectionMode2D.Continuous)
						rbody.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
				}
				
				// At the start of a ram, when the speed is still the default, a random rate is
				// drawn and continuous collision is used if grounded. For example, a rate of 7.5
				// at 0.02 s per frame adds 0.15 per frame, taking 2.8 to 4.7 in about 13 frames.
				if (ram == true && GM_HeroDied == false) {
					
					if (x == 0 && movementSpeed == defaultMovementSpeed) {
						if (groundDetected == true)
							rbody.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
						
						randomIncreaseFactor = Random.Range(5.5f, 9.5f);
						x = 1;
					}
					
					ramTimer += cachedDeltaTime;
					
					if (ramTimer < timeToRam && movementSpeed < maxWalkingSpeed)
						movementSpeed += randomIncreaseFactor * cachedDeltaTime;
				}
				
				// At 6.5 per second, 4.7 falls to 2.8 in about 0.29 s; the speed then snaps to
				// exactly the default so a new ram can start.
				if (slowBackDown == true) {
					
					if (movementSpeed > defaultMovementSpeed)
						movementSpeed -= speedReductionRate * cachedDeltaTime;
					
					else {
						movementSpeed = defaultMovementSpeed;
						slowBackDown = false;
						x = 0;
					}
					
					// Any slow-down also cancels a running ram.
					if(ram == true) {
						ram = false;
						
						if(rbody.collisionDetectionMode == CollisionDetectionMode2D.Continuous)
							rbody.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					}
				}
			}	
			
			/*********************/
			/** ENEMY DEATH/GUMBA */
			/*********************/
			if (enemyDied == true) {

				// Counts seconds since death, including stomp deaths.
				timeSinceDeath += cachedDeltaTime;

				// All three colliders are switched off once dead, the stomp collider included.
				if(bodyColl.enabled == true) bodyColl.enabled = false;
				if(baseColl.enabled == true) baseColl.enabled = false;
				if(stompColl.enabled == true) stompColl.enabled = false;

				// Shot deaths disable the object after 2 s.
				if(enemyStompedRight == false &&
					enemyStompedLeft == false &&
					gameObject != null &&
					timeSinceDeath > 2.0f)
				{
					animate = false;
					this.gameObject.SetActive(false);
				}

				if (enemyStompedRight == true || enemyStompedLeft == true) {
					
					// A stomp's hero flash stops once the bounce force is nearly spent or, after
					// 0.75 s, once the hero is grounded; the object is disabled only when this
					// holds past 2.5 s.
					if (forceFactor < 0.25f || (timeSinceDeath > 0.75f && hero && heroControls.grounded == true)) {
						
						if(hero && heroIsFlashing == true) {
							heroControls.stopFlashingColors = true;
							heroIsFlashing = false;
						}
						
						if(timeSinceDeath > 2.5f)
						{
							animate = false;
							this.gameObject.SetActive(false);
						}
					}
				}
			}
			
			/*****************/
			/** REWARD PTS **/
			/***************/
			if (destroyedByHero == true) {
				// Counts the enemy and adds its value to the static hero score once.
				if (rewardCounter < 1) {
					
					gameSetupControls.GM_EnemiesDetroyedCount += 1;
					GameSetup.GM_HeroScore += enemyValue;
					
					rewardCounter++;
				}
			}
			
			/***************************/
			/** PROJECTILE FIRE STATUS */
			/**************************/
			if (enemyHurt == false  && groundDetected == true && enemyFireEnabled == true && holdFire == false && isTurningLeft == false && isTurningRight == false && projectileStatus == 1)
				projectileStatus = 2;
			
			/************************/
			/** FIRE DEPENDING ON S */
			/***********************/
			
			/*******************/
			/** FIRE RIGHT?? **/
			/*****************/
			if (projectileStatus == 2 && facingRight == true || projectileStatus == 3) {
				// && binds tighter than ||, so this runs when cleared to fire while facing right,
				// or while a right-branch shot is active.
				projectileOrigin_right = enemy.position;
				projectileOrigin_right.x = projectileOrigin_right.x + projOriginRightXOffset;
				projectileOrigin_right.y = projectileOrigin_right.y + projOriginRightYOffset;
				
				// A new clone is taken only on the frame status is 2; during status 3 only the
				// origin is refreshed.
				if (projectileStatus != 3) {
					
					projectileTimer = 0;
					projectileClone = null;

					// If the pool returns nothing, status stays 2 and the shot is retried next
					// frame.
					projectileClone = projectilePoolingControls.GetNextClone();

					if(projectileClone) {
						projectileClone.transform.position = projectileOrigin_right;
					
					// The ring index cycles 0, 1, 2, 0, so the three slots always hold the three
					// latest shots.
					if (directionIndex < 2)
						directionIndex++;

					else
						directionIndex = 0;

					// Marks this shot as fired to the right.
					directionOfLastFewClones[directionIndex] = 2;
					
					cloneOneDirection = directionOfLastFewClones[0];
					cloneTwoDirection = directionOfLastFewClones[1];
					cloneThreeDirection = directionOfLastFewClones[2];
					
					// Starting from zeros, the slots go {2,0,0}, {2,2,0}, {2,2,2}, so three
					// rightward shots in a row are needed before this becomes true.
					if (cloneOneDirection == cloneTwoDirection && cloneTwoDirection == cloneThreeDirection)
						clonesFiredInSameDir = true;
					
					else
						clonesFiredInSameDir = false;
					}
					
					if(projectileClone) {
						// The bullet learns which way the enemy faced when it fired.
						projectileControls = (bullet_num01_scr)projectileClone.GetComponent(typeof(bullet_num01_scr));
						
						if(facingLeft == true) {
							projectileControls.originObjFacingLeft = true;
							projectileControls.originObjFacingRight = false;
						}
						
						else {
							projectileControls.originObjFacingRight = true;
							projectileControls.originObjFacingLeft = false;
						}
					}

				}
				
				// Once a clone is out, status 3 keeps this branch in its origin-only mode until
				// the reload.
				if (projectileClone && projectileStatus != 3)
					projectileStatus = 3;
			}
			
			/******************/
			/** FIRE LEFT?? **/
			/****************/
			if (projectileStatus == 2 && facingLeft == true || projectileStatus == 4) {
				
				// Mirror of the right branch, with the spawn point 0.7 to the left and 0.04 up.
				projectileOrigin_left = enemy.position;
				projectileOrigin_left.x = projectileOrigin_left.x - projOriginLeftXOffset;
				projectileOrigin_left.y = projectileOrigin_left.y + projOriginLeftYOffset;
				
				if (projectileStatus != 4) {
					
					projectileTimer = 0;
					projectileClone = null;

					projectileClone = projectilePoolingControls.GetNextClone();

					if (projectileClone) {
						projectileClone.transform.position = projectileOrigin_left;
					
					if (directionIndex < 2)
						directionIndex++;

					else
						directionIndex = 0;

					// Marks this shot as fired to the left.
					directionOfLastFewClones[directionIndex] = 1;
					
					cloneOneDirection = directionOfLastFewClones[0];
					cloneTwoDirection = directionOfLastFewClones[1];
					cloneThreeDirection = directionOfLastFewClones[2];
					
					if (cloneOneDirection == cloneTwoDirection && cloneTwoDirection == cloneThreeDirection)
						clonesFiredInSameDir = true;
					
					else
						clonesFiredInSameDir = false;
					}
					
					if(projectileClone) {
						projectileControls = (bullet_num01_scr)projectileClone.GetComponent(typeof(bullet_num01_scr));
						
						if(facingLeft == true) {
							projectileControls.originObjFacingLeft = true;
							projectileControls.originObjFacingRight = false;
						}
						
						else {
							projectileControls.originObjFacingRight = true;
							projectileControls.originObjFacingLeft = false;
						}
					}
				}
				
				// Status 4 keeps the left branch in origin-only mode until the reload.
				if (projectileClone)
					projectileStatus = 4;
			}
			
			/*****************/
			/** ANIMATION  **/
			/***************/
			if(facingRight == true && (projectileStatus == 3 || projectileStatus == 4) && projectileTimer == 0) {
				// projectileTimer is exactly 0 only on the frame a shot is taken, because the
				// timer grows later in the same frame, so the sound and fire animation start once
				// per shot.
				phmFireProj.Play();
				
				isFiringRight = true;
				isWalkingRight = false;
				isWalkingLeft = false;
				
				anim.SetBool("fireRight", true);
				anim.SetBool("walkRight", false);
				anim.SetBool("walkLeft", false);
			}
			
			else if(facingLeft == true && (projectileStatus == 3 || projectileStatus == 4) && projectileTimer == 0) {
				phmFireProj.Play();
				
				isFiringLeft = true;
				isWalkingRight = false;
				isWalkingLeft = false;
				
				anim.SetBool("fireLeft", true);
				anim.SetBool("walkRight", false);
				anim.SetBool("walkLeft", false);
			}
			
			// The firing pose ends once 0.5 s have passed since the shot.
			if(isFiringRight == true || isFiringLeft == true) {
				if(projectileTimer > timeToFire) {
					isFiringRight = false;
					isFiringLeft = false;
					
					anim.SetBool("fireRight", false);
					anim.SetBool("fireLeft", false);
				}
			}
			
			/******************/
			/** PROJECTILES **/
			/*****************/
			if (projectileStatus == 3 || projectileStatus == 4) {
				
				// For the first 0.5 s after a shot, the facing is held to the side the shot came
				// from.
				projectileTimer += cachedDeltaTime;
				
				if (projectileTimer < timeToFire && projectileStatus == 3){
					facingRight = true;
					facingLeft = false;
				}
				else if (projectileTimer < timeToFire && projectileStatus == 4) {
					facingLeft = true;
					facingRight = false;
				}
			}
			
			// After 2 s the enemy may fire again, unless its last three shots all went one way and
			// it still faces that way; then status stays until it turns to the other side.
			if (projectileTimer > projectileReloadTime) {
				
				if (clonesFiredInSameDir == true) {
					if (facingRight == true) {
						if (cloneThreeDirection != 2)
							projectileStatus = 1;
					}
					
					else {
						if (cloneThreeDirection != 1)
							projectileStatus = 1;						
					}
				}
				
				else
					projectileStatus = 1;
			}

			/****************/
			/** MOVEMENT C **/
			/***************/
			if(movementEnabled == true) {
				
				// Each 1.25 s window records the x position and facing when it opens; resetting y
				// allows one mid-window sample.
				if(stuckTimer < timeInterval)
					stuckTimer += cachedDeltaTime;
                
                else
                {
                    stuckTimer = 0;
					y = 0;

                    posXCache1 = enemy.position.x;
                    
                    if(facingLeft == true)
                        directionCache1 = 1;
                    else
                        directionCache1 = 2;
                }
				
				// Past 0.625 s, a second sample is taken once. Walking left at 2.8 units per
				// second, the two samples differ by about 1.75, well above 0.2.
				if(stuckTimer > timeInterval * half && y < 1) {
					
					posXCache2 = enemy.position.x;
					
					if(facingLeft == true)
						directionCache2 = 1;
					else
						directionCache2 = 2;
					
					// If the facing changed between samples, movementDifference keeps its previous
					// value.
					if(posXCache1 > posXCache2 && directionCache1 == directionCache2)
						movementDifference = posXCache1 - posXCache2;
					
					else if(posXCache2 > posXCache1 && directionCache1 == directionCache2)
						movementDifference = posXCache2 - posXCache1;
					
					else if(posXCache1 == posXCache2 && directionCache1 == directionCache2)
						movementDifference = 0;

                    y++;
                }
				
				// movementDifference holds between samples, so while it is under 0.2 the enemy is
				// marked stuck again every frame until a later sample shows more travel.
				if(movementDifference < movementMinumum)
					enemyStuck = true;
				
				if(enemyStuck == true) {
					
					// timeSinceStuck only grows, and is reset only by the flip below.
					timeSinceStuck += cachedDeltaTime;
                    
                    if(ramEnabled == true) {
						// When stuck and ramming is allowed, a ram starts with a physics push in
						// the facing direction.
						ram = true;

						if(facingRight == true) 
							addRamForceRight = true;
						else
							addRamForceLeft = true;

                        enemyStuck = false;
					}
					
					else
						ramTemporarilyEnabled = true;
					
					// Once timeSinceStuck passes 4 s, the facing flips and the count starts again.
					if(timeSinceStuck > 4.0f && isTurningLeft == false && isTurningRight == false) {
						timeSinceStuck = 0;
						if(facingRight == true) {
							facingLeft = true;
							facingRight = false;
							isTurningLeft = true;
							turningTimer = 0;
						}
						
						else {
							facingRight = true;
							facingLeft = false;
							isTurningRight = true;
							turningTimer = 0;
						}
					}
				}
				
				// While the temporary window is open, ramEnabled is held true; once tempRamTimer
				// reaches 10 s, both flags and the timer reset.
				if(ramTemporarilyEnabled == true) {
					
					if(tempRamTimer < 10.0f)
						ramEnabled = true;
					
					else {
						ramEnabled = false;
						ramTemporarilyEnabled = false;
						tempRamTimer = 0;
					}
					
					tempRamTimer += cachedDeltaTime;
				}
			}
			
			/******************/
			/** HERO DIED?? **/
			/*****************/
			if(GM_HeroDied == true) {
				// A dead hero keeps the enemy slowing down, which also cancels any ram.
				slowBackDown = true;
			}

		} // end ACTIVATE //
	} } // end heroReadyToPlay //


	/**************/
	/** FixedUpdate **/
	/***************/	
	public void FixedUpdate()
	{
		/******************/
		/** HERO STOMP? **/
		/*****************/
		if(heroReadyToPlay == true && deactivated == false) {

			// While stomped, each physics step pushes the hero up and to the side its facing
			// showed, scaled by the decaying factors, until increasedForceFactor runs out or the
			// hero dies.
			if (enemyStompedRight || enemyStompedLeft) {
				
				if(GM_HeroDied == false && increasedForceFactor > 0) {

		        	if (forceRight)
		        		heroRbody.AddForce(new Vector2(horizontalForceRate * forceFactor * reductionRate, verticalForceRate * increasedForceFactor * reductionRate));

					else if (forceLeft)
						heroRbody.AddForce(new Vector2(horizontalForceRate * -forceFactor * reductionRate, verticalForceRate * increasedForceFactor * reductionRate));
				}
			}
			
			/***********************/
			/** ENEMY RAMMING?? **/
			/**********************/
			if (addRamForceRight == true) {
				// The ram force is added every physics step while ram holds; once ram ends, the
				// request flag is cleared.
				if(ram == true)
					rbody.AddForce(ramForceRight);

				else
					addRamForceRight = false;
			}
			
			else if (addRamForceLeft == true) {
				if(ram == true)
					rbody.AddForce(ramForceLeft);
				
				else
					addRamForceLeft = false;
			}
		}
	}

	// Activate
	public void OnBecameVisible()
	{
        // Activation is one-way: the first time a camera sees the renderer, the enemy starts, and
        // a leader also activates its group once.
        if(activated == false) {
			if(isGroupLeader == true && enemyGroupActivated == false) {

				groupControls.activateGroup = true;
				enemyGroupActivated = true;
			}

        	activated = true;
        }
	}
	
	// Deactivate
	public void OnBecameInvisible()
	{
		
		// Leaving the screen disables the enemy only if it isn't kept alive, hasn't been stomped
		// or flashed the hero, the hero exists, and the hero is to its right.
		if (keepAliveOffScreen == false && deactivated == false && enemyStompedRight.Equals(false) && enemyStompedLeft.Equals(false) && heroFlashed.Equals(false) && hero != null) {
			if (heroTransform.position.x > enemy.position.x) {
				animate = false;
				this.gameObject.SetActive(false);		
				deactivated = true;
			}
		}
	}
	
	/// <summary>
	/// Expects [damage, side]; side 1 sets enemyShotLeft, anything else enemyShotRight. Hits count
	/// only while the sprite is visible. For example, two hits of 10 bring health from 20 to 0 and
	/// set enemyDied. The parameter hides the private msgParameters field of the same name.
	/// </summary>
	public void ApplyDamage(int[] msgParameters)
	{
		if(spriteRenderer.isVisible) {
			if(msgParameters[1] == 1)
				enemyShotLeft = true;
			
			else
				enemyShotRight = true;
			
			health -= msgParameters[0];
			
			if(health <= 0)
				enemyDied = true;
		}
	}
	
	/// <summary>
	/// A hero entering the trigger while eligible to stomp stops the enemy's movement and fire. The
	/// bounce side follows the hero's facing, and the enemy's own facing picks the stomp animation;
	/// the position and sound are recorded once per side.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if(gameObject.activeSelf && otherCollider.CompareTag("hero") && heroControls.elgibleToStomp == true) {
			
			if (hero) {
				if (heroControls.facingRight == true) {
					forceRight = true;
					forceLeft = false;
				}
				
				else {
					forceLeft = true;
					forceRight = false;
				}
			}
			
			stompedTriggered = true;
			movementEnabled = false;
			enemyFireEnabled = false;
			
			if (facingRight == true) {
				if (enemyStompedRight == false) {
					positionOfDeath = enemy.position;
					enemySquished.Play();
					anim.SetBool("stompedRight", true);
					enemyStompedRight = true;
				}
			}
			
			else {
				if (enemyStompedLeft == false) {
					positionOfDeath = enemy.position;
					enemySquished.Play();
					anim.SetBool("stompedLeft", true);
					enemyStompedLeft = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Hero contact before any stomp flags a collision for Update's reversal and, once per enemy
	/// because of x3, sends ApplyDamage with this enemy's damage (30) to the hero. rammingCollision
	/// is also set if it happens during a ram.
	/// </summary>
	public void OnCollisionEnter2D(Collision2D coll)
	{
		if(gameObject.activeSelf) {
            if(stompedTriggered == false && coll.gameObject.CompareTag("hero")) {

            	if(ram == true) {
            		rammingCollision = true;
            	}

            	collisionDetected = true;
			
            	if (collisionDetected == true && x3 < 1) {
                    destroyedHero = true;
                	coll.gameObject.SendMessage("ApplyDamage",damage);
                    x3++;
            	}
            }
		}
	}
}
