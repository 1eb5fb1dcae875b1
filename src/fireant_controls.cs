/*
 * Runs one ground-walking enemy that patrols left and right, reverses at walls, ledges and hero
 * bumps, charges the hero when it sees it close ahead, and dies either from damage messages or
 * from being stomped. Start caches components and tuning values. Update does nothing until the
 * hero script reports readyToPlay and OnBecameVisible has set activated. After that, Update runs
 * the raycasts, movement, colour flashing, death handling, scoring and stuck checks every frame,
 * mostly by setting boolean flags. FixedUpdate turns those flags into physics forces, and the
 * collision callbacks and ApplyDamage raise the stomp, shot and bump flags that the next Update
 * consumes.
 */
using UnityEngine;

[System.Serializable]
public class fireant_controls : MonoBehaviour
{
  /// <summary>
  /// Frame time used by every per-frame step; Update caps it at one second so a long stall cannot
  /// move or fade the enemy by a huge amount in a single frame.
  /// </summary>
  [HideInInspector] public float cachedDeltaTime;
  [HideInInspector] public SpriteRenderer spriteRenderer;
  [HideInInspector] public Animator anim;
  [HideInInspector] public float GM_TimeSinceLevelLoad;
  [HideInInspector] public GameObject hero;
  [HideInInspector] public Transform heroTransform;
  [HideInInspector] public Rigidbody2D heroRbody;
  [HideInInspector] public hero_lucas_scr heroControls;
  [HideInInspector] public GameObject _GM;
  [HideInInspector] public GameSetup gameSetupControls;
  [HideInInspector] public bool GM_HeroDied;
  [HideInInspector] public bool destroyedByHero;
  [HideInInspector] public int rewardCounter;
  [HideInInspector] public int enemyValue;
  /// <summary>
  /// Replaced in Start by GetComponentsInChildren; the casts that follow assume the polygon body
  /// collider comes first and a circle collider second in that order.
  /// </summary>
  [HideInInspector] private Collider2D[] colls = new Collider2D[3];
	[HideInInspector] public PolygonCollider2D bodyColl;
	[HideInInspector] public CircleCollider2D headStompColl;
	[HideInInspector] public CircleCollider2D bodyStompColl;
  [HideInInspector] public Transform enemy;
  [HideInInspector] public Rigidbody2D rbody;
  [HideInInspector] public float defaultMass;
  [HideInInspector] public float defaultGravityScale;
  [HideInInspector] public float gravityChangeRate;
  [HideInInspector] public float angularVelChangeRate;
  /// <summary>
  /// The slower checks (distance from hero, falling out of the level, reading the hero-died flag)
  /// run once every updateInterval seconds instead of every frame.
  /// </summary>
  [HideInInspector] public float fractionalUpdateTimer;
  [HideInInspector] public float updateInterval;
  [HideInInspector] public float movementSpeed;
  [HideInInspector] public float defaultMovementSpeed;
  [HideInInspector] public float maxMovementSpeed;
  [HideInInspector] public float speedChangeRate;
  /// <summary>
  /// Unit leftward step; Update scales it by movementSpeed and frame time and negates it to move
  /// right. slowMove is a quarter of it, used when no ground is found ahead.
  /// </summary>
  [HideInInspector] public Vector3 defaultMove;
  [HideInInspector] public Vector3 slowMove;
  /// <summary>
  /// Z-axis vector scaled by rateOfRotation to spin the body while it falls after a fatal shot.
  /// </summary>
  [HideInInspector] public Vector3 backwards;
  [HideInInspector] public float rateOfRotation;
  [HideInInspector] public bool ramEnabled;
  [HideInInspector] public bool ramTheHero;
  /// <summary>
  /// Counts the current charge up to timeToRam; when it passes that, the charge ends and the speed
  /// starts easing back down.
  /// </summary>
  [HideInInspector] public float ramTimer;
  [HideInInspector] public float timeToRam;
  [HideInInspector] public bool rammingCollision;
  [HideInInspector] public float rammingCollisionTimer;
  /// <summary>
  /// Stuck detection samples x position and facing twice per timeInterval and stores the distance
  /// moved in movementDifference; a small distance sets enemyStuck.
  /// </summary>
  [HideInInspector] public float stuckTimer;
  [HideInInspector] public float timeSinceStuck;
  [HideInInspector] public bool enemyStuck;
  [HideInInspector] public float posXCache1;
  [HideInInspector] public float posXCache2;
  [HideInInspector] public int directionCache1;
  [HideInInspector] public int directionCache2;
  [HideInInspector] public float timeInterval;
  [HideInInspector] public float movementDifference;
  [HideInInspector] public bool ramTemporarilyEnabled;
  [HideInInspector] public float tempRamTimer;
  [HideInInspector] public float randomIncreaseFraction;
  [HideInInspector] public bool slowBackDown;
  [HideInInspector] public bool groundDetected;
  [HideInInspector] public bool facingRight;
  [HideInInspector] public bool facingLeft;
  [HideInInspector] public int damage;
  [HideInInspector] public int health;
  [HideInInspector] public float timeSinceDeath;
  [HideInInspector] public bool enemyDied;
  [HideInInspector] public Vector3 shortRayOrigin;
  [HideInInspector] public float shortRayDistance;
  [HideInInspector] public RaycastHit2D shortRayHit;
  [HideInInspector] public Collider2D shortRayHitColl;
  [HideInInspector] public float shortRayOriginOffset;
  [HideInInspector] public float originAdjustmentA;
  [HideInInspector] public float originAdjustmentB;
  [HideInInspector] public float originAdjustmentC;
  [HideInInspector] public Vector2 rightGroundCheck;
  [HideInInspector] public Vector2 leftGroundCheck;
  [HideInInspector] public Vector3 rightSideCheck;
  [HideInInspector] public Vector3 leftSideCheck;
  [HideInInspector] public Vector3 rayTravelingLeftOrigin;
  [HideInInspector] public float rayTravelingLeftDistance;
  [HideInInspector] public RaycastHit2D rayTravelingLeftHit;
  [HideInInspector] public Vector3 rayTravelingRightOrigin;
  [HideInInspector] public float rayTravelingRightDistance;
  [HideInInspector] public RaycastHit2D rayTravelingRightHit;
  [HideInInspector] public Collider2D collHit;
  [HideInInspector] public Vector3 medRayTravRightOrigin;
  [HideInInspector] public RaycastHit2D medRayTravRightHit;
  [HideInInspector] public Vector3 medRayTravLeftOrigin;
  [HideInInspector] public float medRayDistance;
  [HideInInspector] public RaycastHit2D medRayTravLeftHit;
  [HideInInspector] public Collider2D medRayTravLeftHitColl;
  [HideInInspector] public Collider2D medRayTravRightHitColl;
  [HideInInspector] public bool holdFire;
  [HideInInspector] public bool wallDetectedRight;
  [HideInInspector] public bool wallDetectedLeft;
  [HideInInspector] public bool isTurningRight;
  [HideInInspector] public bool isTurningLeft;
  [HideInInspector] public float maxTurningTime;
  [HideInInspector] public float turningTimer;
  [HideInInspector] public bool movementEnabled;
  [HideInInspector] public bool collisionDetected;
  [HideInInspector] public bool stompedTriggered;
  [HideInInspector] public bool enemyStompedRight;
  [HideInInspector] public bool enemyStompedLeft;
  [HideInInspector] public float forceFactor;
  [HideInInspector] public float forceChangeRate;
  [HideInInspector] public bool heroIsFlashing;
  [HideInInspector] public bool heroFlashed;
  [HideInInspector] public bool forceRight;
  [HideInInspector] public bool forceLeft;
  [HideInInspector] public float horizForceBoost;
  [HideInInspector] public float vertForceBoost;
  [HideInInspector] public Vector3 positionOfDeath;
  [HideInInspector] public bool enemyShotRight;
  [HideInInspector] public bool enemyShotLeft;
  [HideInInspector] public string originName;
  [HideInInspector] public float movementRate;
  /// <summary>
  /// x makes the random charge acceleration get picked once per charge and is reset when the charge
  /// ends; x2 guards the turn caused by a hero bump.
  /// </summary>
  [HideInInspector] public int x;
  [HideInInspector] public int x2;
  [HideInInspector] public int x3; //integers to keep certain actions in loops from executing more than once
  [HideInInspector] public int y;  //integers to keep certain actions in loops from executing more than once
  [HideInInspector] public bool animate;
  [HideInInspector] public bool activated;
  [HideInInspector] public bool deactivated;
  [HideInInspector] public bool enemyHurt;
  [HideInInspector] public float hurtTimer;
  [HideInInspector] public float timeToHurt;
  [HideInInspector] public bool enemyMad;
  [HideInInspector] public float madTimer;
  [HideInInspector] public float timeToBeMad;
  [HideInInspector] public Color defaultColor;
  [HideInInspector] public Color hurtColor1;
  [HideInInspector] public Color hurtColor2;
  [HideInInspector] public Color hurtColor3;
  [HideInInspector] public Color madColor1;
  [HideInInspector] public Color madColor2;
  [HideInInspector] public Color madColor3;
  [HideInInspector] public Color currentColor;
	[HideInInspector] private int[] msgParameters = new int[2];
  public bool uponDeathFallBehindObjs;
  [HideInInspector] public Vector3 enemyStartingPos;
  [HideInInspector] public float startingYPos;
  /// <summary>
  /// Set in Start to 50 units below the spawn height; dropping under it deactivates the enemy.
  /// </summary>
  [HideInInspector] public float pointOfOblivion;
  [HideInInspector] public bool sillySkate;
  [HideInInspector] public float randomFloat;
  [HideInInspector] public float heroPosX;
  [HideInInspector] public float enemyPosX;
  [HideInInspector] public float heroPosY;
  [HideInInspector] public float enemyPosY;
  [HideInInspector] public float vertDistFromImpactPoint;
  public bool stayActiveOffscreen;
  /// <summary>
  /// Set to 25 in Start: once the hero is more than this far to the right of the enemy, the enemy
  /// is deactivated.
  /// </summary>
  [HideInInspector] public float maxDistanceAway;
  [HideInInspector] public float fullRate;
  /// <summary>
  /// Constants written as products: tenth 0.1, quarter 0.25, half 0.5. They serve as raycast
  /// fraction thresholds, random range limits and time or distance limits.
  /// </summary>
  [HideInInspector] public float tenth;
  [HideInInspector] public float quarter;
  [HideInInspector] public float half;
  [HideInInspector] public float one;
  [HideInInspector] public float enemyScale;
  [HideInInspector] public bool heroReadyToPlay;
	[HideInInspector] public AudioSource enemyStompedSound;



