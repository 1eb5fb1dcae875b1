/*
 * Drives one flying drone enemy in a 2D Unity scene. Each frame, once the hero reports ready, it
 * steers toward a height band above the hero using pre-rolled random step sizes, raycasts ahead
 * for walls and other enemies, and picks hover or turn animation states. While it is loaded and
 * hovering near the hero, it drops a projectile object and then reloads on a timer. ApplyDamage
 * lowers health and sets shot-direction flags, which Update turns into a spinning, falling death
 * and a one-time score reward. OnCollisionEnter2D damages the hero on contact, with a cooldown
 * that Update counts down, and marks bumps that briefly raise flying speed.
 */
using UnityEngine;

[System.Serializable]

public class drury_drone_controls : MonoBehaviour
{

	[HideInInspector]
	public float cachedDeltaTime;
	[HideInInspector]
	public float reductionRate;

	[HideInInspector]
	public SpriteRenderer spriteRenderer;

	[HideInInspector]
	public GameSetup gameSetupControls;

	[HideInInspector]
	public GameObject hero;
	[HideInInspector]
	public Transform heroTransform;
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
	
	[HideInInspector]
	public GameObject projectile;
	/// <summary>
	/// Static, so all drone instances share it. Start deactivates the projectile, and
	/// GameObject.Find only returns active objects, so later instances use the object stored here
	/// by an earlier one.
	/// </summary>
	private static GameObject sharedProjectile;
	[HideInInspector]
	public Transform projectileTransform;
	[HideInInspector]
	public drury_proj_controls projectileControls;
	[HideInInspector]
	public Transform projPlaceHolder;
	
	[HideInInspector]
	Collider2D[] enemyColliders = new Collider2D[1];
	[HideInInspector]
	public PolygonCollider2D bodyColl;
	[HideInInspector]
	public Rigidbody2D rbody;
	[HideInInspector]
	public float gravityUponDeath;
	[HideInInspector]
	public Transform enemy;
	
	[HideInInspector]
	public bool allowRotation;

	[HideInInspector]
	public float quarter;
	[HideInInspector]
	public float half;
	[HideInInspector]
	public float fractionalUpdateTimer;
	[HideInInspector]
	public float updateInterval;
	
	[HideInInspector]
	public float defaultFlyingSpeed;
	[HideInInspector]
	public float flyingSpeed;
	[HideInInspector]
	public float maxFlyingSpeed;
	[HideInInspector]
	public float speedIncreaseRate;
	[HideInInspector]
	public float speedDecreaseRate;
	[HideInInspector]
	public float rateOfRotation;
	
	[HideInInspector]
	public float timeReduction;
	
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

	/// <summary>
	/// Length of the forward wall-check ray. Start never assigns it, so it keeps its serialized
	/// Inspector value.
	/// </summary>
	public float rayDistance;

	[HideInInspector]
	public Vector3 rayTravLeftOrigin;
	[HideInInspector]
	public RaycastHit2D rayTravLeftHit;
	[HideInInspector]
	public Vector3 rayTravRightOrigin;
	[HideInInspector]
	public RaycastHit2D rayTravelingRightHit;
	[HideInInspector]
	public Collider2D collHit;

	[HideInInspector]
	public float medRayOriginOffset;

	/// <summary>
	/// Sideways distance from the drone's position to where the wall-check ray starts. It comes
	/// only from serialized data.
	/// </summary>
	public float wallCheckXOriginOffset;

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
	public bool wallDetectedRight;
	[HideInInspector]
	public bool wallDetectedLeft;
	
	[HideInInspector]
	public float timeSinceObstructed;
	[HideInInspector]
	public float obstructionTimeLimit;
	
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
	public float velocityChangeRate;
	[HideInInspector]
	public float translationRate;

	[HideInInspector]
	public Vector3 positionOfDeath;
	[HideInInspector]
	public bool enemyShotRight;
	[HideInInspector]
	public bool enemyShotLeft;
	[HideInInspector]
	public bool withinLineOfSightToHero;

	[HideInInspector]
	public float collisionDelayTimer;
	[HideInInspector]
	public float damageInterval;

	[HideInInspector]
	public bool enemyHurt;
	[HideInInspector]
	public float timeToHurt;
	[HideInInspector]
	public float hurtTimer;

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

	/// <summary>
	/// Height kept above the hero when yBorder is computed. It comes only from serialized data.
	/// </summary>
	public float vertDistanceToMaintain;
	/// <summary>
	/// Target height the drone steers around. Start fixes it once from the hero's height at that
	/// moment, and it does not follow the hero afterwards. For example, a hero at y 1 with
	/// vertDistanceToMaintain 3 gives 4.
	/// </summary>
	[HideInInspector]
	public float yBorder;

