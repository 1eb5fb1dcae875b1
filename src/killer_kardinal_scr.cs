/*
 * Runs one ground enemy that patrols back and forth, turns at walls and ledges, speeds up to ram a
 * hero it detects ahead, plays a stab sequence while spearingHero is set, and dies from shots or
 * from being stomped. Start caches components and tuning values. Update runs all decision logic
 * once the hero reports readiness, and FixedUpdate applies the physics forces that Update's flags
 * request. Other objects drive it through public flags and messages: ApplyDamage subtracts health,
 * the trigger and collision callbacks mark stomps and contact damage, and spawn or recycleSpawn
 * reuse the object instead of disabling it when isAbleToSpawn is set. Methods coordinate mostly
 * through shared boolean flags and timers rather than by calling each other.
 */
using UnityEngine;
using System;

[System.Serializable]
public class killer_kardinal_scr : MonoBehaviour
{
	/// <summary>
	/// Frame time used by every timer and movement step. Update clamps it to one second, so after a
	/// long stall a single frame moves the enemy and advances its timers by at most one second's
	/// worth.
	/// </summary>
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
	/// <summary>
	/// Copy of the game manager's hero-death flag. It is refreshed only when fractionalUpdateTimer
	/// rolls over (every 0.2 s), so reactions to the hero dying can lag by up to that long.
	/// </summary>
	[HideInInspector]
	public bool GM_HeroDied;
	/// <summary>
	/// Together with rewardCounter this makes the score award happen once per life. The first death
	/// path reached sets destroyedByHero, and rewardCounter keeps the award from repeating until
	/// recycling clears both.
	/// </summary>
	[HideInInspector]
	public bool destroyedByHero;
	[HideInInspector]
	public int rewardCounter;
	[HideInInspector]
	public int enemyValue;
	/// <summary>
	/// Replaced in Start by GetComponentsInChildren. The first two entries are cast with "as" to
	/// the body and stomp colliders, so the hierarchy must keep that collider order or the fields
	/// become null.
	/// </summary>
	[HideInInspector]
	private Collider2D[] colls;
	[HideInInspector]
	public PolygonCollider2D bodyColl;
	[HideInInspector]
	public CircleCollider2D stompColl;
	[HideInInspector]
	public PolygonCollider2D knifeTip;
	[HideInInspector]
	public knife_tip_controls knifeTipControls;
	[HideInInspector]
	public Transform enemy;
	[HideInInspector]
	public Rigidbody2D rbody;
	[HideInInspector]
	public float defaultMass;
	[HideInInspector]
	public float defaultGravityScale;
	/// <summary>
	/// Added to gravityScale on every physics step while a dead or stomped enemy falls, so the fall
	/// keeps speeding up beyond normal gravity.
	/// </summary>
	[HideInInspector]
	public float gravityChangeRate;
	[HideInInspector]
	public float angularVelChangeRate;
	/// <summary>
	/// Accumulates frame time up to updateInterval. The offscreen-distance and fall-depth checks
	/// run only when it rolls over, about five times a second.
	/// </summary>
	[HideInInspector]
	public float fractionalUpdateTimer;
	[HideInInspector]
	public float updateInterval;
	[HideInInspector]
	public float walkingSpeed;
	[HideInInspector]
	public float defaultWalkingSpeed;
	private int defaultSortingOrder;
	[HideInInspector]
	public float maxWalkingSpeed;
	[HideInInspector]
	public float speedChangeRate;
	/// <summary>
	/// Local step direction for a left-facing enemy; right-facing movement negates it. slowWalk is
	/// a quarter of it, used when no ground is ahead.
	/// </summary>
	[HideInInspector]
	public Vector3 defaultWalk;
	[HideInInspector]
	public Vector3 slowWalk;
	/// <summary>
	/// Axis for the death spin. Scaled by rateOfRotation it turns the enemy about z at 500 degrees
	/// per second (10 x 50), with the sign chosen by which side the shot came from.
	/// </summary>
	[HideInInspector]
	public Vector3 backwards;
	[HideInInspector]
	public float rateOfRotation;
	[HideInInspector]
	public bool ramEnabled;
	/// <summary>
	/// Set when the hero is closer than half the medium ray ahead or when the enemy is stuck. While
	/// it is set, walking speed climbs toward maxWalkingSpeed and FixedUpdate pushes the body
	/// forward.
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
	/// <summary>
	/// Stuck detection samples x at the start of each timeInterval window into posXCache1 and
	/// halfway through into posXCache2. The direction caches record facing, so samples taken on
	/// either side of a turn are not compared.
	/// </summary>
	[HideInInspector]
	public float stuckTimer;
	[HideInInspector]
	public float timeSinceStuck;
	[HideInInspector]
	public bool enemyStuck;
	/// <summary>
	/// Seeded with directionCache1 = 2, which a left-facing enemy does not match at the first
	/// half-window sample. That sample therefore leaves movementDifference at its initial 10, and
	/// no stuck state is reported before real samples exist.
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
	/// <summary>
	/// Used when the enemy gets stuck while ramEnabled is false. It turns ramming back on until
	/// tempRamTimer reaches 10 seconds, then switches ramEnabled off again.
	/// </summary>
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
	/// <summary>
	/// Facing is kept as a pair, and turns assign both flags. Scale mirroring, ray directions and
	/// the movement sign all read them.
	/// </summary>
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
	/// <summary>
	/// Marks a turn made within the last maxTurningTime (0.25 s). While it is set, wall, ledge and
	/// shot checks that would reverse the new direction are skipped, so the enemy does not flip
	/// back and forth on the same obstacle.
	/// </summary>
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
	/// <summary>
	/// Set by OnCollisionEnter2D on hero contact and consumed by Update, which clears it after
	/// handling.
	/// </summary>
	[HideInInspector]
	public bool collisionDetected;
	[HideInInspector]
	public bool stompedTriggered;
	[HideInInspector]
	public bool enemyStompedRight;
	[HideInInspector]
	public bool enemyStompedLeft;
	/// <summary>
	/// Starts at 5 and falls by forceChangeRate (14.5) per second after a stomp, so it reaches zero
	/// in about 0.34 s. FixedUpdate multiplies it by horizForceBoost and vertForceBoost, so the
	/// hero's first push is (375, 1300) and it then fades out.
	/// </summary>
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
	/// One-shot latches switched between 0 and 1. x picks the ram speed fraction once per ram, x2
	/// lets a hero collision reverse the enemy once per life, x3 limits contact damage to once per
	/// life, and y takes the half-window position sample once per stuck window.
	/// </summary>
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
	/// <summary>
	/// Drives the hit flash. While set, the sprite colour steps through the three hurt colours
	/// every frame until hurtTimer exceeds timeToHurt (1.75 s).
	/// </summary>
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
	private int[] msgParameters;

