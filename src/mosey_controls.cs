/*
 * Drives a flying enemy that does nothing until the hero's readyToPlay flag turns true. It then
 * chooses horizontal and vertical step sizes on timers relative to the hero's position, moves its
 * transform by them scaled by flyingSpeed and frame time, casts a sideways ray to find walls and
 * other enemies, and sets Animator bools to match. Start fills four small arrays with pre-rounded
 * random values, and Update walks through them cyclically, so the step pattern repeats every 5 or
 * 7 picks. ApplyDamage and OnCollisionEnter2D only set flags and timers, and Update acts on them:
 * the death fall, a one-time score reward, deactivation after 8 seconds and a hero-damage
 * cooldown.
 */
using UnityEngine;

[System.Serializable]
public class mosey_controls : MonoBehaviour {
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
	/// <summary>
	/// Limits the kill reward to a single payout even though destroyedByHero stays true on every
	/// later frame.
	/// </summary>
	[HideInInspector]
	public int rewardCounter;
	[HideInInspector]
	public int enemyValue;
	[HideInInspector]
	Collider2D[] enemyColliders = new Collider2D[1];
	[HideInInspector]
	public CircleCollider2D bodyColl;
	[HideInInspector]
	public Rigidbody2D rbody;
	[HideInInspector]
	public float gravityUponDeath;
	[HideInInspector]
	public Transform enemy;
	[HideInInspector]
	public bool allowRotation;
	
	/// <summary>
	/// quarter primes the move timers in the no-hero branch; half is the step size beyond which a
	/// fly-left or fly-right animation is requested instead of hovering.
	/// </summary>
	[HideInInspector]
	public float quarter;
	[HideInInspector]
	public float half;
	/// <summary>
	/// Position is sampled for stuck detection once every updateInterval seconds rather than every
	/// frame.
	/// </summary>
	[HideInInspector]
	public float fractionalUpdateTimer;
	[HideInInspector]
	public float updateInterval;
	
	[HideInInspector]
	public float defaultFlyingSpeed;
	/// <summary>
	/// Multiplier on every translation; it rises toward maxFlyingSpeed after a bump and decays back
	/// to defaultFlyingSpeed.
	/// </summary>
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
	/// <summary>
	/// Per-axis step components that Update multiplies by flyingSpeed and frame time; their sign
	/// also sets facing, and the horizontal one picks the animation.
	/// </summary>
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
	/// Length of the sideways wall-check ray, set in the Inspector.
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
	/// Moves the ray origin this far sideways from the centre, toward the facing side, so the ray
	/// starts outside the enemy's own body.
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
	/// <summary>
	/// Counts how long a wall has been seen ahead; the reaction only fires after
	/// obstructionTimeLimit.
	/// </summary>
	[HideInInspector]
	public float timeSinceObstructed;
	[HideInInspector]
	public float obstructionTimeLimit;
	/// <summary>
	/// While true, vertical picks always climb; it clears itself after timeToBeWallBlocked seconds.
	/// </summary>
	[HideInInspector]
	public bool wallBlockedFromHero;
	[HideInInspector]
	public float timeSinceWallBlocked;
	[HideInInspector]
	public float timeToBeWallBlocked;
	/// <summary>
	/// Set by any collision; while true flyingSpeed ramps up, and it clears after timeToBump
	/// seconds.
	/// </summary>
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
	
	/// <summary>
	/// Zero means the next hero contact may deal damage; any other value means a cooldown is
	/// running.
	/// </summary>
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
	/// Vertical offset added to the hero's starting height to form yBorder.
	/// </summary>
	public float vertDistanceToMaintain;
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
	int[] msgParameters = new int[2];
	
	/// <summary>
	/// When set, the falling corpse is drawn at sorting order -7; otherwise fallFarFront draws it
	/// at 15.
	/// </summary>
	public bool uponDeathFallBehindObjs;
	[HideInInspector]
	public float startingYPos;
	/// <summary>
	/// Falling this far below the starting height deactivates the object.
	/// </summary>
	[HideInInspector]
	public float pointOfOblivion;
	[HideInInspector]
	public bool heroDiedWhileClimbing;
	[HideInInspector]
	public float enemyScale;
	
