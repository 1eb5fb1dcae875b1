/*
 * Runs one flying enemy that waits until the hero is ready to play, activates the first time it is
 * rendered, and then steers toward the hero in short moves. The move sizes and timings cycle
 * through small tables of random values drawn once in Start, and it blinks a light on a similar
 * timer. Update handles steering, wall and ground rays, lighting, death, scoring and damage
 * cooldowns, while FixedUpdate adds gravity, spin and a decaying push on the hero's body. Damage
 * comes in through Unity messages: ApplyDamage marks it shot, trigger contact with the hero stomps
 * it, and body collisions send damage to the hero. Many public flags are set in one method and
 * read in another, so OnTriggerEnter2D, Update and FixedUpdate must keep handing them on in that
 * order.
 */
using System;
using UnityEngine;

[System.Serializable]

public class firefly_controls : MonoBehaviour
{	
	[HideInInspector]
	private Collider2D[] enemyColliders = new Collider2D[2];

	/// <summary>
	/// When true, Start fetches the parent's firefly_group_controls and OnBecameVisible sets its
	/// activateGroup once; non-leaders leave groupControls null.
	/// </summary>
	public bool isGroupLeader;
	
	[HideInInspector]
	public bool enemyGroupActivated;

	[HideInInspector]
	public firefly_group_controls groupControls;


	[HideInInspector]
	public float cachedDeltaTime;

	[HideInInspector]
	public float reductionRate;

	[HideInInspector]
	public SpriteRenderer spriteRenderer;

	[HideInInspector]
	public float framesPerSecond;

	[HideInInspector]
	public int index;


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
	
	/// <summary>
	/// Kept below 1 until the kill is scored, so the score and the destroyed-enemy count each rise
	/// once per enemy.
	/// </summary>
	[HideInInspector]
	public int rewardCounter;
	
	[HideInInspector]
	public int enemyValue;
	
	[HideInInspector]
	public CircleCollider2D stompColl;
	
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
	public float forceDecreaseRate;

	[HideInInspector]
	public float gravityChangeRate;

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
	public Vector3 rayTravLeftOrigin;

	[HideInInspector]
	public float rayTravLeftDistance;

	[HideInInspector]
	public RaycastHit2D rayTravLeftHit;

	[HideInInspector]
	public Vector3 rayTravRightOrigin;

	[HideInInspector]
	public float rayTravRightDistance;

	[HideInInspector]
	public RaycastHit2D rayTravelingRightHit;

	[HideInInspector]
	public Collider2D collHit;

	[HideInInspector]
	public float medRayOriginOffset;

	[HideInInspector]
	public float wallCheckXOriginOffset;


	[HideInInspector]
	public Vector3 downwardCheck = new Vector3(0, -2.75f, 0);
	
	[HideInInspector]
	public Vector3 leftCheck = new Vector3(-1, 0, 0);

	[HideInInspector]
	public Vector3 rightCheck = new Vector3(1, 0, 0);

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


	[HideInInspector]
	public bool enemyRightOfHero;

	[HideInInspector]
	public bool enemyLeftOfHero;

	[HideInInspector]
	public bool enemyAboveHero;

	[HideInInspector]
	public bool enemyBelowHero;

	[HideInInspector]
	public bool animate;

	[HideInInspector]
	public bool activated;

	[HideInInspector]
	public bool deactivated;

	[HideInInspector]
	public bool enemyIsVisible;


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

	[HideInInspector]
	public float pointOfOblivion;

	[HideInInspector]
	public bool heroDiedWhileClimbing;
	

	[HideInInspector]
	public bool buzzingFlyingRight;
	
	[HideInInspector]
	public bool buzzingFlyingLeft;
	
	[HideInInspector]
	public bool hurtFlyingRight;
	
	[HideInInspector]
	public bool hurtFlyingLeft;

	[HideInInspector]
	public bool isBlinking;
	
	[HideInInspector]
	public bool isLit;
	
	[HideInInspector]
	public float lightingTimer;
	
	[HideInInspector]
	public float timeToTurnLightOn;

	[HideInInspector]
	public float timeToTurnLightOff;

	[HideInInspector]
	public float enemyScale;

	[HideInInspector]
	public float onePointFive;
	

	[HideInInspector]
	public int numOfLightingTimes;
	
	[HideInInspector]
	public int numOfVerticalMoveTimes;
	
	[HideInInspector]
	public int numOfHorizMoveTimes;
	
	[HideInInspector]
	public int numOfHorizMovesToTarget;
	
	[HideInInspector]
	public int numOfSmallVerticalMoves;
	
	[HideInInspector]
	public int numOfMedVerticalMoves;

	[HideInInspector]
	public int lightingTimesIndex;

	[HideInInspector]
	public int verticalMoveTimesIndex;

	[HideInInspector]
	public int horizMoveTimesIndex;

	[HideInInspector]
	public int horizMovesToTargetIndex;

	[HideInInspector]
	public int smallMovesIndex;

	[HideInInspector]
	public int medVerticalMovesIndex;


