/*
 * Drives a walking 2D enemy through a fixed life cycle. It stays idle until the hero is close, or,
 * for early bloomers, until the enemy is on screen. It then waits out a wake-up delay, alternates
 * walk and stomp phases timed from a table of random durations, and ends by exploding, being shot
 * or being stomped. Start caches scene objects and sets every tuning value, and Update runs the
 * state machine frame by frame. FixedUpdate applies the physics pushes that a stomp sets up. The
 * visibility, trigger and collision callbacks and the ApplyDamage message only set flags that
 * Update acts on later, and Update does nothing until the hero reports readyToPlay and the enemy
 * has become visible once.
 */
using System;
using UnityEngine;

[Serializable]
public class wtb_controls : MonoBehaviour
{
	/// <summary>
	/// Frame time shared by every timer. It is seeded with 0.02 in Start and refreshed only after
	/// Update's ready and activated gate, so OnCollisionEnter2D can read the seed before the first
	/// live frame.
	/// </summary>
	[HideInInspector]
	public float cachedDeltaTime;
	/// <summary>
	/// Chosen in the inspector: wakes only at a random horizontal distance of 1.75 to 3.5 instead
	/// of 3 to 9.5.
	/// </summary>
	public bool isLateBloomer;
	/// <summary>
	/// Chosen in the inspector: wakes as soon as the sprite is visible, whatever the distance.
	/// </summary>
	public bool isEarlyBloomer;
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	[HideInInspector]
	public bool enemyIsVisible;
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
	/// <summary>
	/// Refreshed only on the throttled tick in Update, so distanceToHero can lag the real hero
	/// position by up to about updateInterval.
	/// </summary>
	[HideInInspector]
	public Vector3 heroPos;
	/// <summary>
	/// Horizontal distance only. It starts at 99 so no wake or proximity check fires before the
	/// first measurement.
	/// </summary>
	[HideInInspector]
	public float distanceToHero;
	[HideInInspector]
	public float distanceToAwaken;
	[HideInInspector]
	public bool GM_HeroDied;
	[HideInInspector]
	public bool destroyedByHero;
	/// <summary>
	/// Counts how often the score was paid. The payout needs it below 1, so a kill is scored once.
	/// </summary>
	[HideInInspector]
	public int rewardCounter;
	[HideInInspector]
	public int enemyValue;
	/// <summary>
	/// Start replaces this array with GetComponentsInChildren and reads indices 0 to 3 by position,
	/// so the order of the child colliders sets which one becomes which collider below.
	/// </summary>
	[HideInInspector]
	public Collider2D[] colls;
	[HideInInspector]
	public PolygonCollider2D awakeBodyColl;
	[HideInInspector]
	public CircleCollider2D awakeStompColl;
	[HideInInspector]
	public CircleCollider2D idleBodyColl;
	[HideInInspector]
	public CircleCollider2D idleStompColl;
	[HideInInspector]
	public Transform enemy;
	[HideInInspector]
	public GameObject smokeBurst;
	[HideInInspector]
	public Vector3 enemyPos;
	[HideInInspector]
	public Rigidbody2D rbody;
	[HideInInspector]
	public float defaultGravityScale;
	[HideInInspector]
	public bool allowRotation;
	/// <summary>
	/// Accumulates frame time until it reaches updateInterval. Then the hero position and level
	/// state are re-read and the timer restarts at zero.
	/// </summary>
	[HideInInspector]
	public float fractionalUpdateTimer;
	[HideInInspector]
	public float updateInterval;
	[HideInInspector]
	public float walkingSpeed;
	[HideInInspector]
	public float defaultWalkingSpeed;
	[HideInInspector]
	public float maxWalkingSpeed;
	[HideInInspector]
	public float speedChangeRate;
	[HideInInspector]
	public float forceDecreaseRate;
	[HideInInspector]
	public float gravityChangeRate;
	[HideInInspector]
	public float reduction;
	[HideInInspector]
	public bool groundDetected;
	[HideInInspector]
	public Vector2 groundCheck;
	[HideInInspector]
	public bool facingRight;
	[HideInInspector]
	public bool facingLeft;
	public bool startFacingRight;
	[HideInInspector]
	public int damage;
	[HideInInspector]
	public int health;
	[HideInInspector]
	public float timeSinceDeath;
	[HideInInspector]
	public bool updateUponDeath;
	[HideInInspector]
	public bool enemyDied;
	[HideInInspector]
	public Vector3 shortRayOrigin;
	[HideInInspector]
	public float shortRayDistance;
	[HideInInspector]
	public RaycastHit2D shortRayHit;
	[HideInInspector]
	public float originOffset;
	[HideInInspector]
	public float wallCheckOriginOffset;
	[HideInInspector]
	public Vector2 rightGroundCheck;
	[HideInInspector]
	public Vector2 leftGroundCheck;
	[HideInInspector]
	public Vector3 toTheRight;
	[HideInInspector]
	public Vector3 toTheLeft;
	[HideInInspector]
	public Vector3 pushLeft;
	[HideInInspector]
	public Vector3 pushRight;
	[HideInInspector]
	public float speedReduction;
	[HideInInspector]
	public Vector3 rayTravelingLeftOrigin;
	[HideInInspector]
	public RaycastHit2D rayTravelingLeftHit;
	[HideInInspector]
	public Vector3 rayTravelingRightOrigin;
	[HideInInspector]
	public RaycastHit2D rayTravelingRightHit;
	[HideInInspector]
	public Collider2D collHit;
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
	/// <summary>
	/// Zero means the wake count is not running. Waking sets 0.05 so the nonzero test in Update
	/// starts adding frame time.
	/// </summary>
	[HideInInspector]
	public float timeSinceAwake;
	[HideInInspector]
	public float timeToAwake;
	[HideInInspector]
	public bool idle;
	[HideInInspector]
	public bool awake;
	[HideInInspector]
	public bool move;
	[HideInInspector]
	public bool stomp;
	[HideInInspector]
	public bool explode;
	[HideInInspector]
	public bool moving;
	[HideInInspector]
	public bool stomping;
	[HideInInspector]
	public float exploTimer;
	[HideInInspector]
	public float blastTime;
	[HideInInspector]
	public Vector3 positionOfExplo;
	[HideInInspector]
	public float impactRange;
	[HideInInspector]
	public Vector2 origin;
	[HideInInspector]
	public int layerMask;
	[HideInInspector]
	public float maxDepth;
	[HideInInspector]
	public float minDepth;
	[HideInInspector]
	public Collider2D[] hits;
	[HideInInspector]
	public Collider2D hit;
	[HideInInspector]
	public bool heroBlasted;
	[HideInInspector]
	public bool updatedUponExplo;
	[HideInInspector]
	public bool freezeHeroPos;
	[HideInInspector]
	public bool heroFrozen;
	[HideInInspector]
	public float stompRange;
	[HideInInspector]
	public float actionTimer;
	[HideInInspector]
	public float timeToAct;
	[HideInInspector]
	public int numOfActionTimes;
	[HideInInspector]
	public int actionTimesIndex;
	/// <summary>
	/// Six durations, each from 3 to 6.5 seconds, used in turn to time the walk and stomp phases;
	/// Start fills it in a loop bounded by numOfActionTimes.
	/// </summary>
	private float[] actionTimes;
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
	public float forceFactor;
	[HideInInspector]
	public float increasedForceFactor;
	[HideInInspector]
	public bool forceRight;
	[HideInInspector]
	public bool forceLeft;
	[HideInInspector]
	public float horizontalForceRate;
	[HideInInspector]
	public float verticalForceRate;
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
	public float collisionDelayTimer;
	[HideInInspector]
	public bool enemyHurt;
	[HideInInspector]
	public float timeToHurt;
	[HideInInspector]
	public float hurtTimer;
	[HideInInspector]
	public bool recycle;
	[HideInInspector]
	public int x;
	[HideInInspector]
	public Animator anim;
	[HideInInspector]
	public bool jump;
	[HideInInspector]
	public float boost;
	[HideInInspector]
	public float defaultBoost;
	[HideInInspector]
	public float jumpTimer;
	[HideInInspector]
	public float randomJumpTime;
	[HideInInspector]
	public bool animate;
	[HideInInspector]
	public main_camera_controls camControls;
	[HideInInspector]
	public bool activated;
	[HideInInspector]
	public bool deactivated;
	[HideInInspector]
	private int[] msgParameters;
	public bool uponDeathFallBehindObjs;
	public bool uponDeathFallInFrontOfObjs;
	[HideInInspector]
	public float startingYPos;
	[HideInInspector]
	public float pointOfOblivion;
	[HideInInspector]
	public float quarter;
	[HideInInspector]
	public float defaultOrientation;
	[HideInInspector]
	public float flippedOrientation;
	[HideInInspector]
	public bool heroReadyToPlay;
	[HideInInspector]
	public AudioSource wtbExplosion;
	[HideInInspector]
	public AudioSource enemyStompedSound;