	[HideInInspector]
	public bool enemyRightOfHero;
	[HideInInspector]
	public bool enemyLeftOfHero;
	
	[HideInInspector]
	public bool enemyAboveYBorder;
	[HideInInspector]
	public bool enemyBelowYBorder;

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
	public float closeVerticalRange;

	[HideInInspector]
	private int[] msgParameters = new int[2];

	public bool uponDeathFallBehindObjs;

	[HideInInspector]
	public float startingYPos;
	/// <summary>
	/// Starting height minus 25. Once the drone has run for updateInterval seconds, falling below
	/// this height deactivates it.
	/// </summary>
	[HideInInspector]
	public float pointOfOblivion;

	[HideInInspector]
	public bool heroDiedWhileClimbing;

	[HideInInspector]
	public float enemyScale;
	
	[HideInInspector]
	public int numOfVerticalMoveTimes;
	[HideInInspector]
	public int numOfHorizMovesToTarget;

	[HideInInspector]
	public int numOfSmallVerticalMoves;
	[HideInInspector]
	public int numOfMedVerticalMoves;

	[HideInInspector]
	public int verticalMoveTimesIndex;
	[HideInInspector]
	public int horizMovesToTargetIndex;

	[HideInInspector]
	public int smallVerticalMovesIndex;
	[HideInInspector]
	public int medVerticalMovesIndex;

	/// <summary>
	/// Pre-rolled values filled in Start and read in order through their index fields, which wrap
	/// to 0 at the end. The drone therefore cycles through a fixed sequence instead of rolling each
	/// time.
	/// </summary>
	float[] verticalMoveTimes = new float[5];
	float[] horizMovesToTarget = new float[7];

	float[] smallVerticalMoves = new float[5];
	float[] medVerticalMoves = new float[5];

	[HideInInspector]
	public bool isLoaded;
	[HideInInspector]
	public float timeSinceLoaded;
	[HideInInspector]
	public float minTimeLoaded;
	[HideInInspector]
	public bool dropLoad;
	[HideInInspector]
	public bool isDroppingLoad;

	[HideInInspector]
	public float timeSinceLoadDropped;
	[HideInInspector]
	public float loadDroppingTime;
	[HideInInspector]
	public float timeToReload;
	[HideInInspector]
	public bool reload;

	[HideInInspector]
	public bool inPosToDropLoad;
	[HideInInspector]
	public float horizDistToHero;
	[HideInInspector]
	public float loadDropRangeMin;
	[HideInInspector]
	public float loadDropRangeMax;

	[HideInInspector]
	public bool hover;
	[HideInInspector]
	public bool isHovering;

	[HideInInspector]
	public bool flyRight;
	[HideInInspector]
	public bool isFlyingRight;

	[HideInInspector]
	public bool flyLeft;
	[HideInInspector]
	public bool isFlyingLeft;

	[HideInInspector]
	public bool heroReadyToPlay;
	
