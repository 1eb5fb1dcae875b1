/*
 * Drives a boss vehicle that waits until it is first rendered, then each frame probes ahead with
 * raycasts for ground, walls, other enemies and the hero. It drives along the x axis, turns around
 * at edges, walls, hero collisions and hits, and speeds up to ram the hero when the hero is ahead
 * or the vehicle seems stuck. Outside code sets the bumper-hit flags and calls ApplyDamage. Update
 * reads driveForward/driveInReverse as requests and copies them into
 * isDrivingForward/isDrivingInReverse only at the end of the frame, so the probes follow the
 * previous frame's direction. Death starts a timed smoke, title and level-complete sequence.
 */
using UnityEngine;

[System.Serializable]
public class pope_boss_congrats_scene : MonoBehaviour
{
	[HideInInspector]
	public GameSetup gameSetup;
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
	public bool destroyedByHero;
	[HideInInspector]
	public int rewardCounter;
	[HideInInspector]
	public int enemyValue;
	[HideInInspector]
	private Collider2D[] colls = new Collider2D[4];
	[HideInInspector]
	public PolygonCollider2D carColl;
	[HideInInspector]
	public CircleCollider2D popeColl;
	[HideInInspector]
	public PolygonCollider2D frontBumper;
	[HideInInspector]
	public BoxCollider2D backBumper;
	[HideInInspector]
	public front_bumper_controls frontBumperControls;
	[HideInInspector]
	public back_bumper_controls backBumperControls;
	[HideInInspector]
	public Transform enemy;
	[HideInInspector]
	public GameObject smokeBurst;
	[HideInInspector]
	public GameObject popeSmokedEffects;
	[HideInInspector]
	public GameObject popeSmackedTitle;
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
	[HideInInspector]
	public float fractionalUpdateTimer;
	[HideInInspector]
	public float updateInterval;
	[HideInInspector]
	public float drivingSpeed;
	[HideInInspector]
	public float defaultDrivingSpeed;
	[HideInInspector]
	public float maxDrivingSpeed;
	[HideInInspector]
	public float speedChangeRate;
	[HideInInspector]
	public Vector3 defaultDrive;
	[HideInInspector]
	public Vector3 slowDrive;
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
	public bool enemyShotRight;
	[HideInInspector]
	public bool enemyShotLeft;
	[HideInInspector]
	public bool bossSmoked;
	[HideInInspector]
	public float timeSinceBossSmoked;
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
	/// <summary>
	/// Set in the Inspector; when true the dying vehicle's sorting order drops to -7, so it is
	/// drawn behind other sprites as it falls.
	/// </summary>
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
	/// <summary>
	/// Set in the Inspector; when true the check that deactivates the vehicle once the hero is far
	/// ahead is skipped. The fall-out-of-world check still applies.
	/// </summary>
	public bool stayActiveOffscreen;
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
	public bool park;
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