	/// <summary>
	/// Pre-sizes the arrays. Start and Update replace colls and hits with arrays returned by Unity
	/// calls, so the sizes here matter only for actionTimes, whose length must be at least
	/// numOfActionTimes.
	/// </summary>
	public wtb_controls()
	{
		this.colls = new Collider2D[4];
		this.hits = new Collider2D[7];
		this.actionTimes = new float[6];
		this.msgParameters = new int[2];
	}

	/// <summary>
	/// Caches components and scene objects by name and sets all tuning values; the hero references
	/// are fetched only when hero_lucas exists and is active.
	/// </summary>
	public virtual void Start()
	{
		this.cachedDeltaTime = 0.02f;
		this.spriteRenderer = this.GetComponent<Renderer>() as SpriteRenderer;
		this._GM = GameObject.Find("_GM");
		this.gameSetupControls = (GameSetup)this._GM.GetComponent(typeof(GameSetup));
		this.hero = GameObject.Find("hero_lucas");
		if ((bool)this.hero && this.hero.activeSelf)
		{
			this.heroTransform = (Transform)this.hero.GetComponent(typeof(Transform));
			this.heroPos = this.heroTransform.position;
			this.heroRbody = (Rigidbody2D)this.hero.GetComponent(typeof(Rigidbody2D));
			this.heroControls = (hero_lucas_scr)this.hero.GetComponent(typeof(hero_lucas_scr));
		}
		this.distanceToHero = 99f;
		if (this.isLateBloomer)
		{
			// Random.Range with float arguments may return either bound.
			this.distanceToAwaken = UnityEngine.Random.Range(1.75f, 3.5f);
		}
		else
		{
			this.distanceToAwaken = UnityEngine.Random.Range(3f, 9.5f);
		}
		this.GM_TimeSinceLevelLoad = 0;
		this.GM_HeroDied = false;
		this.colls = this.GetComponentsInChildren<Collider2D>();
		// Two colliders are active while awake and two while idle; Update swaps them on waking and
		// disables them on death or explosion.
		this.awakeBodyColl = this.colls[0] as PolygonCollider2D;
		this.awakeStompColl = this.colls[1] as CircleCollider2D;
		this.idleBodyColl = this.colls[2] as CircleCollider2D;
		this.idleStompColl = this.colls[3] as CircleCollider2D;
		this.enemy = (Transform)this.GetComponent(typeof(Transform));
		// The first child holds the smoke effect, which the explosion switches on.
		this.smokeBurst = this.enemy.GetChild(0).gameObject;
		this.rbody = (Rigidbody2D)this.GetComponent(typeof(Rigidbody2D));
		this.defaultGravityScale = this.rbody.gravityScale;
		this.fractionalUpdateTimer = 0;
		this.updateInterval = 0.4f;
		this.rewardCounter = 0;
		this.enemyValue = 90;
		this.defaultWalkingSpeed = 1.9f;
		this.walkingSpeed = this.defaultWalkingSpeed;
		// 1.9 × 2.5 = 4.75. Walking speed ramps toward this value, then snaps back to the default.
		this.maxWalkingSpeed = this.defaultWalkingSpeed * 2.5f;
		this.speedChangeRate = 1.5f;
		this.forceDecreaseRate = 13f;
		this.gravityChangeRate = 11f;
		this.reduction = 0.02f;
		this.groundDetected = true;
		this.groundCheck = new Vector2(0, -0.1f);
		this.damage = 30;
		this.health = 20;
		this.timeSinceDeath = 0;
		this.shortRayOrigin = this.enemy.position;
		this.shortRayDistance = 0.1f;
		this.originOffset = 0.64f;
		this.wallCheckOriginOffset = 0.35f;
		this.rightGroundCheck = new Vector2(0, -0.1f);
		this.leftGroundCheck = new Vector2(0, -0.1f);
		this.toTheRight = new Vector3(1, 0, 0);
		this.toTheLeft = new Vector3(-1, 0, 0);
		this.pushLeft = new Vector3(-0.25f, 0, 0);
		this.pushRight = new Vector3(0.25f, 0, 0);
		this.speedReduction = 0.7f;
		this.maxTurningTime = 0.5f;
		this.movementEnabled = false;
		this.timeSinceAwake = 0;
		this.timeToAwake = 1.5f;
		this.idle = true;
		this.exploTimer = 0;
		this.blastTime = 0.6f;
		this.impactRange = 2.1f;
		this.origin = new Vector2(this.enemyPos.x, this.enemyPos.y);
		// -5 in two's complement clears only bit 2, so the overlap queries include every layer
		// except layer 2.
		this.layerMask = -5;
		this.maxDepth = float.PositiveInfinity;
		this.minDepth = float.NegativeInfinity;
		this.stompRange = this.impactRange * 2.5f;
		this.actionTimer = 0;
		this.numOfActionTimes = 6;
		for (this.actionTimesIndex = 0; this.actionTimesIndex < this.numOfActionTimes; this.actionTimesIndex++)
		{
			// Rounds to two decimals, for example 4.237 × 100 = 423.7, rounded to 424, divided by
			// 100 gives 4.24.
			this.actionTimes[this.actionTimesIndex] = Mathf.Round(UnityEngine.Random.Range(3f, 6.5f) * 100) / 100;
		}
		this.actionTimesIndex = 0;
		// The first walk phase uses the last table entry, and the index starts at 0 for the phases
		// after it.
		this.timeToAct = this.actionTimes[this.numOfActionTimes - 1];
		this.collisionTimer = 0;
		this.forceFactor = 5f;
		this.increasedForceFactor = 6.5f;
		this.horizontalForceRate = 3500;
		this.verticalForceRate = 9990;
		this.collisionDelayTimer = 0;
		this.timeToHurt = 1.5f;
		this.hurtTimer = 0;
		this.x = 0;
		this.anim = (Animator)this.GetComponent(typeof(Animator));
        // Kept off until the hero is ready; Update enables it once, and animate mirrors that state
        // for every SetBool call.
        anim.enabled = false;
		this.boost = 60f;
		this.defaultBoost = this.boost;
		this.jumpTimer = 0;
		this.randomJumpTime = UnityEngine.Random.Range(1.5f, 5.5f);
		this.camControls = (main_camera_controls)GameObject.Find("MainCamera").GetComponent(typeof(main_camera_controls));
		this.startingYPos = this.enemy.position.y;
		this.pointOfOblivion = this.startingYPos - 25f;
		this.quarter = 0.25f;
		this.defaultOrientation = 0;
		this.flippedOrientation = 180f;
		this.wtbExplosion = (AudioSource)GameObject.Find("wtb_explosion").GetComponent(typeof(AudioSource));
		this.enemyStompedSound = (AudioSource)GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource));
		// Exactly one facing flag is set here; later code always flips the pair together.
		if (this.startFacingRight)
		{
			this.facingRight = true;
		}
		else
		{
			this.facingLeft = true;
		}
	}

	public virtual void Update()
	{
		// Runs once, on the first frame the hero is ready. The animator is enabled before the gate
		// below so it starts even if the enemy is not yet activated.
		if (!this.heroReadyToPlay && this.heroControls.readyToPlay)
		{
            anim.enabled = true;
			this.heroReadyToPlay = true;
		}
		// Nothing else runs until the hero is ready and OnBecameVisible has activated this enemy.
		if (!this.heroReadyToPlay || !this.activated)
		{
			return;
		}
		this.cachedDeltaTime = Time.deltaTime;
		if (this.facingRight)
		{
			Quaternion rotation = this.enemy.rotation;
			rotation.y = this.flippedOrientation;
			this.enemy.rotation = rotation;
		}
		else
		{
			Quaternion rotation2 = this.enemy.rotation;
			rotation2.y = this.defaultOrientation;
			this.enemy.rotation = rotation2;
		}
		this.enemyPos = this.enemy.position;
		// Absolute horizontal gap, for example hero at x = 3 and enemy at x = 7 gives 4; vertical
		// distance is ignored here.
		if (this.heroPos.x >= this.enemyPos.x)
		{
			this.distanceToHero = this.heroPos.x - this.enemyPos.x;
		}
		else
		{
			this.distanceToHero = this.enemyPos.x - this.heroPos.x;
		}
		if (anim.enabled)
		{
			this.animate = true;
		}
		else
		{
			this.animate = false;
		}
		if (spriteRenderer.isVisible)
		{
			this.enemyIsVisible = true;
		}
		else
		{
			this.enemyIsVisible = false;
		}
		// On the tick frame no frame time is added, so refreshes come slightly more than 0.4
		// seconds apart.
		if (this.fractionalUpdateTimer < this.updateInterval)
		{
			this.fractionalUpdateTimer += this.cachedDeltaTime;
		}
		else
		{
			this.fractionalUpdateTimer = 0;
			this.GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
			this.GM_HeroDied = this.gameSetupControls.GM_HeroDied;
			if ((bool)this.hero && this.hero.activeSelf)
			{
				this.heroPos = this.heroTransform.position;
			}
		}
		// Records the death position and stops movement once; updateUponDeath keeps later frames
		// from repeating it.
		if (this.enemyDied && !this.updateUponDeath)
		{
			this.positionOfDeath = this.enemyPos;
			this.movementEnabled = false;
			this.updateUponDeath = true;
		}
		// Waking needs the enemy idle plus either the hero inside distanceToAwaken or
		// early-bloomer visibility.
		if ((this.idle && this.distanceToHero < this.distanceToAwaken) || (this.idle && this.isEarlyBloomer && this.enemyIsVisible))
		{
			this.awake = true;
		}
		if (this.awake)
		{
			// The swap from idle to awake colliders and the wake count happen only once, because
			// idle is cleared here, and not while a stomp is in progress.
			if (this.idle && !this.enemyStompedRight && !this.enemyStompedLeft)
			{
				if (!this.enemyStompedRight && !this.enemyStompedLeft)
				{
                    awakeBodyColl.enabled = true;
                    awakeStompColl.enabled = true;
                    idleBodyColl.enabled = false;
                    idleStompColl.enabled = false;
				}
				if (this.animate)
				{
					this.anim.SetBool("awake", true);
				}
				// With 0.05 as the start and timeToAwake at 1.5, movement begins after about 1.45
				// seconds of frame time.
				this.timeSinceAwake = 0.05f;
				this.idle = false;
			}
			this.awake = false;
		}
		if (!this.idle && !this.movementEnabled)
		{
			if (this.timeSinceAwake != 0f)
			{
				this.timeSinceAwake += this.cachedDeltaTime;
			}
			// The wake animation ends and the first walk phase begins; movementEnabled stays true
			// until a stomp trigger or death clears it.
			if (this.timeSinceAwake > this.timeToAwake)
			{
				if (this.animate)
				{
					this.anim.SetBool("awake", false);
				}
				this.timeSinceAwake = 0;
				this.movementEnabled = true;
				this.move = true;
			}
		}
		// The ground ray starts 0.64 below the enemy's center and reaches 0.1 further down; no hit
		// means no ground underfoot.
		this.shortRayOrigin = this.enemyPos;
		this.shortRayOrigin.y = this.shortRayOrigin.y - this.originOffset;
		this.shortRayHit = Physics2D.Raycast(this.shortRayOrigin, this.groundCheck, this.shortRayDistance);
		if ((bool)this.shortRayHit.collider)
		{
			this.groundDetected = true;
		}
		else
		{
			this.groundDetected = false;
		}
		// The wall probe runs only in the facing direction and not during an explosion. It casts
		// 0.25 from a point 0.35 ahead of the center.
		this.collHit = null;
		if (this.facingRight && !this.explode)
		{
			this.rayTravelingRightOrigin = this.enemyPos;
			this.rayTravelingRightOrigin.x = this.rayTravelingRightOrigin.x + this.wallCheckOriginOffset;
			this.rayTravelingRightHit = Physics2D.Raycast(this.rayTravelingRightOrigin, this.toTheRight, this.quarter);
			if ((bool)this.rayTravelingRightHit.collider)
			{
				this.collHit = this.rayTravelingRightHit.collider;
			}
			if ((bool)this.collHit)
			{
				// After the hero has died, a hit on the hero also reverses the enemy; hits tagged
				// projectile or trigger never count as a wall.
				if (this.GM_HeroDied && !this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger"))
				{
					this.wallDetectedRight = true;
					this.wallDetectedLeft = false;
					this.facingLeft = true;
					this.facingRight = false;
					this.isTurningLeft = true;
					this.turningTimer = 0;
				}
				else if (!this.collHit.CompareTag("hero") && !this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger"))
				{
					this.wallDetectedRight = true;
					this.wallDetectedLeft = false;
					this.facingLeft = true;
					this.facingRight = false;
					this.isTurningLeft = true;
					this.turningTimer = 0;
				}
			}
			else
			{
				this.wallDetectedRight = false;
			}
		}
		else if (this.facingLeft && !this.explode)
		{
			this.rayTravelingLeftOrigin = this.enemyPos;
			this.rayTravelingLeftOrigin.x = this.rayTravelingLeftOrigin.x - this.wallCheckOriginOffset;
			this.rayTravelingLeftHit = Physics2D.Raycast(this.rayTravelingLeftOrigin, this.toTheLeft, this.quarter);
			if ((bool)this.rayTravelingLeftHit.collider)
			{
				this.collHit = this.rayTravelingLeftHit.collider;
			}
			if ((bool)this.collHit)
			{
				if (this.GM_HeroDied && !this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger"))
				{
					this.wallDetectedLeft = true;
					this.wallDetectedRight = false;
					this.facingRight = true;
					this.facingLeft = false;
					this.isTurningRight = true;
					this.turningTimer = 0;
				}
				else if (!this.collHit.CompareTag("hero") && !this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger"))
				{
					this.wallDetectedLeft = true;
					this.wallDetectedRight = false;
					this.facingRight = true;
					this.facingLeft = false;
					this.isTurningRight = true;
					this.turningTimer = 0;
				}
			}
			else
			{
				this.wallDetectedLeft = false;
			}
		}
		// Off the ground the step is scaled by 0.7. Speed grows by 1.5 per second on the ground,
		// so 1.9 reaches 4.75 after about 1.9 seconds before snapping back to 1.9.
		if (this.movementEnabled && this.move)
		{
			if (this.animate && !this.moving)
			{
				this.anim.SetBool("move", true);
				this.moving = true;
			}
			if (this.facingLeft)
			{
				if (this.groundDetected)
				{
					this.enemy.Translate(this.toTheLeft * this.walkingSpeed * this.cachedDeltaTime, Space.World);
				}
				else
				{
					this.enemy.Translate(this.toTheLeft * this.speedReduction * this.walkingSpeed * this.cachedDeltaTime, Space.World);
				}
			}
			else if (this.groundDetected)
			{
				this.enemy.Translate(this.toTheRight * this.walkingSpeed * this.cachedDeltaTime, Space.World);
			}
			else
			{
				this.enemy.Translate(this.toTheRight * this.speedReduction * this.walkingSpeed * this.cachedDeltaTime, Space.World);
			}
			if (this.walkingSpeed < this.maxWalkingSpeed)
			{
				// Turning or leaving the ground resets the ramp to the default speed.
				if (this.isTurningRight || this.isTurningLeft || !this.groundDetected)
				{
					this.walkingSpeed = this.defaultWalkingSpeed;
				}
				else
				{
					this.walkingSpeed += this.speedChangeRate * this.cachedDeltaTime;
				}
			}
			else
			{
				this.walkingSpeed = this.defaultWalkingSpeed;
			}
		}
		else if (this.animate && this.moving)
		{
			this.anim.SetBool("move", false);
			this.moving = false;
		}
		// Losing the ground while walking reverses the enemy. The isTurning checks keep it from
		// flipping straight back on the next frame, since the new turn flag blocks the opposite
		// branch until maxTurningTime passes.
		if (!this.groundDetected && !this.idle && this.movementEnabled && !this.explode && !this.enemyDied)
		{
			if (this.facingLeft && !this.isTurningLeft)
			{
				this.isTurningRight = true;
				this.turningTimer = 0;
				this.facingRight = true;
				this.facingLeft = false;
			}
			if (this.facingRight && !this.isTurningRight)
			{
				this.isTurningLeft = true;
				this.turningTimer = 0;
				this.facingLeft = true;
				this.facingRight = false;
			}
		}
		// The turn window advances only while moving and ends after more than 0.5 seconds, which
		// re-allows reversals.
		if ((this.isTurningRight || this.isTurningLeft) && this.movementEnabled)
		{
			this.turningTimer += this.cachedDeltaTime;
		}
		if (this.isTurningRight && this.turningTimer > this.maxTurningTime)
		{
			this.isTurningRight = false;
			this.turningTimer = 0;
		}
		if (this.isTurningLeft && this.turningTimer > this.maxTurningTime)
		{
			this.isTurningLeft = false;
			this.turningTimer = 0;
		}
		if (this.collisionDetected)
		{
			this.collisionTimer += this.cachedDeltaTime;
		}
		// A body collision reported by OnCollisionEnter2D turns into an explosion here.
		if (this.collisionDetected)
		{
			this.explode = true;
			this.collisionTimer = 0;
			this.collisionDetected = false;
		}
		// The camera shake is registered once per stomp phase, and only while visible;
		// freezeHeroPos guards the increment on the shared enemy counter.
		if (this.movementEnabled && this.stomp && !this.explode)
		{
			if (this.animate && !this.stomping)
			{
				this.anim.SetBool("stomp", true);
				this.stomping = true;
			}
			if (!this.freezeHeroPos && this.enemyIsVisible)
			{
				this.camControls.shakeCam = true;
				this.camControls.numOfEnemiesShakingCam = this.camControls.numOfEnemiesShakingCam + 1;
				this.freezeHeroPos = true;
			}
		}
		else if (this.animate && this.stomping)
		{
			this.anim.SetBool("stomp", false);
			this.stomping = false;
		}
		// The hero is frozen on the frame after registration. When the stomp phase ends or
		// movement stops, the counter is decremented, which keeps each increment paired with one
		// decrement; OnDisable covers deactivation mid-stomp.
		if (!this.heroFrozen && this.stomp && this.freezeHeroPos)
		{
			this.heroControls.freezeMovement = true;
			this.heroFrozen = true;
		}
		else if (this.freezeHeroPos && (!this.stomp || !this.movementEnabled))
		{
			this.camControls.numOfEnemiesShakingCam = this.camControls.numOfEnemiesShakingCam - 1;
			this.freezeHeroPos = false;
			this.heroFrozen = false;
		}
		// The cheap horizontal check comes first. The circle overlap then confirms that the hero
		// is really within 2.1 units in both axes before the enemy explodes.
		if (this.movementEnabled && this.distanceToHero < this.impactRange)
		{
			this.origin = this.enemyPos;
			this.hits = Physics2D.OverlapCircleAll(this.origin, this.impactRange, this.layerMask, this.minDepth, this.maxDepth);
			for (int i = 0; i < this.hits.Length; i++)
			{
				if (this.hits[i].CompareTag("hero"))
				{
					this.explode = true;
				}
			}
		}
		if (this.explode)
		{
			// exploTimer is zero only on the first explosion frame, so the animation starts and
			// the blast center is fixed once.
			if (this.exploTimer == 0f)
			{
				if (this.animate)
				{
					this.anim.SetBool("explode", true);
				}
				this.positionOfExplo = this.enemyPos;
				this.origin = this.enemyPos;
			}
			this.exploTimer += this.cachedDeltaTime;
			// After 0.6 seconds the blast plays, damages a hero inside the radius, hides the
			// sprite and colliders and ends both phases; updatedUponExplo limits this to once.
			if (this.exploTimer > this.blastTime && !this.updatedUponExplo)
			{
				this.wtbExplosion.Play();
				this.smokeBurst.SetActive(true);
				this.hits = Physics2D.OverlapCircleAll(this.origin, this.impactRange, this.layerMask, this.minDepth, this.maxDepth);
				for (int j = 0; j < this.hits.Length; j++)
				{
					if (this.hits[j].CompareTag("hero") && (bool)this.hero && this.hero.activeSelf)
					{
						this.heroControls.heroBlasted = true;
						this.hero.SendMessage("ApplyDamage", this.damage);
					}
				}
                spriteRenderer.enabled = false;
                awakeBodyColl.enabled = false;
                awakeStompColl.enabled = false;
                idleBodyColl.enabled = false;
                idleStompColl.enabled = false;
				this.move = false;
				this.stomp = false;
				this.updatedUponExplo = true;
			}
			// The object is deactivated 1.5 seconds after the explosion begins, leaving time for
			// the smoke to show.
			if (this.exploTimer > 1.5f)
			{
                this.gameObject.SetActive(false);
			}
			// Pins the enemy to the blast spot every frame so physics cannot move it during the
			// explosion.
			this.enemy.position = this.positionOfExplo;
		}
		// The two branches cover every case. A shot is discarded when movement is off and no wake
		// count is running, as after a stomp; otherwise it explodes the enemy and credits the
		// hero.
		if ((this.enemyShotLeft || this.enemyShotRight) && !this.movementEnabled && this.timeSinceAwake == 0f)
		{
			this.enemyShotLeft = false;
			this.enemyShotRight = false;
		}
		else if ((this.enemyShotLeft || this.enemyShotRight) && (this.movementEnabled || this.timeSinceAwake != 0f))
		{
			this.explode = true;
			this.destroyedByHero = true;
		}
		if (this.enemyShotRight && this.facingLeft && !this.isTurningLeft && !this.explode && !this.enemyDied)
		{
			this.isTurningRight = true;
			this.turningTimer = 0;
			this.facingRight = true;
			this.facingLeft = false;
			this.enemyShotRight = false;
		}
		if (this.enemyShotLeft && this.facingRight && !this.isTurningRight && !this.explode && !this.enemyDied)
		{
			this.isTurningLeft = true;
			this.turningTimer = 0;
			this.facingLeft = true;
			this.facingRight = false;
			this.enemyShotLeft = false;
		}
		// A shot from the side the enemy already faces is cleared without turning.
		if (this.enemyShotRight && this.facingRight && !this.enemyDied)
		{
			this.enemyShotRight = false;
		}
		if (this.enemyShotLeft && this.facingLeft && !this.enemyDied)
		{
			this.enemyShotLeft = false;
		}
		// While the hero lives, the stomp flashes the hero once and picks the push direction from
		// forceRight and forceLeft. Both force factors then decay by 13 per second, for example
		// 0.26 per frame at a frame time of 0.02.
		if (this.enemyStompedRight || this.enemyStompedLeft)
		{
			if (!this.gameSetupControls.GM_HeroDied && this.increasedForceFactor > this.forceFactor * this.cachedDeltaTime)
			{
				if (!this.heroFlashed)
				{
					this.heroControls.flashColors = true;
					this.heroFlashed = true;
					this.heroIsFlashing = true;
				}
				if (this.forceRight)
				{
					this.addStompForceRight = true;
				}
				else if (this.forceLeft)
				{
					this.addStompForceLeft = true;
				}
				// forceFactor stops decreasing once a single step would take it to zero or below,
				// so it stays positive; increasedForceFactor has no such floor.
				if (this.forceFactor > this.forceDecreaseRate * this.cachedDeltaTime)
				{
					this.forceFactor -= this.forceDecreaseRate * this.cachedDeltaTime;
				}
				this.increasedForceFactor -= this.forceDecreaseRate * this.cachedDeltaTime;
			}
			// The first stomp frame marks the death, moves the sprite behind or in front of other
			// objects when chosen in the inspector and disables only the body colliders;
			// destroyedByHero keeps this from repeating and enables the score.
			if (!this.destroyedByHero)
			{
				this.enemyDied = true;
				if (this.uponDeathFallBehindObjs)
				{
                    spriteRenderer.sortingOrder = -7;
				}
				else if (this.uponDeathFallInFrontOfObjs)
				{
                    spriteRenderer.sortingOrder = 10;
				}
                awakeBodyColl.enabled = false;
                idleBodyColl.enabled = false;
				this.destroyedByHero = true;
			}
		}
		if (this.enemyDied)
		{
			this.timeSinceDeath += this.cachedDeltaTime;
			// x limits this collider disable to one frame after death.
			if (this.x < 1)
			{
                awakeBodyColl.enabled = false;
                idleBodyColl.enabled = false;
				this.x++;
			}
			// A death without a stomp, as from ApplyDamage, hides the object 2 seconds later.
			if (!this.enemyStompedRight && !this.enemyStompedLeft && (bool)this.gameObject && this.timeSinceDeath > 2f)
			{
				this.animate = false;
                this.gameObject.SetActive(false);
			}
			// A stomp ends once forceFactor falls below 0.25, or after 0.75 seconds with the hero
			// grounded. The hero's flashing then stops, and the object is hidden once more than
			// 2.5 seconds have passed since death.
			if ((this.enemyStompedRight || this.enemyStompedLeft) && (this.forceFactor < this.quarter || (this.timeSinceDeath > 0.75f && (bool)this.hero && this.heroControls.grounded)))
			{
				if ((bool)this.hero && this.heroIsFlashing)
				{
					this.heroControls.stopFlashingColors = true;
					this.heroIsFlashing = false;
				}
				if (this.timeSinceDeath > 2.5f)
				{
					this.animate = false;
                    this.gameObject.SetActive(false);
				}
			}
		}
		// Pays the score once per enemy, no matter how it was destroyed.
		if (this.destroyedByHero && this.rewardCounter < 1)
		{
			this.gameSetupControls.GM_EnemiesDetroyedCount = this.gameSetupControls.GM_EnemiesDetroyedCount + 1;
			GameSetup.GM_HeroScore += this.enemyValue;
			this.rewardCounter++;
		}
		// The action schedule runs only while moving and not exploding.
		if (!(this.movementEnabled && !this.explode))
		{
			return;
		}
		this.actionTimer += this.cachedDeltaTime;
		// A walk phase lasts twice timeToAct, for example 2 × 4.24 = 8.48 seconds. A stomp phase
		// lasts the next entry itself, and the index wraps from 6 back to 0.
		if (this.move && this.actionTimer > this.timeToAct * 2f)
		{
			this.stomp = true;
			this.move = false;
			this.timeToAct = this.actionTimes[this.actionTimesIndex];
			this.actionTimesIndex += 1;
			if (this.actionTimesIndex == this.numOfActionTimes)
			{
				this.actionTimesIndex = 0;
			}
			this.actionTimer = 0;
		}
		if (!this.stomp || this.actionTimer <= this.timeToAct)
		{
			return;
		}
		this.move = true;
		this.stomp = false;
		this.timeToAct = this.actionTimes[this.actionTimesIndex];
		this.actionTimesIndex += 1;
		if (this.actionTimesIndex == this.numOfActionTimes)
		{
			this.actionTimesIndex = 0;
		}
		this.actionTimer = 0;
	}

	/// <summary>
	/// Physics side of a stomp. Nothing runs until the hero is ready, or after this enemy culled
	/// itself off screen.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (!this.heroReadyToPlay)
		{
			return;
		}
		if (this.deactivated)
		{
			return;
		}
		if (this.enemyStompedRight || this.enemyStompedLeft)
		{
			// Gravity scale grows by 11 × 0.02 = 0.22 each physics step while stomped, so the body
			// falls faster and faster.
			this.rbody.gravityScale += this.gravityChangeRate * this.reduction;
		}
		if (this.addStompForceRight)
		{
			// With the 0.02 factor, the horizontal push is 70 × forceFactor and the vertical push
			// is 199.8 × increasedForceFactor, for example 350 and about 1299 at the start values;
			// right takes priority over left.
			if (!this.gameSetupControls.GM_HeroDied)
			{
				this.heroRbody.AddForce(new Vector2(this.horizontalForceRate * this.forceFactor * this.reduction, this.verticalForceRate * this.increasedForceFactor * this.reduction));
			}
		}
		else if (this.addStompForceLeft && !this.gameSetupControls.GM_HeroDied)
		{
			this.heroRbody.AddForce(new Vector2(this.horizontalForceRate * -this.forceFactor * this.reduction, this.verticalForceRate * this.increasedForceFactor * this.reduction));
		}
	}

	/// <summary>
	/// Releases this enemy's share of the camera shake if it is disabled mid-stomp.
	/// </summary>
	public virtual void OnDisable()
	{
		if (this.freezeHeroPos)
		{
			this.camControls.numOfEnemiesShakingCam = this.camControls.numOfEnemiesShakingCam - 1;
			this.freezeHeroPos = false;
			this.heroFrozen = false;
		}
	}

	/// <summary>
	/// Activation is one-way; leaving the screen later does not clear it.
	/// </summary>
	public virtual void OnBecameVisible()
	{
		if (!this.activated)
		{
			this.activated = true;
		}
	}

	/// <summary>
	/// Culls an enemy the hero has walked past. It is skipped while stomped or flashing, after an
	/// earlier cull and once the blast has fired, since exploTimer must still be below blastTime.
	/// </summary>
	public virtual void OnBecameInvisible()
	{
		if (this.deactivated || this.enemyStompedRight || this.enemyStompedLeft || this.heroFlashed || !this.hero)
		{
			return;
		}
		if (this.heroTransform.position.x > this.enemy.position.x && this.exploTimer < this.blastTime)
		{
			this.animate = false;
            this.gameObject.SetActive(false);
			this.deactivated = true;
		}
	}

	/// <summary>
	/// Receives a two-element message: element 0 is the damage and element 1 is the hit direction,
	/// where 1 marks a shot from the left. Idle or off-screen enemies ignore it.
	/// </summary>
	public virtual void ApplyDamage(int[] msgParameters)
	{
		if (this.idle || !this.enemyIsVisible)
		{
			return;
		}
		if (msgParameters[1] == 1)
		{
			this.enemyShotLeft = true;
		}
		else
		{
			this.enemyShotRight = true;
		}
		this.health -= msgParameters[0];
		// Health starts at 20, so for example two hits of 10 kill the enemy.
		if (this.health <= 0)
		{
			this.enemyDied = true;
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if (!this.heroReadyToPlay)
		{
			return;
		}
		if (!this.gameObject.activeSelf)
		{
			return;
		}
		// Only the live hero counts, and only until two frames before the blast, so a stomp cannot
		// race the explosion.
		if (!otherCollider.CompareTag("hero") || this.gameSetupControls.GM_HeroDied || !(this.exploTimer < this.blastTime - this.cachedDeltaTime * 2f))
		{
			return;
		}
		// The push follows the hero's facing, while the stomp side below follows the enemy's own
		// facing.
		if (this.heroControls.facingRight)
		{
			this.forceRight = true;
			this.forceLeft = false;
		}
		else
		{
			this.forceLeft = true;
			this.forceRight = false;
		}
		this.stompedTriggered = true;
		// Clearing movementEnabled stops walking, the wall probes' reactions and the action
		// schedule in Update.
		this.movementEnabled = false;
		this.enemyStompedSound.Play();
		if (this.facingRight)
		{
			this.positionOfDeath = this.enemyPos;
			this.enemyStompedRight = true;
		}
		else
		{
			this.positionOfDeath = this.enemyPos;
			this.enemyStompedLeft = true;
		}
	}

	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if (!this.heroReadyToPlay)
		{
			return;
		}
		if (!this.gameObject.activeSelf)
		{
			return;
		}
		// Body contact hurts the hero only while collisionDelayTimer is still zero. Any detected
		// contact advances that timer, so later contacts deal no damage, and Update turns the
		// contact into an explosion.
		if (!this.stompedTriggered && coll.gameObject.CompareTag("hero"))
		{
			this.collisionDetected = true;
			if (this.collisionDelayTimer == 0f && !this.gameSetupControls.GM_HeroDied)
			{
				coll.gameObject.SendMessage("ApplyDamage", this.damage);
			}
		}
		if (this.collisionDetected)
		{
			this.collisionDelayTimer += this.cachedDeltaTime;
		}
	}

	public virtual void Main()
	{
	}
}