  void Start()
  {

    // Nonzero placeholder until Update reads the real frame time.
    cachedDeltaTime = 0.02f;
    spriteRenderer = this.renderer as SpriteRenderer;
    anim = GetComponent(typeof(Animator)) as Animator;
    // The animator stays off until the hero is ready to play; Update switches it on at that point.
    anim.enabled = false;
    // Hero references are filled only if the hero object exists and is active; otherwise they stay
    // null.
    if(GameObject.Find("hero_lucas"))
    {
      hero = GameObject.Find("hero_lucas");
      if(hero.activeInHierarchy)
      {
        heroTransform = hero.GetComponent(typeof(Transform)) as Transform;
        heroRbody = hero.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
        heroControls = hero.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr;
      }
    }
    _GM = GameObject.Find("_GM");
    gameSetupControls = _GM.GetComponent(typeof(GameSetup)) as GameSetup;
    GM_TimeSinceLevelLoad = 0;
    colls = GetComponentsInChildren<Collider2D>();
	  bodyColl = colls[0] as PolygonCollider2D;
	  headStompColl = colls[1] as CircleCollider2D;
	  bodyStompColl = colls[1] as CircleCollider2D;
    enemy = GetComponent(typeof(Transform)) as Transform;
    rbody = GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
    defaultGravityScale = rbody.gravityScale;
    gravityChangeRate = 0.6f;
    angularVelChangeRate = 8;
    fractionalUpdateTimer = 0;
    updateInterval = 0.2f;
    rewardCounter = 0;
    enemyValue = 160;
    movementSpeed = 3.3f;
    // Kept so a charge can ease back to this cruising speed afterwards.
    defaultMovementSpeed = movementSpeed;
    maxMovementSpeed = 5.1f;
    speedChangeRate = 2.7f;
  	defaultMove = new Vector3(-1, 0, 0);
    slowMove = new Vector3(-0.25f, 0, 0);
    backwards = new Vector3(0, 0, -10);
    rateOfRotation = 85f;
    ramEnabled = true;
    ramTimer = 0;
    timeToRam = 1.75f;
    rammingCollisionTimer = 0;
    stuckTimer = 0;
    timeSinceStuck = 0;
    // The two caches start with different positions and different direction codes, and
    // movementDifference starts at 10, so the enemy cannot count as stuck before the first real
    // samples.
    posXCache1 = 100;
    posXCache2 = 500;
    directionCache1 = 2;
    directionCache2 = 1;
    // 1.25 seconds between stuck samples.
    timeInterval = 0.25f * 5;
    movementDifference = 0.125f * 80;
    tempRamTimer = 0;
    // Starting value only; each charge replaces it with Random.Range(tenth, quarter), a value
    // between 0.1 and 0.25.
    randomIncreaseFraction = 0.125f * 0.96f;
    groundDetected = true;
    facingLeft = true;
    damage = 30;
    health = 25;
    timeSinceDeath = 0;
    enemyDied = false;
    shortRayDistance = 0;
    // The ground probe starts 1.4 units below centre and 1.4 units ahead.
    shortRayOriginOffset = 1.4f;
    originAdjustmentA = 0.2f * 4;
    // The side rays start 1.5 units ahead of centre and 0.2 units below it.
    originAdjustmentB = 0.375f * 4;
    originAdjustmentC = 0.05f * 4;
	  // Diagonal down-and-forward directions for the ledge probe, one for each facing.
	  rightGroundCheck = new Vector2(2, -1);
    leftGroundCheck = new Vector2(-2, -1);
    rightSideCheck = new Vector3(1, 0, 0);
    leftSideCheck = new Vector3(-1, 0, 0);
    // The short side rays detect walls at nearly touching range; the 4-unit medium ray looks ahead
    // for the hero or other enemies.
    rayTravelingLeftDistance = 0.1f;
    rayTravelingRightDistance = 0.1f;
    medRayDistance = 4;
    maxTurningTime = 0.25f;
    movementEnabled = true;
    forceFactor = 5;
    // 14.5 per second: forceFactor falls from 5 to 0 in about 0.34 seconds during a stomp
    // knockback.
    forceChangeRate = 0.25f * 58;
    horizForceBoost = 70f;
    vertForceBoost = 285f;
    originName = this.gameObject.name;
    // 2.9 units per second of sideways drift while a stomped body falls.
    movementRate = 0.5f * 0.25f * 023.2f;
    defaultColor = spriteRenderer.color;
    // The hurt colours differ only in alpha (0.1, 0.6, 0.9), so cycling through them makes the
    // sprite flicker.
    hurtColor1 = new Vector4(1, 1, 1, 0.1f);
    hurtColor2 = new Vector4(1, 1, 1, 0.6f);
    hurtColor3 = new Vector4(1, 1, 1, 0.9f);
    hurtTimer = 0;
    timeToHurt = 1.75f;
    // Red-tinted colours cycled while the enemy is charging or has just bumped the hero.
    madColor1 = new Vector4(0.85f, 0.0f, 0.0f, 1.0f);
    madColor2 = new Vector4(0.7f, 0.3f, 0.0f, 0.9f);
    madColor3 = new Vector4(0.55f, 0.0f, 0.0f, 0.8f);
    madTimer = 0;
    timeToBeMad = 4;
    enemyStartingPos = enemy.position;
    startingYPos = enemy.position.y;
    pointOfOblivion = startingYPos - 50;
    heroPosX = 0.1f;
    enemyPosX = 0.2f;
    heroPosY = 0.1f;
    enemyPosY = 0.2f;
    vertDistFromImpactPoint = 0.1f;
    maxDistanceAway = 0.25f * 100;
    fullRate = 58f;
    tenth = 0.125f * 0.8f;
    quarter = 0.125f * 2;
    half = 0.125f * 4;
    one = 1f;
    // Keeps the body upright while alive; a stomp clears this so the body can spin.
    rbody.fixedAngle = true;
    enemyScale = enemy.localScale.x;
		// A shared AudioSource found by object name plays the stomp sound.
		enemyStompedSound = GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource)) as AudioSource;

  }//end void Start()

  //method to update all the positions and movements of npcs declared within this script
  void Update()
  {

   // Nothing below runs until the hero script reports readyToPlay; this block also switches the
   // animator on, once.
   if(!heroReadyToPlay && heroControls.readyToPlay)
   {
	  anim.enabled = true;
	  heroReadyToPlay = true;
   }
   if(heroReadyToPlay)
   {
    cachedDeltaTime = Time.deltaTime;
    if(!(cachedDeltaTime <= one))cachedDeltaTime = one;
    if(!enemyDied)
    {
      // The sprite is flipped by mirroring the x scale. This is skipped after death so the falling
      // body keeps its last facing.
      if(facingRight)
      {
        enemy.localScale = new Vector3(-enemyScale, enemy.localScale.y, enemy.localScale.z);
      }
      else
      {
        enemy.localScale = new Vector3(enemyScale, enemy.localScale.y, enemy.localScale.z);
      }
    }
    if(anim.enabled)animate = true; else animate = false;
    if(activated)
    {
      // Throttled block: runs once every 0.2 seconds, then resets the timer.
      if(!(fractionalUpdateTimer >= updateInterval))
      {
        fractionalUpdateTimer += cachedDeltaTime;
      }
      else
      {
        fractionalUpdateTimer = 0;
        GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
        GM_HeroDied = gameSetupControls.GM_HeroDied;
        // Distance check, skipped for enemies marked stayActiveOffscreen, during a stomp, or after
        // a knockback flash. Example: enemy at x=10 and hero at x=36 gives 36 > 10 + 25, so the
        // enemy is deactivated.
        if(!deactivated && !stayActiveOffscreen && !enemyStompedRight && !enemyStompedLeft && !heroFlashed && hero)
        {
          heroPosX = heroTransform.position.x;
          enemyPosX = enemy.position.x;
          if(heroPosX > enemyPosX + maxDistanceAway)
          {
            animate = false;
            deactivated = true;
          }
        }
        if(!deactivated)
        if(enemy.position.y < pointOfOblivion)
        {
          animate = false;
          deactivated = true;
        }
      }
      // Ledge probe cast diagonally down and ahead of the facing side. Ground counts as found only
      // if something is hit within the first tenth of the ray.
      shortRayHitColl = null;
      shortRayOrigin = enemy.position;
      shortRayOrigin.y = shortRayOrigin.y - shortRayOriginOffset;
      if(facingRight)
      {
        shortRayOrigin.x = shortRayOrigin.x + shortRayOriginOffset;
        shortRayHit = Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
      }
      else
      {
        shortRayOrigin.x = shortRayOrigin.x - shortRayOriginOffset;
        shortRayHit = Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
      }
      if(shortRayHit.collider)
      shortRayHitColl = shortRayHit.collider;
      if(shortRayHitColl && shortRayHit.fraction < tenth)
      { groundDetected = true; }
      else
      { groundDetected = false; }
      // Wall check: a short ray ahead at body height. While the hero is alive, any hit other than
      // the hero, a projectile or a trigger reverses the enemy; after the hero dies, the hero also
      // counts as a wall. The turning flag keeps the enemy from flipping back within
      // maxTurningTime.
      collHit = null;
      if(facingRight && !enemyDied)
      {
        rayTravelingRightOrigin = enemy.position;
        rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + originAdjustmentB;
        rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - originAdjustmentC;
        rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck,
        rayTravelingRightDistance);
        if(rayTravelingRightHit.collider)
        collHit = rayTravelingRightHit.collider;
        if(collHit)
        {
          if(GM_HeroDied && !collHit.CompareTag("projectile") &&
          !collHit.CompareTag("trigger"))
          {
            if(!isTurningRight)
            {
              wallDetectedRight = true;
              wallDetectedLeft = false;
              facingLeft = true;
              facingRight = false;
              isTurningLeft = true;
              turningTimer = 0;
            }
          }
          else
          if(!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") &&
          !collHit.CompareTag("trigger") && !isTurningRight)
          {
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
      else
      if(facingLeft && !enemyDied)
      {
        rayTravelingLeftOrigin = enemy.position;
        rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - originAdjustmentB;
        rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - originAdjustmentC;
        rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftSideCheck,
        rayTravelingLeftDistance);
        if(rayTravelingLeftHit.collider)
        collHit = rayTravelingLeftHit.collider;
        if(collHit)
        {
          if(GM_HeroDied && !collHit.CompareTag("projectile") &&
          !collHit.CompareTag("trigger"))
          {
            if(!isTurningLeft)
            {
              wallDetectedLeft = true;
              wallDetectedRight = false;
              facingRight = true;
              facingLeft = false;
              isTurningRight = true;
              turningTimer = 0;
            }
          }
          else
          if(!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") &&
          !collHit.CompareTag("trigger") && !isTurningLeft)
          {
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
      // Medium ray 4 units ahead. Another enemy in the way sets holdFire. The hero within half the
      // ray (2 units) starts a charge, unless a turn is under way or the hero has died.
      medRayTravRightHitColl = null;
      medRayTravLeftHitColl = null;
      if(facingRight)
      {
        medRayTravRightOrigin = enemy.position;
        medRayTravRightOrigin.x = medRayTravRightOrigin.x + originAdjustmentB;
        medRayTravRightOrigin.y = medRayTravRightOrigin.y - originAdjustmentC;
        medRayTravRightHit = Physics2D.Raycast(medRayTravRightOrigin, rightSideCheck, medRayDistance);
        if(medRayTravRightHit.collider)
        medRayTravRightHitColl = medRayTravRightHit.collider;
        if(medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("enemy"))
        holdFire = true;
        else holdFire = false;
        if(!ramTheHero && medRayTravRightHitColl && medRayTravRightHit.fraction < half
        && medRayTravRightHitColl.CompareTag("hero") && !isTurningLeft && !GM_HeroDied)
        ramTheHero = true;
      }
      else
      if(facingLeft)
      {
        medRayTravLeftOrigin = enemy.position;
        medRayTravLeftOrigin.x = medRayTravLeftOrigin.x - originAdjustmentB;
        medRayTravLeftOrigin.y = medRayTravLeftOrigin.y - originAdjustmentC;
        medRayTravLeftHit = Physics2D.Raycast(medRayTravLeftOrigin, leftSideCheck, medRayDistance);
        if(medRayTravLeftHit.collider)
        medRayTravLeftHitColl = medRayTravLeftHit.collider;
        if(medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("enemy"))
        holdFire = true;
        else holdFire = false;
        if(!ramTheHero && medRayTravLeftHitColl && medRayTravLeftHit.fraction < half
        && medRayTravLeftHitColl.CompareTag("hero") && !isTurningRight && !GM_HeroDied)
        ramTheHero = true;
      }
      // Full speed with ground ahead, quarter speed without it. Example: speed 3.3 and a 0.02 s
      // frame give 0.066 units on ground and 0.0165 off it.
      if(movementEnabled && groundDetected)
      {
    	if(facingLeft)
        enemy.Translate(defaultMove * movementSpeed * cachedDeltaTime);
    	else
        enemy.Translate(-defaultMove * movementSpeed * cachedDeltaTime);
      }
      if(movementEnabled && !groundDetected)
      {
    	if(facingLeft)
        enemy.Translate(slowMove * movementSpeed * cachedDeltaTime);
    	else
        enemy.Translate(-slowMove * movementSpeed * cachedDeltaTime);
      }
      // A missing ledge reverses the enemy. After the first block flips it, the second block sees
      // the new turning flag and does not flip it back.
      if(!groundDetected && movementEnabled)
      {
        if(facingLeft && !isTurningLeft)
        {
          isTurningRight = true;
          turningTimer = 0;
          facingRight = true;
          facingLeft = false;
        }
        if(facingRight && !isTurningRight)
        {
          isTurningLeft = true;
          turningTimer = 0;
          facingLeft = true;
          facingRight = false;
        }
      }
      // A turn lasts maxTurningTime (0.25 s); until then the turning flags block further reversals
      // from walls, ledges and bumps.
      if(isTurningRight || isTurningLeft)
      turningTimer += cachedDeltaTime;
      if(isTurningRight || isTurningLeft)
      if(turningTimer > maxTurningTime)
      {
        isTurningRight = false;
        isTurningLeft = false;
        turningTimer = 0;
      }
      // A bump from OnCollisionEnter2D reverses the enemy once, guarded by x2. If it was charging
      // above cruising speed, it also starts slowing back down. The flag is cleared either way.
      if(collisionDetected && !isTurningRight && !isTurningLeft)
      {
        if(x2 == 0)
        {
          if(movementSpeed > defaultMovementSpeed) slowBackDown = true;
          // The enemy turns to face the opposite way from its current facing.
          if(facingRight)
          {
            facingLeft = true;
            facingRight = false;
            isTurningLeft = true;
            turningTimer = 0;
          }
          else if(facingLeft)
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
	  // Entering the mad state records madColor1 as the current colour so the cycle below has a
	  // known starting point.
	  if(!enemyMad && ramTheHero)
	  {
		enemyMad = true;
		currentColor = madColor1;
	  }
	  // Each frame, the colour advances madColor1 → 2 → 3 → 1 for timeToBeMad (4 s), then the
	  // default colour returns. currentColor mirrors the sprite colour because the cycle compares
	  // against it.
	  if(enemyMad)
	  {
		madTimer += cachedDeltaTime;
		if(!(madTimer >= timeToBeMad))
		{
		  if(currentColor == madColor1)
		  spriteRenderer.color = madColor2;
		  else
		  if(currentColor == madColor2)
		  spriteRenderer.color = madColor3;
		  else
		  if(currentColor == madColor3)
		  spriteRenderer.color = madColor1;
		}
		else
		{
		  madTimer = 0;
		  spriteRenderer.color = defaultColor;
		  enemyMad = false;
		}
		currentColor = spriteRenderer.color;
	  }
	  // A shot registered by ApplyDamage starts a 1.75-second alpha flicker. At the end, the
	  // default colour is restored only if the mad flashing is not also running. These checks read
	  // the shot flags before the turn-toward-shot code below clears them in the same frame.
	  if(!enemyHurt && !enemyDied)
	  if(enemyShotRight || enemyShotLeft)
	  {
		enemyHurt = true;
		spriteRenderer.color = hurtColor1;
	  }
	  if(enemyHurt)
	  {
		hurtTimer += cachedDeltaTime;
		if(!(hurtTimer >= timeToHurt))
		{
		  if(currentColor == hurtColor1)
		  spriteRenderer.color = hurtColor2;
		  else
		  if(currentColor == hurtColor2)
		  spriteRenderer.color = hurtColor3;
		  else
		  if(currentColor == hurtColor3)
		  spriteRenderer.color = hurtColor1;
		}
		else
		{
		  hurtTimer = 0;
		  if(!enemyMad)
		  spriteRenderer.color = defaultColor;
		  enemyHurt = false;
		}
		currentColor = spriteRenderer.color;
	  }
    // Fatal shot: on the first frame, gravity scale is set to 30 and walking stops. Each frame the
    // body then spins at 850 degrees per second and moves along its own local x axis, so the path
    // curves as it rotates.
    if(enemyShotRight && enemyDied)
    {
      if(movementEnabled)
      {
        rbody.gravityScale = 0.5f * 4 * 15;
	    movementEnabled = false;
      }
      if(facingRight)
      {
        enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime);
        enemy.Translate(defaultMove * movementSpeed * cachedDeltaTime);
      }
      else
      {
        enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime);
        enemy.Translate(defaultMove * movementSpeed * cachedDeltaTime);
      }
      if(uponDeathFallBehindObjs)
      spriteRenderer.sortingOrder = -7;
      // Marks a kill by the hero so the reward block below scores it once; the body collider is
      // switched off so the corpse passes through things.
      if(!destroyedByHero)
      {
        bodyColl.enabled = false;
        destroyedByHero = true;
      }
    }
    if(enemyShotLeft && enemyDied)
    {
      if(movementEnabled)
      {
        rbody.gravityScale = 0.5f * 4 * 15;
	    movementEnabled = false;
      }
      if(facingRight)
      {
        enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime);
        enemy.Translate(-defaultMove * movementSpeed * cachedDeltaTime);
      }
      else
      {
        enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime);
        enemy.Translate(-defaultMove * movementSpeed * cachedDeltaTime);
      }
      if(uponDeathFallBehindObjs)
      spriteRenderer.sortingOrder = -7;
      if(!destroyedByHero)
      {
        bodyColl.enabled = false;
        destroyedByHero = true;
      }
    }
    // A non-fatal shot flagged on the side the enemy is not facing turns it toward that side. A
    // shot on the side it already faces needs no turn, and both cases clear the flag so the next
    // shot can register.
    if(enemyShotRight && facingLeft && !isTurningLeft && !enemyDied)
    {
      isTurningRight = true;
      turningTimer = 0;
      facingRight = true;
      facingLeft = false;
      enemyShotRight = false;
    }
    if(enemyShotLeft && facingRight && !isTurningRight && !enemyDied)
    {
      isTurningLeft = true;
      turningTimer = 0;
      facingLeft = true;
      facingRight = false;
      enemyShotLeft = false;
    }
    if(enemyShotRight && facingRight && !enemyDied)
    enemyShotRight = false;
    if(enemyShotLeft && facingLeft && !enemyDied)
    enemyShotLeft = false;
    // Stomp handling. While the hero is alive, the hero is told to flash once and the knockback
    // strength forceFactor decays, e.g. 5 minus 0.29 per 0.02 s frame. The enemy is marked dead.
    if(enemyStompedRight || enemyStompedLeft)
    {
      if(!GM_HeroDied)
      {
        if(!(forceFactor <= 0))
        {
          if(!heroFlashed)
          {
   	        heroControls.flashColors = true;
		    heroFlashed = true;
		    heroIsFlashing = true;
          }
          forceFactor -= forceChangeRate * cachedDeltaTime;
          if(forceFactor < 0) forceFactor = 0;
        }
      }
      enemyDied = true;
      if(uponDeathFallBehindObjs)
      spriteRenderer.sortingOrder = -7;
      // One-time physics release: body collider off, rotation unlocked, death animation, gravity
      // scale 40.
      if(!destroyedByHero)
      {
        bodyColl.enabled = false;
        rbody.fixedAngle = false;
        anim.SetBool("die", true);
        rbody.gravityScale = 0.5f * 4 * 20;
        destroyedByHero = true;
      }
      // The body drifts away from the way it faced when stomped, at movementRate units per second.
      if(enemyStompedRight)
      {
        enemy.position = new Vector3(enemy.position.x - movementRate *
        cachedDeltaTime, enemy.position.y, enemy.position.z);
      }
      else
      {
        enemy.position = new Vector3(enemy.position.x + movementRate * 
        cachedDeltaTime, enemy.position.y, enemy.position.z);
      }
	}
    // Charge logic: a charge ends after timeToRam (1.75 s) and hands over to slowing down. x
    // resets so the next charge picks a new acceleration.
    if(ramEnabled)
    {
      if(ramTimer > timeToRam)
      {
        ramTheHero = false;
        slowBackDown = true;
        ramTimer = 0;
		x = 0;
      }
      // During a charge, speed rises by randomIncreaseFraction × 58 per second. Example: 0.2 gives
      // 11.6 per second², taking 3.3 to the 5.1 cap in about 0.16 s. The cap is checked before
      // adding, so one frame can overshoot slightly.
      if(ramTheHero && !GM_HeroDied)
      {
        if(x == 0)
        {
          randomIncreaseFraction = Random.Range(tenth, quarter);
		  x = 1;
        }
        ramTimer += cachedDeltaTime;
        if(!(ramTimer >= timeToRam) && !(movementSpeed >= maxMovementSpeed))
        movementSpeed += randomIncreaseFraction * fullRate * cachedDeltaTime;
      }
      if(ramTheHero && GM_HeroDied)
      {
        ramTheHero = false;
        slowBackDown = true;
      }
      // Speed falls by 2.7 per second (5.1 to 3.3 takes about 0.67 s), then snaps to the default.
      // Any charge flagged while slowing is cancelled.
      if(slowBackDown)
      {
        if(movementSpeed > defaultMovementSpeed)
        movementSpeed -= speedChangeRate * cachedDeltaTime;
        else
        if(movementSpeed <= defaultMovementSpeed)
        {
          movementSpeed = defaultMovementSpeed;
          slowBackDown = false;
		  x = 0;
        }
        if(ramTheHero)
        ramTheHero = false;
      }
    }
    if(rammingCollision)
    {
      rammingCollisionTimer += cachedDeltaTime;
    }
    // On the first frame of death, all three colliders are switched off. A shot corpse is
    // deactivated 7 seconds after death.
    if(enemyDied)
    {
      if(timeSinceDeath == 0)
      {
        bodyColl.enabled = false;
        headStompColl.enabled = false;
        bodyStompColl.enabled = false;
      }
      timeSinceDeath += cachedDeltaTime;
      if(!enemyStompedRight && !enemyStompedLeft)
      if(!deactivated && this.gameObject && timeSinceDeath > 7)
      {
        animate = false;
        deactivated = true;
      }
      if(enemyStompedRight || enemyStompedLeft)
      {
        // Reads as forceFactor < 0.25, or (more than 0.75 s since death and the hero is grounded).
        if(forceFactor < quarter || timeSinceDeath > 0.125f * 6 && hero
        && heroControls.grounded)
        { //in this case, the player is no longer in danger of being knocked again
		  if(hero && heroIsFlashing)
		  { //since the player is no longer in danger of being harmed,
		    heroControls.stopFlashingColors = true; //the player's flashing color
			 heroIsFlashing = false; //change is disengaged, as a safety precaution
		  }
          if(!deactivated && timeSinceDeath > 7)
          {
            animate = false;
            deactivated = true;
          }
        }
      }
    }
    // rewardCounter makes the kill count and the score rise only once per enemy.
    if(destroyedByHero && rewardCounter < 1)
    {
      gameSetupControls.GM_EnemiesDetroyedCount += 1;
      GameSetup.GM_HeroScore += enemyValue;
      rewardCounter += 1;
    }
    // Every 1.25 s, the position and facing are sampled; halfway through (0.625 s), a second
    // sample is taken once, guarded by y. The distance is updated only when both samples share a
    // facing; otherwise the previous value stays. Example: x going from 10.0 to 9.9 gives 0.1 <
    // 0.25, so the enemy is stuck, while cruising at 3.3 covers about 2 units.
    if(movementEnabled)
    {
      if(stuckTimer < timeInterval)
      stuckTimer += cachedDeltaTime;
      else
      {
        stuckTimer = 0;
		y = 0;
        posXCache1 = enemy.position.x;
        if(facingLeft)
        directionCache1 = 1;
        else
        directionCache1 = 2;
      }
      if(!(stuckTimer <= timeInterval * half) && !(y >= one))
      {
        posXCache2 = enemy.position.x;
        if(facingLeft)
        directionCache2 = 1;
        else
        directionCache2 = 2;
        if(posXCache1 > posXCache2 && directionCache1 == directionCache2)
        movementDifference = posXCache1 - posXCache2;
        else
        if(posXCache2 > posXCache1 && directionCache1 == directionCache2)
        movementDifference = posXCache2 - posXCache1;
        else
        if(posXCache1 == posXCache2 && directionCache1 == directionCache2)
        movementDifference = 0;
		y += 1;
	  }
      if(movementDifference < quarter)
      enemyStuck = true;
      // While stuck, a charge is forced so the extra push in FixedUpdate can free the body. After
      // 4 seconds of accumulated stuck time, a turn is forced and the count starts again.
      if(enemyStuck)
      {
        timeSinceStuck += cachedDeltaTime;
        if(ramEnabled)
        { //make a temporary exception so the enemy has a chance to get "unstuck"
          ramTheHero = true;
          enemyStuck = false;
        }
        else ramTemporarilyEnabled = true;
        if(timeSinceStuck > 0.25f * 16)
        if(facingRight)
        {
          timeSinceStuck = 0;
          facingLeft = true;
          facingRight = false;
          isTurningLeft = true;
          turningTimer = 0;
        }
        else
        {
          timeSinceStuck = 0;
          facingRight = true;
          facingLeft = false;
          isTurningRight = true;
          turningTimer = 0;
        }
      }
      // While the temporary exception is active, charging is kept enabled for 10 seconds (0.125 ×
      // 80), then both flags turn off and the timer resets.
      if(ramTemporarilyEnabled)
      {
        if(tempRamTimer < 0.125f * 80)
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
    // After the hero dies, any extra speed is always eased back to cruising speed.
    if(GM_HeroDied)
	 slowBackDown = true;
  }
 }
}//end void Update()

  //method to disable physics-based movement of npcs declared within this script
  void FixedUpdate()
  {
    // Physics forces apply only after the hero is ready and until the enemy is deactivated.
    if(heroReadyToPlay && !deactivated)
    {
      // During a stomp, the corpse gets heavier every physics step and spins away. The hero is
      // pushed up and in the direction it faced, with force scaled by forceFactor: at 5 that is
      // (±350, 1425), shrinking as Update decays forceFactor.
      if(enemyStompedRight || enemyStompedLeft)
      {
        rbody.gravityScale += gravityChangeRate;
        if(!GM_HeroDied && heroRbody)
        if(forceRight)
        heroRbody.AddForce(new Vector2(forceFactor * horizForceBoost,
        forceFactor * vertForceBoost));
        else
        if(forceLeft)
        heroRbody.AddForce(new Vector2(forceFactor *
        -horizForceBoost, forceFactor * vertForceBoost));
        if(enemyStompedRight)
        rbody.angularVelocity += angularVelChangeRate;
        else
        rbody.angularVelocity -= angularVelChangeRate;
      }
      // A shot corpse also falls faster with each physics step.
      if(enemyShotRight || enemyShotLeft)
      if(enemyDied)
      rbody.gravityScale += gravityChangeRate;
      // During a charge, a small forward and upward push adds to the Translate movement, which
      // also helps a stuck body break free.
      if(ramEnabled && ramTheHero)
      if(facingRight)
      rbody.AddForce(new Vector2(1, 0.5f));
      else
      rbody.AddForce(new Vector2(-1, 0.5f));
    }
  }//end void FixedUpdate()

  /// <summary>
  /// The first time any camera renders the enemy, Update's main block starts running; nothing here
  /// switches it back off.
  /// </summary>
  void OnBecameVisible()
  {
    if(!activated)
    activated = true;
  }//end void OnBecameVisible()

	/// <summary>
	/// Index 0 is the damage amount. Index 1 equal to 1 flags the hit as left, anything else as
	/// right. Hits count only while the sprite is visible. Example: health 25 takes 15 → 10, then
	/// another 15 → -5, which kills it, and Update then plays the shot death.
	/// </summary>
	void ApplyDamage(int[] msgParameters)
	{
	if(spriteRenderer.isVisible)
	{
	    if(msgParameters[1] == 1)
	    enemyShotLeft = true;
	    else enemyShotRight = true;
	    
	    health -= msgParameters[0];
	    if(health <= 0)
	    {
	      enemyDied = true;
	      anim.SetBool("die", true);
	    }
		}
	}

  /// <summary>
  /// The hero touching a trigger counts as a stomp unless the hero is dead or crouching. The
  /// knockback follows the hero's facing, walking stops, and stompedTriggered blocks bump damage
  /// from then on.
  /// </summary>
  void OnTriggerEnter2D(Collider2D otherCollider)
  {
    if(heroReadyToPlay && gameObject.activeSelf && otherCollider.CompareTag("hero") &&
    !heroControls.heroDied && !heroControls.isCrouchingRight && !heroControls.isCrouchingLeft)
    {
      if(hero)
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
      stompedTriggered = true;
      movementEnabled = false;
	  enemyStompedSound.Play();
      // The stomp side is recorded from the enemy's own facing; Update and FixedUpdate use it for
      // drift and spin direction.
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
  }//end void OnTriggerEnter2D()

  /// <summary>
  /// A bump from the hero (not after a stomp) flags a reversal for Update and marks a ramming hit
  /// if charging. Only the first bump, guarded by x3, makes the enemy mad and sends ApplyDamage
  /// with damage 30 to the hero.
  /// </summary>
  void OnCollisionEnter2D(Collision2D coll)
  {
    if(heroReadyToPlay && gameObject.activeSelf && !stompedTriggered && coll.gameObject.CompareTag("hero"))
    {
      if(ramTheHero)
      rammingCollision = true;
      collisionDetected = true;
      if(collisionDetected && x3 < 1)
      { 
		enemyMad = true;
		spriteRenderer.color = madColor1;
		coll.gameObject.SendMessage("ApplyDamage", damage);
		x3++;
      }
    }
  }//end void OnCollisionEnter2D()
}//end public class fireant_controls : MonoBehaviour