	private float[] lightingTimes = new float[5];
	
	private float[] verticalMoveTimes = new float[5];
	
	private float[] horizMoveTimes = new float[5];
	
	private float[] horizMovesToTarget = new float[7];
	
	private float[] smallMoves = new float[5];
	
	private float[] medVerticalMoves = new float[5];
	

	[HideInInspector]
	public bool heroReadyToPlay;
	
	[HideInInspector]
	public AudioSource enemyStompedSound;
	
	void Start () 
	{
		// GetComponent is called on the parent, so a leader must sit under an object carrying
		// firefly_group_controls.
		if(isGroupLeader)
			groupControls = (firefly_group_controls)transform.parent.GetComponent(typeof(firefly_group_controls));

		cachedDeltaTime = 0.02f;
		reductionRate = 0.02f;
		spriteRenderer = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;

		// GameObject.Find returns null when no object has that name, so the scene needs "_GM",
		// "hero_lucas" and "enemy_stomped" or the following GetComponent calls throw.
		_GM = GameObject.Find("_GM");
		gameSetupControls = (GameSetup)_GM.GetComponent(typeof(GameSetup));

		hero = GameObject.Find("hero_lucas");
		heroTransform = (Transform)hero.GetComponent(typeof(Transform));
		heroRbody = (Rigidbody2D)hero.GetComponent(typeof(Rigidbody2D));

		fractionalUpdateTimer = 0;
		updateInterval = 1.25f;

		heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));

		GM_TimeSinceLevelLoad = 0;
		
		GM_HeroDied = false;
				
		enemyColliders = GetComponentsInChildren<Collider2D>();
		
		// Assumes child collider order puts the polygon body first and the circle stomp collider
		// second; otherwise the as casts give null.
		bodyColl = enemyColliders[0] as PolygonCollider2D;
		
		stompColl = enemyColliders[1] as CircleCollider2D;
		
		rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		
		enemy = (Transform)GetComponent(typeof(Transform));

		// Rotation stays locked until a stomp sets allowRotation, which Update turns into
		// unlocking it once.
		rbody.fixedAngle = true;

		framesPerSecond = 10;
		
		rewardCounter = 0;
		
		enemyValue = 80;

		// movement variables
		
		defaultFlyingSpeed = UnityEngine.Random.Range(3.5f, 4.7f);
		flyingSpeed = defaultFlyingSpeed;
		maxFlyingSpeed = defaultFlyingSpeed * 1.4f;
		speedIncreaseRate = 3f;
		speedDecreaseRate = 4.4f;


		gravityChangeRate = 29f;
		forceDecreaseRate = 13.8f;
		rateOfRotation = 90f;
		timeReduction = 0.7f;

		// Starting move and timer values that apply until the first retarget replaces them.
		randomHorizontalMove = -0.1f;
		randomHorizontalMoveTimer = 1.25f;
		randomHorizontalMoveTime = 1.75f;

		randomVerticalMove = 0.05f;
		randomVerticalMoveTimer = 1f;
		randomVerticalMoveTime = 1.15f;

		facingLeft = true;
		
		// damage-related variables
		
		damage = 15;

		health = 10;
		
		timeSinceDeath = 0;

		timeToDie = 7f;
		

		downwardRayDistance = 3.5f;
		rayTravLeftDistance = 0.1f;
		rayTravRightDistance = 0.1f;
		wallCheckXOriginOffset = 1f;
		medRayOriginOffset = 0.8f;

		downwardCheck = new Vector3(0, -2.75f, 0);
		leftCheck = new Vector3(-1, 0, 0);
		rightCheck = new Vector3(1, 0, 0);
		// Rotate multiplies these by rateOfRotation and the frame time: at 0.02 s a frame, -10 ×
		// 90 × 0.02 turns -18 degrees a frame.
		rightRotation = new Vector3(0, 0, -10);
		leftRotation = new Vector3(0, 0, 10);
		leftPushBack = new Vector3(-0.25f, 0, 0);
		rightPushBack = new Vector3(0.25f, 0, 0);

		timeSinceObstructed = 0;
		obstructionTimeLimit = 0.6f;
		timeToBump = 1f;
		bumpTimer = 0;
		
		movementEnabled = true;
		collisionTimer = 0;

		velocityChangeRate = 880f;
		translationRate = 1.15f;
		
		forceFactor = 5f;

		horizontalForceRate = 3530f;
		verticalForceRate = 9990f;

		collisionDelayTimer = 0;
		damageInterval = 3f;

		timeToHurt = 2.25f;
		hurtTimer = 0;


		anim = (Animator)GetComponent(typeof(Animator));
		// The animator stays off until the hero is ready; animate mirrors its state and gates
		// every SetBool call.
		anim.enabled = false;


		longRange = 100f;
		closeRange = 2f;
		closeVerticalRange = 0.65f;


		// Spawn height; Update holds the enemy here until play starts.
		startingYPos = enemy.position.y;
		pointOfOblivion = startingYPos - 30f;


		lightingTimer = 0;


		enemyScale = enemy.localScale.x;
		onePointFive = 1.5f;


		enemyStompedSound = (AudioSource)GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource));
	
	
		numOfLightingTimes = 5;
		numOfVerticalMoveTimes = 5;
		numOfHorizMoveTimes = 5;
		numOfHorizMovesToTarget = 7;
		numOfSmallVerticalMoves = 5;
		numOfMedVerticalMoves = 5;
		
		// Each entry is rounded to two decimals: 2.3456 × 100 = 234.56, rounded to 235, then
		// divided by 100 gives 2.35.
		for(lightingTimesIndex = 0 ;  lightingTimesIndex < numOfLightingTimes ;  lightingTimesIndex++)
			lightingTimes[lightingTimesIndex] = Mathf.Round (UnityEngine.Random.Range(1.50f, 4f) * 100) / 100;

		for(verticalMoveTimesIndex = 0 ;  verticalMoveTimesIndex < numOfVerticalMoveTimes ;  verticalMoveTimesIndex++)
			verticalMoveTimes[verticalMoveTimesIndex] = Mathf.Round (UnityEngine.Random.Range(0.50f, 1.5f) * 100) / 100;
		
		horizMoveTimesIndex = 0;
		
		for(horizMoveTimesIndex = 0 ;  horizMoveTimesIndex < numOfHorizMoveTimes ;  horizMoveTimesIndex++)
			horizMoveTimes[horizMoveTimesIndex] = Mathf.Round (UnityEngine.Random.Range(0.50f, 2.3f) * 100) / 100;

		for(horizMovesToTargetIndex = 0 ;  horizMovesToTargetIndex < numOfHorizMovesToTarget ;  horizMovesToTargetIndex++)
			horizMovesToTarget[horizMovesToTargetIndex] = Mathf.Round (UnityEngine.Random.Range(0.65f, 1.85f) * 100) / 100;

		for(smallMovesIndex = 0 ;  smallMovesIndex < numOfSmallVerticalMoves ;  smallMovesIndex++)
			smallMoves[smallMovesIndex] = Mathf.Round (UnityEngine.Random.Range(0.10f, 0.4f) * 100) / 100;

		for(medVerticalMovesIndex = 0 ;  medVerticalMovesIndex < numOfMedVerticalMoves ;  medVerticalMovesIndex++)
			medVerticalMoves[medVerticalMovesIndex] = Mathf.Round (UnityEngine.Random.Range(0.50f, 1.1f) * 100) / 100;
	
	
		// The fill loops leave every index equal to its count, so all are reset to 0 before use.
		lightingTimesIndex = 0;
		verticalMoveTimesIndex = 0;
		horizMoveTimesIndex = 0;
		horizMovesToTargetIndex = 0;
		smallMovesIndex = 0;
		medVerticalMovesIndex = 0;

		// The first light cycle uses the last table entry; a 3.00 s on-wait gives a 2.10 s lit
		// time.
		timeToTurnLightOn = lightingTimes[numOfLightingTimes-1];
		timeToTurnLightOff = timeToTurnLightOn * timeReduction;
	}


	void Update () 
	{
		// If the hero has already died, play starts without waiting for the hero's readyToPlay
		// flag.
		if(!heroReadyToPlay && gameSetupControls.GM_HeroDied)
		{
			anim.enabled = true;
	
			heroReadyToPlay = true;
		}
	
	
		if(!heroReadyToPlay)
		{
			// Pins the enemy to its spawn height every frame until play starts.
			enemy.position = new Vector3 (enemy.position.x, startingYPos, enemy.position.z);
		
			if(heroControls.readyToPlay)
			{
				anim.enabled = true;
		
				heroReadyToPlay = true;
			}
		}	
	
	
		if(heroReadyToPlay)
		{
			cachedDeltaTime = Time.deltaTime;
		
	
			// Facing right flips the x scale negative; once dead, the scale is left as it was.
			if(!enemyDied && facingRight)
				enemy.localScale = new Vector3 (-enemyScale, enemy.localScale.y, enemy.localScale.z);
		
			else if(!enemyDied)
				enemy.localScale = new Vector3 (enemyScale, enemy.localScale.y, enemy.localScale.z);
	
			
			if(anim.enabled)
				animate = true;
	
			else
				animate = false;
	
	
			if(fractionalUpdateTimer < updateInterval)
			{	
				fractionalUpdateTimer += cachedDeltaTime;
			}
		

			else
			{
				// The hero check uses Unity's destroyed-object test; deactivation here is skipped
				// while a stomp is in progress.
				if(!enemyStompedRight && !enemyStompedLeft && !heroFlashed && hero)
					if(heroTransform.position.x > enemy.position.x + longRange)
					{
						animate = false;
						
						gameObject.SetActive(false);
					}
			
				if(enemy.position.y < pointOfOblivion)
				{
					animate = false;
				
					gameObject.SetActive(false);
				}
				
				// A climbing hero cancels any pending stomp push so FixedUpdate stops adding
				// force.
				if(addStompForceRight || addStompForceLeft)
					if(heroControls.heroClimbing)
					{
						addStompForceRight = false;
						addStompForceLeft = false;
					}
			}
	
	
			// activated is set once by the first OnBecameVisible, enemyIsVisible follows
			// visibility; steering runs only when both hold.
			if(activated)
			{
				if(enemyIsVisible)
				{
					randomHorizontalMoveTimer += cachedDeltaTime;
					randomVerticalMoveTimer += cachedDeltaTime;
					
					
					if(hero && !GM_HeroDied)
					{
						enemyXPos = enemy.position.x;
						enemyYPos = enemy.position.y;

						heroXPos = heroTransform.position.x;
						heroYPos = heroTransform.position.y;
						
						
						// Equal coordinates count as left of and below the hero.
						if(enemyXPos > heroXPos)
						{
							enemyRightOfHero = true;
							enemyLeftOfHero = false;
						}
					
						else if(enemyXPos <= heroXPos)
						{
							enemyLeftOfHero = true;
							enemyRightOfHero = false;
						}
					
					
						if(enemyYPos > heroYPos)
						{
							enemyAboveHero = true;
							enemyBelowHero = false;
						}
				
						else if(enemyYPos <= heroYPos)
						{	
							enemyBelowHero = true;
							enemyAboveHero = false;
						}
							
		
						// Retarget example: enemy at x 10, hero at 6, closeRange 2: 10 > 8, so the
						// move is the negative of the next target entry, heading left toward the
						// hero.
						if(randomHorizontalMoveTimer > randomHorizontalMoveTime)
						{
							randomHorizontalMoveTimer = 0;

							if(enemyXPos > heroXPos + closeRange)
							{
								randomHorizontalMove = -horizMovesToTarget[horizMovesToTargetIndex];
								
								horizMovesToTargetIndex++;
								
								if(horizMovesToTargetIndex == numOfHorizMovesToTarget)
									horizMovesToTargetIndex = 0;
							} 
							
							else if(enemyXPos < heroXPos - closeRange)
							{
								randomHorizontalMove = horizMovesToTarget[horizMovesToTargetIndex];
								
								horizMovesToTargetIndex++;
								
								if(horizMovesToTargetIndex == numOfHorizMovesToTarget)
									horizMovesToTargetIndex = 0;
							} 

							else
							{
								if(enemyRightOfHero)
								{
									randomHorizontalMove = -smallMoves[smallMovesIndex];
									
									smallMovesIndex++;
									
									// smallMovesIndex is shared by horizontal and vertical small
									// moves, so both consume the same table in turn.
									if(smallMovesIndex == numOfSmallVerticalMoves)
										smallMovesIndex = 0;
								}
								
								else
								{
									randomHorizontalMove = smallMoves[smallMovesIndex];

									smallMovesIndex++;
							
									if(smallMovesIndex == numOfSmallVerticalMoves)
										smallMovesIndex = 0;
								}
							}

							// Next horizontal interval: a 2.00 entry gives 1.40 s.
							randomHorizontalMoveTime = horizMoveTimes[horizMoveTimesIndex] * timeReduction;
							
							horizMoveTimesIndex++;
							
							if(horizMoveTimesIndex == numOfHorizMoveTimes)
								horizMoveTimesIndex = 0;
						}
		
		
						if(randomVerticalMoveTimer > randomVerticalMoveTime)
						{
							randomVerticalMoveTimer = 0;
						
							// More than closeRange above the hero: dive with a medium move, unless
							// a destroyer is below, then rise by 0.35 to 1.
							if(enemyYPos > heroYPos + closeRange)
							{
								if(destroyerDetectedBelow)
									randomVerticalMove = UnityEngine.Random.Range(0.35f, 1f);
								
								else
								{
									randomVerticalMove = -medVerticalMoves[medVerticalMovesIndex];
									
									medVerticalMovesIndex++;
									
									if(medVerticalMovesIndex == numOfMedVerticalMoves)
										medVerticalMovesIndex = 0;
								}
							} 
							
							else if(enemyYPos < heroYPos - closeRange)
							{
								randomVerticalMove = medVerticalMoves[medVerticalMovesIndex];
								
								medVerticalMovesIndex++;
								
								if(medVerticalMovesIndex == numOfMedVerticalMoves)
									medVerticalMovesIndex = 0;
							} 
							
							
							else
							{
								if(enemyAboveHero)
								{
									randomVerticalMove = -smallMoves[smallMovesIndex];

									smallMovesIndex++;

									if(smallMovesIndex == numOfSmallVerticalMoves)
										smallMovesIndex = 0;
								}
								
								else
								{
									randomVerticalMove = smallMoves[smallMovesIndex];
									
									smallMovesIndex++;
									
									if(smallMovesIndex == numOfSmallVerticalMoves)
										smallMovesIndex = 0;
								}
							
							
								// Line of sight is only recomputed in the close band; outside it
								// the last value is kept.
								if(enemyYPos < heroYPos + closeVerticalRange && enemyYPos > heroYPos - closeVerticalRange)
									withinLineOfSightToHero = true;
							
								else
									withinLineOfSightToHero = false;
							}
							

							randomVerticalMoveTime = verticalMoveTimes[verticalMoveTimesIndex] * timeReduction;

							verticalMoveTimesIndex++;
							
							if(verticalMoveTimesIndex == numOfVerticalMoveTimes)
								verticalMoveTimesIndex = 0;
						}
					}
					
					else
					{
						// Runs once after the hero dies: both timers are set 0.25 s short of their
						// limits so a new wander move starts soon.
						if(x2 < 1)
						{
							randomHorizontalMoveTimer = randomHorizontalMoveTime - 0.25f;
							randomVerticalMoveTimer = randomVerticalMoveTime - 0.25f;
						
							x2++;
						}
					
					
						if(randomHorizontalMoveTimer > randomHorizontalMoveTime)
						{
							randomHorizontalMoveTimer = 0;
					
							// Wander ranges are biased toward the side where the hero was last
							// seen, using the flags from before the death.
							if(enemyLeftOfHero)
								randomHorizontalMove = UnityEngine.Random.Range(-0.35f, 1.50f);
					
							else
								randomHorizontalMove = UnityEngine.Random.Range(-1.50f, 0.35f);
					
							randomHorizontalMoveTime = UnityEngine.Random.Range(0.75f, 2f);
						}
			
			
						if(randomVerticalMoveTimer > randomVerticalMoveTime)
						{
							randomVerticalMoveTimer = 0;
						
							if(enemyAboveHero)
								randomVerticalMove = UnityEngine.Random.Range(-1.75f, 0.50f);
						
							else
								randomVerticalMove = UnityEngine.Random.Range(-0.50f, 1.75f);
				
				
							// Unlike the live-hero branch, this interval is not scaled by
							// timeReduction.
							randomVerticalMoveTime = verticalMoveTimes[verticalMoveTimesIndex];
					
							verticalMoveTimesIndex++;
							
							if(verticalMoveTimesIndex == numOfVerticalMoveTimes)
								verticalMoveTimesIndex = 0;
						}
					}
		
		
					if(wallDetectedRight || wallDetectedLeft)
					{
						timeSinceObstructed += cachedDeltaTime;
						
						// After 0.6 s blocked, an enemy whose wall lies between it and the hero
						// moves toward the hero while rising 1.4 to 1.9 to clear it; otherwise
						// only the flags are cleared.
						if(timeSinceObstructed > obstructionTimeLimit)
						{
							if(wallDetectedLeft)
								if(enemyRightOfHero)
								{
									randomHorizontalMove = UnityEngine.Random.Range(-1f, -1.4f);
									randomVerticalMove = UnityEngine.Random.Range(1.4f, 1.9f);
								}
						
							if(wallDetectedRight)
								if(enemyLeftOfHero)
								{
									randomHorizontalMove = UnityEngine.Random.Range(1f, 1.4f);
									randomVerticalMove = UnityEngine.Random.Range(1.4f, 1.9f);
								}
							
							wallDetectedLeft = false;
							wallDetectedRight = false;
							
							collHit = null;
							
							timeSinceObstructed = 0;
						}
					}
					
					
					if(enemyDetected)
					{
						// A tagged enemy ahead overrides the vertical move with 1.5 times a medium
						// move, for example 0.80 becomes 1.20 upward.
						randomVerticalMove = medVerticalMoves[medVerticalMovesIndex] * onePointFive;
						
						medVerticalMovesIndex++;
						
						if(medVerticalMovesIndex == numOfMedVerticalMoves)
							medVerticalMovesIndex = 0;
					}
					
					
					// A move of exactly 0 leaves the facing unchanged.
					if(randomHorizontalMove < 0) 
					{
						facingLeft = true;
						facingRight = false;
					}
			
					else if(randomHorizontalMove > 0)
					{
						facingRight = true;
						facingLeft = false;
					}
				}
		
				
				if(allowRotation)
				{
					rbody.fixedAngle = false;
					allowRotation = false;
				}
			
		
				GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
							
				GM_HeroDied = gameSetupControls.GM_HeroDied;
				
							
				// Runs once after death: records where it died and stops steering movement.
				if(enemyDied && !updateUponDeath)
				{			
					positionOfDeath = enemy.position;
					
					movementEnabled = false;

					updateUponDeath = true;
				}


				if(enemyIsVisible)
				{
			
					if(bumpedIntoSomething)
					{
						if(animate)
							if(bumpTimer == 0)
							{
								// bumpTimer is 0 only on the first frame of a bump, so the blink
								// starts once.
								anim.SetBool("blink", true);
								anim.SetBool("fly_lit", false);
							}
			
						isBlinking = true;
			
						bumpTimer += cachedDeltaTime;

		
						// Speeds up by 3 per second during the one-second bump; after it, speed
						// decays at 4.4 per second back toward the default.
						if(flyingSpeed < maxFlyingSpeed)
							flyingSpeed += speedIncreaseRate * cachedDeltaTime;

			
						if(bumpTimer > timeToBump)
						{
							if(animate)
								anim.SetBool("blink", false);
					
							bumpTimer = 0;
					
							isBlinking = false;
					
							bumpedIntoSomething = false;
						}
					}
		
		
					if(!bumpedIntoSomething)
						if(flyingSpeed > defaultFlyingSpeed)
							flyingSpeed -= speedDecreaseRate * cachedDeltaTime;
				}
		
		
				if(enemyIsVisible)
				{
					downwardRayOrigin = enemy.position;
					
					// The ray starts 0.8 below the centre and reaches 3.5 units down.
					downwardRayOrigin.y -= medRayOriginOffset;
			
					downwardRayHit = Physics2D.Raycast(downwardRayOrigin, downwardCheck, downwardRayDistance);
			
					if(downwardRayHit.collider && downwardRayHit.collider.CompareTag("destroyer"))
						destroyerDetectedBelow = true;
				
					else
						destroyerDetectedBelow = false;
				}
		
	
				if(enemyIsVisible)
				{
					// Cleared every frame and refilled only by the ray on the facing side, so wall
					// and enemy detection reflect this frame alone.
					collHit = null;
					
					if(facingLeft)
					{
						rayTravLeftOrigin = enemy.position;
					
						rayTravLeftOrigin.x -= wallCheckXOriginOffset;
					
						rayTravLeftHit = Physics2D.Raycast(rayTravLeftOrigin, leftCheck, rayTravLeftDistance);

						if(rayTravLeftHit.collider)
							collHit = rayTravLeftHit.collider;
								
						// Hero and projectile hits are not walls; any other collider, including
						// tagged enemies, sets the wall flag.
						if(collHit && !collHit.CompareTag("hero") && !collHit.CompareTag("projectile"))
						{
							wallDetectedLeft = true;
							wallDetectedRight = false;
						}
						
						else
							wallDetectedLeft = false;
				
					}
			
			
					else if(facingRight)
					{
						rayTravRightOrigin = enemy.position;
					
						rayTravRightOrigin.x += wallCheckXOriginOffset;
			
						rayTravelingRightHit = Physics2D.Raycast(rayTravRightOrigin, rightCheck, rayTravRightDistance);
			
					
						if(rayTravelingRightHit.collider)
							collHit = rayTravelingRightHit.collider;

						if(collHit && !collHit.CompareTag("hero") && !collHit.CompareTag("projectile"))
						{
							wallDetectedRight = true;
							wallDetectedLeft = false;
						}
						
						else
							wallDetectedRight = false;
					}
			
					
					if(collHit && collHit.CompareTag("enemy"))
						enemyDetected = true;
					
					else
						enemyDetected = false;
				}
		
	
				if(enemyIsVisible)
				{
					// Per-frame step example: move (-1.2, 0.5) × speed 4 × 0.02 s gives (-0.096,
					// 0.04).
					if(movementEnabled && !enemyDied)
						enemy.Translate(new Vector3(randomHorizontalMove, randomVerticalMove, 0) * flyingSpeed * cachedDeltaTime);
		
		
					// Buzzing flags track the facing during normal flight and are both cleared
					// while hurt or not animating.
					if(animate && !enemyHurt)
					{
						if(facingLeft && !buzzingFlyingLeft)
						{
							buzzingFlyingLeft = true;
							buzzingFlyingRight = false;
						}
			
						else if(facingRight && !buzzingFlyingRight)
						{
							buzzingFlyingRight = true;
							buzzingFlyingLeft = false;
						}
					}
					
					else if(buzzingFlyingRight || buzzingFlyingLeft)
					{
						buzzingFlyingLeft = false;
						buzzingFlyingRight = false;
					}
					
		
					// Light cycle: unlit for timeToTurnLightOn, lit for 0.7 of that, then the next
					// table entry; while blinking, the unlit timer pauses.
					if(!isLit && !isBlinking)
					{
						lightingTimer += cachedDeltaTime;
		
				
						if(lightingTimer > timeToTurnLightOn)
						{
							if(animate)
								anim.SetBool("fly_lit", true);
					
							lightingTimer = 0;
					
							isLit = true;
						}
					}
				
				
					else if(isLit)
					{
						lightingTimer += cachedDeltaTime;
			
						if(lightingTimer > timeToTurnLightOff)
						{
							if(animate)
								anim.SetBool("fly_lit", false);
				
							lightingTimer = 0;
				
							isLit = false;
				
							timeToTurnLightOn = lightingTimes[lightingTimesIndex];
							
							timeToTurnLightOff = timeToTurnLightOn * timeReduction;
				
							lightingTimesIndex++;
				
							if(lightingTimesIndex == numOfLightingTimes)
								lightingTimesIndex = 0;
						}
					}
				}
		
		
				if(enemyHurt && animate)
				{
					if(facingLeft && !hurtFlyingLeft)
					{
						hurtFlyingLeft = true;
						hurtFlyingRight = false;
					}
		
					else if(facingRight && !hurtFlyingRight)
					{
						hurtFlyingRight = true;
						hurtFlyingLeft = false;
					}
				}
					
				else if(hurtFlyingRight || hurtFlyingLeft)
				{
					hurtFlyingRight = false;
					hurtFlyingLeft = false;
				}
			
		
				if(enemyShotRight && enemyDied)
				{
					movementEnabled = false;
			
					// Gravity gets a single extra +10 when the shot kill starts; FixedUpdate keeps
					// raising it afterwards.
					if(x3 < 1)
					{
						rbody.gravityScale += 10f;
					
						x3++;
					}
				
					// Translate works in local space by default, so the push-back turns with the
					// spin.
					enemy.Rotate(rightRotation * rateOfRotation * cachedDeltaTime);
					enemy.Translate(leftPushBack * flyingSpeed * cachedDeltaTime);
			
					if(uponDeathFallBehindObjs)
						spriteRenderer.sortingOrder = -7;
				
					bodyColl.enabled = false;
				
					destroyedByHero = true;
				}
				
				
				if(enemyShotLeft && enemyDied)
				{
					movementEnabled = false;
					
					if(x3 < 1)
					{
						rbody.gravityScale += 10f;
						
						x3++;
					}
					
					enemy.Rotate(leftRotation * rateOfRotation * cachedDeltaTime);
					enemy.Translate(rightPushBack * flyingSpeed * cachedDeltaTime);

					if(uponDeathFallBehindObjs)
						spriteRenderer.sortingOrder = -7;

					bodyColl.enabled = false;

					destroyedByHero = true;
				}
				
				
				// A shot starts a 2.25 s hurt period; hurtTimer resets when it ends.
				if(enemyShotLeft || enemyShotRight)
					enemyHurt = true;
					
				
				if(enemyHurt)
					hurtTimer += cachedDeltaTime;
			
				if(enemyHurt && hurtTimer > timeToHurt)
				{
					hurtTimer = 0;
			
					enemyHurt = false;    /* stops hurt animations from happening again */
				}
			
				
				if(enemyShotRight && facingRight)
					if(!enemyDied)
						enemyShotRight = false;  /* in case of shooting an enemy while it's moving left */
				
				
				if(enemyShotLeft && facingLeft)
					if(!enemyDied)
						enemyShotLeft = false;  /* in case of shooting an enemy while it's moving right */
	
					
				if(enemyStompedRight || enemyStompedLeft)
				{
			
					// First stomp frame makes the hero flash; each frame after that the pending
					// push side is set and forceFactor is drained.
					if(!gameSetupControls.GM_HeroDied && forceFactor > 0)
					{
						if(!heroFlashed)
						{
							heroControls.flashColors = true;
							
							heroFlashed = true;
							
							heroIsFlashing = true;
						}
						
						if(forceRight)
							addStompForceRight = true;
						
						else if(forceLeft)
							addStompForceLeft = true;
						
						
						forceFactor -= forceDecreaseRate * cachedDeltaTime;
					}
					

					// Slides the body 1.15 units per second away from the side it was facing when
					// stomped.
					if(enemyStompedRight)
						enemy.position = new Vector3 (enemy.position.x - translationRate * cachedDeltaTime, enemy.position.y, enemy.position.z);
							
					else
						enemy.position = new Vector3 (enemy.position.x + translationRate * cachedDeltaTime, enemy.position.y, enemy.position.z);
							
							
					// destroyedByHero makes this kill setup run once and also marks the kill for
					// scoring below.
					if(!destroyedByHero)
					{
						if(animate)
							anim.SetBool("die", true);
				
						allowRotation = true;
				
						enemyDied = true;
				
						if(uponDeathFallBehindObjs)
							spriteRenderer.sortingOrder = -7;
				
						bodyColl.enabled = false;
				
						destroyedByHero = true;
					}
				}
				
					
				if(enemyDied)
				{
					timeSinceDeath += cachedDeltaTime;
				
			
					// Disables both colliders once on death so the falling body hits nothing.
					if(x < 1)
					{
						stompColl.enabled = false;
						bodyColl.enabled  = false;
				
						x++;
					}

				
					if(timeSinceDeath > timeToDie)
					{
						animate = false;
						
						gameObject.SetActive(false);
					}
				
				
					if(enemyStompedRight || enemyStompedLeft)
					{
						// The hero's flashing stops when the push is almost spent or, after 0.75
						// s, once the hero is grounded.
						if(forceFactor < forceDecreaseRate * cachedDeltaTime || (timeSinceDeath > 0.75f && hero && heroControls.grounded))
						{
							if(hero)
								if(heroIsFlashing)
								{
									heroControls.stopFlashingColors = true;
								
									heroIsFlashing = false;
								}
				
							if(timeSinceDeath > timeToDie)
							{
								animate = false;
				
								gameObject.SetActive(false);
							}
						}
					}
				}
	
	
				if(destroyedByHero)
				{
					if(rewardCounter < 1)
					{
						gameSetupControls.GM_EnemiesDetroyedCount++;
					
						GameSetup.GM_HeroScore += enemyValue;
						
						rewardCounter++;
					}
				}
			
	
				if(collisionDetected)
				{
					collisionDelayTimer += cachedDeltaTime;

					// After 3 s the cooldown resets, so contact can hurt the hero again and a new
					// stomp can register.
					if(collisionDelayTimer > damageInterval)
					{
						collisionDelayTimer = 0;
						stompedTriggered = false;
						collisionDetected = false;
					}
				}
			}
		}
	}
	
	
	void FixedUpdate ()
	{
		if(heroReadyToPlay && !deactivated)
		{
			// Per physics step while stomped: gravity +29 × 0.02 × 2 = 1.16 and angular velocity
			// ±880 × 0.02 = 17.6.
			if(enemyStompedRight || enemyStompedLeft)
			{
				rbody.gravityScale += gravityChangeRate * reductionRate * 2f;

				if(enemyStompedRight)
					rbody.angularVelocity -= velocityChangeRate * reductionRate;

				else
					rbody.angularVelocity += velocityChangeRate * reductionRate;
			}
		
			
			// Push on the hero at full forceFactor 5 is (±3530 × 5 × 0.02, 9990 × 5 × 0.02) =
			// (±353, 999), shrinking as Update drains forceFactor.
			if(heroRbody && forceFactor > 0)
			{
				if(addStompForceRight)
				{
					if(!gameSetupControls.GM_HeroDied)
						heroRbody.AddForce(new Vector2(horizontalForceRate * forceFactor * reductionRate, verticalForceRate * forceFactor * reductionRate));
					
				}
				
				else if(addStompForceLeft)
				{
					if(!gameSetupControls.GM_HeroDied)
						heroRbody.AddForce(new Vector2(-horizontalForceRate * forceFactor * reductionRate, verticalForceRate * forceFactor * reductionRate));
				}
			}
		
		
			if(enemyShotRight || enemyShotLeft)
			{
				// A shot kill gains 0.58 gravity scale per physics step on top of the initial +10.
				if(enemyDied)
					rbody.gravityScale += gravityChangeRate * reductionRate;
			}
		}
	}



	// messages
	
	void OnBecameVisible()
	{
		// The first render by any camera, including the editor's scene view, activates the enemy;
		// a leader also starts its group once.
		if(!activated)
		{
			if(isGroupLeader)
			if(!enemyGroupActivated)
			{
				groupControls.activateGroup = true;
				enemyGroupActivated = true;
			}
			
			activated = true;
		}

		if(!enemyIsVisible)
			enemyIsVisible = true;
	}
	

	void OnBecameInvisible()
	{
		// A dead enemy stays marked visible, so its death updates keep running off-screen until
		// timeToDie.
		if(enemyIsVisible)
		if(!enemyDied)
			enemyIsVisible = false;
	}



	/// <summary>
	/// Expects msgParameters[0] as damage and [1] as direction, where 1 means shot from the left
	/// side flag; hits while not rendered are ignored. With health 10 and damage 4, the third hit
	/// kills.
	/// </summary>
	void ApplyDamage (int[] msgParameters)
	{		
		if(spriteRenderer.isVisible)
		{
			if(msgParameters[1] == 1)
				enemyShotLeft = true;
			
			else
				enemyShotRight = true;

			health -= msgParameters[0];
		
			if(health <= 0)
			{
				enemyDied = true;
				
				if(animate)
					anim.SetBool("die", true);
			}
		}
	}



	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		// All conditions must hold; contact before play starts, after the hero's death, or from
		// non-hero colliders does nothing.
		if(heroReadyToPlay)
		if(!GM_HeroDied)
		if(gameObject.activeSelf)
		if(otherCollider.CompareTag("hero"))
		{
			if(hero)
			if(hero.activeSelf)
			if(heroControls.climbStarted)
			{
				// A climbing hero takes damage instead of stomping; this flag is never cleared in
				// this class, so later contacts also skip the stomp.
				heroDiedWhileClimbing = true;
				
				if(!collisionDetected)
				if(collisionDelayTimer == 0)
				{
					hero.SendMessage("ApplyDamage", damage);
					
					collisionDetected = true;
				}
				
				bumpedIntoSomething = true;
			}
			
			else
				if(heroControls.facingRight)
				{
					forceRight = true;
					forceLeft = false;
				}
				
				else
				{
					forceLeft = true;
					forceRight = false;
				}
			
					
			if(!heroDiedWhileClimbing)
			{
				stompedTriggered = true;
				
				movementEnabled = false;
				
				enemyStompedSound.Play();
				
				
				// The stomp side follows the enemy's own facing and chooses its slide and spin
				// direction in Update and FixedUpdate.
				if(facingRight)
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
	/// Any collision starts a bump; only a hero collision outside the stomp and cooldown sends
	/// damage.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) 
	{
		if(heroReadyToPlay)
		{
			if(!stompedTriggered)
			if(coll.gameObject.CompareTag("hero"))
			if(collisionDelayTimer == 0)
			{
				coll.gameObject.SendMessage("ApplyDamage", damage);
			
				collisionDetected = true;
			}
		
			bumpedIntoSomething = true;
		}
	}
}