	/// <summary>
	/// Element counts and read cursors for the four random arrays below; each cursor wraps to 0
	/// when it reaches its count.
	/// </summary>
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
	/// Filled once in Start and reused cyclically, giving a repeating but per-instance randomized
	/// rhythm.
	/// </summary>
	float[] verticalMoveTimes = new float[5];
	float[] horizMovesToTarget = new float[7];
	float[] smallVerticalMoves = new float[5];
	float[] medVerticalMoves = new float[5];
	
	/// <summary>
	/// flyX and blinkAndHover are one-frame requests; the isX fields record the current animation
	/// so that the same request is not raised again every frame.
	/// </summary>
	[HideInInspector]
	public bool flyRight;
	[HideInInspector]
	public bool isFlyingRight;
	[HideInInspector]
	public bool flyLeft;
	[HideInInspector]
	public bool isFlyingLeft;
	[HideInInspector]
	public bool isBlinkingAndHovering;
	[HideInInspector]
	public bool blinkAndHover;
	
	public bool fallFarFront;
	
	/// <summary>
	/// Stuck detection works in two stages: a small vertical change flags minMovementDetected, and
	/// a small horizontal change after a further wait sets enemyStuck.
	/// </summary>
	[HideInInspector]
	public bool minMovementDetected;
	[HideInInspector]
	public float timeSinceMinMovementDetected;
	[HideInInspector]
	public float minMovementCheckTime;
	[HideInInspector]
	public bool enemyStuck;
	[HideInInspector]
	public float timeSinceStuck;
	[HideInInspector]
	public float timeToBeStuck;
	[HideInInspector]
	public float cachedEnemyYPos;
	[HideInInspector]
	public float movementDifference;
	[HideInInspector]
	public float minMovement;
	[HideInInspector]
	public float xPosOfMinMovement;
	[HideInInspector]
	public float xMovementDifference;
	
	/// <summary>
	/// Gives a slower speed range and looser stuck detection.
	/// </summary>
	public bool isEvilMosey;
	/// <summary>
	/// Leaves activated false after Start.
	/// </summary>
	public bool startInactive;
	[HideInInspector]
	public bool heroReadyToPlay;

	/// <summary>
	/// Caches components and scene objects, sets tuning values, and fills the random arrays; the
	/// _GM and hero_lucas objects must exist by name, or the GetComponent calls fail.
	/// </summary>
	public void Start () {
		cachedDeltaTime = 0.02f;
		reductionRate = 0.02f;
		
		spriteRenderer = renderer as SpriteRenderer;
		
		gameSetupControls = (GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup));
		hero = GameObject.Find("hero_lucas");
		heroTransform = (Transform)hero.GetComponent(typeof(Transform));
		quarter = 0.25f;
		half = 0.5f;
		fractionalUpdateTimer = 0;
		updateInterval = 0.7f;
		
		heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
		GM_HeroDied = false;
		
		// The first collider found is cast to a circle and used as the body, which death logic
		// disables.
		enemyColliders = GetComponentsInChildren<Collider2D>();
		bodyColl = enemyColliders[0] as CircleCollider2D;
		
		rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		gravityUponDeath = 25f;
		enemy = (Transform)GetComponent(typeof(Transform));
		// Rotation stays frozen until allowRotation unfreezes it; the death spin rotates the
		// transform directly.
		rbody.fixedAngle = true;
		
		rewardCounter = 0;
		enemyValue = 80;
		
		// For example, a default of 4.0 gives a max of 5.2 while speeding up after a bump.
		defaultFlyingSpeed = Random.Range(3.9f, 4.4f);
		flyingSpeed = defaultFlyingSpeed;
		maxFlyingSpeed = defaultFlyingSpeed * 1.3f;
		speedIncreaseRate = 3.0f;
		speedDecreaseRate = 3.0f;
		rateOfRotation = 80f;
		timeReduction = 0.7f;
		// These starting timers make the first horizontal pick come after about 0.5 s (1.75 -
		// 1.25) and the first vertical pick after about 0.15 s.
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
		rightRotation = new Vector3(0, 0, -10);
		leftRotation = new Vector3(0, 0, 10);
		leftPushBack = new Vector3(-0.25f, 0, 0);
		rightPushBack = new Vector3(0.25f, 0, 0);
		timeSinceObstructed = 0;
		obstructionTimeLimit = 0.2f;
		timeSinceWallBlocked = 0;
		timeToBeWallBlocked = 2.3f;
		timeToBump = 1f;
		bumpTimer = 0;
		movementEnabled = true;
		collisionTimer = 0;
		velocityChangeRate = 880f;
		translationRate = 1.15f;
		
