/*
 * Drives one ground enemy in a Unity 2D scene: it runs toward a distant hero, knee-slides when
 * close, jumps over incoming hero projectiles, summons and fires pooled evil projectiles, rams,
 * flickers when hurt and, after death, drifts, falls and opens a black hole. Start finds scene
 * objects by name and sets the tuning values, and Update then does nothing until the hero's
 * readyToPlay turns true; its per-frame state machine only runs once OnBecameVisible has set
 * activated. ApplyDamage and OnCollisionEnter2D mostly set flags such as enemyShotLeft, enemyDied
 * and enemyMad, which Update reads on its next pass, and Update in turn sets the jump and death
 * state that FixedUpdate turns into Rigidbody2D velocities. Every updateInterval seconds Update
 * also copies the hero-death flag and level time from the game manager and checks whether the
 * enemy should be deactivated. Animator parameters are only written while animate, a copy of
 * anim.enabled, is true.
 */
using UnityEngine;

[System.Serializable]
public class boom_betty_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime;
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
	public bool finalDirectionCalc;
	[HideInInspector]
	public bool destroyedByHero;
	[HideInInspector]
	public int rewardCounter;
	[HideInInspector]
	public int enemyValue;
	[HideInInspector]
	private Collider2D[] colls= new Collider2D[2];
	[HideInInspector]
	public PolygonCollider2D defaultBodyColl;
	[HideInInspector]
	public PolygonCollider2D jumpBodyColl;
	[HideInInspector]
	public Transform enemy;
	[HideInInspector]
	public Rigidbody2D rbody;
	[HideInInspector]
	public float upwardForce;
	[HideInInspector]
	public float defaultMass;
	[HideInInspector]
	public float defaultGravityScale;
	[HideInInspector]
	public float gravityChangeRate;
	[HideInInspector]
	public float angularVelChangeRate;
	[HideInInspector]
	public float intervalUpdateTimer;
	[HideInInspector]
	public float updateInterval;
	[HideInInspector]
	public bool performIntervalUpdates;
	[HideInInspector]
	public float movementSpeed;
	[HideInInspector]
	public float defaultMovementSpeed;
	[HideInInspector]
	public float maxMovementSpeed;
	[HideInInspector]
	public float speedChangeRate;
	[HideInInspector]
	public float deathMoveSpeed;
	[HideInInspector]
	public float runSpeed;
	[HideInInspector]
	public float kneeSlideSpeed;
	[HideInInspector]
	public float kneeSlideRange;
	[HideInInspector]
	public Vector3 defaultMove;
	[HideInInspector]
	public Vector3 slowMove;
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
	public float timeToDeactivate;
	[HideInInspector]
	public bool enemyDied;
	[HideInInspector]
	public Vector3 shortRayOrigin;
	[HideInInspector]
	public float shortRayDistance;
	[HideInInspector]
	public RaycastHit2D shortRayHit;
	[HideInInspector]
	public Collider2D shortRayHitColl;
	[HideInInspector]
	public float vertOriginOffset;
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
	[HideInInspector]
	public Vector3 rayTravelingLeftOrigin;
	[HideInInspector]
	public float rayTravelingLeftDistance;
	[HideInInspector]
	public RaycastHit2D rayTravelingLeftHit;
	[HideInInspector]
	public Vector3 rayTravelingRightOrigin;
	[HideInInspector]
	public float horizOriginOffset;
	[HideInInspector]
	public float rayTravelingRightDistance;
	[HideInInspector]
	public RaycastHit2D rayTravelingRightHit;
	[HideInInspector]
	public float wallCheckHorizOrigOffset;
	[HideInInspector]
	public float wallCheckVertOrigOffset;
	[HideInInspector]
	public Collider2D collHit;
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
	public float gravScaleUponDeath;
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
	[HideInInspector]
	public int x;
	[HideInInspector]
	public int x2;
	[HideInInspector]
	public int x3;
	[HideInInspector]
	public int y;
	[HideInInspector]
	public bool animate;
	[HideInInspector]
	public bool activated;
	[HideInInspector]
	public bool deactivated;
	[HideInInspector]
	public bool enemyHurt;
	[HideInInspector]
	public float hurtTimer;
	[HideInInspector]
	public float timeToHurt;
	[HideInInspector]
	public bool enemyMad;
	[HideInInspector]
	public float madTimer;
	[HideInInspector]
	public float timeToBeMad;
	[HideInInspector]
	public Color defaultColor;
	[HideInInspector]
	public Color hurtColor1;
	[HideInInspector]
	public Color hurtColor2;
	[HideInInspector]
	public Color hurtColor3;
	[HideInInspector]
	public Color madColor1;
	[HideInInspector]
	public Color madColor2;
	[HideInInspector]
	public Color madColor3;
	[HideInInspector]
	public Color currentColor;
	[HideInInspector]
	int[] msgParameters= new int[2];
	/// <summary>
	/// Visible in the Inspector; when set, a shot-dead enemy's sprite sortingOrder becomes -7.
	/// </summary>
	public bool uponDeathFallBehindObjs;
	[HideInInspector]
	public Vector3 enemyStartingPos;
	[HideInInspector]
	public float startingYPos;
	/// <summary>
	/// 50 units below the start height; an enemy that falls below it is deactivated.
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
	/// <summary>
	/// Visible in the Inspector; when set, the distance check skips this enemy, while falling below
	/// pointOfOblivion and the post-death timeout still deactivate it.
	/// </summary>
	public bool stayActiveOffscreen;
	[HideInInspector]
	public float maxDistanceAway;
	[HideInInspector]
	public float fullRate;
	[HideInInspector]
	public float smallIncrement;
	[HideInInspector]
	public float tenth;
	[HideInInspector]
	public float quarter;
	[HideInInspector]
	public float half;
	[HideInInspector]
	public float threeQuarter;
	[HideInInspector]
	public float one;
	[HideInInspector]
	public float five;
	[HideInInspector]
	public float hundred;
	[HideInInspector]
	public float enemyScale;
	[HideInInspector]
	public float minActionTime;
	[HideInInspector]
	public float maxActionTime;
	[HideInInspector]
	public bool run;
	[HideInInspector]
	public bool isRunning;
	[HideInInspector]
	public float timeSinceRunning;
	[HideInInspector]
	public float timeToRun;
	[HideInInspector]
	public bool kneeSlide;
	[HideInInspector]
	public bool isKneeSliding;
	[HideInInspector]
	public float timeSinceKneeSliding;
	[HideInInspector]
	public float timeToKneeSlide;
	[HideInInspector]
	public bool flipBirdy;
	[HideInInspector]
	public bool birdyFlipped;
	[HideInInspector]
	public int birdyIndex;
	[HideInInspector]
	public float timeSinceBirdyFlipped;
	[HideInInspector]
	public bool birdyStopped;
	[HideInInspector]
	public bool jump;
	[HideInInspector]
	public float timeSinceJumping;
	[HideInInspector]
	public float timeToJump;
	[HideInInspector]
	public bool isJumping;
	[HideInInspector]
	public float jumpForce;
	[HideInInspector]
	public float defaultJumpForce;
	[HideInInspector]
	public float horizJumpVelocity;
	[HideInInspector]
	public float jumpForceReductionRate;
	[HideInInspector]
	public bool elgibleToJump;
	[HideInInspector]
	public float timeSinceLastJump;
	[HideInInspector]
	public float jumpInterval;
	[HideInInspector]
	public bool enemyOnHero;
	[HideInInspector]
	public float timeSinceEnemyOnHero;
	[HideInInspector]
	public bool summonEvil;
	[HideInInspector]
	public bool evilSummoned;
	[HideInInspector]
	public float timeSinceEvilSummoned;
	[HideInInspector]
	public float timeToSummonEvil;
	[HideInInspector]
	public float impactWaitTime;
	[HideInInspector]
	public bool evilReleased;
	[HideInInspector]
	public bool evilMadeImpact;
	[HideInInspector]
	public bool evilImpactedHero;
	[HideInInspector]
	public bool isStanding;
	[HideInInspector]
	public GameObject possessedEffects;
	[HideInInspector]
	public bool effectsActivated;
	[HideInInspector]
	public float enemyXPos;
	[HideInInspector]
	public float enemyYPos;
	[HideInInspector]
	public float heroXPos;
	[HideInInspector]
	public float heroYPos;
	[HideInInspector]
	public bool projIsApproaching;
	[HideInInspector]
	public bool heroIsCrouching;
	[HideInInspector]
	public bool enemyRightOfHero;
	[HideInInspector]
	public bool enemyLeftOfHero;
	[HideInInspector]
	public float distanceToHero;
	[HideInInspector]
	public float farRange;
	[HideInInspector]
	public float proximityAllowance;
	[HideInInspector]
	public bool enemyFireEnabled;
	[HideInInspector]
	public bool enemyFireActivated;
	[HideInInspector]
	public GameObject projectile_pool;
	[HideInInspector]
	public evil_proj_pooling_controls poolingControls;
	[HideInInspector]
	public GameObject projectileClone;
	[HideInInspector]
	public int projectileStatus;
	[HideInInspector]
	public Vector3 projectileOrigin_right;
	[HideInInspector]
	public Vector3 projectileOrigin_left;
	[HideInInspector]
	public float projHorizOriginOffset;
	[HideInInspector]
	public float projVertOriginOffset;
	[HideInInspector]
	public bool enemyFiring;
	[HideInInspector]
	public bool firingRight;
	[HideInInspector]
	public bool firingLeft;
	[HideInInspector]
	public float firingWaitTime;
	[HideInInspector]
	public float firingTimer;
	[HideInInspector]
	public float timeToFire;
	[HideInInspector]
	public float timeSinceLastProjFired;
	[HideInInspector]
	public float minFiringInterval;
	[HideInInspector]
	public float maxFiringInterval;
	[HideInInspector]
	public float firingInterval;
	[HideInInspector]
	public bool stoppedFiring;
	[HideInInspector]
	public int noCommandIndex;
	[HideInInspector]
	public int noCommandThreshold;
	[HideInInspector]
	public GameObject blackHole;
	[HideInInspector]
	public float timeSinceEnemyDestroyed;
	[HideInInspector]
	public bool blackHoleOpened;
	[HideInInspector]
	public float timeToOpenBlackHole;
	[HideInInspector]
	public int numOfVelocities;
	[HideInInspector]
	public int velocitiesIndex;
	/// <summary>
	/// Ten horizontal jump speeds filled in Start and used in turn by successive jumps.
	/// </summary>
	float[] velocities= new float[10];
	[HideInInspector]
	public bool heroReadyToPlay;
	[HideInInspector]
	public float volumeFadeRate;
	[HideInInspector]
	public float timeToFadeOutYell;
	[HideInInspector]
	public bool fadeOutYell;
	[HideInInspector]
	public AudioSource flipBird;
	[HideInInspector]
	public AudioSource jumpSound;
	[HideInInspector]
	public AudioSource hurt;
	[HideInInspector]
	public AudioSource aaaah;
	[HideInInspector]
	public AudioSource summonEvilSound;
	[HideInInspector]
	public AudioSource kneeSlideSound;
	[HideInInspector]
	public AudioSource runSound;
	[HideInInspector]
	public AudioSource blackHoleOpen;
	[HideInInspector]
	public AudioSource blackHoleSuck;
	
 	/// <summary>
 	/// Needs objects named _GM, evil_projectile_pool, possessed_effects, black-hole and each sound
 	/// object to be active in the scene, because GameObject.Find only returns active objects and a
 	/// null result makes the following GetComponent or SetActive call throw; a missing hero_lucas
 	/// only leaves the hero fields null.
 	/// </summary>
 	public virtual void Start()
	{
		// This local hides the enemyValue field; it is copied into the field as the int 850
		// further down.
		float enemyValue= 850f;
		
		cachedDeltaTime= 0.02f;
		// The cast yields null unless the renderer is a SpriteRenderer, and the color code below
		// needs one.
		spriteRenderer= renderer as SpriteRenderer;
		anim= GetComponent(typeof(Animator)) as Animator;
		// Kept off until the hero is ready; Update switches it on.
		anim.enabled= false;
		
		if(GameObject.Find("hero_lucas"))
		{
			hero= GameObject.Find("hero_lucas");
			
			if(hero.activeInHierarchy)
			{
				heroTransform= hero.GetComponent(typeof(Transform)) as Transform;
				heroRbody= hero.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
				heroControls= hero.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr;
			}
		}
		
		_GM= GameObject.Find("_GM");
		gameSetupControls= _GM.GetComponent(typeof(GameSetup)) as GameSetup;
		GM_TimeSinceLevelLoad= 0;
		
		colls= GetComponentsInChildren<Collider2D>();
		defaultBodyColl= colls[0] as PolygonCollider2D;
		jumpBodyColl= colls[1] as PolygonCollider2D;
		
		enemy= GetComponent(typeof(Transform)) as Transform;
		rbody= GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
		
		upwardForce= 15f;
		// Keeps whatever gravity scale the Rigidbody2D was given rather than a coded value.
		defaultGravityScale= rbody.gravityScale;
		gravityChangeRate= 0.6f;
		angularVelChangeRate= 5f;
		intervalUpdateTimer= 0;
		updateInterval= 0.2f;
		
		rewardCounter= 0;
		this.enemyValue= (int)enemyValue;
		movementSpeed= 2f;
		defaultMovementSpeed= movementSpeed;
		maxMovementSpeed= 3f;
		speedChangeRate= 0.25f;
		deathMoveSpeed= 2.1f;
		runSpeed= 5f;
		kneeSlideSpeed= 6.5f;
		kneeSlideRange= 5f;
		defaultMove= new Vector3(-1, 0, 0);
		slowMove= new Vector3(-0.25f, 0, 0);
		backwards= new Vector3(0, 0, -10);
		rateOfRotation= 85f;
		ramEnabled= true;
		ramTimer= 0;
		timeToRam= 1.75f;
		rammingCollisionTimer= 0;
		stuckTimer= 0;
		timeSinceStuck= 0;
		posXCache1= 100;
		posXCache2= 500;
		directionCache1= 2;
		directionCache2= 1;
		timeInterval= 1.25f;
		movementDifference= 10f;
		tempRamTimer= 0;
		randomIncreaseFraction= 0.12f;
		groundDetected= true;
        facingLeft = true;
        damage = 30;
		health= 40;
		timeSinceDeath= 0;
		timeToDeactivate= 10f;
		enemyDied= false;
		shortRayDistance= 0;
		vertOriginOffset= 1.6f;
		originAdjustmentA= 0.8f;
		originAdjustmentB= 1.5f;
		originAdjustmentC= 0.2f;
		rightGroundCheck= new Vector2(2, -1);
		leftGroundCheck= new Vector2(-2, -1);
		rightSideCheck= new Vector3(1, 0, 0);
		leftSideCheck= new Vector3(-1, 0, 0);
		horizOriginOffset= 1.1f;
		rayTravelingLeftDistance= 0.1f;
		rayTravelingRightDistance= 0.1f;
		wallCheckHorizOrigOffset= 1.2f;
		wallCheckVertOrigOffset= 1f;
		maxTurningTime= 2f;
		movementEnabled= true;
		gravScaleUponDeath= 15f;
		forceFactor= 5f;
		forceChangeRate= 14.5f;
		horizForceBoost= 50f;
		vertForceBoost= 250f;
		originName= this.gameObject.name;
		movementRate= 2.9f;
		defaultColor= spriteRenderer.color;
		hurtColor1= new Vector4(0.55f, 1, 1, 0.1f);
        hurtColor2 = new Vector4(0.6f, 1f, 1f, 1f);
        hurtColor3 = new Vector4(0.7f, 1f, 1f, 1f);
		hurtTimer= 0;
		timeToHurt= 0.7f;
		madColor1= new Vector4(0, 0, 0, 1);
        madColor2 = new Vector4(1, 1, 1, 1);
        madColor3 = new Vector4(0f, 0f, 0f, 1f);
		madTimer= 0;
		timeToBeMad= 4f;
		
		enemyStartingPos= enemy.position;
		startingYPos= enemy.position.y;
		pointOfOblivion= startingYPos - 50f;
		heroPosX= 0.1f;
		enemyPosX= 0.2f;
		heroPosY= 0.1f;
		enemyPosY= 0.2f;
		vertDistFromImpactPoint= 0.1f;
		maxDistanceAway= 25f;
		fullRate= 58f;
		smallIncrement= 0.05f;
		tenth= 0.1f;
		quarter= 0.25f;
		half= 0.5f;
		threeQuarter= 0.75f;
		one= 1f;
		five= 5f;
		hundred= 100f;
		
		// fixedAngle stops the Rigidbody2D from rotating, so collisions cannot tip the enemy over.
		rbody.fixedAngle= true;
		enemyScale= enemy.localScale.x;
		
		timeSinceRunning= 0;
		minActionTime= 6f;
		maxActionTime= 10f;
		timeToRun= 3f;
		timeSinceKneeSliding= 0;
		timeToKneeSlide= 3f;
		
		birdyIndex= 0;
		timeSinceBirdyFlipped= 0;
		timeSinceJumping= 0;
		timeToJump= 6f;
		jumpForce= 22f;
		defaultJumpForce= jumpForce;
		jumpForceReductionRate= 0.4f;
		elgibleToJump= true;
		timeSinceLastJump= 0;
		jumpInterval= 0.6f;
		
		timeSinceEnemyOnHero= 0;
		timeSinceEvilSummoned= 0;
		timeToSummonEvil= 1.7f;
		impactWaitTime= 5.5f;
		distanceToHero= 1f;
		farRange= 8f;
		proximityAllowance= 0.2f;
		enemyFireEnabled= true;
		
		// enemyFireEnabled was set true just above, so this lookup always runs and the scene needs
		// an evil_projectile_pool object carrying evil_proj_pooling_controls.
		if(enemyFireEnabled)
		{
			projectile_pool= GameObject.Find("evil_projectile_pool");
			poolingControls= projectile_pool.GetComponent(typeof(evil_proj_pooling_controls)) as evil_proj_pooling_controls;
		}
		
		projectileStatus= 1;
		projHorizOriginOffset= 0.75f;
		projVertOriginOffset= 0.04f;
		firingWaitTime= 2.5f;
		firingTimer= 0;
		timeToFire= 2f;
		timeSinceLastProjFired= 0;
		minFiringInterval= 1.5f;
		maxFiringInterval= 5f;
		// Draws a firing gap between 1.5 and 5 and rounds it to hundredths: 3.14159 * 100 =
		// 314.159, rounded to 314, divided by 100 gives 3.14.
		firingInterval= Mathf.Round(Random.Range(minFiringInterval, maxFiringInterval) * hundred) / hundred;
		isStanding= true;
		
		// Found while active and then hidden, so Update can show it later with SetActive(true);
		// GameObject.Find could not locate it once inactive. The black hole below works the same
		// way.
		possessedEffects= GameObject.Find("possessed_effects");
		possessedEffects.SetActive(false);
		noCommandIndex= 0;
		noCommandThreshold= 80;
		
		blackHole= GameObject.Find("black-hole");
		blackHole.SetActive(false);
		timeSinceEnemyDestroyed= 0;
		timeToOpenBlackHole= 6.5f;
		volumeFadeRate= 0.1f;
		timeToFadeOutYell= 4f;
		
		
		// load audio sources
		flipBird= GameObject.Find("flip_bird").GetComponent(typeof(AudioSource)) as AudioSource;
		jumpSound= GameObject.Find("jump_sound").GetComponent(typeof(AudioSource)) as AudioSource;
		hurt= GameObject.Find("hurt").GetComponent(typeof(AudioSource)) as AudioSource;
		aaaah= GameObject.Find("aaaah").GetComponent(typeof(AudioSource)) as AudioSource;
		summonEvilSound= GameObject.Find("summon_evil").GetComponent(typeof(AudioSource)) as AudioSource;
		kneeSlideSound= GameObject.Find("knee_slide_sound").GetComponent(typeof(AudioSource)) as AudioSource;
		runSound= GameObject.Find("run_sound").GetComponent(typeof(AudioSource)) as AudioSource;
		blackHoleOpen= GameObject.Find("black_hole_open").GetComponent(typeof(AudioSource)) as AudioSource;
		blackHoleSuck= GameObject.Find("black_hole_suck").GetComponent(typeof(AudioSource)) as AudioSource;
		
		// assign different horizontal velocities to enemy
		numOfVelocities= 10;
		velocitiesIndex= 0;
		// Each entry is a speed between 1 and 2.9 rounded to hundredths.
		for(; velocitiesIndex < numOfVelocities; velocitiesIndex++)
			velocities[velocitiesIndex]= Mathf.Round(Random.Range(1f, 2.9f) * 100) / 100;
		
		velocitiesIndex= 0;
		// Holds the last entry until the first jump, which starts from index 0 and walks the
		// array.
		horizJumpVelocity= velocities[numOfVelocities - 1];
	}
	
	/// <summary>
	/// Runs in a fixed order each frame: facing, interval pass, hero side, ground and wall rays,
	/// movement, mad and hurt effects, death, ramming, scoring, then the action sequence of run,
	/// slide, birdy flip, jump and summon, then firing and idle handling. Later blocks read flags
	/// set earlier in the same frame, so moving a block changes the frame on which a transition
	/// takes effect.
	/// </summary>
	public virtual void Update()
	{
		// only update the enemy character after everything has been initialized on hero
		if(!heroReadyToPlay && heroControls.readyToPlay)
		{
			// The test above reads heroControls before any null check, so Start must have found an
			// active hero_lucas.
			anim.enabled= true;
			heroReadyToPlay= true;
		}
		
		if(heroReadyToPlay)
		{
			// A 1.5 s hitch counts as 1 s, so no timer or Translate step can advance by more than
			// one second's worth in a frame.
			cachedDeltaTime= Time.deltaTime;
			if(cachedDeltaTime > one)
				cachedDeltaTime= one;
			
			
			// handle the enemy localScale flipping so enemy always faces forwards
			if(!enemyDied && facingRight)
			{
				// Skipped after death, so the body keeps the orientation it had when it died.
				Vector3 localScale= enemy.localScale;
				localScale.x= -enemyScale;
				enemy.localScale= localScale;
			}
			else if(!enemyDied)
			{
				Vector3 localScale2= enemy.localScale;
				localScale2.x= enemyScale;
				enemy.localScale= localScale2;
			}
			
			
			if(anim.enabled)
				animate= true;
			else
				animate= false;
		
			
			// execute any interval updates if the enemy is in an activated state....
			if(activated)
			{
				if(intervalUpdateTimer < updateInterval)
				{
					intervalUpdateTimer+= cachedDeltaTime;
					performIntervalUpdates= false;
				}
				else
				{
					// The interval pass; performIntervalUpdates stays true for this frame only and
					// lets FixedUpdate re-send the jump animation.
					performIntervalUpdates= true;
					intervalUpdateTimer= 0;
					GM_TimeSinceLevelLoad= Time.timeSinceLevelLoad;
					GM_HeroDied= gameSetupControls.GM_HeroDied;
					
					if(enemyFireEnabled && !enemyFireActivated && GM_TimeSinceLevelLoad > 1.75f && !enemyDied)
						enemyFireActivated= true;
					
					// handle special update settings when hero dies....
					if(GM_HeroDied)
					{
						// Cuts the mad phase to 0.75 s; madTimer keeps its count, so if it has
						// already passed 0.75 the mad phase ends on the next frame.
						if(enemyMad)
						{
							// finish being mad once hero has died....
							timeToBeMad= threeQuarter;
						}
						
						// Requested once, since birdyFlipped stays true after the flip runs.
						if(!birdyFlipped && !flipBirdy && !enemyMad && !enemyDied)
							flipBirdy= true;
					}
					else
					{
						// A crouching hero blocks summoning, and when a summon times out it sends
						// the enemy running.
						if(heroControls.isCrouchingRight || heroControls.isCrouchingLeft)
							heroIsCrouching= true;
						else
							heroIsCrouching= false;
						
						
						// listen for the hero's ranged attack projectiles....
						if(heroControls.projectileStatus == 3)
						{
							if(enemyRightOfHero)
								projIsApproaching= true;
							else
								projIsApproaching= false;
						}
						else if(heroControls.projectileStatus == 4)
						{
							if(enemyLeftOfHero)
								projIsApproaching= true;
							else
								projIsApproaching= false;
						}
						else
							projIsApproaching= false;
					}
					
					
					// handle deactivation of non-critical enemies if on-screen conditions aren't prohibitive....
					if(!deactivated && !stayActiveOffscreen && !enemyStompedRight && !enemyStompedLeft && !heroFlashed && hero)
					{
						// Only the hero being far ahead counts, and it needs the hero object to
						// exist.
						heroPosX= heroTransform.position.x;
						enemyPosX= enemy.position.x;
						
						if(heroPosX > enemyPosX + maxDistanceAway)
						{
							animate= false;
							deactivated= true;
						}
					}
					
					if(!deactivated && enemy.position.y < pointOfOblivion)
					{
						animate= false;
						deactivated= true;
					}
				}
				
				
				// perform continual raycast from enemy to hero....
				if(hero && !GM_HeroDied)
				{
					enemyXPos= enemy.position.x;
					enemyYPos= enemy.position.y;
					heroXPos= heroTransform.position.x;
					heroYPos= heroTransform.position.y;
					
					// e.g. enemy at 3 and hero at 5 gives distanceToHero 2 with the enemy left of
					// the hero; enemy at 7 gives 2 with it right of the hero.
					if(enemyXPos <= heroXPos - proximityAllowance)
					{
						distanceToHero= heroXPos - enemyXPos;
						
						if(!GM_HeroDied)
						{
							enemyLeftOfHero= true;
							enemyRightOfHero= false;
						}
					}
					else
					{
						distanceToHero= enemyXPos - heroXPos;
						
						if(!GM_HeroDied)
						{
							enemyRightOfHero= true;
							enemyLeftOfHero= false;
						}
					}
					
					// turn around if facing wrong direction, except when hero has died....
					if(facingRight && enemyRightOfHero)
					{
						// Turns at once to face the hero, without the turning-window check the
						// wall code uses; e.g. an enemy at 10 facing right with the hero at 5
						// turns left.
						facingLeft= true;
						facingRight= false;
						isTurningLeft= true;
						turningTimer= 0;
					}
					else if(facingLeft && enemyLeftOfHero)
					{
						facingRight= true;
						facingLeft= false;
						isTurningRight= true;
						turningTimer= 0;
					}
				}
				
				
				// handle sensing ground colliders below boomer's knees so boomer won't fall off ledges....
				shortRayHitColl= null;
				// Ground ray starts 1.6 below the enemy's position and 0.5 ahead, pointing
				// diagonally forward and down along (2, -1) or (-2, -1).
				shortRayOrigin= enemy.position;
				shortRayOrigin.y-= vertOriginOffset;
				if(facingRight)
				{
					shortRayOrigin.x+= half;
					shortRayHit= Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
				}
				else
				{
					shortRayOrigin.x-= half;
					shortRayHit= Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
				}
				
				if(shortRayHit.collider)
					shortRayHitColl= shortRayHit.collider;
				
				// check if boomer is landing atop hero....
				if(!enemyOnHero && isJumping && shortRayHitColl && shortRayHitColl.CompareTag("hero"))
					enemyOnHero= true;
				
				// fraction is the hit distance as a share of the ray length, so only a platform
				// hit within the first tenth counts as ground.
				if(shortRayHitColl && shortRayHit.fraction < tenth && shortRayHitColl.CompareTag("platform"))
					groundDetected= true;
				else
					groundDetected= false;
				
				// Time spent on the hero; FixedUpdate resets it when the push ends.
				if(enemyOnHero)
					timeSinceEnemyOnHero+= cachedDeltaTime;
				
					
				// handle sensing walls and turning around so boomer won't run into walls....
				collHit= null;
				if(facingRight && !enemyDied)
				{
					// Wall ray starts 1.2 ahead and 1 below the enemy's position and reaches 0.1
					// forward.
					rayTravelingRightOrigin= enemy.position;
					rayTravelingRightOrigin.x+= wallCheckHorizOrigOffset;
					rayTravelingRightOrigin.y-= wallCheckVertOrigOffset;
					rayTravelingRightHit= Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);
					
					if(rayTravelingRightHit.collider)
						collHit= rayTravelingRightHit.collider;
					
					if(collHit)
					{
						// ignore barriers of invincibility while hero is possessed....
						if(GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
						{
						}
						else
						{
							// Hero, projectile and trigger hits never turn the enemy; any other
							// tag does, and an enemy-tagged hit also sets holdFire.
							if(!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
							{
								if(collHit.CompareTag("enemy"))
									holdFire= true;
								else
									holdFire= false;
								
								// Skipped while a right turn is still in its window, so an enemy
								// that just turned away from a wall is not flipped straight back;
								// the left-side check mirrors this.
								if(!isTurningRight && !GM_HeroDied)
								{
									wallDetectedRight= true;
									wallDetectedLeft= false;
									facingLeft= true;
									facingRight= false;
									isTurningLeft= true;
									turningTimer= 0;
								}
							}
						}
					}
					else
						wallDetectedRight= false;
				}
				else if(facingLeft && !enemyDied)
				{
					rayTravelingLeftOrigin= enemy.position;
					rayTravelingLeftOrigin.x-= wallCheckHorizOrigOffset;
					rayTravelingLeftOrigin.y-= wallCheckVertOrigOffset;
					rayTravelingLeftHit= Physics2D.Raycast(rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance);
					
					if(rayTravelingLeftHit.collider)
						collHit= rayTravelingLeftHit.collider;
					
					if(collHit)
					{
						// ignore barriers of invincibility while hero is possessed....
						if(GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
						{
						}
						else
						{
							if(!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
							{
								if(collHit.CompareTag("enemy"))
									holdFire= true;
								else
									holdFire= false;
								
								if(!isTurningLeft && !GM_HeroDied)
								{
									wallDetectedLeft= true;
									wallDetectedRight= false;
									facingRight= true;
									facingLeft= false;
									isTurningRight= true;
									turningTimer= 0;
								}
							}
						}
					}
					else
						wallDetectedLeft= false;
				}
				
				
				// handle knee slide time....
				if(kneeSlide)
				{
					timeSinceKneeSliding+= cachedDeltaTime;
					
					if(isKneeSliding)
					{
						// The slide ends after timeToKneeSlide or as soon as the hero dies, which
						// also requests the birdy flip for a live enemy.
						if(timeSinceKneeSliding > timeToKneeSlide || GM_HeroDied)
						{
							if(GM_HeroDied && !enemyDied)
								flipBirdy= true;
							
							if(animate)
								anim.SetBool("start_slide", false);
							
							timeSinceKneeSliding= 0;
							isKneeSliding= false;
							kneeSlide= false;
						}
					}
				}
				
				
				// handle running activation....
				if(!isRunning && isStanding && !isJumping && distanceToHero > farRange && !GM_HeroDied)
				{
					// This only requests running; the start block further down plays the sound,
					// sets the animator and sets isRunning.
					run= true;
					isStanding= false;
				}
				
				// handle running....
				if(isRunning)
				{
					timeSinceRunning+= cachedDeltaTime;
					
					// e.g. running for 7.35 s or closing to within 5 units ends the run; the stop
					// block then may start a knee slide.
					if(timeSinceRunning > timeToRun || distanceToHero < kneeSlideRange)
					{
						timeSinceRunning= 0;
						run= false;
					}
				}
				
				// Running wins over sliding, and both need ground under the front edge.
				if(movementEnabled && groundDetected && !enemyDied)
				{
					if(run)
					{
                        if (facingLeft)
                            enemy.Translate(defaultMove * runSpeed * cachedDeltaTime, Space.World);
                        else
                            enemy.Translate(-defaultMove * runSpeed * cachedDeltaTime, Space.World);
					}
					// only do knee slide movement if the enemy isn't running....
					else if(kneeSlide)
					{
                        if (facingLeft)
                            enemy.Translate(defaultMove * kneeSlideSpeed * cachedDeltaTime, Space.World);
                        else
                            enemy.Translate(-defaultMove * kneeSlideSpeed * cachedDeltaTime, Space.World);
					}
				}
				
				// Past a ledge a running enemy keeps drifting at a quarter of run speed, 0.25 * 5
				// = 1.25 units per second.
				if(movementEnabled && !groundDetected && !enemyDied && run)
				{
                    if (facingLeft)
                        enemy.Translate(slowMove * runSpeed * cachedDeltaTime, Space.World);
                    else
                        enemy.Translate(-slowMove * runSpeed * cachedDeltaTime, Space.World);
				}
				
				
				// let enemy determine his direction for a little while after turning around....
				if(isTurningRight || isTurningLeft)
					turningTimer+= cachedDeltaTime;
				
				// The window closes 2 s after the last turn.
				if(isTurningRight || isTurningLeft)
				{
					if(turningTimer > maxTurningTime)
					{
						isTurningRight= false;
						isTurningLeft= false;
						turningTimer= 0;
					}
				}
				
				
				// make enemy mad if hero has broken ram thru defenses....
				if(!enemyMad && ramTheHero && !GM_HeroDied)
				{
					// A ram in progress makes a live-hero enemy mad, starting the flicker from
					// madColor1.
					enemyMad= true;
					currentColor= madColor1;
				}
					
				if(enemyMad)
				{
					madTimer+= cachedDeltaTime;
					
					if(madTimer < timeToBeMad)
					{
						// madColor1 and madColor3 are both opaque black, so the madColor1 test
						// catches both and the sprite alternates black and white each frame for
						// timeToBeMad (4 s).
						if(currentColor == madColor1)
							spriteRenderer.color= madColor2;
						else if(currentColor==madColor2)
							spriteRenderer.color= madColor3;
						else if(currentColor==madColor3)
							spriteRenderer.color= madColor1;
					}
					else
					{
						madTimer= 0;
						spriteRenderer.color= defaultColor;
						enemyMad= false;
					}
					
					currentColor= spriteRenderer.color;
				}
				
				
				// handle hurt when shot....
				if(!enemyHurt && !GM_HeroDied)
				{
					// On the first frame after a hit this cancels run, slide, jump and summon and
					// starts the hurt flicker; enemyHurt keeps it from repeating until the flicker
					// ends. A lethal hit plays the yell instead of the hurt sound.
					if(enemyShotRight || enemyShotLeft)
					{
						// play the dying yell instead of the hurt sound when enemy dies....
						if(enemyDied)
							aaaah.Play();
						else
							hurt.Play();
						
						if(animate)
						{
							anim.SetBool("stand", true);
							anim.SetBool("release_evil", false);
							anim.SetBool("run", false);
							anim.SetBool("start_slide", false);
							anim.SetBool("jump_up", false);
							anim.SetBool("summon_evil", false);
						}
						
						spriteRenderer.color= hurtColor1;
						
						if(isRunning)
						{
							timeSinceRunning= 0;
							runSound.Stop();
							run= false;
							isRunning= false;
						}
						
						if(isKneeSliding)
						{
							timeSinceKneeSliding= 0;
							isKneeSliding= false;
							kneeSlide= false;
						}
						
						if(isJumping)
						{
							if(!enemyDied)
							{
								// Restores the normal body collider only for a live enemy; a dead
								// one has both disabled by the death code.
								defaultBodyColl.enabled= true;
								jumpBodyColl.enabled= false;
							}
							
							timeSinceJumping= 0;
							Vector2 velocity= rbody.velocity;
							velocity.y= 0;
							rbody.velocity= velocity;
							jumpForce= defaultJumpForce;
							jump= false;
							isJumping= false;
							elgibleToJump= false;
							timeSinceLastJump= smallIncrement;
						}
						
						if(summonEvil)
						{
							// stoppedFiring makes the block near the end of Update put the enemy
							// back in the stand pose.
							summonEvilSound.Stop();
							stoppedFiring= true;
							timeSinceEvilSummoned= 0;
							summonEvil= false;
							evilSummoned= false;
							evilReleased= false;
							evilMadeImpact= false;
						}
						
						enemyHurt= true;
						isStanding= true;
					}
				}
				
				if(enemyHurt)
				{
					// Flickers for timeToHurt (0.7 s), cycling hurtColor1, 2 and 3 each frame; for
					// a dead enemy enemyHurt stays set, so the cycle restarts every 0.7 s.
					hurtTimer+= cachedDeltaTime;
					
					if(hurtTimer < timeToHurt)
					{
						if(currentColor==hurtColor1)
							spriteRenderer.color= hurtColor2;
						else if(currentColor==hurtColor2)
							spriteRenderer.color= hurtColor3;
						else if(currentColor==hurtColor3)
							spriteRenderer.color= hurtColor1;
					}
					else
					{
						hurtTimer= 0;
						
						if(!enemyDied)
						{
							if(!enemyMad)
								spriteRenderer.color= defaultColor;
							
							enemyHurt= false;
						}
					}
					
					currentColor= spriteRenderer.color;
				}
				
						
				// handle movement when enemy is destroyed....
				if(enemyShotRight && enemyDied)
				{
                    // A killing shot flagged right moves the body toward -x and one flagged left
                    // toward +x, at deathMoveSpeed (2.1 units per second) whatever its facing; the
                    // flag stays set after death, so the drift continues each frame.
                    if (facingRight)
                        enemy.Translate(defaultMove * deathMoveSpeed * cachedDeltaTime, Space.World);
                    else
                        enemy.Translate(defaultMove * deathMoveSpeed * cachedDeltaTime, Space.World);
					
					if(uponDeathFallBehindObjs)
						spriteRenderer.sortingOrder= -7;
					
					// First frame of the drift: disables both colliders, starts the black-hole
					// timer at 0.05 and marks the kill for scoring.
					if(!destroyedByHero)
					{
						defaultBodyColl.enabled= false;
						jumpBodyColl.enabled= false;
						timeSinceEnemyDestroyed= smallIncrement;
						destroyedByHero= true;
					}
				}
				
				if(enemyShotLeft && enemyDied)
				{
                    if (facingRight)
                        enemy.Translate(-defaultMove * deathMoveSpeed * cachedDeltaTime, Space.World);
                    else
                        enemy.Translate(-defaultMove * deathMoveSpeed * cachedDeltaTime, Space.World);
					
					if(uponDeathFallBehindObjs)
						spriteRenderer.sortingOrder= -7;
					
					if(!destroyedByHero)
					{
						defaultBodyColl.enabled= false;
						jumpBodyColl.enabled= false;
						timeSinceEnemyDestroyed= smallIncrement;
						destroyedByHero= true;
					}
				}
					
					
				// handle movement by facing correctly depending on direction of the hero projectile shot....
				if(enemyShotRight && facingLeft && !isTurningLeft && !enemyDied)
				{
					// A live enemy shot from behind turns to face the shot and the flag is cleared
					// here, or by the checks below if it already faced that way.
					isTurningRight= true;
					turningTimer= 0;
					facingRight= true;
					facingLeft= false;
					enemyShotRight= false;
				}
				
				if(enemyShotLeft && facingRight && !isTurningRight && !enemyDied)
				{
					isTurningLeft= true;
					turningTimer= 0;
					facingLeft= true;
					facingRight= false;
					enemyShotLeft= false;
				}
				
				
				// reset direction shot checks....
				if(enemyShotRight && facingRight && !enemyDied)
					enemyShotRight= false;
				
				if(enemyShotLeft && facingLeft && !enemyDied)
					enemyShotLeft= false;
				
				
				// handling ramming attempts against the hero....
				if(ramEnabled)
				{
					// Checked before ramTimer grows, so a ram ends on the frame after ramTimer
					// first passes timeToRam (1.75 s).
					if(ramTimer > timeToRam)
					{
						ramTheHero= false;
						slowBackDown= true;
						ramTimer= 0;
						x= 0;
					}
					
					if(ramTheHero && !GM_HeroDied)
					{
						if(x==0)
						{
							randomIncreaseFraction= Random.Range(tenth, quarter);
							x=1;
						}
						
						ramTimer+= cachedDeltaTime;
						
						// e.g. fraction 0.15 adds 0.15 * 58 * 0.016, about 0.14, per frame; the
						// speed can pass maxMovementSpeed by up to one step.
						if(ramTimer < timeToRam && movementSpeed < maxMovementSpeed)
							movementSpeed+= randomIncreaseFraction * fullRate * cachedDeltaTime;
					}
					
					if(ramTheHero && GM_HeroDied)
					{
						ramTheHero= false;
						slowBackDown= true;
					}
					
					if(slowBackDown)
					{
						// Eases back at 0.25 units per second, so 3 to 2 takes 4 s, and it cancels
						// any ram still set.
						if(movementSpeed > defaultMovementSpeed)
							movementSpeed-= speedChangeRate * cachedDeltaTime;
						
						else if(movementSpeed <= defaultMovementSpeed)
						{
							movementSpeed= defaultMovementSpeed;
							slowBackDown= false;
							x=0;
						}
						
						if(ramTheHero)
							ramTheHero= false;
					}
				}
				
				// Counts while rammingCollision is set; neither is cleared in this method.
				if(rammingCollision)
					rammingCollisionTimer+= cachedDeltaTime;
				
				
				// deactivate enemy if possible while offscreen....
				if(enemyDied)
				{
					// timeSinceDeath is exactly 0 only on the first death frame, so this runs
					// once.
					if(timeSinceDeath == 0)
					{
						defaultBodyColl.enabled= false;
						jumpBodyColl.enabled= false;
					}
					
					timeSinceDeath+= cachedDeltaTime;
					
					// fade out yelp sound of enemy upon death....
					if(fadeOutYell && timeSinceDeath > timeToFadeOutYell)
					{
						// From 4 s after death the yell volume falls by 0.1 per second until it
						// reaches 0.
						if(aaaah.volume > 0)
							aaaah.volume-= cachedDeltaTime * volumeFadeRate;
						else
							fadeOutYell= false;
					}
					
					// Stomped enemies are left active; others deactivate 10 s after death.
					if(!enemyStompedRight && !enemyStompedLeft && !deactivated && this.gameObject && timeSinceDeath > timeToDeactivate)
					{
						animate= false;
						deactivated= true;
					}
				}
				
				
				// handle scoring....
				if(destroyedByHero && rewardCounter < 1)
				{
					// rewardCounter reaches 1 here and blocks later passes, so each enemy scores
					// once.
					gameSetupControls.GM_EnemiesDetroyedCount+= 1;
					GameSetup.GM_HeroScore+= enemyValue;
					rewardCounter++;
				}
				
				
				// handle the enemy turning around if it appears too long that it's stuck on obstructures....
				if(movementEnabled)
				{
					// reset the stuck timer every time the specified amount of time has been reached....
					if(stuckTimer < timeInterval)
						stuckTimer+= cachedDeltaTime; // we don't need to reset the stuck timer afterwards; it will reset all on its own....
					else
					{
						stuckTimer= 0;
						y=0;
						posXCache1= enemy.position.x;
						if(facingLeft) 
							directionCache1= 1;
						else
							directionCache1= 2;
					}
					
					// cache the second position right when the stuck timer has reached half....
					if(stuckTimer > timeInterval * half && y < one)
					{
						// e.g. posXCache1 10 and posXCache2 9.2, both sampled facing left, give
						// movementDifference 0.8.
						posXCache2= enemy.position.x;
						if(facingLeft) 
							directionCache2= 1;
						else
							directionCache2= 2;
						
						// if enemy moves in the same direction but the caches are different, calculate the positive difference...
						if(posXCache1 > posXCache2 && directionCache1 == directionCache2)
							movementDifference= posXCache1 - posXCache2;
						
						// if the second cache is the greater one, calculate the difference the other way round...
						else if(posXCache2 > posXCache1 && directionCache1 == directionCache2)
							movementDifference= posXCache2 - posXCache1;
						
						else if(posXCache1 == posXCache2 && directionCache1 == directionCache2)
							movementDifference= 0;
						
						// y is an int compared with the float one, so this sample is taken once
						// per interval.
						y++;
					}
					
					
					// initialize the enemy running once after being standing on the ground....
					if(!enemyDied && run && !isRunning)
					{
						// New random run length of 6 to 10 s; restarting stuckTimer and setting
						// movementDifference to 1 begins stuck sampling afresh.
						timeToRun= Mathf.Round(Random.Range(minActionTime, maxActionTime) * hundred) / hundred;
						runSound.Play();
						
						if(animate)
						{
							anim.SetBool("run", true);
							anim.SetBool("stand", false);
							anim.SetBool("release_evil", false);
							anim.SetBool("start_slide", false);
							anim.SetBool("jump_up", false);
							anim.SetBool("summon_evil", false);
						}
						
						stuckTimer= 0;
						movementDifference= one;
						
						isStanding= false;
						isRunning= true;
					}
					
					if(!run && isRunning)
					{
						// A run that ends within kneeSlideRange of the hero becomes a knee slide;
						// one that times out farther away just stands.
						if(!enemyDied && !kneeSlide && !isKneeSliding && distanceToHero < kneeSlideRange)
						{
							kneeSlideSound.Play();
							kneeSlide= true;
						}
						
						runSound.Stop();
						
						if(animate)
						{
							anim.SetBool("stand", true);
							anim.SetBool("run", false);
						}
						
						isRunning= false;
					}
					
					// initialize the enemy knee-sliding once after being in a running motion....
					if(kneeSlide && !isKneeSliding)
					{
						// New random slide length of 6 to 10 s, and stuck sampling restarts as for
						// running.
						timeToKneeSlide= Mathf.Round(Random.Range(minActionTime, maxActionTime) * hundred) / hundred;
						
						if(animate)
						{
							anim.SetBool("start_slide", true);
							anim.SetBool("stand", false);
							anim.SetBool("run", false);
							anim.SetBool("jump_up", false);
							anim.SetBool("summon_evil", false);
							anim.SetBool("release_evil", false);
						}
						
						stuckTimer= 0;
						movementDifference= one;
						
						isKneeSliding= true;
					}
					
					// Runs on the frame after the block below sets birdyFlipped, clearing
					// flip_birdy so the animation does not retrigger.
					if(birdyFlipped && birdyIndex < one && animate)
					{
						anim.SetBool("flip_birdy", false);
						birdyIndex= (int)one;
					}
					
					if(flipBirdy)
					{
						// flip 360 to indicate that the hero has died....
						flipBird.Play();
						
						if(animate)
						{
							anim.SetBool("flip_birdy", true);
							anim.SetBool("stand", false);
							anim.SetBool("run", false);
							anim.SetBool("start_slide", false);
							anim.SetBool("jump_up", false);
							anim.SetBool("summon_evil", false);
							anim.SetBool("release_evil", false);
						}
						
						flipBirdy= false;
						isStanding= false;
						birdyFlipped= true;
					}
					
					if(birdyFlipped && !birdyStopped)
					{
						timeSinceBirdyFlipped+= cachedDeltaTime;
						
						// Two seconds after the flip the enemy returns to the stand pose;
						// birdyStopped keeps this from repeating.
						if(timeSinceBirdyFlipped > 2f)
						{
							if(animate)
							{
								anim.SetBool("stand", true);
								anim.SetBool("flip_birdy", false);
								anim.SetBool("run", false);
								anim.SetBool("start_slide", false);
								anim.SetBool("jump_up", false);
								anim.SetBool("summon_evil", false);
								anim.SetBool("release_evil", false);
							}
							
							birdyStopped= true;
							isStanding= true;
						}
					}
					
					
					// handle the enemy waiting to jump again after enough time has elapsed....
					if(!elgibleToJump)
					{
						timeSinceLastJump+= cachedDeltaTime;
						
						if(timeSinceLastJump > jumpInterval)
							elgibleToJump= true;
					}
					
					// check if hero's projectile will approach the enemy and whether enemy is on the ground....
					if(elgibleToJump && groundDetected && !isJumping && projIsApproaching && !evilSummoned && !GM_HeroDied)
					{
						// A dodge jump needs the cooldown over, ground underneath, no jump or
						// summon in progress, a live hero and an approaching hero projectile;
						// running or sliding is cancelled first.
						if(isRunning)
						{
							timeSinceRunning= 0;
							runSound.Stop();
							run= false;
							isRunning= false;
						}
						
						if(isKneeSliding)
						{
							timeSinceKneeSliding= 0;
							isKneeSliding= false;
							kneeSlide= false;
						}
						
						
						if(animate)
						{
							anim.SetBool("stand", false);
							anim.SetBool("run", false);
							anim.SetBool("start_slide", false);
							anim.SetBool("summon_evil", false);
							anim.SetBool("release_evil", false);
						}
						
						jump= true;
						isStanding= false;
					}
					
					// handle the jumping mechanics of the enemy....
					if(jump)
					{
						// jump is the request; the first frame swaps to the jump collider and
						// picks the next speed, and later frames only wait for landing.
						timeSinceJumping+= cachedDeltaTime;
						
						if(!isJumping)
						{							
							if(!enemyDied)
							{
								defaultBodyColl.enabled= false;
								jumpBodyColl.enabled= true;
								
								jumpSound.Play();
							}
							
							// select random velocity from available set of velocities....
							horizJumpVelocity= velocities[velocitiesIndex];
							// e.g. after velocities[9] is used the index wraps to 0.
							velocitiesIndex++;
							if(velocitiesIndex == numOfVelocities)
								velocitiesIndex= 0;
							
							
							if(animate)
							{
								anim.SetBool("jump_up", true);
								anim.SetBool("stand", false);
								anim.SetBool("release_evil", false);
								anim.SetBool("run", false);
								anim.SetBool("start_slide", false);
								anim.SetBool("summon_evil", false);
							}
							
							elgibleToJump= false;
							isStanding= false;
							isJumping= true;
						}
						
						// Landing needs ground under the front and more than 1 s in the air, so
						// the take-off frame, still on the ground, does not end the jump.
						if(groundDetected && timeSinceJumping > one && isJumping)
						{
							if(!enemyDied)
							{
								defaultBodyColl.enabled= true;
								jumpBodyColl.enabled= false;
							}
							
							if(animate)
							{
								anim.SetBool("stand", true);
								anim.SetBool("jump_up", false);
							}
							
							timeSinceJumping= 0;
							Vector2 velocity= rbody.velocity;
							velocity.y= 0;
							rbody.velocity= velocity;
							jumpForce= defaultJumpForce;
							jump= false;
							isJumping= false;
							elgibleToJump= false;
							timeSinceLastJump= smallIncrement;
							isStanding= true;
						}
					}
					
					// handle summoning evil when in standing and on ground....
					if(enemyFireActivated && !enemyHurt && isStanding && !summonEvil && !heroIsCrouching && !isJumping && !isRunning && !isKneeSliding && !GM_HeroDied && projectileStatus == 1)
					{
						// A summon begins only when the enemy is standing idle and
						// projectileStatus is 1, so a new one waits until the spacing timer has
						// reset the status after the last shot.
						summonEvilSound.Play();
						summonEvil= true;
						isStanding= false;
					}
					
					if(summonEvil)
					{
						timeSinceEvilSummoned+= cachedDeltaTime;
						
						if(!evilSummoned && !GM_HeroDied)
						{
							// Starting at 0.1 sets the spacing timer below running during the
							// summon.
							timeSinceLastProjFired= tenth;
							
							if(animate)
							{
								anim.SetBool("summon_evil", true);
								anim.SetBool("stand", false);
								anim.SetBool("run", false);
								anim.SetBool("start_slide", false);
								anim.SetBool("jump_up", false);
								anim.SetBool("flip_birdy", false);
								anim.SetBool("release_evil", false);
							}
							
							evilSummoned= true;
						}
						
						if(!evilReleased && timeSinceEvilSummoned > timeToSummonEvil && !GM_HeroDied)
						{
							if(animate)
								anim.SetBool("release_evil", true);
							
							if(enemyFireEnabled && enemyFireActivated && !enemyDied && !GM_HeroDied)
							{
								// A shot is requested only when the enemy faces the hero;
								// otherwise the release plays without a projectile and the status
								// stays 1.
								if(enemyRightOfHero && facingLeft)
									projectileStatus= 2;
								else if(enemyLeftOfHero && facingRight)
									projectileStatus= 2;
								
								if(projectileStatus == 2)
									timeSinceLastProjFired= tenth;
							}
							
							evilReleased= true;
						}
					}
					
					
					// return enemy to normal running state upon possession by evil....
					if(evilMadeImpact || timeSinceEvilSummoned > impactWaitTime)
					{
						// The summon ends when evilMadeImpact is set or 5.5 s after it began; a
						// hit on the hero sets the hero's isPossessed, and otherwise a crouching
						// hero sends the enemy running.
						if(animate)
						{
							anim.SetBool("stand", true);
							anim.SetBool("jump_up", false);
							anim.SetBool("release_evil", false);
							anim.SetBool("run", false);
							anim.SetBool("start_slide", false);
							anim.SetBool("summon_evil", false);
						}
						
						timeSinceEvilSummoned= 0;
						summonEvil= false;
						evilSummoned= false;
						evilReleased= false;
						evilMadeImpact= false;
						
						if(evilImpactedHero)
							heroControls.isPossessed= true;
						
						else if(!GM_HeroDied && heroIsCrouching)
							run= true;
						
						isStanding= true;
					}
					
					// The possession effects object is shown once.
					if(evilImpactedHero && !effectsActivated)
					{
						possessedEffects.SetActive(true);
						effectsActivated= true;
					}
					
					
					// handle projectile spacing;....
					if(timeSinceLastProjFired > 0)
					{
						// e.g. started at 0.1 with firingInterval 3.14, projectileStatus goes back
						// to 1 about 3.04 s later and a new interval is drawn.
						timeSinceLastProjFired+= cachedDeltaTime;
						
						if(timeSinceLastProjFired > firingInterval)
						{
							projectileStatus= 1;
							firingInterval= Mathf.Round(Random.Range(minFiringInterval, maxFiringInterval) * hundred) / hundred;
							timeSinceLastProjFired= 0;
						}
					}
					
					
					// detect stuck state of enemy....
					if(enemyStuck)
					{
						// enemyStuck is only cleared in this method; a running enemy with ramming
						// allowed turns it straight into a ram, otherwise temporary ramming is
						// enabled, and if it is still set after 4 s while running the enemy turns
						// around.
						timeSinceStuck+= cachedDeltaTime;
						
						if(ramEnabled && run)
						{
							ramTheHero= true;
							enemyStuck= false;
						}
						else
							ramTemporarilyEnabled= true;
						
                        if (timeSinceStuck > 4f && run)
                        {
							timeSinceStuck= 0;
							if(facingRight)
							{
								facingLeft= true;
								facingRight= false;
								isTurningLeft= true;
								turningTimer= 0;
							}
							else
							{
								facingRight= true;
								facingLeft= false;
								isTurningRight= true;
								turningTimer= 0;
							}
                        }
					}
					
					// temporarily reenable ramming if enemy is confused by obstructures 10 seconds after running or knee-sliding....
					if(ramTemporarilyEnabled)
					{
						// For 10 s ramEnabled is forced on; afterwards both ramEnabled and the
						// temporary flag go false, which also switches off the ramming enabled in
						// Start.
						if(tempRamTimer < 10f)
							ramEnabled= true;
						else
						{
							ramEnabled= false;
							ramTemporarilyEnabled= false;
							tempRamTimer= 0;
						}
						
						tempRamTimer+= cachedDeltaTime;
					}
				}
				
				
				// handle enemy's ranged weapons and firing....
				if(!enemyHurt && facingRight && projectileStatus == 2 || projectileStatus == 3)
				{
					// Because && binds tighter than ||, this block runs for status 2 only when
					// unhurt and facing right, but for status 3 on every frame, where it only
					// refreshes the origin and keeps status 3.
					projectileOrigin_right= enemy.position;
					projectileOrigin_right.x+= projHorizOriginOffset;
					projectileOrigin_right.y+= projVertOriginOffset;
					
					if(projectileStatus != 3)
					{
						firingTimer= 0;
						enemyFiring= true;
						
						// Only a status 2 frame fetches a clone; if the pool returns none,
						// projectileClone becomes null, the status stays 2 and the next frame
						// tries again.
						projectileClone= poolingControls.GetNextClone();
						if(projectileClone)
							projectileClone.transform.position= projectileOrigin_right;
						
						
						if(projectileClone)
						{
							// two variables assigned must be the same for evil projectile to impact or not....
							(projectileClone.GetComponent(typeof(evil_proj_controls)) as evil_proj_controls).cloneOrigin= this.gameObject.name;
							(projectileClone.GetComponent(typeof(evil_proj_controls)) as evil_proj_controls).travelRight= true;
						}
					}
					
					
					if(projectileClone)
						projectileStatus= 3;
				}
				
				// The right-side block runs first and moves status 2 to 3, so one request never
				// launches in both directions.
				if(!enemyHurt && facingLeft && projectileStatus == 2 || projectileStatus == 4)
				{
					projectileOrigin_left= enemy.position;
					projectileOrigin_left.x-= projHorizOriginOffset;
					projectileOrigin_left.y+= projVertOriginOffset;
					
					if(projectileStatus != 4)
					{
						firingTimer= 0;
						enemyFiring= true;
						projectileClone= poolingControls.GetNextClone();
						
						if(projectileClone)
							projectileClone.transform.position= projectileOrigin_left;
						
						if(projectileClone)
						{
							// two variables assigned must be the same for evil projectile to impact or not....
							(projectileClone.GetComponent(typeof(evil_proj_controls)) as evil_proj_controls).cloneOrigin= this.gameObject.name;
							(projectileClone.GetComponent(typeof(evil_proj_controls)) as evil_proj_controls).travelLeft= true; 
						}
					}
					
					
					if(projectileClone)
							projectileStatus= 4;
				}
				
				
				// make the enemy look like it's actually firing when in the standing position....
				if(enemyFiring && animate && !enemyHurt && !enemyDied && !GM_HeroDied)
				{
					// Sets the side of the firing pose to match the facing while the shot pose
					// lasts; otherwise both sides are cleared.
					if(facingRight && !firingRight)
					{
						firingRight= true;
						firingLeft= false;
					}
					else if(facingLeft && !firingLeft)
					{
						firingLeft= true;
						firingRight= false;
					}
				}
				else
				{
					if(firingRight || firingLeft)
					{
						firingRight= false;
						firingLeft= false;
					}
				}
				
				if(projectileStatus == 3 || projectileStatus == 4)
				 	firingTimer+= cachedDeltaTime;
					
				// Reads as (enemyFiring && firingTimer > timeToFire) || enemyHurt || enemyDied ||
				// GM_HeroDied, so hurt, death or the hero's death clears it at once, and otherwise
				// it lasts 2 s of status 3 or 4.
				if(enemyFiring && firingTimer > timeToFire || enemyHurt || enemyDied || GM_HeroDied)
				 	enemyFiring= false;
				
				
				// handle no command set from player....
				if(!GM_HeroDied && isStanding && !isRunning && !isKneeSliding && !isJumping && !summonEvil)
				{
					noCommandIndex++;
					
					if(noCommandIndex > noCommandThreshold)
					{
						if(animate)
						{
							anim.SetBool("stand", true);
							anim.SetBool("release_evil", false);
							anim.SetBool("run", false);
							anim.SetBool("start_slide", false);
							anim.SetBool("jump_up", false);
							anim.SetBool("summon_evil", false);
						}
						
						// Idle past the threshold forces a run; any non-idle state resets the
						// count to 0.
						run= true;
						isStanding= false;
					}
				}
				else
					noCommandIndex= 0;
				
				
				// check if hero's dead and do necessary switches....
				if(GM_HeroDied)
				{
					// While the hero is dead slowBackDown is set every frame, so any ram is
					// cancelled and the speed eased back.
					slowBackDown= true;
					
					// A dead enemy showing its default color gets hurtColor1 again.
					if(enemyDied && spriteRenderer.color == defaultColor)
						spriteRenderer.color= hurtColor1;
					
					if(isRunning)
					{
						runSound.Stop();
						
						if(animate)
						{
							anim.SetBool("stand", true);
							anim.SetBool("release_evil", false);
							anim.SetBool("run", false);
							anim.SetBool("start_slide", false);
							anim.SetBool("jump_up", false);
							anim.SetBool("summon_evil", false);
						}
						
						timeSinceRunning= 0;
						run= false;
						isRunning= false;
					}
				}
				else if(stoppedFiring)
				{
					// Stand pose after a hurt-cancelled summon, only while the hero lives.
					if(animate)
					{
						anim.SetBool("stand", true);
						anim.SetBool("release_evil", false);
						anim.SetBool("run", false);
						anim.SetBool("start_slide", false);
						anim.SetBool("jump_up", false);
						anim.SetBool("summon_evil", false);
					}
					
					isStanding= true;
					stoppedFiring= false;
				}
				
				
				// open black hole access point when enemy dies and the hero's not dead....
				if(enemyDied && !GM_HeroDied && !blackHoleOpened)
				{
					timeSinceEnemyDestroyed+= cachedDeltaTime;
					
					// timeSinceEnemyDestroyed starts at 0.05 at death, so the hole opens about
					// 6.45 s later; while the hero is dead the timer pauses.
					if(timeSinceEnemyDestroyed > timeToOpenBlackHole)
					{
						blackHoleOpen.Play();
						blackHoleSuck.Play();
						blackHole.SetActive(true);
						blackHoleOpened= true;
					}
				}
			}
		}
	}
	
 	/// <summary>
 	/// Ignores activated and stops once deactivated.
 	/// </summary>
 	public virtual void FixedUpdate()
	{
		if(heroReadyToPlay && !deactivated)
		{
			// handle enemy death events....
			if(enemyDied)
			{
				// Overwrites the vertical velocity every step with upwardForce, which shrinks by
				// 0.1 each step.
				Vector2 velocity= rbody.velocity;
				velocity.y= upwardForce;
				rbody.velocity= velocity;
				upwardForce-= tenth;
			}
			
			// handling movement during jumping....
			if(jump && !enemyDied)
			{
				// Re-sends jump_up and clears the other action flags on each interval frame of a
				// jump.
				if(performIntervalUpdates && animate)
				{
					anim.SetBool("jump_up", true);
					anim.SetBool("stand", false);
					anim.SetBool("release_evil", false);
					anim.SetBool("run", false);
					anim.SetBool("start_slide", false);
					anim.SetBool("summon_evil", false);
				}
				
				// Each step overwrites both velocity components, so the jump's path comes from
				// jumpForce and horizJumpVelocity rather than accumulated physics; e.g. the first
				// three steps set y to 22, 21.6 and 21.2.
				Vector2 velocity= rbody.velocity;
				velocity.y= jumpForce;
				rbody.velocity= velocity;
					
				if(facingLeft)
				{
					velocity= rbody.velocity;
					velocity.x= -horizJumpVelocity;
					rbody.velocity= velocity;
				}
				else
				{
					velocity= rbody.velocity;
					velocity.x= horizJumpVelocity;
					rbody.velocity= velocity;
				}
				
				// Once jumpForce reaches 0 or below it stops falling, and the vertical velocity is
				// set to 0 at the end of each step until Update registers the landing.
				if(jumpForce > 0)
					jumpForce-= jumpForceReductionRate;
				else
				{
					velocity= rbody.velocity;
					velocity.y= 0;
					rbody.velocity= velocity;
				}
				
                
                // handle the enemy's movement while he's on the hero....
                if(enemyOnHero && !enemyDied)
                {
					// Only during a jump: each step moves the enemy by (1, -0.8) * 0.5 *
					// cachedDeltaTime when facing left and by (-1, -0.8) times the same factor
					// otherwise, scaled by the last frame time rather than the physics step.
					if(timeSinceEnemyOnHero < five && !groundDetected)
					{
                        if (facingLeft)
                            enemy.Translate(new Vector3(1, -0.8f, 0) * half * cachedDeltaTime, Space.World);
                        else
                            enemy.Translate(new Vector3(-1, -0.8f, 0) * half * cachedDeltaTime, Space.World);
					}
					else
					{	
						timeSinceEnemyOnHero= 0;
						enemyOnHero= false;
					}
                }				
			}
		}
	}
	
 	public virtual void OnBecameVisible()
	{
		// Unity calls this when the renderer becomes visible to any camera; the enemy then stays
		// activated.
		if(!activated)
			activated= true;
	}
	
 	/// <summary>
 	/// msgParameters[0] is the damage and msgParameters[1] picks the side: 1 sets enemyShotLeft,
 	/// any other value enemyShotRight. Hits while the sprite is not visible are ignored.
 	/// </summary>
 	public virtual void ApplyDamage(int[] msgParameters)
	{
		// any live processing is only done if the enemy is in view....
		if(spriteRenderer.isVisible)
		{
			if(msgParameters[1] == 1)
				enemyShotLeft= true;
			else
				enemyShotRight= true;
			
			health-= msgParameters[0];
			
			// e.g. health 40 and two hits of 20 reach 0; death starts the dying animation, stops
			// the game manager's clock and arms the yell fade, and Update handles the rest.
			if(health <= 0)
			{
				if(animate)
					anim.SetBool("start_dying", true);
				
				gameSetupControls.timeClockStopped= true;
				fadeOutYell= true;
				enemyDied= true;
			}
		}
	}
	
 	public virtual void OnCollisionEnter2D( Collision2D coll )
	{
		// Only contacts with the hero count, after the hero is ready and before a stomp.
		if(heroReadyToPlay && this.gameObject.activeSelf && !stompedTriggered && coll.gameObject.CompareTag("hero"))
		{
			if(ramTheHero)
				rammingCollision= true;
				
			collisionDetected= true;
			
			// collisionDetected was just set, so x3 alone decides: the first hero contact makes
			// the enemy mad and sends its damage (30) to the hero, and later contacts only set the
			// flags.
			if(collisionDetected && x3 < 1)
			{
				enemyMad= true;
				spriteRenderer.color= madColor1;
				
				// **** send over the amount of damage that this enemy does ****
				coll.gameObject.SendMessage("ApplyDamage", damage);
				x3++;
			}
		}
	}
}