	/// <summary>
	/// When set, dying moves the sprite to sorting order -7 so it draws behind other objects.
	/// Recycling restores the order recorded in Start.
	/// </summary>
	public bool uponDeathFallBehindObjs;

	/// <summary>
	/// Captured once in Start. Spawning teleports the enemy back here.
	/// </summary>
	[HideInInspector]
	public Vector3 enemyStartingPos;
	[HideInInspector]
	public float startingYPos;

	/// <summary>
	/// Set 25 units below the starting height. Falling past it removes or recycles the enemy.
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
	public bool stayActiveOffscreen;
	/// <summary>
	/// Set from outside this class. Update compares it with cachedSpearingHero from the previous
	/// frame to detect the frame a stab begins.
	/// </summary>
	[HideInInspector]
	public bool spearingHero;
	[HideInInspector]
	public bool cachedSpearingHero;
	[HideInInspector]
	public bool spearingRight;
	[HideInInspector]
	public bool changedSpearingDir;
	[HideInInspector]
	public bool spearingLeft;
	[HideInInspector]
	public float timeSinceSpearing;
	[HideInInspector]
	public float spearingDuration;
	/// <summary>
	/// Set when the enemy or the hero drifts vertically from the recorded impact height. It is one
	/// of the conditions that ends a stab.
	/// </summary>
	[HideInInspector]
	public bool isAwayFromHero;
	[HideInInspector]
	public float spearImpactYPoint;
	[HideInInspector]
	public float heroImpactYPoint;
	[HideInInspector]
	public bool puncturingOrgans;
	[HideInInspector]
	public float maxDistanceAway;
	/// <summary>
	/// Numeric constants used in comparisons and in the ram speed formula; one also caps
	/// cachedDeltaTime.
	/// </summary>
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

	/// <summary>
	/// Chooses how removal works. False disables the GameObject; true sets recycleSpawn so the
	/// object resets itself and waits for spawn.
	/// </summary>
	public bool isAbleToSpawn;
	/// <summary>
	/// Set externally to put a recycled enemy back at its start. It has effect only while
	/// readyToSpawn is true.
	/// </summary>
	[HideInInspector]
	public bool spawn;
	[HideInInspector]
	public bool recycleSpawn;
	[HideInInspector]
	public bool readyToSpawn;
	/// <summary>
	/// Latched true the first frame the hero reports readyToPlay. Update, FixedUpdate and both
	/// contact callbacks do nothing until then.
	/// </summary>
	[HideInInspector]
	public bool heroReadyToPlay;


	/// <summary>
	/// Allocates the arrays so they are non-null before Start runs.
	/// </summary>
	public killer_kardinal_scr()
	{
		colls = new Collider2D[3];
		msgParameters = new int[2];
	}