		collisionDelayTimer = 0;
		damageInterval = 3f;
		timeToHurt = 2.25f;
		hurtTimer = 0;
		
		anim = (Animator)GetComponent(typeof(Animator));
		anim.enabled = false;
		
		// Computed once, so later hero movement does not shift the border.
		yBorder = heroTransform.position.y + vertDistanceToMaintain;
		
		activated = true;
		longRange = 100f;
		closeRange = 2f;
		closeVerticalRange = 0.65f;
		
		startingYPos = enemy.position.y;
		// For example, a starting y of 3 puts the cutoff at -22.
		pointOfOblivion = startingYPos - 25f;
		enemyScale = enemy.localScale.x;
		
		timeSinceMinMovementDetected = 0;
		minMovementCheckTime = 1.1f;
		minMovement = 0.05f;
		timeSinceStuck = 0;
		timeToBeStuck = 3f;
		cachedEnemyYPos = enemy.position.y;
		movementDifference = 0.5f;
		xPosOfMinMovement = enemy.position.x;
		xMovementDifference = 1f;
		isBlinkingAndHovering = true;
		
		// The evil variant flies at 2.8 to 3.4 and needs longer and smaller motion to count as
		// stalled.
		if (isEvilMosey){
			defaultFlyingSpeed = Random.Range(2.8f, 3.4f);
			flyingSpeed = defaultFlyingSpeed;
			maxFlyingSpeed = defaultFlyingSpeed * 1.3f;
			
			minMovementCheckTime = 2.1f;
			minMovement = 0.01f;
		} //end if
		
		numOfVerticalMoveTimes = 5;
		numOfHorizMovesToTarget = 7;
		numOfSmallVerticalMoves = 5;
		numOfMedVerticalMoves = 5;
		
		verticalMoveTimesIndex = 0;
		// Multiplying by 100, rounding and dividing keeps two decimals: 0.8734 becomes 87.34, then
		// 87, then 0.87.
		for (; verticalMoveTimesIndex < numOfVerticalMoveTimes; verticalMoveTimesIndex++){
			verticalMoveTimes[verticalMoveTimesIndex] = Mathf.Round(Random.Range(0.5f, 1.5f) * 100)/100;
		} //end for loop
		horizMovesToTargetIndex = 0;
		for (; horizMovesToTargetIndex < numOfHorizMovesToTarget; horizMovesToTargetIndex++){
			horizMovesToTarget[horizMovesToTargetIndex] = Mathf.Round(Random.Range(0.4f, 1.0f) * 100)/100;
		} //end for
		smallVerticalMovesIndex = 0;
		for (; smallVerticalMovesIndex < numOfSmallVerticalMoves; smallVerticalMovesIndex++){
			smallVerticalMoves[smallVerticalMovesIndex] = Mathf.Round(Random.Range(0.2f, 0.4f) * 100)/100;
		} //end for 
		medVerticalMovesIndex = 0;
		for (; medVerticalMovesIndex < numOfMedVerticalMoves; medVerticalMovesIndex++){
			medVerticalMoves[medVerticalMovesIndex] = Mathf.Round(Random.Range(0.2f, 0.6f) * 100)/100;
		} //end for
		// The fill loops leave each cursor at its count, so they are reset before Update uses them
		// as read positions.
		verticalMoveTimesIndex = 0;
		horizMovesToTargetIndex = 0;
		smallVerticalMovesIndex = 0;
		medVerticalMovesIndex = 0;
		