	public void Start()
	{
		cachedDeltaTime = 0.02f;
		reductionRate = 0.02f;
		
		spriteRenderer = this.renderer as SpriteRenderer;
		
		// The manager object must be named _GM and the hero hero_lucas, because the component
		// lookups below are made directly on whatever Find returns.
		gameSetupControls = (GameSetup) GameObject.Find("_GM").GetComponent(typeof(GameSetup));
		
		hero = GameObject.Find("hero_lucas");
		heroTransform = (Transform) hero.GetComponent(typeof(Transform));

		quarter = 0.25f;
		half = 0.5f;
		fractionalUpdateTimer = 0;
		updateInterval = 1.25f;
		
		heroControls = (hero_lucas_scr) hero.GetComponent(typeof(hero_lucas_scr));
		GM_HeroDied = false;

		// The first collider returned is taken as the body. The as cast yields null if that
		// collider is not a PolygonCollider2D.
		enemyColliders = GetComponentsInChildren<Collider2D>();
		bodyColl = enemyColliders[0] as PolygonCollider2D;
		
		projectile = GameObject.Find("drury_projectile");
		// When an earlier instance has already deactivated the projectile, Find misses it and the
		// static copy is used instead.
		if (projectile == null)
			projectile = sharedProjectile;
		sharedProjectile = projectile;
		projectileTransform = (Transform) projectile.GetComponent(typeof(Transform));
		projectileControls = (drury_proj_controls) projectile.GetComponent(typeof(drury_proj_controls));
		projectile.SetActive(false);
		
		// The child proj_placeholder marks where the dropped projectile appears. It is hidden, but
		// its position is still read when dropping.
		projPlaceHolder = transform.Find("proj_placeholder");
		projPlaceHolder.gameObject.SetActive(false);

		rbody = (Rigidbody2D) GetComponent(typeof(Rigidbody2D));
		gravityUponDeath = 35.0f;
		enemy = (Transform) GetComponent(typeof(Transform));
		// Rotation stays frozen until Update sees allowRotation set.
		rbody.fixedAngle = true;	
		
		rewardCounter = 0;
		enemyValue = 90;
		
		// Each drone gets its own base speed, and the bump ceiling is 30% above it: a base of 4.0
		// gives a ceiling of 5.2.
		defaultFlyingSpeed = Random.Range(3.3f, 4.3f);
		flyingSpeed = defaultFlyingSpeed;
		maxFlyingSpeed = defaultFlyingSpeed*1.3f;
		speedIncreaseRate = 3.0f;
		speedDecreaseRate = 4.4f;
		rateOfRotation = 90.0f;
		
		timeReduction = 0.7f;
		randomHorizontalMove = -0.1f;
		randomHorizontalMoveTimer = 1.25f;
		randomHorizontalMoveTime = 1.75f;
		randomVerticalMove = 0.05f;
		randomVerticalMoveTimer = 1.0f;
		randomVerticalMoveTime = 1.15f;
		
		facingLeft = true;
		
		damage = 30;
		health = 10;
		timeSinceDeath = 0;
		
		downwardRayDistance = 3.5f;
		medRayOriginOffset = 0.8f;
		
		downwardCheck = new Vector3(0, -2.75f, 0);
		leftCheck = new Vector3(-1, 0, 0);
		rightCheck = new Vector3(1, 0, 0);
		// The death spin per second is this vector times rateOfRotation: -10 × 90 gives -900
		// degrees a second.
		rightRotation = new Vector3(0, 0, -10.0f);
		leftRotation = new Vector3(0, 0, 10.0f);
		leftPushBack = new Vector3(-0.25f, 0, 0);
		rightPushBack = new Vector3(0.25f, 0, 0);
		
		timeSinceObstructed = 0;
		obstructionTimeLimit = 0.6f;
		
		timeToBump = 1.0f;
		bumpTimer = 0;
		
		movementEnabled = true;
		
		collisionTimer = 0;
		velocityChangeRate = 880.0f;
		translationRate = 1.15f;

		collisionDelayTimer = 0;
		damageInterval = 3.0f;

		timeToHurt = 2.25f;
		hurtTimer = 0;

		anim = (Animator) GetComponent(typeof(Animator));
		
		anim.enabled = false;
		
		yBorder = heroTransform.position.y + vertDistanceToMaintain;
		
		activated = true;

		longRange = 100.0f;
		closeRange = 2.0f;

		closeVerticalRange = 0.65f;
		
		startingYPos = enemy.position.y;
		pointOfOblivion = startingYPos - 25.0f;
		
		enemyScale = enemy.localScale.x;

		isLoaded = true;
		isHovering = true;
		timeSinceLoaded = 0;
		minTimeLoaded = 3.0f;
		timeSinceLoadDropped = 0;
		loadDroppingTime = 2.5f;
		timeToReload = 7.0f;
		
		horizDistToHero = 0;
		loadDropRangeMin = 0.25f;
		loadDropRangeMax = 3.0f;

		numOfVerticalMoveTimes = 5;
		numOfHorizMovesToTarget = 7;
		
		numOfSmallVerticalMoves = 5;
		numOfMedVerticalMoves = 5;
		
		// Each value is rounded to two decimals. For example, a roll of 0.8734 becomes 87.34,
		// rounds to 87 and is stored as 0.87. The loops reuse the index fields, so those fields
		// are reset to 0 below before Update reads them.
		for (verticalMoveTimesIndex = 0; verticalMoveTimesIndex < numOfVerticalMoveTimes; verticalMoveTimesIndex++)
			verticalMoveTimes[verticalMoveTimesIndex] = Mathf.Round(Random.Range(0.5f, 1.5f)*100f)/100f;
	
		for (horizMovesToTargetIndex = 0; horizMovesToTargetIndex < numOfHorizMovesToTarget; horizMovesToTargetIndex++)
			horizMovesToTarget[horizMovesToTargetIndex] = Mathf.Round(Random.Range(0.65f, 1.85f)*100f)/100f;
		
		for (smallVerticalMovesIndex = 0; smallVerticalMovesIndex < numOfSmallVerticalMoves; smallVerticalMovesIndex++)
			smallVerticalMoves[smallVerticalMovesIndex] = Mathf.Round(Random.Range(0.2f, 0.4f)*100f)/100f;
		
		for (medVerticalMovesIndex = 0; medVerticalMovesIndex < numOfMedVerticalMoves; medVerticalMovesIndex++)
			medVerticalMoves[medVerticalMovesIndex] = Mathf.Round(Random.Range(0.5f, 1.2f)*100f)/100f;
		

		verticalMoveTimesIndex = 0;
		horizMovesToTargetIndex = 0;

		smallVerticalMovesIndex = 0;
		medVerticalMovesIndex = 0;
	}