	/// <summary>
	/// Caches components and sets every tuning value. Update reads heroControls.readyToPlay every
	/// frame, so an active hero_lucas must be found here.
	/// </summary>
	public virtual void  Start (){
		cachedDeltaTime = 0.02f;

		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;

		anim = GetComponent(typeof(Animator)) as Animator;
		// Kept off until the hero reports readyToPlay; Update then enables it once.
		anim.enabled = false;

		if(GameObject.Find("hero_lucas"))
		{
			hero = GameObject.Find("hero_lucas");
			if (hero.activeInHierarchy)
			{
				heroTransform = (Transform) hero.GetComponent(typeof(Transform));
				heroRbody = (Rigidbody2D) hero.GetComponent(typeof(Rigidbody2D));
				heroControls = (hero_lucas_scr) hero.GetComponent(typeof(hero_lucas_scr));
			}
		}
		_GM = GameObject.Find("_GM");
		gameSetupControls = (GameSetup) _GM.GetComponent(typeof(GameSetup));
		GM_TimeSinceLevelLoad = 0;

		// Returns this object's colliders and its children's. The two casts below depend on that
		// order.
		colls = GetComponentsInChildren<Collider2D>();
		bodyColl = colls[0] as PolygonCollider2D;
		stompColl = colls[1] as CircleCollider2D;
		// Both the knife collider and its controls are looked up on a child that must be named
		// knife_tip.
		knifeTip = (PolygonCollider2D) transform.Find("knife_tip").GetComponent(typeof(PolygonCollider2D));
		knifeTipControls = (knife_tip_controls) transform.Find("knife_tip").gameObject.GetComponent(typeof(knife_tip_controls));

		enemy = (Transform) GetComponent(typeof(Transform));
		rbody  = (Rigidbody2D) GetComponent(typeof(Rigidbody2D));

		// Recorded so spawning can restore the gravity that recycling sets to 0.
		defaultGravityScale = rbody.gravityScale;
		gravityChangeRate = 0.6f;
		angularVelChangeRate = 6.0f;
		fractionalUpdateTimer = 0;
		updateInterval = 0.2f;
		rewardCounter = 0;
		// Points added to the static hero score, once per life.
		enemyValue = 195;

		walkingSpeed = 2.5f;
		defaultWalkingSpeed = walkingSpeed;
		maxWalkingSpeed = 4.0f;
		speedChangeRate = 3.5f;
		defaultWalk = new Vector3(-1, 0, 0);
		slowWalk = new Vector3(-0.25f, 0, 0);
		backwards = new Vector3(0, 0, -10);
		rateOfRotation = 50.0f;

		ramEnabled = true;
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
		movementDifference = 10.0f;
		tempRamTimer = 0;
		randomIncreaseFraction = 0.12f;

		groundDetected = true;
		facingLeft = true;
		damage = 30;

		health = 20; 
		timeSinceDeath = 0;
		enemyDied = false;
		shortRayDistance = 0;
		shortRayOriginOffset = 1.3f;
		originAdjustmentA = 0.8f;
		originAdjustmentB = 0.9f;
		originAdjustmentC = 0.2f;
		// Diagonal down-and-forward directions for the ledge ray.
		rightGroundCheck = new Vector2(2, -1);
		leftGroundCheck = new Vector2(-2, -1);
		rightSideCheck = new Vector3(1, 0, 0);
		leftSideCheck = new Vector3(-1, 0, 0);
		rayTravelingLeftDistance = 0.1f;
		rayTravelingRightDistance = 0.1f;
		medRayDistance = 4.0f;

		maxTurningTime = 0.25f;
		movementEnabled = true;
		forceFactor = 5.0f;
		forceChangeRate = 14.5f;
		horizForceBoost = 75f;
		vertForceBoost = 260f;
		originName = this.gameObject.name; 
		movementRate = 2.9f;

		defaultColor = spriteRenderer.color;
		defaultSortingOrder = spriteRenderer.sortingOrder;
		hurtColor1 = new Vector4(0f, 0f, 0f, 0.35f);
		hurtColor2 = new Vector4(0f, 0f, 0f, 0.85f);
		hurtColor3 = new Vector4(0f, 0f, 0f, 1f);
		hurtTimer = 0;
		timeToHurt = 1.75f;


		enemyStartingPos = enemy.position;

		startingYPos = enemy.position.y;
		pointOfOblivion = startingYPos - 25.0f;
		heroPosX = 0.1f;
		enemyPosX = 0.2f;

		heroPosY = 0.1f;
		enemyPosY = 0.2f;
		vertDistFromImpactPoint = 0.1f;

		spearingHero = false;
		cachedSpearingHero = false;

		timeSinceSpearing = 0;
		spearingDuration = 2.5f;
		spearImpactYPoint = 0;
		heroImpactYPoint = 0;

		maxDistanceAway = 20;

		fullRate = 58.0f;
		tenth = 0.1f;
		quarter = 0.25f;
		half = 0.5f;
		one = 1.0f;

		// Rotation is locked while alive. A stomp unlocks it so angular velocity can spin the
		// body, and recycling locks it again.
		rbody.fixedAngle = true;

		// Scale as placed in the scene. Facing right writes its negation to mirror the sprite.
		enemyScale = enemy.localScale.x;
	}