	public virtual void Start()
	{
		// GameObject.Find returns only active objects, so "_GM" must exist and be active when the
		// scene loads, or this call throws.
		gameSetup = (GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup));
		// A placeholder step until the first Update replaces it with the real frame time.
		cachedDeltaTime = 0.02f;
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
		anim = (Animator)GetComponent(typeof(Animator));
		// Hero references are filled only when "hero_lucas" is found and active in the hierarchy;
		// otherwise heroTransform, heroRbody and heroControls stay null.
		if ((bool)GameObject.Find("hero_lucas"))
		{
			hero = GameObject.Find("hero_lucas");
			if (hero.activeInHierarchy)
			{
				heroTransform = (Transform)hero.GetComponent(typeof(Transform));
				heroRbody = (Rigidbody2D)hero.GetComponent(typeof(Rigidbody2D));
				heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
			}
		}
		_GM = GameObject.Find("_GM");
		gameSetupControls = (GameSetup)_GM.GetComponent(typeof(GameSetup));
		GM_TimeSinceLevelLoad = 0;
		// The as casts expect the first collider found to be the car polygon and the second the
		// pope circle; a different collider type at either index leaves that field null.
		colls = GetComponentsInChildren<Collider2D>();
		carColl = colls[0] as PolygonCollider2D;
		popeColl = colls[1] as CircleCollider2D;
		frontBumper = (PolygonCollider2D)transform.Find("front_bumper").GetComponent(typeof(PolygonCollider2D));
		frontBumperControls = (front_bumper_controls)transform.Find("front_bumper").gameObject.GetComponent(typeof(front_bumper_controls));
		backBumper = (BoxCollider2D)transform.Find("back_bumper").GetComponent(typeof(BoxCollider2D));
		backBumperControls = (back_bumper_controls)transform.Find("back_bumper").gameObject.GetComponent(typeof(back_bumper_controls));
		enemy = (Transform)GetComponent(typeof(Transform));
		smokeBurst = transform.Find("smoke_burst").gameObject;
		popeSmokedEffects = transform.Find("pope_smoked_effects").gameObject;
		// Find can locate the title only while it is active, so it must be active in the scene at
		// load; it is hidden here and shown at the end of the death sequence.
		popeSmackedTitle = GameObject.Find("pope_smacked_title");
		popeSmackedTitle.SetActive(false);
		rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		defaultGravityScale = rbody.gravityScale;
		gravityChangeRate = 0.6f;
		angularVelChangeRate = 6f;
		fractionalUpdateTimer = 0;
		updateInterval = 0.2f;
		rewardCounter = 0;
		enemyValue = 1500;
		drivingSpeed = 3.5f;
		defaultDrivingSpeed = drivingSpeed;
		maxDrivingSpeed = 5f;
		speedChangeRate = 3.5f;
		defaultDrive = new Vector3(-1, 0, 0);
		slowDrive = new Vector3(-0.25f, 0, 0);
		backwards = new Vector3(0, 0, -10);
		rateOfRotation = 50f;
		ramEnabled = true;
		ramTimer = 0;
		// Length in seconds of one ram burst; after it the speed is eased back down to the
		// default.
		timeToRam = 1.75f;
		rammingCollisionTimer = 0;
		stuckTimer = 0;
		timeSinceStuck = 0;
		// The two samples start unequal, and movementDifference starts at 10, so the vehicle is
		// not treated as stuck before the first real sampling window.
		posXCache1 = 100;
		posXCache2 = 500;
		directionCache1 = 2;
		directionCache2 = 1;
		timeInterval = 1.25f;
		movementDifference = 10f;
		tempRamTimer = 0;
		randomIncreaseFraction = 0.12f;
		groundDetected = true;
		facingLeft = true;
		damage = 30;
		health = 20;
		timeSinceDeath = 0;
		enemyDied = false;
		shortRayDistance = 0;
		// The ground probe starts 2.6 units below the vehicle's centre and, in Update, 2.8 units
		// ahead of it in the current travel direction.
		shortRayOriginOffset = 2.6f;
		originAdjustmentA = 0.8f;
		originAdjustmentB = 2.8f;
		originAdjustmentC = 0.2f;
		// Diagonal down-and-ahead directions for the ground probe, one for each direction of
		// travel.
		rightGroundCheck = new Vector2(2, -1);
		leftGroundCheck = new Vector2(-2, -1);
		rightSideCheck = new Vector3(1, 0, 0);
		leftSideCheck = new Vector3(-1, 0, 0);
		rayTravelingLeftDistance = 0.1f;
		rayTravelingRightDistance = 0.1f;
		medRayDistance = 1f;
		maxTurningTime = 0.25f;
		movementEnabled = true;
		timeSinceBossSmoked = 0;
		originName = gameObject.name;
		movementRate = 2.9f;
		defaultColor = spriteRenderer.color;
		// Vector4 converts to Color, so these are black at rising alpha; the hit flash cycles
		// through them.
		hurtColor1 = new Vector4(0, 0, 0, 0.35f);
		hurtColor2 = new Vector4(0, 0, 0, 0.85f);
		hurtColor3 = new Vector4(0, 0, 0, 1);
		hurtTimer = 0;
		timeToHurt = 1.75f;
		enemyStartingPos = enemy.position;
		startingYPos = enemy.position.y;
		// A vehicle that falls more than 50 units below its spawn height is deactivated.
		pointOfOblivion = startingYPos - 50f;
		// Distinct placeholder values; Update overwrites them before any comparison that matters.
		heroPosX = 0.1f;
		enemyPosX = 0.2f;
		heroPosY = 0.1f;
		enemyPosY = 0.2f;
		vertDistFromImpactPoint = 0.1f;
		runningOverHero = false;
		cachedRunningOverHero = false;
		timeSinceRunningOverHero = 0;
		runningOverHeroDuration = 5f;
		bumperImpactYPoint = 0;
		heroImpactYPoint = 0;
		maxDistanceAway = 25f;
		fullRate = 58f;
		tenth = 0.1f;
		quarter = 0.25f;
		half = 0.5f;
		one = 1f;
		// Locks the body's rotation so that collisions and ram forces cannot tip the vehicle over.
		rbody.fixedAngle = true;
		enemyScale = enemy.localScale.x;
	}

	public virtual void Update()
	{
		// Clamps the step to one second, so after a long stall the vehicle moves at most
		// drivingSpeed units in one frame and does not jump across the level.
		cachedDeltaTime = Time.deltaTime;
		if (!(cachedDeltaTime <= one))
		{
			cachedDeltaTime = one;
		}
		// A bumper contact counts only if that bumper leads in the current direction: the front
		// bumper while driving forward (left), or the back bumper while reversing (right).
		if (!runningOverHero)
		{
			if (heroHitFrontBumper && isDrivingForward || heroHitBackBumper && isDrivingInReverse)
			{
				if (heroHitFrontBumper)
				{
					frontBumperControls.bloodSplatter.SetActive(true);
				}
				else
				{
					backBumperControls.bloodSplatter.SetActive(true);
				}
				runningOverHero = true;
			}
		}
		// Runs only on the frame runningOverHero first turns true, because cachedRunningOverHero
		// holds the previous frame's value and is updated near the end of Update.
		if (runningOverHero && !cachedRunningOverHero)
		{
			// Stores both heights at impact so that later frames can measure how far each has
			// moved vertically since then.
			bumperImpactYPoint = enemy.position.y;
			heroImpactYPoint = heroTransform.position.y;
			// Shows the heroRunOver object, turns off the hero's gravity and collider, and makes
			// the hero sprite fully transparent. None of these changes is undone in this class.
			heroControls.heroRunOver.SetActive(true);
			heroRbody.gravityScale = 0;
			heroTransform.collider2D.enabled = false;
			Color color = heroControls.spriteRenderer.color;
			color.a = 0;
			heroControls.spriteRenderer.color = color;
			applyingRunOverEffects = true;
			// Stores the direction of the run-over so that a later reversal can be detected and
			// can end it.
			if (isDrivingForward)
			{
				runningOverHeroRight = true;
			}
			else if (isDrivingInReverse)
			{
				runningOverHeroLeft = true;
			}
			if (animate)
			{
				anim.SetBool("stopToFlipBirdy", true);
				anim.SetBool("forwardFistPump", false);
				anim.SetBool("backwardsBushNeck", false);
			}
		}
		if (runningOverHero)
		{
			// Timeline from the impact: blood splatter is hidden after 0.5 s, heroRanDown is set
			// after 1 s, and the run-over ends after 5 s, or earlier on death or a change of
			// direction.
			timeSinceRunningOverHero += cachedDeltaTime;
			if (!heroRanDown && !(timeSinceRunningOverHero <= one))
			{
				heroRanDown = true;
			}
			if (applyingRunOverEffects && !(timeSinceRunningOverHero <= half))
			{
				frontBumperControls.bloodSplatter.SetActive(false);
				backBumperControls.bloodSplatter.SetActive(false);
				applyingRunOverEffects = false;
			}
			// Ending the run-over also requests forward driving, so the vehicle resumes heading
			// left.
			if (timeSinceRunningOverHero > runningOverHeroDuration || enemyDied || changedRunOverDir)
			{
				runningOverHero = false;
				heroHitFrontBumper = false;
				heroHitBackBumper = false;
				driveForward = true;
				driveInReverse = false;
				frontBumperControls.bloodSplatter.SetActive(false);
				backBumperControls.bloodSplatter.SetActive(false);
			}
			// Measures the vehicle's vertical distance from the impact height first and then the
			// hero's, reusing one field. If the two heights are exactly equal, the field keeps its
			// earlier value.
			enemyPosY = enemy.position.y;
			heroPosY = heroTransform.position.y;
			if (!(enemyPosY <= bumperImpactYPoint))
			{
				vertDistFromImpactPoint = enemyPosY - bumperImpactYPoint;
			}
			else if (!(bumperImpactYPoint <= enemyPosY))
			{
				vertDistFromImpactPoint = bumperImpactYPoint - enemyPosY;
			}
			// The vehicle counts as away from the hero once it has moved more than 0.25 units
			// vertically, or the hero more than 0.5 units, from the impact height; the flag is
			// never cleared here.
			if (!isAwayFromHero && !(vertDistFromImpactPoint <= quarter))
			{
				isAwayFromHero = true;
			}
			if (!(heroPosY <= bumperImpactYPoint))
			{
				vertDistFromImpactPoint = heroPosY - bumperImpactYPoint;
			}
			else if (!(bumperImpactYPoint <= heroPosY))
			{
				vertDistFromImpactPoint = bumperImpactYPoint - heroPosY;
			}
			if (!isAwayFromHero && !(vertDistFromImpactPoint <= half))
			{
				isAwayFromHero = true;
			}
			// Reversing against the run-over direction sets changedRunOverDir, which ends the
			// run-over on the next frame. The flag itself is not cleared in this class.
			if (runningOverHeroRight && isDrivingInReverse || runningOverHeroLeft && isDrivingForward)
			{
				changedRunOverDir = true;
			}
		}
		// Rederived from the animator every frame, so any later animate = false lasts only for the
		// rest of the current frame.
		if (anim.enabled)
		{
			animate = true;
		}
		else
		{
			animate = false;
		}
		// All driving, probing and combat logic waits for OnBecameVisible to set activated.
		if (activated)
		{
			// The distance and fall checks run once every 0.2 s instead of every frame.
			if (!(fractionalUpdateTimer >= updateInterval))
			{
				fractionalUpdateTimer += cachedDeltaTime;
			}
			else
			{
				fractionalUpdateTimer = 0;
				GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
				GM_HeroDied = gameSetupControls.GM_HeroDied;
				if (!deactivated && !stayActiveOffscreen && (bool)hero)
				{
					heroPosX = heroTransform.position.x;
					enemyPosX = enemy.position.x;
					// Deactivates the vehicle when the hero is more than 25 units to its right;
					// for example, with the vehicle at x = 10, a hero at x = 35.1 triggers this.
					// The rest of the current Update still runs.
					if (!(heroPosX <= enemyPosX + maxDistanceAway))
					{
						animate = false;
						gameObject.SetActive(false);
						deactivated = true;
					}
				}
				if (!deactivated)
				{
					if (!(enemy.position.y >= pointOfOblivion))
					{
						animate = false;
						gameObject.SetActive(false);
						deactivated = true;
					}
				}
			}
			// Ground probe: there is ground only if the ray hits within the first tenth of its
			// length. Before a direction is latched, shortRayHit keeps its default with no
			// collider, so the first active frame reports no ground.
			shortRayHitColl = null;
			shortRayOrigin = enemy.position;
			shortRayOrigin.y -= shortRayOriginOffset;
			if (isDrivingInReverse)
			{
				shortRayOrigin.x += originAdjustmentB;
				shortRayHit = Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
			}
			else if (isDrivingForward)
			{
				shortRayOrigin.x -= originAdjustmentB;
				shortRayHit = Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
			}
			if ((bool)shortRayHit.collider)
			{
				shortRayHitColl = shortRayHit.collider;
			}
			if ((bool)shortRayHitColl && !(shortRayHit.fraction >= tenth))
			{
				groundDetected = true;
			}
			else
			{
				groundDetected = false;
			}
			// Short wall probe, 0.1 units long, placed 2.8 units ahead and 0.2 units down. It is
			// skipped while dead or running over the hero. Projectiles and triggers are never
			// walls, and the hero counts as a wall only after the hero has died.
			collHit = null;
			if (isDrivingInReverse && !enemyDied && !runningOverHero)
			{
				rayTravelingRightOrigin = enemy.position;
				rayTravelingRightOrigin.x += originAdjustmentB;
				rayTravelingRightOrigin.y -= originAdjustmentC;
				rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);
				if ((bool)rayTravelingRightHit.collider)
				{
					collHit = rayTravelingRightHit.collider;
				}
				if ((bool)collHit)
				{
					if (GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
					{
						// The isTurningRight guard stops the vehicle from flipping straight back
						// while it is still inside the turn window of the turn that just pointed
						// it this way.
						if (!isTurningRight)
						{
							wallDetectedRight = true;
							wallDetectedLeft = false;
							isTurningLeft = true;
							driveForward = true;
							driveInReverse = false;
							turningTimer = 0;
							facingLeft = true;
							facingRight = false;
						}
					}
					else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger") && !isTurningRight)
					{
						wallDetectedRight = true;
						wallDetectedLeft = false;
						isTurningLeft = true;
						driveForward = true;
						driveInReverse = false;
						turningTimer = 0;
						facingLeft = true;
						facingRight = false;
					}
				}
				else
				{
					wallDetectedRight = false;
				}
			}
			else if (isDrivingForward && !enemyDied && !runningOverHero)
			{
				rayTravelingLeftOrigin = enemy.position;
				rayTravelingLeftOrigin.x -= originAdjustmentB;
				rayTravelingLeftOrigin.y -= originAdjustmentC;
				rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance);
				if ((bool)rayTravelingLeftHit.collider)
				{
					collHit = rayTravelingLeftHit.collider;
				}
				if ((bool)collHit)
				{
					if (GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
					{
						if (!isTurningLeft)
						{
							wallDetectedLeft = true;
							wallDetectedRight = false;
							isTurningRight = true;
							driveInReverse = true;
							driveForward = false;
							turningTimer = 0;
							facingRight = true;
							facingLeft = false;
						}
					}
					else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger") && !isTurningLeft)
					{
						wallDetectedLeft = true;
						wallDetectedRight = false;
						isTurningRight = true;
						driveInReverse = true;
						driveForward = false;
						turningTimer = 0;
						facingRight = true;
						facingLeft = false;
					}
				}
				else
				{
					wallDetectedLeft = false;
				}
			}
			// A one-unit probe ahead: another enemy sets holdFire, and a live hero starts a ram
			// unless a turn away from that side is in progress.
			medRayTravRightHitColl = null;
			medRayTravLeftHitColl = null;
			if (isDrivingInReverse)
			{
				mediumRayTravelingRightOrigin = enemy.position;
				mediumRayTravelingRightOrigin.x += originAdjustmentB;
				mediumRayTravelingRightHit = Physics2D.Raycast(mediumRayTravelingRightOrigin, rightSideCheck, medRayDistance);
				if ((bool)mediumRayTravelingRightHit.collider)
				{
					medRayTravRightHitColl = mediumRayTravelingRightHit.collider;
				}
				if ((bool)medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("enemy"))
				{
					holdFire = true;
				}
				else
				{
					holdFire = false;
				}
				if (!ramTheHero && (bool)medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("hero") && !isTurningLeft && !GM_HeroDied)
				{
					ramTheHero = true;
				}
			}
			else if (isDrivingForward)
			{
				mediumRayTravelingLeftOrigin = enemy.position;
				mediumRayTravelingLeftOrigin.x -= originAdjustmentB;
				mediumRayTravelingLeftHit = Physics2D.Raycast(mediumRayTravelingLeftOrigin, leftSideCheck, medRayDistance);
				if ((bool)mediumRayTravelingLeftHit.collider)
				{
					medRayTravLeftHitColl = mediumRayTravelingLeftHit.collider;
				}
				if ((bool)medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("enemy"))
				{
					holdFire = true;
				}
				else
				{
					holdFire = false;
				}
				if (!ramTheHero && (bool)medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("hero") && !isTurningRight && !GM_HeroDied)
				{
					ramTheHero = true;
				}
			}
			// Example: at the default speed of 3.5, forward moves x by -3.5 units per second on
			// ground, and by -0.875 per second without ground.
			if (movementEnabled && groundDetected && !park)
			{
				if (driveForward)
				{
					enemy.Translate(defaultDrive * drivingSpeed * cachedDeltaTime, Space.World);
				}
				else if (driveInReverse)
				{
					enemy.Translate(-defaultDrive * drivingSpeed * cachedDeltaTime, Space.World);
				}
			}
			if (movementEnabled && !groundDetected)
			{
				if (driveForward)
				{
					enemy.Translate(slowDrive * drivingSpeed * cachedDeltaTime, Space.World);
				}
				else if (driveInReverse)
				{
					enemy.Translate(-slowDrive * drivingSpeed * cachedDeltaTime, Space.World);
				}
			}
			// Losing ground turns the vehicle around unless it is already inside the opposite turn
			// window, so it does not drive off ledges.
			if (!groundDetected && movementEnabled)
			{
				if (isDrivingForward && !isTurningLeft)
				{
					isTurningRight = true;
					driveInReverse = true;
					driveForward = false;
					turningTimer = 0;
					facingRight = true;
					facingLeft = false;
				}
				if (isDrivingInReverse && !isTurningRight)
				{
					isTurningLeft = true;
					driveForward = true;
					driveInReverse = false;
					turningTimer = 0;
					facingLeft = true;
					facingRight = false;
				}
			}

			// Each turn blocks opposite turns and wall reactions for just over maxTurningTime
			// (0.25 s), after which both turning flags clear together.
			if (isTurningRight || isTurningLeft)
			{
				turningTimer += cachedDeltaTime;
			}

			if (isTurningRight || isTurningLeft)
			{
				if (!(turningTimer <= maxTurningTime))
				{
					isTurningRight = false;
					isTurningLeft = false;
					turningTimer = 0;
				}
			}

			// collisionDetected is set by OnCollisionEnter2D on contact with the hero. x2 is set
			// to 1 here and not reset in this class, so the reversal and slow-down run only for
			// the first qualifying collision, while the flag is cleared every time.
			if (collisionDetected && !isTurningRight && !isTurningLeft)
			{
				if (x2 == 0)
				{
					if ((drivingSpeed > defaultDrivingSpeed))
					{
						slowBackDown = true;
					}
					if (isDrivingInReverse)
					{
						isTurningLeft = true;
						driveForward = true;
						driveInReverse = false;
						turningTimer = 0;
						facingLeft = true;
						facingRight = false;
					}
					if (isDrivingForward)
					{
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
			// Starts a hit flash. On death, once movement has already been disabled, the palette
			// switches to greys, the flash length drops to 0.2 s, and the shot flags are cleared.
			if (!enemyHurt)
			{
				if (enemyShotRight || enemyShotLeft)
				{
					if (enemyDied)
					{
						timeToHurt = 0.2f;
						if (!movementEnabled)
						{
							hurtColor1 = new Vector4(0.2f, 0.2f, 0.2f, 1);
							hurtColor2 = new Vector4(0.5f, 0.5f, 0.5f, 1);
							hurtColor3 = new Vector4(0.8f, 0.8f, 0.8f, 1);
							enemyShotRight = false;
							enemyShotLeft = false;
						}
					}
					enemyHurt = true;
					spriteRenderer.color = hurtColor1;
				}
			}
			// currentColor holds the colour written on the previous frame, so the flash steps
			// 1→2→3→1 once per frame until hurtTimer reaches timeToHurt. Then the default colour
			// is restored.
			if (enemyHurt)
			{
				hurtTimer += cachedDeltaTime;
				if (!(hurtTimer >= timeToHurt))
				{
					if (currentColor == hurtColor1)
					{
						spriteRenderer.color = hurtColor2;
					}
					else if (currentColor == hurtColor2)
					{
						spriteRenderer.color = hurtColor3;
					}
					else if (currentColor == hurtColor3)
					{
						spriteRenderer.color = hurtColor1;
					}
				}
				else
				{
					hurtTimer = 0;
					spriteRenderer.color = defaultColor;
					enemyHurt = false;
				}
				currentColor = spriteRenderer.color;
			}
			// timeSinceBossSmoked is not reset in this class. The smoke effects appear after 2.5
			// s, and after 5 s the title shows and GameSetup is told that the level is complete.
			if (bossSmoked)
			{
				timeSinceBossSmoked += cachedDeltaTime;
				if (!(timeSinceBossSmoked <= 2.5f))
				{
					popeSmokedEffects.SetActive(true);
				}
				if (!(timeSinceBossSmoked <= 5f))
				{
					popeSmackedTitle.SetActive(true);
					gameSetup.heroCompletedLevel = true;
					bossSmoked = false;
				}
			}
			// A hit that leaves health at or below zero starts the boss sequence. On the first
			// such frame, while movement is still enabled, the vehicle gets heavy gravity, smoke
			// and the blow_up animation, and stops driving.
			if (enemyShotRight || enemyShotLeft)
			{
				if (enemyDied)
				{
					bossSmoked = true;
					if (movementEnabled)
					{
						rbody.gravityScale = 30f;
						if (uponDeathFallBehindObjs)
						{
							spriteRenderer.sortingOrder = -7;
						}
						smokeBurst.SetActive(true);
						if (animate)
						{
							anim.SetBool("blow_up", true);
						}
						movementEnabled = false;
					}
					// destroyedByHero guards the pope collider shutdown and also triggers the
					// one-time reward further down.
					if (!destroyedByHero)
					{
						popeColl.enabled = false;
						destroyedByHero = true;
					}
				}
			}
			// A hit flagged as right while heading left, or as left while heading right, turns the
			// vehicle around and consumes the flag. Hits on the side it is already heading toward
			// are simply cleared below.
			if (enemyShotRight && isDrivingForward && !isTurningLeft && !enemyDied && !runningOverHero)
			{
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
				isTurningLeft = true;
				driveForward = true;
				driveInReverse = false;
				turningTimer = 0;
				facingLeft = true;
				facingRight = false;
				enemyShotLeft = false;
			}
			if (enemyShotRight && isDrivingInReverse && !enemyDied)
			{
				enemyShotRight = false;
			}
			if (enemyShotLeft && isDrivingForward && !enemyDied)
			{
				enemyShotLeft = false;
			}
			if (ramEnabled)
			{
				// Ends a ram once ramTimer passes timeToRam. x = 0 allows a new random
				// acceleration for the next ram.
				if (!(ramTimer <= timeToRam))
				{
					ramTheHero = false;
					slowBackDown = true;
					timeSinceStuck = 0;
					ramTimer = 0;
					x = 0;
				}
				if (ramTheHero && !GM_HeroDied)
				{
					// x gates the random pick to once per ram. Example: a fraction of 0.2 gives
					// 0.2 × 58 = 11.6 units/s², so speed climbs from 3.5 to 5 in about 0.13 s. The
					// check runs before the increase, so one frame can overshoot 5 slightly.
					if (x == 0)
					{
						randomIncreaseFraction = Random.Range(tenth, quarter);
						x = 1;
					}
					ramTimer += cachedDeltaTime;
					if (!(ramTimer >= timeToRam) && !(drivingSpeed >= maxDrivingSpeed))
					{
						drivingSpeed += randomIncreaseFraction * fullRate * cachedDeltaTime;
					}
				}
				if (ramTheHero && GM_HeroDied)
				{
					ramTheHero = false;
					slowBackDown = true;
					timeSinceStuck = 0;
				}
				// Eases speed back at 3.5 units/s², so 5 returns to 3.5 in about 0.43 s, then
				// snaps exactly to the default and clears the flag. Any ram still flagged is
				// cancelled.
				if (slowBackDown)
				{
					if ((drivingSpeed > defaultDrivingSpeed))
					{
						drivingSpeed -= speedChangeRate * cachedDeltaTime;
					}
					else if (!(drivingSpeed > defaultDrivingSpeed))
					{
						drivingSpeed = defaultDrivingSpeed;
						slowBackDown = false;
						x = 0;
					}
					if (ramTheHero)
					{
						ramTheHero = false;
						timeSinceStuck = 0;
					}
				}
			}
			// rammingCollisionTimer only accumulates here; neither it nor rammingCollision is
			// reset in this class.
			if (rammingCollision)
			{
				rammingCollisionTimer += cachedDeltaTime;
			}
			if (enemyDied)
			{
				timeSinceDeath += cachedDeltaTime;
				// Seven seconds after death, animator calls are suppressed for the rest of each
				// frame.
				if (!deactivated && (bool)gameObject && !(timeSinceDeath <= 7f))
				{
					animate = false;
				}
			}
			// rewardCounter makes the kill count and the score bonus of enemyValue apply once
			// only.
			if (destroyedByHero && rewardCounter < 1)
			{
				gameSetupControls.GM_EnemiesDetroyedCount++;
				GameSetup.GM_HeroScore += enemyValue;
				rewardCounter++;
			}
			if (movementEnabled)
			{
				// Stuck detection over 1.25 s windows: x is sampled at the start of each window
				// and again once past its halfway point, with y limiting the second sample to once
				// per window.
				if (!(stuckTimer >= timeInterval))
				{
					stuckTimer += cachedDeltaTime;
				}
				else
				{
					stuckTimer = 0;
					y = 0;
					posXCache1 = enemy.position.x;
					if (facingLeft)
					{
						directionCache1 = 1;
					}
					else
					{
						directionCache1 = 2;
					}
				}
				if (!(stuckTimer <= timeInterval * half) && !(y >= one))
				{
					posXCache2 = enemy.position.x;
					if (facingLeft)
					{
						directionCache2 = 1;
					}
					else
					{
						directionCache2 = 2;
					}
					// The distance moved is updated only if the facing matches between the two
					// samples, so a turnaround mid-window keeps the previous value.
					if (!(posXCache1 <= posXCache2) && directionCache1 == directionCache2)
					{
						movementDifference = posXCache1 - posXCache2;
					}
					else if (!(posXCache2 <= posXCache1) && directionCache1 == directionCache2)
					{
						movementDifference = posXCache2 - posXCache1;
					}
					else if (posXCache1 == posXCache2 && directionCache1 == directionCache2)
					{
						movementDifference = 0;
					}
					y++;
				}
				// Moving less than a quarter unit within a sampling window counts as stuck.
				if (!(movementDifference >= quarter))
				{
					enemyStuck = true;
				}
				// When ramming is enabled, being stuck immediately starts a ram to push free.
				// Otherwise it enables ramming temporarily.
				if (enemyStuck)
				{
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
					// After more than 4 s since being stuck, the facing and turning flags flip
					// every frame while enemyStuck stays set. drive flags are not changed here.
					if (!runningOverHero && !(timeSinceStuck <= 4f))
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
				// A temporary enablement keeps ramEnabled true for 10 s, then turns it off and
				// resets the timer.
				if (ramTemporarilyEnabled)
				{
					if (!(tempRamTimer >= 10f))
					{
						ramEnabled = true;
					}
					else
					{
						ramEnabled = false;
						ramTemporarilyEnabled = false;
						tempRamTimer = 0;
					}
					tempRamTimer += cachedDeltaTime;
				}
			}
			// While the hero is dead, the speed keeps easing back to the default.
			if (GM_HeroDied)
			{
				slowBackDown = true;
			}
		}
		// Stores this frame's value for the rising-edge check at the top of the next Update.
		cachedRunningOverHero = runningOverHero;
		// Latches a new drive request into the isDriving flags and sets the matching animation
		// once per change. The probes, the bumper check and the stuck logic all read these latched
		// flags.
		if (driveForward && !isDrivingForward)
		{
			if (animate)
			{
				anim.SetBool("forwardFistPump", true);
				anim.SetBool("backwardsBushNeck", false);
				anim.SetBool("stopToFlipBirdy", false);
			}
			isDrivingForward = true;
			isDrivingInReverse = false;
		}
		else if (driveInReverse && !isDrivingInReverse)
		{
			if (animate)
			{
				anim.SetBool("backwardsBushNeck", true);
				anim.SetBool("forwardFistPump", false);
				anim.SetBool("stopToFlipBirdy", false);
			}
			isDrivingInReverse = true;
			isDrivingForward = false;
		}
		// Bumper flags are consumed every frame, so outside code must set them again on each frame
		// of contact for them to count.
		if (heroHitFrontBumper || heroHitBackBumper)
		{
			heroHitFrontBumper = false;
			heroHitBackBumper = false;
		}
	}

	public virtual void FixedUpdate()
	{
		// Each physics step while ramming pushes the body sideways in its facing direction with a
		// slight upward part, using AddForce's default force mode.
		if (!deactivated && ramEnabled)
		{
			if (ramTheHero)
			{
				if (facingRight)
				{
					rbody.AddForce(new Vector2(1, 0.5f));
				}
				else
				{
					rbody.AddForce(new Vector2(-1, 0.5f));
				}
			}
		}
	}

	/// <summary>
	/// On first render by any camera this activates the vehicle and requests forward driving. Later
	/// visibility changes have no effect.
	/// </summary>
	public virtual void OnBecameVisible()
	{
		if (!activated)
		{
			activated = true;
			driveForward = true;
		}
	}

	/// <summary>
	/// msgParameters[0] is the damage and msgParameters[1] the side: 1 flags a left hit and any
	/// other value a right hit. Hits count only while the sprite is visible. Example: health 20 and
	/// damage 5 means the fourth hit kills.
	/// </summary>
	public virtual void ApplyDamage(int[] msgParameters)
	{
		if (spriteRenderer.isVisible)
		{
			if (msgParameters[1] == 1)
			{
				enemyShotLeft = true;
			}
			else
			{
				enemyShotRight = true;
			}
			health -= msgParameters[0];
			if (health <= 0)
			{
				enemyDied = true;
			}
		}
	}

	/// <summary>
	/// Any collision with a hero-tagged object flags a reversal, and during a ram it marks a
	/// ramming collision. x3 limits the damage message to the first such collision, and no damage
	/// is sent once the boss has been destroyed.
	/// </summary>
	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if (gameObject.activeSelf && coll.gameObject.CompareTag("hero"))
		{
			if (ramTheHero)
			{
				rammingCollision = true;
			}
			collisionDetected = true;
			if (collisionDetected && x3 < 1)
			{
				if (!destroyedByHero)
				{
					coll.gameObject.SendMessage("ApplyDamage", damage);
				}
				x3++;
			}
		}
	}
}