	public void Update()
	{
		// Nothing else in Update runs until the hero reports readyToPlay. The flag is latched, so
		// the animator is enabled only once.
		if (!heroReadyToPlay && heroControls.readyToPlay)
			{
				anim.enabled = true;
				heroReadyToPlay = true;
			}
		if (heroReadyToPlay)
		
		{
		cachedDeltaTime = Time.deltaTime;

		// animate gates every SetBool call, so animation parameters change only while the animator
		// is enabled.
		if (anim.enabled)
			animate = true;
		else
			animate = false;
		
		// The timer stops growing once it passes updateInterval (1.25 s), so from then on the
		// fall-out-of-world check runs every frame.
		if (fractionalUpdateTimer < updateInterval)
			fractionalUpdateTimer += cachedDeltaTime;
		else
		{
			if (enemy.position.y < pointOfOblivion)
			{
				animate = false;
				gameObject.SetActive(false);
			}
		}

		if (activated)
		{
			randomHorizontalMoveTimer += cachedDeltaTime;
			randomVerticalMoveTimer += cachedDeltaTime;

			// Steering while the hero is alive. GM_HeroDied is refreshed later in this frame, so a
			// death reported by GameSetup takes effect on the next frame.
			if ((hero != null) && !GM_HeroDied)
			{
				enemyXPos = enemy.position.x;
				enemyYPos = enemy.position.y;
				heroXPos = heroTransform.position.x;
				heroYPos = heroTransform.position.y;
				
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
				
				if (enemyYPos > yBorder)
				{
					enemyAboveYBorder = true;
					enemyBelowYBorder = false;
				}
				
				else if (enemyYPos <= yBorder)
				{
					enemyBelowYBorder = true;
					enemyAboveYBorder = false;
				}
				
				// Horizontal retarget. When the drone is more than closeRange from the hero, the
				// next pre-rolled step moves it toward the hero. For example, a drone at x 10 and
				// a hero at 5 with closeRange 2 gives 10 > 7, so the step is negated to go left.
				// Within range, the drone drifts slowly toward the hero's side.
				if (randomHorizontalMoveTimer > randomHorizontalMoveTime)
				{
					randomHorizontalMoveTimer = 0;
				
					if (enemyXPos > heroXPos + closeRange)
						{
							randomHorizontalMove = - horizMovesToTarget[horizMovesToTargetIndex];
							horizMovesToTargetIndex++;
							if (horizMovesToTargetIndex == numOfHorizMovesToTarget)
								horizMovesToTargetIndex = 0;
						}
					
					else if (enemyXPos < heroXPos - closeRange)
						{
							randomHorizontalMove = horizMovesToTarget[horizMovesToTargetIndex];
							horizMovesToTargetIndex++;
							if (horizMovesToTargetIndex == numOfHorizMovesToTarget)
								horizMovesToTargetIndex = 0;
						}

					else if (enemyRightOfHero)
						randomHorizontalMove = Random.Range(-0.1f, -0.3f);
					
					else
						randomHorizontalMove = Random.Range(0.1f, 0.3f);
					
					// A new interval is rolled on each retarget, between 0.5 and 2.35 seconds.
					randomHorizontalMoveTime = Random.Range(0.5f, 2.35f);
				}
	
						
				// Vertical retarget against yBorder, using the same closeRange. Far above the band
				// the drone descends by a medium step, unless destroyerDetectedBelow makes it
				// climb. Far below the band it climbs by a medium step. Inside the band it nudges
				// toward yBorder by a small step.
				if (randomVerticalMoveTimer > randomVerticalMoveTime)
				{
					randomVerticalMoveTimer = 0;
					
					// The first else below pairs with the inner destroyerDetectedBelow test. The
					// else if after it belongs to this outer height test.
					if (enemyYPos > yBorder + closeRange)
						if (destroyerDetectedBelow)
							randomVerticalMove = Random.Range(0.35f, 1.0f);
					
						else
							{
								randomVerticalMove = - medVerticalMoves[medVerticalMovesIndex];
								medVerticalMovesIndex++;
								if (medVerticalMovesIndex == numOfMedVerticalMoves)
									medVerticalMovesIndex = 0;
							}
					
					else if (enemyYPos < yBorder - closeRange)
						{
							randomVerticalMove = medVerticalMoves[medVerticalMovesIndex];
							medVerticalMovesIndex++;
							if (medVerticalMovesIndex == numOfMedVerticalMoves)
								medVerticalMovesIndex = 0;
						}
					
					else
					{
						if (enemyAboveYBorder)
							{
								randomVerticalMove = - smallVerticalMoves[smallVerticalMovesIndex];
								smallVerticalMovesIndex++;
								if (smallVerticalMovesIndex == numOfSmallVerticalMoves)
									smallVerticalMovesIndex = 0;
							}
						else
							{
								randomVerticalMove = smallVerticalMoves[smallVerticalMovesIndex];
								smallVerticalMovesIndex++;
								if (smallVerticalMovesIndex == numOfSmallVerticalMoves)
									smallVerticalMovesIndex = 0;
							}
						
						// Line of sight here means only that the drone's height is within 0.65 of
						// the hero's. It is updated only inside the band and only when this timer
						// fires.
						if (enemyYPos < heroYPos + closeVerticalRange && enemyYPos > heroYPos - closeVerticalRange)
							withinLineOfSightToHero = true;
						else
							withinLineOfSightToHero = false;
					}
					
					// The next vertical interval is the pre-rolled time scaled by 0.7, so 1.2 s
					// becomes 0.84 s.
					randomVerticalMoveTime = verticalMoveTimes[verticalMoveTimesIndex] * timeReduction;
					verticalMoveTimesIndex++;
					if (verticalMoveTimesIndex == numOfVerticalMoveTimes)
						verticalMoveTimesIndex = 0;
				}
			}
			
			else
			{
				// x2 limits this to the first frame of the hero-gone branch. Both timers are set a
				// quarter second short of expiry, so new drift values are rolled almost at once.
				if (x2 < 1)
				{
					randomHorizontalMoveTimer = randomHorizontalMoveTime - quarter;
					randomVerticalMoveTimer = randomVerticalMoveTime - quarter;
					x2++;
				}
					
				if (randomHorizontalMoveTimer > randomHorizontalMoveTime)
				{
					randomHorizontalMoveTimer = 0;

					// The direction bias comes from the side flags of the last hero-alive frame:
					// mostly rightward if the drone was left of the hero, mostly leftward
					// otherwise.
					if (enemyLeftOfHero)
						randomHorizontalMove = Random.Range(-0.35f, 1.5f);

					else
						randomHorizontalMove = Random.Range(-1.5f, 0.35f);
					
					randomHorizontalMoveTime = Random.Range(0.75f, 2.0f);
				}
					
				if (randomVerticalMoveTimer > randomVerticalMoveTime)
				{
					randomVerticalMoveTimer = 0;
					// Vertical steps in this branch are always upward.
					randomVerticalMove = Random.Range(0.25f, 1.75f);
					
					randomVerticalMoveTime = verticalMoveTimes[verticalMoveTimesIndex];
					verticalMoveTimesIndex++;
					if (verticalMoveTimesIndex == numOfVerticalMoveTimes)
						verticalMoveTimesIndex = 0;
				}
			}
			
			// The obstruction timer resets only once the limit is passed, so short obstructions
			// add up. After 0.6 s, if the wall lies on the side toward the hero, the drone keeps a
			// slow push that way and climbs fast. The flags are then cleared, so the raycast below
			// must find the wall again.
			if (wallDetectedRight || wallDetectedLeft)
			{
				timeSinceObstructed += cachedDeltaTime;
				
				if (timeSinceObstructed > obstructionTimeLimit)
				{
					if (wallDetectedLeft && enemyRightOfHero)
					{
						randomHorizontalMove = Random.Range(-0.1f, -0.3f);
						randomVerticalMove = Random.Range(1.4f, 1.9f);
					}
					
					else if (wallDetectedRight && enemyLeftOfHero)
					{
						randomHorizontalMove = Random.Range(0.1f, 0.3f);
						randomVerticalMove = Random.Range(1.4f, 1.9f);
					}
					
					wallDetectedLeft = false;
					wallDetectedRight = false;
					collHit = null;					
					timeSinceObstructed = 0;
				}
			}
			
			// enemyDetected is set further down, so this reads the previous frame's raycast.
			// Another enemy ahead makes the drone climb.
			if (enemyDetected)
				randomVerticalMove = Random.Range(0.75f, 1.25f);
	
			// A zero step leaves the facing unchanged.
			if (randomHorizontalMove < 0)
			{
				facingLeft = true;
				facingRight = false;
			}
	
			else if (randomHorizontalMove > 0)
			{
				facingRight = true;
				facingLeft = false;
			}
	
			// One-shot: once the flag is set, rotation is unfrozen and the flag is cleared.
			if (allowRotation)
			{
				rbody.fixedAngle = false;
				allowRotation = false;
			}
	
			GM_HeroDied = gameSetupControls.GM_HeroDied;
			
			// updateUponDeath latches this block, so the death position is recorded only once.
			if (enemyDied && !updateUponDeath)
			{
				positionOfDeath = enemy.position;
				movementEnabled = false;
				updateUponDeath = true;
			}
			
			// For 1 s after a collision, speed rises 3 per second while it is below
			// maxFlyingSpeed. Afterwards it falls 4.4 per second while it is above
			// defaultFlyingSpeed.
			if (bumpedIntoSomething)
			{
				bumpTimer += cachedDeltaTime;
				
				if (flyingSpeed < maxFlyingSpeed)
					flyingSpeed += speedIncreaseRate*cachedDeltaTime;
				
				if (bumpTimer > timeToBump)
				{
					bumpTimer = 0;
					bumpedIntoSomething = false;
				}
			}
			
			if (!bumpedIntoSomething)
			{
				if (flyingSpeed > defaultFlyingSpeed)
					flyingSpeed -= speedDecreaseRate*cachedDeltaTime;
			}

			// Cleared every frame so a hit from the previous frame cannot linger. Only the ray on
			// the facing side is cast.
			collHit = null;

			if (facingLeft)
			{
				rayTravLeftOrigin = enemy.position;
				rayTravLeftOrigin.x = rayTravLeftOrigin.x - wallCheckXOriginOffset;
				rayTravLeftHit = Physics2D.Raycast(rayTravLeftOrigin, leftCheck, rayDistance);

				if (rayTravLeftHit.collider)
					collHit = rayTravLeftHit.collider;
				
				// Any hit counts as a wall except colliders tagged hero, projectile or trigger,
				// and other enemies do count.
				if (collHit && !collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
				{
					wallDetectedLeft = true;
					wallDetectedRight = false;
				}
				
				else
					wallDetectedLeft = false;
			}
			
			else if (facingRight)
			{
				rayTravRightOrigin = enemy.position;
				rayTravRightOrigin.x = rayTravRightOrigin.x + wallCheckXOriginOffset;
				rayTravelingRightHit = Physics2D.Raycast(rayTravRightOrigin, rightCheck, rayDistance);
				
				if (rayTravelingRightHit.collider)
					collHit = rayTravelingRightHit.collider;
				
				if (collHit && !collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
				{
					wallDetectedRight = true;
					wallDetectedLeft = false;
				}
				
				else
					wallDetectedRight = false;
			}
			
			if (collHit && collHit.CompareTag("enemy"))
				enemyDetected = true;
			else
				enemyDetected = false;
			
			// Movement pauses after death, while movementEnabled is off, and while a load is
			// dropping. The step size picks the animation: below -0.5 turns left, above 0.5 turns
			// right, and anything else hovers. Each state is requested only when the drone is not
			// already in it.
			if (movementEnabled && !enemyDied && !isDroppingLoad)
			{
				if (randomHorizontalMove < -half)
				{
					if (!isFlyingLeft)
						flyLeft = true;
				}
				
				else if (randomHorizontalMove > half)
				{
					if (!isFlyingRight)
						flyRight = true;
				}
				
				else
				{
					if (!isHovering)
						hover = true;
				}
				
				// The world-space move is step × speed × frame time. For example, step (-1.2, 0.3)
				// at speed 4 over a 0.02 s frame gives (-0.096, 0.024).
				enemy.Translate(new Vector3(randomHorizontalMove, randomVerticalMove, 0f) * flyingSpeed * cachedDeltaTime, Space.World);
			}
		
			// Each state request sets its own loaded or unloaded bool and clears the other five,
			// leaving one true state bool. The state flags change even when animate is off.
			if (hover)
			{
				if (animate)
				{
					if (isLoaded)
					{
						anim.SetBool("hoverLoaded", true);
						anim.SetBool("hoverUnloaded", false);
					}
					
					else
					{
						anim.SetBool("hoverUnloaded", true);
						anim.SetBool("hoverLoaded", false);
					}
					
					anim.SetBool("turnLeftLoaded", false);
					anim.SetBool("turnLeftUnloaded", false);
					
					anim.SetBool("turnRightLoaded", false);
					anim.SetBool("turnRightUnloaded", false);
				}
				
				isHovering = true;
				isFlyingRight = false;
				isFlyingLeft = false;
				
				hover = false;
			}
			
			if (flyRight)
			{
				if (animate)
				{
					if (isLoaded)
					{
						anim.SetBool("turnRightLoaded", true);
						anim.SetBool("turnRightUnloaded", false);
					}
					
					else
					{
						anim.SetBool("turnRightUnloaded", true);
						anim.SetBool("turnRightLoaded", false);
					}
					
					anim.SetBool("hoverLoaded", false);
					anim.SetBool("hoverUnloaded", false);
					
					anim.SetBool("turnLeftLoaded", false);
					anim.SetBool("turnLeftUnloaded", false);
				}
				
				isFlyingRight = true;
				isFlyingLeft = false;
				isHovering = false;
				
				flyRight = false;
			}
			
			if (flyLeft)
			{
				if (animate)
				{
					if (isLoaded)
					{
						anim.SetBool("turnLeftLoaded", true);
						anim.SetBool("turnLeftUnloaded", false);
					}
					
					else
					{
						anim.SetBool("turnLeftUnloaded", true);
						anim.SetBool("turnLeftLoaded", false);
					}
					
					anim.SetBool("hoverLoaded", false);
					anim.SetBool("hoverUnloaded", false);
					
					anim.SetBool("turnRightLoaded", false);
					anim.SetBool("turnRightUnloaded", false);
				}
				
				isFlyingLeft = true;
				isFlyingRight = false;
				isHovering = false;
				
				flyLeft = false;
			}
			
			// Horizontal distance is taken as an absolute value: a drone at 6 and a hero at 4
			// gives 2, which is under loadDropRangeMax 3, so the drone is in position. The value
			// is frozen while a load is dropping.
			if (!isDroppingLoad)
			{
				if (enemyRightOfHero)
					horizDistToHero = enemyXPos - heroXPos;

				else
					horizDistToHero = heroXPos - enemyXPos;
					
				if (horizDistToHero < loadDropRangeMax)
					inPosToDropLoad = true;
				
				else
					inPosToDropLoad = false;
			}
			
			// A drop needs the drone loaded for over 3 s, hovering and in position.
			if (isLoaded)
			{
				timeSinceLoaded += cachedDeltaTime;

				if (isHovering && inPosToDropLoad && timeSinceLoaded > minTimeLoaded)
				{
					timeSinceLoaded = 0;
					dropLoad = true;
				}
			}
			
			// The projectile is flagged for recycling, moved to the placeholder and activated. The
			// drone is then unloaded, held still by isDroppingLoad and switched to hover.
			if (dropLoad && !isDroppingLoad)
			{
				projectileControls.recycle = true;
				projectileTransform.position = projPlaceHolder.position;
				projectile.SetActive(true);

				if (animate)
				{
					anim.SetBool("hoverUnloaded", true);
					anim.SetBool("hoverLoaded", false);
					
					anim.SetBool("turnLeftLoaded", false);
					anim.SetBool("turnLeftUnloaded", false);
					
					anim.SetBool("turnRightLoaded", false);
					anim.SetBool("turnRightUnloaded", false);
				}

				isLoaded = false;
				dropLoad = false;
				isDroppingLoad = true;
				
				hover = true;
			}
			
			// This runs before the reload timer below, so a reload flagged there takes effect on
			// the next frame.
			if (reload)
			{
				if (isHovering && animate)
				{
					anim.SetBool("hoverLoaded", true);
					anim.SetBool("hoverUnloaded", false);
				}
				
				isLoaded = true;				
				reload = false;
			}
			
			// Timeline after a drop: movement resumes after 2.5 s and the drone reloads after 7 s.
			// Because timeSinceLoaded was reset at the drop, it then needs 3 s more while loaded,
			// so drops come at least about 10 s apart.
			if (!isLoaded)
			{
				timeSinceLoadDropped += cachedDeltaTime;
	
				if (timeSinceLoadDropped > timeToReload)
				{
					timeSinceLoadDropped = 0;
					reload = true;
				}
				
				else if (isDroppingLoad && timeSinceLoadDropped > loadDroppingTime)
					isDroppingLoad = false;
			}
			
			// Death fall. Gravity scale is raised to 35 once, through the x3 latch. Each frame the
			// drone then spins and is pushed sideways at 0.25 × flyingSpeed per second, with its
			// collider off and destroyedByHero set.
			if (enemyShotRight && enemyDied)
			{
				movementEnabled = false;
				
				if (x3 < 1)
				{
					rbody.gravityScale = gravityUponDeath;
					x3++;
				}
				
				enemy.Rotate(rightRotation*rateOfRotation*cachedDeltaTime);
				enemy.Translate(leftPushBack*flyingSpeed*cachedDeltaTime, Space.World);
				
				if (uponDeathFallBehindObjs)
					spriteRenderer.sortingOrder = -7;
				
				bodyColl.enabled = false;

				destroyedByHero = true;
			}
			
			if (enemyShotLeft && enemyDied)
			{
				movementEnabled = false;
				
				if (x3 < 1)
				{
					rbody.gravityScale = gravityUponDeath;
					x3++;
				}
				
				enemy.Rotate(leftRotation*rateOfRotation*cachedDeltaTime);
				enemy.Translate(rightPushBack*flyingSpeed*cachedDeltaTime, Space.World);
				
				if (uponDeathFallBehindObjs)
					spriteRenderer.sortingOrder = -7;

				bodyColl.enabled = false;

				destroyedByHero = true;
			}

			// Hurt lasts timeToHurt (2.25 s), but it is raised again every frame while a shot flag
			// stays set.
			if (enemyShotLeft || enemyShotRight)
				enemyHurt = true;

			if (enemyHurt)
				hurtTimer += cachedDeltaTime;

			if (enemyHurt && hurtTimer > timeToHurt)
			{
				hurtTimer = 0;
				enemyHurt = false;
			}

			// A surviving drone clears a shot flag only once it faces the direction in the flag's
			// name.
			if (enemyShotRight && facingRight && !enemyDied)
				enemyShotRight = false;
			
			if (enemyShotLeft && facingLeft && !enemyDied)
				enemyShotLeft = false;
			
			// The x latch disables the collider only once. Eight seconds after death, the object
			// is deactivated.
			if (enemyDied)
			{
				timeSinceDeath += cachedDeltaTime;
			
				if (x < 1)
				{
					bodyColl.enabled = false;
					x++;
				}
				
				if ((gameObject != null)&& timeSinceDeath > 8f)
				{
					animate = false;
					gameObject.SetActive(false);
				}
			}
			
			// rewardCounter makes the reward one-time: one more destroyed enemy is counted and 90
			// points are added to the static score.
			if (destroyedByHero && rewardCounter < 1)
			{
				gameSetupControls.GM_EnemiesDetroyedCount = gameSetupControls.GM_EnemiesDetroyedCount + 1;
				GameSetup.GM_HeroScore += enemyValue;
				rewardCounter++;
			}

			// Contact cooldown: after a hero collision, 3 s must pass before collisionDetected
			// clears and the timer returns to 0.
			if (collisionDetected)
			{
				collisionDelayTimer += cachedDeltaTime;

				if (collisionDelayTimer > damageInterval)
				{
					collisionDelayTimer = 0;
					collisionDetected = false;
				}
			}
		}
		}	
	}
	
	/// <summary>
	/// Expects msgParameters[0] as the damage and msgParameters[1] as a direction code, where 1
	/// sets enemyShotLeft. Hits are ignored unless some camera renders the sprite. With health 10,
	/// a 10-point hit leaves 0 and kills the drone, and the die animation is picked by load state.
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
			
			if (health <= 0)
			{
				enemyDied = true;
			
				if (animate)
				{
					if (isLoaded)
						anim.SetBool("dieLoaded", true);
				
					else if (!isLoaded)
						anim.SetBool("dieUnloaded", true);
				}
			}
		}
	}
	
	/// <summary>
	/// Damages the hero only when collisionDelayTimer is exactly 0, which holds on first contact
	/// and after Update resets the cooldown. Frame time is added to the timer right after, so later
	/// contacts within the cooldown skip damage. Any collision while playing also marks a bump,
	/// which raises speed in Update.
	/// </summary>
	public void OnCollisionEnter2D(Collision2D coll)
	{
		if (heroReadyToPlay && gameObject.activeSelf)
			{
				if (!collisionDetected)
				{
					if (coll.gameObject.CompareTag("hero"))
					{
						if (collisionDelayTimer == 0)
							coll.gameObject.SendMessage("ApplyDamage", damage);

						collisionDetected = true;
					}
				}

				if (collisionDetected)
					collisionDelayTimer += cachedDeltaTime;
				
				bumpedIntoSomething = true;
			}
	}
}