	/// <summary>
	/// Each frame, after recycling and spawning are handled, an active enemy runs these steps in
	/// order: the spear sequence, facing, raycast sensing, movement, hit effects, ramming, death
	/// and stuck detection. Later steps read flags that earlier steps set in the same frame.
	/// </summary>
	public virtual void  Update (){
		//make sure that we have waited for our animation controller before we attach ourselves to the hero
		if (!heroReadyToPlay && heroControls.readyToPlay)
		{
			anim.enabled = true;
			heroReadyToPlay = true;
		}
		
		if (heroReadyToPlay)
		{
			cachedDeltaTime = Time.deltaTime;
			// Example: a 3-second hitch is treated as 1 second.
			if (cachedDeltaTime > one)
				cachedDeltaTime = one;
			
			// Resets per-life state to its starting values and parks the body with zero gravity
			// and velocity. readyToSpawn then keeps the rest of Update idle until spawn is set.
			if (recycleSpawn) {
				destroyedByHero = false;
				rewardCounter = 0;
				bodyColl.enabled = true;
				stompColl.enabled = true;	
				knifeTip.enabled = true;		
				fractionalUpdateTimer = 0;
				
				rbody.gravityScale = 0;
				rbody.velocity = Vector2.zero;
				rbody.angularVelocity = 0;
				// Clears the death spin about z before locking rotation again.
				Quaternion quar = enemy.rotation;
				quar.z = 0;
				enemy.rotation = quar;
				rbody.fixedAngle = true;
				
				ramEnabled = true;
				ramTheHero = false;
				ramTimer = 0;
				timeToRam = 1.75f;
				rammingCollision = false;
				rammingCollisionTimer = 0;
				stuckTimer = 0;
				timeSinceStuck = 0;
				enemyStuck = false;
				posXCache1 = 100;
				posXCache2 = 500;
				directionCache1 = 2;
				directionCache2 = 1;
				timeInterval = 1.25f;
				movementDifference = 10.0f;
				ramTemporarilyEnabled = false;
				tempRamTimer = 0;
				slowBackDown = false;
				groundDetected = true;
				facingLeft = true;
				facingRight = false;
				
				anim.SetBool("die", false);
				anim.SetBool("stab", false);
				anim.SetBool("puncture_organs", false);
				anim.SetBool("move", false);
				anim.SetBool("thrill_move", false);
				
				health = 10;
				timeSinceDeath = 0;
				enemyDied = false;
				shortRayHitColl = null;
				collHit = null;
				medRayTravLeftHitColl = null;
				medRayTravRightHitColl = null;
				wallDetectedRight = false;
				wallDetectedLeft = false;
				isTurningRight = false;
				isTurningLeft = false;
				turningTimer = 0;
				movementEnabled = true;
				collisionDetected = false;
				stompedTriggered = false;
				enemyStompedRight = false;
				enemyStompedLeft = false;
				forceFactor = 5.0f;
				heroIsFlashing = false;
				heroFlashed = false;
				forceRight = false;
				forceLeft = false;
				spriteRenderer.color = defaultColor;
				spriteRenderer.sortingOrder = defaultSortingOrder;
				walkingSpeed = defaultWalkingSpeed;
				enemyShotRight = false;
				enemyShotLeft = false;

				x = 0;
				x2 = 0;
				x3 = 0;
				y = 0;
				animate = true;
				activated = true;
				deactivated = false;
				enemyHurt = false;
				hurtTimer = 0;
				currentColor = defaultColor;
				
				heroPosX = 0.1f;
				enemyPosX = 0.2f;
				
				heroPosY = 0.1f;
				enemyPosY = 0.2f;
				vertDistFromImpactPoint = 0.1f;
				
				spearingHero = false;
				cachedSpearingHero = false;
				spearingRight = false;
				changedSpearingDir = false; 
				spearingLeft = false;
				
				timeSinceSpearing = 0;
				isAwayFromHero = false;
				spearImpactYPoint = 0;
				heroImpactYPoint = 0;
				puncturingOrgans = false;
				readyToSpawn = true;
				recycleSpawn = false;   
			}
			
			// Requires all three flags. Restoring gravity and position here hands control back to
			// the per-frame logic below.
			if (isAbleToSpawn && readyToSpawn && spawn) {
				rbody.gravityScale = defaultGravityScale;
				enemy.position = enemyStartingPos;			
				readyToSpawn = false;
				spawn = false;
			}
			
			if (!readyToSpawn)
			{
				// The frame a stab starts, the enemy's and hero's heights are recorded as the
				// reference for the separation checks, and the current facing fixes the stab
				// direction.
				if (spearingHero && !cachedSpearingHero)
				{
					spearImpactYPoint = enemy.position.y;
					heroImpactYPoint = heroTransform.position.y;
					
					if (facingRight)
						spearingRight = true;
					else
						spearingLeft = true;
					
					if (animate)
						anim.SetBool("stab", true);
				}
				
				if (spearingHero)
				{
					timeSinceSpearing += cachedDeltaTime;
					
					// After one second of stabbing, the puncture animation starts, and only once.
					if (!puncturingOrgans && (timeSinceSpearing > one) )
					{
						if (animate)
							anim.SetBool("puncture_organs", true);
						puncturingOrgans = true;
					}
					
					// The stab ends after spearingDuration (2.5 s), on death, once the two have
					// separated, or if the enemy turned. The blood splatter object is hidden as it
					// ends.
					if ( (timeSinceSpearing > spearingDuration) || enemyDied || isAwayFromHero || changedSpearingDir)
					{
						knifeTipControls.bloodSplatter.SetActive(false);
						spearingHero = false;
						
						if (animate)
						{
							anim.SetBool("thrill_move", true);
							anim.SetBool("stab", false);
							anim.SetBool("puncture_organs", false);
						}
					}
					
						// Absolute vertical distance from the impact height; when the heights are
						// exactly equal the previous value is kept. Example: impact at 3.0 and
						// enemy at 3.3 gives 0.3, which exceeds quarter, so isAwayFromHero is set.
						// The hero is allowed more drift (half).
						enemyPosY = enemy.position.y;	
						heroPosY = heroTransform.position.y;
						
						if (enemyPosY > spearImpactYPoint)
						vertDistFromImpactPoint = enemyPosY - spearImpactYPoint;
						else if (spearImpactYPoint > enemyPosY)
						vertDistFromImpactPoint = spearImpactYPoint - enemyPosY;
						
						if (!isAwayFromHero && (vertDistFromImpactPoint > quarter) )
						isAwayFromHero = true;
						
						if (heroPosY > spearImpactYPoint)
						vertDistFromImpactPoint = heroPosY - spearImpactYPoint;
						else if (spearImpactYPoint > heroPosY)
						vertDistFromImpactPoint = spearImpactYPoint - heroPosY;
						
						if (!isAwayFromHero && (vertDistFromImpactPoint > half) )
						isAwayFromHero = true;
						
						// Facing now opposite to the stab direction means the enemy turned during
						// the stab.
						if ( (spearingRight && facingLeft) || (spearingLeft && facingRight) )
							changedSpearingDir = true;
				}
				
				// A dead enemy keeps whatever mirroring it had when it died.
				if (!enemyDied && facingRight)
				{
					float negEnemScale = -enemyScale;
					Vector3 locScale = enemy.localScale;
					locScale.x = negEnemScale;
					enemy.localScale = locScale;
				}
				else if (!enemyDied)
				{
					float posEnemScale = enemyScale;
					Vector3 locScale = enemy.localScale;
					locScale.x = posEnemScale;
					enemy.localScale = locScale;
				}
				
				if (anim.enabled) animate = true;
				else animate = false;
				
				// Stays false until OnBecameVisible first fires, so an enemy never seen on screen
				// does not think or move.
				if (activated)
				{
					if (fractionalUpdateTimer < updateInterval)
					{		
						fractionalUpdateTimer += cachedDeltaTime;
					}
					else
					{
						fractionalUpdateTimer = 0;
						GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
						GM_HeroDied = gameSetupControls.GM_HeroDied;

						if (!deactivated && !enemyStompedRight && !enemyStompedLeft && !heroFlashed && hero)
						{
							 heroPosX = heroTransform.position.x;
							 enemyPosX = enemy.position.x;
							
							 // Only a hero more than maxDistanceAway (20) to the right triggers
							 // this; a hero far to the left never does.
							 if (heroPosX > (enemyPosX + maxDistanceAway) )
							 {
								animate = false;

								if (!isAbleToSpawn)
								{
									gameObject.SetActive(false);					
								}
								else
								{
									recycleSpawn = true;
								}	

								deactivated = true;

							}
						}

						if (!deactivated && (enemy.position.y < pointOfOblivion))
						{
							animate = false;
							
							if (!isAbleToSpawn)
							{
								gameObject.SetActive(false);					
							}
							else
							{
								recycleSpawn = true;
							}	
							
							deactivated = true;
						}


					}
					
					// Ledge ray: starts 1.3 below the centre and 0.8 ahead, aimed diagonally down
					// and forward.
					shortRayHitColl = null;
					shortRayOrigin = enemy.position;
					shortRayOrigin.y = shortRayOrigin.y - shortRayOriginOffset;
					
					if (facingRight)
					{
						shortRayOrigin.x = shortRayOrigin.x + originAdjustmentA;
						shortRayHit = Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
					}
					else
					{
						shortRayOrigin.x = shortRayOrigin.x - originAdjustmentA;
						shortRayHit = Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
					}
					
					if (shortRayHit.collider)
						shortRayHitColl = shortRayHit.collider;
					
					// Ground counts only when the hit lies within the first tenth of the ray.
					if (shortRayHitColl && (shortRayHit.fraction < tenth) )
					groundDetected = true;
					else
					groundDetected = false;
					
					
					// Short wall ray, 0.1 long, from 0.9 ahead and 0.2 down. It is skipped while
					// dead or stabbing so the enemy holds still against the hero.
					collHit = null;
					if (facingRight && !enemyDied && !spearingHero)
					{
						rayTravelingRightOrigin = enemy.position;
						rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + originAdjustmentB;
						rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - originAdjustmentC;
						
						//creating a function that is only going to play whenever the wall in front of the enemy is not a spear, or a hero.
						rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);       
						
						if (rayTravelingRightHit.collider)
							collHit = rayTravelingRightHit.collider;
						
						if (collHit)
						{
							// Once the hero is dead, hero-tagged colliders count as walls too.
							// Projectile- and trigger-tagged colliders never do.
							if (GM_HeroDied)
							{
								if ( (!collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) )
								{
									// Skipped right after turning right, so the same wall cannot
									// immediately send the enemy back.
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
							else if ( (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) 
						  			 )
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
						{
							wallDetectedRight = false;
						}
					}
					else if (facingLeft && !enemyDied && !spearingHero)
					{
						rayTravelingLeftOrigin = enemy.position;
						rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - originAdjustmentB;
						rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - originAdjustmentC;
						
						//creating a function that is only going to play whenever the wall in front of the enemy is not a spear, or a hero.
						rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance);     
						
						if (rayTravelingLeftHit.collider)
							collHit = rayTravelingLeftHit.collider;
						
						if (collHit)
						{
							if (GM_HeroDied)
							{
								if ( (!collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) )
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
							else if ( (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) 
									)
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
						{
							wallDetectedLeft = false;
						}
						
					}
					
					
					
					// Medium ray, 4 units ahead from 0.8 in front. It decides holdFire and whether
					// to start a ram.
					medRayTravRightHitColl = null;
					medRayTravLeftHitColl = null;
					
					if (facingRight)
					{
						mediumRayTravelingRightOrigin = enemy.position;
						mediumRayTravelingRightOrigin.x = mediumRayTravelingRightOrigin.x + originAdjustmentA;
						mediumRayTravelingRightHit = Physics2D.Raycast(mediumRayTravelingRightOrigin, rightSideCheck, medRayDistance);  
						
						if (mediumRayTravelingRightHit.collider)
							medRayTravRightHitColl = mediumRayTravelingRightHit.collider;
						
						// Another enemy ahead sets holdFire; anything else clears it.
						if (medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("enemy") )
							holdFire = true;
						else
							holdFire = false;
						
						// fraction below half means the hero is closer than 2 units (4 x 0.5). Not
						// during a turn away, and not once the hero is dead.
						if ( !ramTheHero && medRayTravRightHitColl && (mediumRayTravelingRightHit.fraction < half) && medRayTravRightHitColl.CompareTag("hero") && !isTurningLeft && !GM_HeroDied)
							ramTheHero = true;
					}
					else if (facingLeft)
					{
						mediumRayTravelingLeftOrigin = enemy.position;
						mediumRayTravelingLeftOrigin.x = mediumRayTravelingLeftOrigin.x - originAdjustmentA;
						mediumRayTravelingLeftHit = Physics2D.Raycast(mediumRayTravelingLeftOrigin, leftSideCheck, medRayDistance);    
						
						if (mediumRayTravelingLeftHit.collider)
							medRayTravLeftHitColl = mediumRayTravelingLeftHit.collider;
						
						if (medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("enemy") )
							holdFire = true;
						else
							holdFire = false;
						
						if ( !ramTheHero && medRayTravLeftHitColl && (mediumRayTravelingLeftHit.fraction < half) && medRayTravLeftHitColl.CompareTag("hero") && !isTurningRight && !GM_HeroDied)
							ramTheHero = true;
						
					}
					
					
					// Translate in Space.Self applies rotation but not scale, so the mirrored
					// scale does not flip the step. The sign is set from facing instead. With no
					// ground ahead the enemy creeps at a quarter speed, 0.625 instead of 2.5 units
					// per second.
					if (movementEnabled && groundDetected)
						if (facingLeft)
							enemy.Translate (defaultWalk * walkingSpeed * cachedDeltaTime, Space.Self);
						else
							enemy.Translate (-defaultWalk * walkingSpeed * cachedDeltaTime, Space.Self);
					
					if (movementEnabled && !groundDetected)
						if (facingLeft)
							enemy.Translate (slowWalk * walkingSpeed * cachedDeltaTime, Space.Self);
						else
							enemy.Translate (-slowWalk * walkingSpeed * cachedDeltaTime, Space.Self);
					
					
					//adding in a ground detector function to this enemy, now so he will not run off the edge of a cliff.
					if ( (!groundDetected) && movementEnabled)
					{
						// These two checks cannot cancel each other: the first sets
						// isTurningRight, which blocks the second in the same frame.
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
					
					
					// After 0.25 s the turn cooldown ends and reversals are allowed again.
					if (isTurningRight || isTurningLeft)
						turningTimer += cachedDeltaTime;
					
					if (isTurningRight || isTurningLeft)
						if (turningTimer > maxTurningTime)
					{
						isTurningRight = false;
						isTurningLeft = false;
						turningTimer = 0;
					}
					
					
					// The first hero collision of a life reverses the enemy, and a boosted speed
					// starts easing back down. Later collisions are only cleared.
					if (collisionDetected && !isTurningRight && !isTurningLeft && !spearingHero)
					{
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
						collisionDetected = false;
					}
					
					// A shot on a living enemy starts the flash at the first hurt colour.
					if (!enemyHurt && !enemyDied)
						if (enemyShotRight || enemyShotLeft)
					{
						enemyHurt = true;
						spriteRenderer.color = hurtColor1;
					}
					
					if (enemyHurt)
					{
						hurtTimer += cachedDeltaTime;
						
						if (hurtTimer < timeToHurt)
						{
							// Steps 1 → 2 → 3 → 1 each frame, using currentColor to remember the
							// last colour set.
							if (currentColor == hurtColor1)
								spriteRenderer.color = hurtColor2;
							else if (currentColor == hurtColor2)
								spriteRenderer.color = hurtColor3;
							else if (currentColor == hurtColor3)
								spriteRenderer.color = hurtColor1;
						}
						else
						{
							hurtTimer = 0;
							spriteRenderer.color = defaultColor;
							enemyHurt = false;
						}
						
						currentColor = spriteRenderer.color;
					}
					
					// Handles a shot: on death it sets up the fall, otherwise it may turn the
					// enemy toward the shot.
					if (enemyShotRight || enemyShotLeft)
					{
						
						if (enemyDied)
						{
							if (movementEnabled)
							{
								// Runs once, because movementEnabled is cleared at the end of this
								// block. FixedUpdate then adds gravityChangeRate to this scale
								// every physics step.
								rbody.gravityScale = 30;	
								
								if (uponDeathFallBehindObjs)
									spriteRenderer.sortingOrder = -7;
								
								if (animate)
									anim.SetBool("die", true);
								
								movementEnabled = false;
							}
							
							// Each frame of a shot death spins the body about z and slides it
							// along the local x axis, with both signs set by which shot flag is
							// set. Facing does not change the result.
							if (enemyShotRight)
							{
								if (facingRight)
								{
									enemy.Rotate ( -backwards * rateOfRotation * cachedDeltaTime );
									enemy.Translate (defaultWalk * walkingSpeed * cachedDeltaTime, Space.Self);
								}
								else
								{
									enemy.Rotate ( -backwards * rateOfRotation * cachedDeltaTime );
									enemy.Translate (defaultWalk * walkingSpeed * cachedDeltaTime, Space.Self);
								}
							}
							else
							{
								if (facingRight)
								{
									enemy.Rotate ( backwards * rateOfRotation * cachedDeltaTime );
									enemy.Translate (-defaultWalk * walkingSpeed * cachedDeltaTime, Space.Self);
								}
								else
								{
									enemy.Rotate ( backwards * rateOfRotation * cachedDeltaTime );
									enemy.Translate (-defaultWalk * walkingSpeed * cachedDeltaTime, Space.Self);
								}
							}
							
							// Disables the body and knife colliders and marks the kill for
							// scoring, once.
							if (!destroyedByHero)
							{
								bodyColl.enabled = false;
								knifeTip.enabled = false;
								destroyedByHero = true;
							}
						}
						
						// A living enemy shot on the side it is not facing turns toward it, unless
						// it is mid-turn or stabbing.
						if ( (enemyShotRight && facingLeft) && !enemyDied && !isTurningLeft && !spearingHero)	
						{
							isTurningRight = true;
							turningTimer = 0;
							facingRight = true;
							facingLeft = false;
							enemyShotRight = false;
						}
						
						if (enemyShotLeft && facingRight && !isTurningRight && !enemyDied && !spearingHero)
						{	
							isTurningLeft = true;
							turningTimer = 0;
							facingLeft = true;
							facingRight = false;
							enemyShotLeft = false;
						}
						
					}
					
					//added this script so she doesn't turn around when hit from behind
					if (enemyShotRight && facingRight && !enemyDied)	
						enemyShotRight = false;
					
					if (enemyShotLeft && facingLeft && !enemyDied)
						enemyShotLeft = false;
					
					
					// Stomp handling: flash the hero once, decay the bounce force, mark death and
					// slide the body.
					if (enemyStompedRight || enemyStompedLeft)
					{
						if (!GM_HeroDied && (forceFactor > 0) )
						{
							if (!heroFlashed)
							{
								heroControls.flashColors = true;
								heroFlashed = true;
								heroIsFlashing = true;
							}
							forceFactor -= forceChangeRate * cachedDeltaTime;
						}
						enemyDied = true;
						
						if (uponDeathFallBehindObjs)
							spriteRenderer.sortingOrder = -7;
						
						if (!destroyedByHero)
						{
							bodyColl.enabled = false;
							knifeTip.enabled = false;
							rbody.fixedAngle = false;
							
							if (animate)
								anim.SetBool("die", true);
							rbody.gravityScale = 33;
							destroyedByHero = true;
						}
						
						// Drifts horizontally at movementRate (2.9 units per second), to the left
						// when stomped right and to the right otherwise.
						Vector3 stompPos = enemy.position;
						if (enemyStompedRight)
							stompPos.x = enemy.position.x - movementRate * cachedDeltaTime;
						else
							stompPos.x = enemy.position.x + movementRate * cachedDeltaTime;
						enemy.position = stompPos;
					}
					
					
					
					// A ram lasts at most timeToRam (1.75 s); reaching it ends the ram and starts
					// slowing down.
					if (ramEnabled)
					{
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
								randomIncreaseFraction = UnityEngine.Random.Range(tenth, quarter);
								x = 1;
							}
							
							ramTimer += cachedDeltaTime;
							
							// Example: a random fraction of 0.2 gives 0.2 x 58 = 11.6 units per
							// second squared, taking speed from 2.5 to the 4.0 cap in about 0.13
							// s. The last step can overshoot the cap slightly.
							if ( (ramTimer < timeToRam) && walkingSpeed < maxWalkingSpeed)
							walkingSpeed += (randomIncreaseFraction) * fullRate * cachedDeltaTime;
							
						}
						
						if (ramTheHero && GM_HeroDied)
						{
							ramTheHero = false;
							slowBackDown = true;
							timeSinceStuck = 0;
						}
						
						// Speed falls at 3.5 per second, so easing from 4.0 to 2.5 takes about
						// 0.43 s, then snaps to exactly 2.5. Slowing down also cancels any ram in
						// progress.
						if (slowBackDown)
						{
							if (walkingSpeed > defaultWalkingSpeed) 
							walkingSpeed -= speedChangeRate * cachedDeltaTime;
							else if (walkingSpeed <= defaultWalkingSpeed)
							{
								walkingSpeed = defaultWalkingSpeed;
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
					
					
					
					if (rammingCollision)
						rammingCollisionTimer += cachedDeltaTime;
					
					
					
					// timeSinceDeath is exactly 0 only on the first frame after death, because it
					// is reset to 0 and only ever increased, so the colliders are disabled once.
					if (enemyDied)
					{
						if (timeSinceDeath == 0)
						{
							bodyColl.enabled = false;
							stompColl.enabled = false;
							knifeTip.enabled = false;
						}
						
						timeSinceDeath += cachedDeltaTime;
						
						// Shot deaths are removed or recycled 7 seconds after dying.
						if (!enemyStompedRight && !enemyStompedLeft && !deactivated)
					{
						if ( gameObject && (timeSinceDeath > 7.0f) )
						{
							animate = false;
							
							//need a way to turn this off if the enemies do not need to be switched off in order to be triggered later on
							if (!isAbleToSpawn)
							{
								gameObject.SetActive(false);					
							}
							else
							{
								recycleSpawn = true;
							}	
							
							deactivated = true;
						}
						
					}
						
						// A stomp ends the hero's flashing once the push has faded below a
						// quarter, or once 0.75 s have passed and the hero is grounded. The enemy
						// is removed after 7 s.
						if ( enemyStompedRight || enemyStompedLeft)
							if ( (forceFactor < quarter) || ( (timeSinceDeath > 0.75f) && hero && heroControls.grounded ) )
						{
							if (hero && heroIsFlashing)
							{
								heroControls.stopFlashingColors = true;
								heroIsFlashing = false;
							}
							
							if ( !deactivated && (timeSinceDeath > 7.0f) )
							{
								animate = false;
								
								//need a way to turn this off if the enemies do not need to be switched off in order to be triggered later on
								if (!isAbleToSpawn)
								{
									gameObject.SetActive(false);					
									
								}
								else
								{
									recycleSpawn = true;
								}
								
								deactivated = true;
							}
						}
					}
					
					// Counts the kill and adds enemyValue once per life, whichever death path set
					// destroyedByHero.
					if (destroyedByHero && (rewardCounter < 1) )
					{
						gameSetupControls.GM_EnemiesDetroyedCount = gameSetupControls.GM_EnemiesDetroyedCount + 1 ;
						GameSetup.GM_HeroScore = GameSetup.GM_HeroScore + enemyValue;
						rewardCounter ++;
					}
					
					
					// Stuck detection runs only while the enemy can move.
					if (movementEnabled)
					{		
						if (stuckTimer < timeInterval)
						{
							stuckTimer += cachedDeltaTime;
						}
						else
						{
							stuckTimer = 0;
							y = 0;
							
							posXCache1 = enemy.position.x;
							if (facingLeft)
								directionCache1 = 1;
							else
								directionCache1 = 2;
						}
						
						// After half a window (0.625 s) the second sample is taken once. The x
						// difference is updated only if facing did not change between the two
						// samples; otherwise the previous difference is kept.
						if ( (stuckTimer > (timeInterval * half) ) && (y < one) )
						{
							posXCache2 = enemy.position.x;
							
							if (facingLeft)
								directionCache2 = 1;
							else
								directionCache2 = 2;
							
							if (posXCache1 > posXCache2 && directionCache1 == directionCache2)
								movementDifference = posXCache1 - posXCache2;
							else if (posXCache2 > posXCache1 && directionCache1 == directionCache2)
								movementDifference = posXCache2 - posXCache1;
							else if (posXCache1 == posXCache2 && directionCache1 == directionCache2)
								movementDifference = 0;
							
							y ++;
						}
						
						// Movement under 0.25 within a window marks the enemy stuck.
						if (movementDifference < quarter)
							enemyStuck = true;
						
						// Being stuck triggers a ram when ramming is allowed. If still stuck after
						// 4 seconds the enemy turns around, except while stabbing. timeSinceStuck
						// is cleared when a ram ends.
						if (enemyStuck)
						{
							timeSinceStuck += cachedDeltaTime;
							
							if (ramEnabled)
							{
								ramTheHero = true;
								enemyStuck = false;
							}
							else
								ramTemporarilyEnabled = true;
							
							if (!spearingHero && !(timeSinceStuck <= 4.0f) )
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
						
						
						// tempRamTimer keeps counting only while this flag is set, and is zeroed
						// when the 10-second window closes.
						if (ramTemporarilyEnabled)
						{
							if (tempRamTimer < 10.0f)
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
					
					// While the hero is dead, any boosted speed is eased back every frame.
					if (GM_HeroDied)
					slowBackDown = true;
				}
				
				// Stored for next frame's detection of when a stab starts.
				cachedSpearingHero = spearingHero;
			}		
		}		
	}

	/// <summary>
	/// Physics-step half of the behaviour. It applies the growing fall gravity, the stomp push on
	/// the hero, the stomp spin and the ram push, all requested by flags that Update and the
	/// callbacks set.
	/// </summary>
	public virtual void FixedUpdate (){
		//make sure that we have waited for our animation controller before we attach ourselves to the hero
		if (heroReadyToPlay)
		{
			if (!deactivated && !readyToSpawn)
			{
				if (enemyStompedRight || enemyStompedLeft)
				{
					// Gravity grows by 0.6 every physics step during a stomp, so the body falls
					// away faster and faster.
					rbody.gravityScale = rbody.gravityScale + gravityChangeRate;
					
					// Pushes the hero up and in the direction it was facing when it stomped,
					// weaker each step as forceFactor decays. No push is applied once the hero is
					// dead.
					if (!GM_HeroDied && heroRbody && forceFactor > 0)
					{
						if (forceRight)
							heroRbody.AddForce ( new Vector2 ( (forceFactor * horizForceBoost), (forceFactor * vertForceBoost) ) );
						else if (forceLeft)
							heroRbody.AddForce ( new Vector2 ( -(forceFactor * horizForceBoost), (forceFactor * vertForceBoost) ) );
					}
					
					// Angular velocity grows by 6 per physics step, and the sign depends on the
					// stomp side, so the body tumbles faster as it falls.
					if (enemyStompedRight)
						rbody.angularVelocity = rbody.angularVelocity + angularVelChangeRate;
					else
						rbody.angularVelocity = rbody.angularVelocity - angularVelChangeRate;
				}
				
				if (enemyShotRight || enemyShotLeft)
					if (enemyDied)
						rbody.gravityScale = rbody.gravityScale + gravityChangeRate;
				
				// A small constant push forward and slightly up while ramming, added to the
				// increased walking speed.
				if (ramEnabled && ramTheHero)
				{
					if (facingRight)
						rbody.AddForce(new Vector2(1, 0.5f));
					else
						rbody.AddForce(new Vector2(-1, 0.5f));
				}
			}
		}
	}

	/// <summary>
	/// Activates AI the first time any camera renders the sprite. It stays active after the sprite
	/// leaves the screen.
	/// </summary>
	public virtual void  OnBecameVisible (){
		if (!activated)
			activated = true;
	}

	/// <summary>
	/// Element 0 is the damage amount, and element 1 equal to 1 marks a shot from the left; any
	/// other value counts as the right. Hits are ignored while the sprite is not visible to any
	/// camera. Health reaching zero or below only sets enemyDied; Update carries out the death.
	/// </summary>
	public virtual void  ApplyDamage (int[] msgParameters){
		if (spriteRenderer.isVisible)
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
	/// A hero-tagged collider entering a trigger on this enemy counts as a stomp while the hero is
	/// alive. The hero's facing sets the push direction, and the enemy's own facing picks the stomp
	/// side, which decides the slide and spin direction.
	/// </summary>
	public virtual void  OnTriggerEnter2D (Collider2D otherCollider){
		//make sure that we have waited for our animation controller before we attach ourselves to the hero
		if (heroReadyToPlay)
		{
			if (gameObject.activeSelf && otherCollider.CompareTag("hero") && !heroControls.heroDied)
			{
				if (hero)
				{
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
				}
				
				stompedTriggered = true;
				movementEnabled = false;
				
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

	/// <summary>
	/// Solid contact with the hero, unless a stomp already happened. It flags a ramming hit, asks
	/// Update to turn the enemy around, and sends ApplyDamage with damage (30) to the hero object
	/// only once per life.
	/// </summary>
	public virtual void  OnCollisionEnter2D (Collision2D coll){
		//make sure that we have waited for our animation controller before we attach ourselves to the hero
		if (heroReadyToPlay)
			if (gameObject.activeSelf && !stompedTriggered && coll.gameObject.CompareTag("hero"))
			{
				
				if (ramTheHero)
					rammingCollision = true;
				
				collisionDetected = true;
				
				if (collisionDetected && x3 < 1)
				{
					coll.gameObject.SendMessage("ApplyDamage", damage);
					x3 ++;
				}
			}
	}

	public virtual void  Main (){
	}
}