		// Only the sampling block of Update runs while activated is false, and nothing in this
		// class sets it back to true.
		if (startInactive){
			activated = false;
		}
	}
	
	
	/// <summary>
	/// Runs once per frame; each section reads flags set by earlier sections, by ApplyDamage or by
	/// collisions, so the order of the blocks matters.
	/// </summary>
	public void Update(){
		// Enabling the Animator is deferred until the hero is ready, so no animation plays before
		// then.
		if (heroReadyToPlay == false && heroControls.readyToPlay){
			anim.enabled = true;
			heroReadyToPlay = true;
		}
		
		if (heroReadyToPlay){
			cachedDeltaTime = Time.deltaTime;
			
			enemyXPos = enemy.position.x;
			enemyYPos = enemy.position.y;
			if (anim.enabled){
				animate = true;
			} else {
				animate = false;
			}
			
			// Every 0.7 s the current height is compared with the last sample; for example, 2.00
			// then 2.03 gives 0.03, which is under the 0.05 minimum, so the x position is recorded
			// for the second stage.
			if (fractionalUpdateTimer < updateInterval){
				fractionalUpdateTimer += cachedDeltaTime;
			} else {
				fractionalUpdateTimer = 0;
				//conduct calcs
				if (enemyYPos > cachedEnemyYPos){
					movementDifference = enemyYPos - cachedEnemyYPos;
				} else if (cachedEnemyYPos > enemyYPos){
					movementDifference = cachedEnemyYPos - enemyYPos;
				} else {
					movementDifference = 0;
				}//end if
				
				// While stuck the sample is not refreshed, so the next comparison after recovery
				// measures from the height before the stall.
				if (enemyStuck == false){
					if (minMovementDetected == false && movementDifference < minMovement){
						xPosOfMinMovement = enemyXPos;
						minMovementDetected = true;
					} else if (minMovementDetected == false){
						minMovementDetected = false;
						timeSinceMinMovementDetected = 0;
					} //end if
					
					cachedEnemyYPos = enemy.position.y;
				} //end if	
				
				//this is to auto destroy this enemy if basically pushed into nothingness
				if (enemyYPos < pointOfOblivion){
					animate = false;
					gameObject.SetActive(false);
				}
			}
			
			if (activated){
				
				//this is AI logic to bypass objects in the enemy's way
				if (minMovementDetected && enemyStuck == false){
					timeSinceMinMovementDetected += cachedDeltaTime;
					
					if (timeSinceMinMovementDetected > minMovementCheckTime){
						//conduct calcs
						if (xPosOfMinMovement > enemyXPos){
							xMovementDifference = xPosOfMinMovement - enemyXPos;
						} else if (enemyXPos > xPosOfMinMovement){
							xMovementDifference = enemyXPos - xPosOfMinMovement;
						} else {
							xMovementDifference = 0;
						}//end if
						
						if (xMovementDifference < minMovement){
							enemyStuck = true;
							
							if (wallBlockedFromHero == false){
								wallBlockedFromHero = true;
							}
						} else {
							enemyStuck = false;
						}
						
						minMovementDetected = false;
						timeSinceMinMovementDetected = 0;
					}//end if
				} else if (enemyStuck == true){
					timeSinceStuck += cachedDeltaTime;
					
					if (timeSinceStuck > timeToBeStuck){
						timeSinceStuck = 0;
						enemyStuck = false;
					}//end if
				}
				
				//this is AI logic that sets the parameters on how the object will move
				randomHorizontalMoveTimer += cachedDeltaTime;
				randomVerticalMoveTimer += cachedDeltaTime;
				
				//this is AI logic for determining enemy movements according to hero behavior
				if (hero && GM_HeroDied == false){
					heroXPos = heroTransform.position.x;
					heroYPos = heroTransform.position.y;
					
					if (enemyXPos > heroXPos){
						enemyRightOfHero = true;
						enemyLeftOfHero = false;
					} else if (enemyXPos <= heroXPos){
						enemyLeftOfHero = true;
						enemyRightOfHero = false;
					}
					
					if (enemyYPos > yBorder){
						enemyAboveYBorder = true;
						enemyBelowYBorder = false;
					} else if (enemyYPos <= yBorder){
						enemyBelowYBorder = true;
						enemyAboveYBorder = false;
					}
					
					//horizontal moves
					if (randomHorizontalMoveTimer > randomHorizontalMoveTime){
						randomHorizontalMoveTimer = 0;
						if (enemyXPos > heroXPos + closeRange){
							randomHorizontalMove = -horizMovesToTarget[horizMovesToTargetIndex];
							horizMovesToTargetIndex++;
							if (horizMovesToTargetIndex == numOfHorizMovesToTarget){
								horizMovesToTargetIndex = 0;
							}//end if
						} else if (enemyXPos < heroXPos - closeRange){
							randomHorizontalMove = horizMovesToTarget[horizMovesToTargetIndex];
							horizMovesToTargetIndex++;
							if (horizMovesToTargetIndex == numOfHorizMovesToTarget){
								horizMovesToTargetIndex = 0;
							}//end if
						} else {
							if (enemyRightOfHero){
								randomHorizontalMove = Random.Range(-0.1f, -0.3f);
							} else {
								randomHorizontalMove = Random.Range(0.1f, 0.3f);
							}//end if
						}
						
						randomHorizontalMoveTime = Random.Range(0.5f, 2.35f);
					}//end if
					
					//vertical moves
					if (randomVerticalMoveTimer > randomVerticalMoveTime){
						randomVerticalMoveTimer = 0;
						
						if (wallBlockedFromHero){
							randomVerticalMove = Random.Range(0.3f, 0.8f);
						} else if (enemyYPos > heroYPos){
							if (destroyerDetectedBelow){
								randomVerticalMove = Random.Range(0.35f, 1f);
							} else {
								randomVerticalMove = -medVerticalMoves[medVerticalMovesIndex];
								medVerticalMovesIndex++;
								if (medVerticalMovesIndex == numOfMedVerticalMoves){
									medVerticalMovesIndex = 0;
								}//end if
							}
							
						} else if (enemyYPos < heroYPos){
							randomVerticalMove = medVerticalMoves[medVerticalMovesIndex];
							medVerticalMovesIndex++;
							if (medVerticalMovesIndex == numOfMedVerticalMoves){
								medVerticalMovesIndex = 0;
							}//end if
						} else {
							if (enemyAboveYBorder){
								randomVerticalMove = -smallVerticalMoves[smallVerticalMovesIndex];
								smallVerticalMovesIndex++;
								if (smallVerticalMovesIndex == numOfSmallVerticalMoves){
									smallVerticalMovesIndex = 0;
								}//end if
							} else {
								randomVerticalMove = smallVerticalMoves[smallVerticalMovesIndex];
								smallVerticalMovesIndex++;
								if (smallVerticalMovesIndex == numOfSmallVerticalMoves){
									smallVerticalMovesIndex = 0;
								}//end if
							}//end if
							
							if (enemyYPos < heroYPos + closeVerticalRange && enemyYPos > heroYPos - closeVerticalRange){
								withinLineOfSightToHero = true;
							} else {
								withinLineOfSightToHero = false;
							} //end if
						}//end if
						
						// For example, a stored 1.20 gives the next vertical pick after 0.84 s.
						randomVerticalMoveTime = verticalMoveTimes[verticalMoveTimesIndex] * timeReduction;
						verticalMoveTimesIndex++;
						if (verticalMoveTimesIndex == numOfVerticalMoveTimes){
							verticalMoveTimesIndex = 0;
						} //end if
					}//end if
					
				} else {
					//basic movements - no hero logic movements
					if (x2 < 1){
						randomHorizontalMoveTimer = randomHorizontalMoveTime - quarter;
						randomVerticalMoveTimer = randomVerticalMoveTime - quarter;
						x2++;
					}
					if (randomHorizontalMoveTimer > randomHorizontalMoveTime){
						randomHorizontalMoveTimer = 0;
						if (enemyLeftOfHero){
							// The drift range leans toward the hero's side as last recorded, from
							// +0.8 down to -0.3 or the reverse.
							randomHorizontalMove = Random.Range(-0.3f, 0.8f);
						} else {
							randomHorizontalMove = Random.Range(-0.8f, 0.3f);
						}//end if
						randomHorizontalMoveTime = Random.Range(0.5f, 1.3f);
					}//end if
					if (randomVerticalMoveTimer > randomVerticalMoveTime){
						randomVerticalMoveTimer = 0;
						randomVerticalMove = Random.Range(0.2f, 0.8f);
						// Unlike the hero branch, the stored time is used without timeReduction.
						randomVerticalMoveTime = verticalMoveTimes[verticalMoveTimesIndex];
						verticalMoveTimesIndex++;
						if (verticalMoveTimesIndex == numOfVerticalMoveTimes){
							verticalMoveTimesIndex = 0;
						} //end if
					}//end if 
				}//end if

				//this is AI logic to determine whether the object has been obstructed by any object in its way
				if (wallBlockedFromHero){
					timeSinceWallBlocked += cachedDeltaTime;
					
					if (timeSinceWallBlocked > timeToBeWallBlocked){
						timeSinceWallBlocked = 0;
						wallBlockedFromHero = false;
					} //end if
				}//end if
				
				// After a wall has been seen for over 0.2 s, it only reacts if the wall lies
				// between the enemy and the hero: it backs off slightly and climbs. The flags are
				// then cleared so the ray must detect the wall again.
				if (wallDetectedRight || wallDetectedLeft){
					timeSinceObstructed += cachedDeltaTime;
					if (timeSinceObstructed > obstructionTimeLimit){
						if (wallDetectedLeft && enemyRightOfHero){
							wallBlockedFromHero = true;
							randomHorizontalMove = Random.Range(0.01f, 0.2f);
							randomVerticalMove = Random.Range(0.2f, 0.5f);
						} else if (wallDetectedRight && enemyLeftOfHero){
							wallBlockedFromHero = true;
							randomHorizontalMove = Random.Range(-0.01f, -0.2f);
							randomVerticalMove = Random.Range(0.2f, 0.5f);
						} else {
							wallBlockedFromHero = false;
						}//end if
						
						wallDetectedLeft = false;
						wallDetectedRight = false;
						collHit = null;
						
						timeSinceObstructed = 0;
					}//end if
				}//end if
				
				// Another enemy ahead makes it climb; this overrides any vertical pick made
				// earlier in this frame.
				if (enemyDetected){
					randomVerticalMove = Random.Range(0.4f, 0.8f);
				}//end if
				
				//this is AI logic for turning the enemy based on its horizontal flight
				if (randomHorizontalMove < 0){
					facingLeft = true;
					facingRight = false;
				} else if (randomHorizontalMove > 0){
					facingRight = true;
					facingLeft = false;
				}//end if
				
				//this is G-force rotation stuff
				if (allowRotation){
					rbody.fixedAngle = false;
					allowRotation = false;
				}
				
				//this is hero death logic 
				GM_HeroDied = gameSetupControls.GM_HeroDied;
				
				//this is enemy movement logic
				if (enemyDied && updateUponDeath == false){
					positionOfDeath = enemy.position;
					
					movementEnabled = false;
					updateUponDeath = true;
				}//end if
				
				// With a default of 4, a max of 5.2 and a rate of 3/s, speed reaches the max in
				// 0.4 s; after the 1 s bump it falls back at 3/s.
				if (bumpedIntoSomething){
					bumpTimer += cachedDeltaTime;
					if (flyingSpeed < maxFlyingSpeed){
						flyingSpeed += speedIncreaseRate * cachedDeltaTime;
					}//end if
					
					if (bumpTimer > timeToBump){
						bumpTimer = 0;
						bumpedIntoSomething = false;
					}//end if
				}//end if
				if (bumpedIntoSomething == false && flyingSpeed > defaultFlyingSpeed){
					flyingSpeed -= speedDecreaseRate * cachedDeltaTime;
				}//end if
				
				// Cleared each frame so an old hit does not count; only the ray on the facing side
				// is cast, and hits tagged hero, projectile or trigger are ignored as walls.
				collHit = null;
				if (facingLeft){
					rayTravLeftOrigin = enemy.position;
					rayTravLeftOrigin.x = rayTravLeftOrigin.x - wallCheckXOriginOffset;
					rayTravLeftHit = Physics2D.Raycast(rayTravLeftOrigin, leftCheck, rayDistance);
					if (rayTravLeftHit.collider){
						collHit = rayTravLeftHit.collider;
					}
					if (collHit && collHit.CompareTag("hero") == false && 
					collHit.CompareTag("projectile") == false && collHit.CompareTag("trigger") == false){
						wallDetectedLeft = true;
						wallDetectedRight = false;
					} else {
						wallDetectedLeft = false;
					}//end if
				} else if (facingRight){
					rayTravRightOrigin = enemy.position;
					rayTravRightOrigin.x = rayTravRightOrigin.x + wallCheckXOriginOffset;
					rayTravelingRightHit = Physics2D.Raycast(rayTravRightOrigin, rightCheck, rayDistance);	
					if (rayTravelingRightHit.collider){
						collHit = rayTravelingRightHit.collider;
					}
					if (collHit && collHit.CompareTag("hero") == false && 
					collHit.CompareTag("projectile") == false && collHit.CompareTag("trigger") == false){
						wallDetectedRight = true;
						wallDetectedLeft = false;
					} else {
						wallDetectedRight = false;
					}//end if
				}//end if
				
				// An enemy tag is not excluded above, so another enemy counts both as a wall and
				// as enemyDetected.
				if (collHit && collHit.CompareTag("enemy")){
					enemyDetected = true;
				} else {
					enemyDetected = false;
				}
				
				// Translate uses local axes; for example, a step of (-0.6, 0.3) at speed 4 and dt
				// 0.02 moves (-0.048, 0.024) and requests the fly-left animation, since -0.6 <
				// -0.5.
				if (movementEnabled && enemyDied == false){
					
					if (randomHorizontalMove < -half){
						if (isFlyingLeft == false){
							flyLeft = true;
						} //end if
					} else if (randomHorizontalMove > half){
						if (isFlyingRight == false){
							flyRight = true;
						} //end if
					} else {
						if (isBlinkingAndHovering == false){
							blinkAndHover = true;
						} //end if
					}//end if
					
					enemy.Translate(new Vector3(randomHorizontalMove, randomVerticalMove, 0) * flyingSpeed * cachedDeltaTime);
				}//end if
				
				//enemy animation logic
				if (flyRight){
					if (animate){
						anim.SetBool("flyRight", true);
						anim.SetBool("flyLeft", false);
						anim.SetBool("blink", false);
					}
					
					isFlyingRight = true;
					isFlyingLeft = false;
					isBlinkingAndHovering = false;
					flyRight = false;
				}//end if
				if (flyLeft){
					if (animate){
						anim.SetBool("flyLeft", true);
						anim.SetBool("flyRight", false);
						anim.SetBool("blink", false);
					}
					
					isFlyingLeft = true;
					isFlyingRight = false;
					isBlinkingAndHovering = false;
					flyLeft = false;
				}//end if
				if (blinkAndHover){
					if (animate){
						anim.SetBool("blink", true);
						anim.SetBool("flyRight", false);
						anim.SetBool("flyLeft", false);
					}
					
					isBlinkingAndHovering = true;
					isFlyingRight = false;
					isFlyingLeft = false;
					blinkAndHover = false;
				}//end if
				
				// The first death frame triggers the die animation and heavy gravity, guarded by
				// x3; every frame after that spins clockwise and pushes left while falling with
				// its collider disabled.
				if ((enemyShotRight && enemyDied) == true){
					movementEnabled = false;
					if (x3 < 1){
						if (animate)
							anim.SetBool("die", true);
						rbody.gravityScale = gravityUponDeath;
						x3++;
					}//end if
					enemy.Rotate(rightRotation * rateOfRotation * cachedDeltaTime);
					enemy.Translate(leftPushBack * flyingSpeed * cachedDeltaTime);
					if (uponDeathFallBehindObjs){
						spriteRenderer.sortingOrder = -7;
					} else if (fallFarFront){
						spriteRenderer.sortingOrder = 15;
					}//end if
					bodyColl.enabled = false;
					destroyedByHero = true;
				}//end if
				
				// This mirrors the right-shot case: it spins counter-clockwise and pushes right.
				if ((enemyShotLeft && enemyDied) == true){
					movementEnabled = false;
					if (x3 < 1){
						if (animate)
							anim.SetBool("die", true);
						rbody.gravityScale = gravityUponDeath;
						x3++;
					}//end if
					enemy.Rotate(leftRotation * rateOfRotation * cachedDeltaTime);
					enemy.Translate(rightPushBack * flyingSpeed * cachedDeltaTime);
					if (uponDeathFallBehindObjs){
						spriteRenderer.sortingOrder = -7;
					} else if (fallFarFront){
						spriteRenderer.sortingOrder = 15;
					}//end if
					bodyColl.enabled = false;
					destroyedByHero = true;
				}//end if
				
				if (enemyShotLeft || enemyShotRight){
					enemyHurt = true;
				}//end if
				
				// The hurt state lasts timeToHurt seconds after a shot flag is seen.
				if (enemyHurt){
					hurtTimer += cachedDeltaTime;
				}//end if
				
				if (enemyHurt && hurtTimer > timeToHurt){
					hurtTimer = 0;
					enemyHurt = false;
				}//end if
				
				// While alive, a shot flag is cleared when the enemy faces that side; after death
				// it stays set, so the death branch above keeps running.
				if (enemyShotRight && facingRight && enemyDied == false){
					enemyShotRight = false;
				}//end if
				if (enemyShotLeft && facingLeft && enemyDied == false){
					enemyShotLeft = false;
				}//end if
				
				//this is the clean-up/deactivation logic upon death
				if (enemyDied){
					timeSinceDeath += cachedDeltaTime;
					if (x < 1){
						bodyColl.enabled = false;
						x++;
					}
					if (gameObject && timeSinceDeath > 8.0f){
						animate = false;
						gameObject.SetActive(false);
					}//end if
				}//end if
				
				//reward after enemy destruction
				if (destroyedByHero == true && rewardCounter < 1){
					gameSetupControls.GM_EnemiesDetroyedCount = gameSetupControls.GM_EnemiesDetroyedCount + 1;
					GameSetup.GM_HeroScore = GameSetup.GM_HeroScore + enemyValue;
					rewardCounter++;
				}//end if
				
				//horizontal collision-detection-avoidance invencibility after damaging Lucas
				if (collisionDetected){
					collisionDelayTimer += cachedDeltaTime;
					
					if (collisionDelayTimer > damageInterval){
						collisionDelayTimer = 0;
						collisionDetected = false;
					}//end if
				}//end if
			}//end if
		}//end if
	}//end update
	
	
	/// <summary>
	/// Expects [amount, direction], with direction 1 meaning shot from the left. Hits are counted
	/// only while the sprite is visible; with 10 health and 4 damage per shot, the third shot kills
	/// (10, 6, 2, then -2).
	/// </summary>
	public void ApplyDamage(int[] msgParameters){
		if (spriteRenderer.isVisible){
			if (msgParameters[1] == 1){
				enemyShotLeft = true;
			} else {
				enemyShotRight = true;
			}//end if
		
			health -= msgParameters[0];
			
			if (health <= 0) {
				enemyDied = true;
			}//end if
		}//end if
	}//end ApplyDamage
	
	
	/// <summary>
	/// Damages the hero only when no cooldown is running, and adding frame time makes the timer
	/// nonzero, so further contacts wait for Update to reset it. Any collision, with any object,
	/// starts the speed bump.
	/// </summary>
	public void OnCollisionEnter2D(Collision2D coll){
		if (heroReadyToPlay && (gameObject.activeSelf == true)){
			if ((collisionDetected == false) && (coll.gameObject.CompareTag("hero"))){
			
					if (collisionDelayTimer == 0){
						coll.gameObject.SendMessage("ApplyDamage", damage);
					}//end if
					
					collisionDetected = true;
			}//end if
			
			if (collisionDetected){
				collisionDelayTimer += cachedDeltaTime;
			}//end if
			
			bumpedIntoSomething = true;
		}//end if
	}//end onCollisionEnter
}//end class
