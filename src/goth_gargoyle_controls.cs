/*
 * Drives a suitcase enemy through a repeating cycle of sliding, rattling, popping open and
 * slamming shut, turning at walls, ledges and hero contact, and speeding up to ram the hero when
 * it stops making headway. Start caches components, child objects and sound sources and fills four
 * ten-entry tables of random speeds and durations. Once the hero reports readyToPlay, Update runs
 * the whole cycle each frame and FixedUpdate pushes the body during a ram. ApplyDamage, the
 * collision and trigger callbacks and OnBecameVisible only set flags that Update acts on later.
 * After death the emptied suitcase opens a trigger; a hero entering it sends the suitcase off
 * screen and flags level completion in GameSetup.
 */
using UnityEngine;

[System.Serializable]
public class goth_gargoyle_controls : MonoBehaviour
{
    /// <summary>
    /// Frame time used by every timer and movement step. Start seeds it with 0.02, and Update
    /// replaces it with Time.deltaTime, capped at one second, only once the hero is ready.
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
    /// Copy of GameSetup.GM_HeroDied that is refreshed only every updateInterval (0.2 s), so it can
    /// trail the real flag by that long. While it is true the hero counts as a wall for the side
    /// rays and any ram winds down.
    /// </summary>
    [HideInInspector]
    public bool GM_HeroDied;
    /// <summary>
    /// Set once, on the first shot handled after enemyDied is raised. It keeps the death setup in
    /// Update from repeating and opens the score reward, which rewardCounter limits to one payment.
    /// </summary>
    [HideInInspector]
    public bool destroyedByHero;
    [HideInInspector]
    public int rewardCounter;
    [HideInInspector]
    public int enemyValue;
    [HideInInspector]
    private Collider2D[] colls = new Collider2D[5]; // Change this if ever adding more collider components
    [HideInInspector]
    public PolygonCollider2D suitcaseEmptyColl;
    [HideInInspector]
    public PolygonCollider2D suitcaseClosedColl;
    [HideInInspector]
    public PolygonCollider2D suitcaseOpenColl;
    [HideInInspector]
    public PolygonCollider2D suitcaseRattlingColl;
    [HideInInspector]
    public BoxCollider2D portalTrigger;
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
    public float angularVelChangeRate;
    /// <summary>
    /// Throttle for the periodic check in Update: it counts up to updateInterval, then refreshes
    /// the hero-death flag, runs the fall-out-of-level test and restarts from 0.
    /// </summary>
    [HideInInspector]
    public float fractionalUpdateTimer;
    [HideInInspector]
    public float updateInterval;
    /// <summary>
    /// Suitcase phases use request/active pairs: slideSuitcase with isSlidingSuitcase,
    /// rattleSuitcase with isRattling, popOpenSuitcase with isPoppedOpen, slamSuitcaseShut with
    /// suitcaseSlammedShut. The end of each phase raises the next request, so the cycle runs slide,
    /// pop open, slam shut, rattle, slide. slideSuitcase also stays true for the whole slide, and
    /// clearing it is what ends the slide.
    /// </summary>
    [HideInInspector]
    public bool slideSuitcase;
    [HideInInspector]
    public bool rattleSuitcase;
    [HideInInspector]
    public bool popOpenSuitcase;
    [HideInInspector]
    public bool slamSuitcaseShut;
    [HideInInspector]
    public bool isSlidingSuitcase;
    [HideInInspector]
    public bool isRattling;
    [HideInInspector]
    public bool suitcaseSlammedShut;
    [HideInInspector]
    public bool isPoppedOpen;
    [HideInInspector]
    public bool suitcaseEmpty;
    [HideInInspector]
    public float slideSpeed;
    [HideInInspector]
    public float defaultSlideSpeed;
    [HideInInspector]
    public float maxSlideSpeed;
    [HideInInspector]
    public float speedChangeRate;
    [HideInInspector]
    public float speedAllowance;
    [HideInInspector]
    public float volumeFadeRate;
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
    /// <summary>
    /// True while a ram is under way: Update raises slideSpeed and FixedUpdate pushes the body. The
    /// stuck check raises it; it is cleared when ramTimer passes timeToRam, when the hero dies, or
    /// whenever slowBackDown is set.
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
    [HideInInspector]
    public float stuckTimer;
    [HideInInspector]
    public float timeSinceStuck;
    [HideInInspector]
    public bool enemyStuck;
    /// <summary>
    /// Stuck-check samples. posXCache1 and directionCache1 are taken at the start of each
    /// timeInterval, and posXCache2 and directionCache2 half an interval later. Direction is coded
    /// 1 for left and 2 for right, and only samples with matching codes are compared.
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
    /// <summary>
    /// Distance moved between the two samples. It starts at 10, above the 0.25 stuck threshold, and
    /// keeps its last value whenever a comparison is skipped because the direction changed in
    /// between.
    /// </summary>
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
    /// <summary>
    /// Every turn in Update sets one of these and clears the other. defaultMove points toward
    /// negative x, so facing left translates by defaultMove and facing right by its negation.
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
    public float timeToDie;
    [HideInInspector]
    public bool enemyDied;
    [HideInInspector]
    public bool enemyDying;
    [HideInInspector]
    public Vector3 shortRayOrigin;
    [HideInInspector]
    public float shortRayDistance;
    [HideInInspector]
    public RaycastHit2D shortRayHit;
    [HideInInspector]
    public Collider2D shortRayHitColl; // Short ray hit Collider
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
    public Vector3 medRayTravRightOrigin;
    [HideInInspector]
    public RaycastHit2D medRayTravRightHit;
    [HideInInspector]
    public Vector3 medRayTravLeftOrigin;
    [HideInInspector]
    public float medRayDistance;
    [HideInInspector]
    public RaycastHit2D medRayTravLeftHit;
    [HideInInspector]
    public Collider2D medRayTravLeftHitColl; // Medium ray hit Collider going left
    [HideInInspector]
    public Collider2D medRayTravRightHitColl; // Medium ray hit Collider going right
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
    /// <summary>
    /// Set by OnCollisionEnter2D on hero contact and cleared by the turn logic in Update. While
    /// set, it also shortens the running slide or rattle.
    /// </summary>
    [HideInInspector]
    public bool collisionDetected;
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
    /// <summary>
    /// Raised by ApplyDamage from the hit's direction code. Update uses them to start the hurt
    /// flash and to turn the box, and clears them when the turn runs or the box already faces that
    /// way. After death they persist until the suitcase empties.
    /// </summary>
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
    /// <summary>
    /// activated latches on the first OnBecameVisible and gates all enemy logic in Update.
    /// deactivated marks that the object was switched off after falling below pointOfOblivion.
    /// </summary>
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
    /// <summary>
    /// Hurt flashing steps the sprite colour through hurtColor1, hurtColor2, hurtColor3 and back,
    /// once per frame. currentColor holds the colour set on the previous frame so the next one can
    /// be picked, and defaultColor, read from the sprite in Start, is restored afterwards.
    /// </summary>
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
    public bool uponDeathFallBehindObjs; // Use if enemy should go behind ground/platform objects after dying
    [HideInInspector]
    public Vector3 enemyStartingPos;
    [HideInInspector]
    public float startingYPos;
    [HideInInspector]
    public float pointOfOblivion;
    [HideInInspector]
    public bool sillySkate;
    [HideInInspector]
    public float randomFloat;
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
    [HideInInspector]
    public float randomSlideTime;
    [HideInInspector]
    public float slideTimer;
    [HideInInspector]
    public float timeToBeOpen;
    [HideInInspector]
    public float timeSinceOpen;
    [HideInInspector]
    public float timeToRattle;
    [HideInInspector]
    public float timeSinceRattling;
    [HideInInspector]
    public float rattleDelay;
    [HideInInspector]
    public int numOfRandomSlideSpeeds;
    [HideInInspector]
    public int numOfRandomSlideTimes;
    [HideInInspector]
    public int numOfRandomTimesToBeOpen;
    [HideInInspector]
    public int numOfRandomTimesToRattle;
    [HideInInspector]
    public int randomSlideSpeedsIndex;
    [HideInInspector]
    public int randomSlideTimesIndex;
    [HideInInspector]
    public int randomOpenTimesIndex;
    [HideInInspector]
    public int randomRattleTimesIndex;
    /// <summary>
    /// Four tables of ten values each, filled once in Start and read in turn through their index
    /// fields. Each index wraps from 10 back to 0, so every sequence repeats after ten phases.
    /// </summary>
    private float[] randomSlideSpeeds = new float[10];
    private float[] randomSlideTimes = new float[10];
    private float[] randomOpenTimes = new float[10];
    private float[] randomRattleTimes = new float[10];
    [HideInInspector]
    public bool invincible;
    [HideInInspector]
    public GameObject gargoyleGoesFlying;
    [HideInInspector]
    public GameObject suitcaseTop;
    [HideInInspector]
    public GameObject suitcaseEntranceEffects;
    /// <summary>
    /// Set by OnTriggerEnter2D and consumed on the next Update, which starts the exit sequence once
    /// and clears it.
    /// </summary>
    [HideInInspector]
    public bool heroEnteredSuitcase;
    [HideInInspector]
    public bool fadeOutIlluminatedSound;
    [HideInInspector]
    public float timeSinceEnteringSuitcase;
    [HideInInspector]
    public float timeToSlideOffScreen;
    [HideInInspector]
    public float timeToIncreaseExitSpeed;
    [HideInInspector]
    public float completionWaitTime;
    [HideInInspector]
    public GameObject rightWall;
    [HideInInspector]
    public bool slideOffScreen;
    [HideInInspector]
    public bool isSlidingOffScreen;
    [HideInInspector]
    public bool levelComplete;
    /// <summary>
    /// When set, Start gives the enemy 5 health instead of 40.
    /// </summary>
    public bool easyMode;
    [HideInInspector]
    public bool heroReadyToPlay;
    [HideInInspector]
    public AudioSource suitcaseSlide;
    [HideInInspector]
    public AudioSource suitcaseWallBump;
    [HideInInspector]
    public AudioSource hurt;
    [HideInInspector]
    public AudioSource die;
    [HideInInspector]
    public AudioSource suitcaseRattle;
    [HideInInspector]
    public AudioSource suitcaseSlamShut;
    [HideInInspector]
    public AudioSource symbolIlluminated;
    [HideInInspector]
    public AudioSource boing;
    [HideInInspector]
    public AudioSource fastBoing;
    /// <summary>
    /// Allocates the same fixed-size arrays as the field initializers. Start later replaces colls
    /// with the real child collider list and fills the four ten-slot tables in place.
    /// </summary>
    public goth_gargoyle_controls()
    {
        colls = new Collider2D[5];
        msgParameters = new int[2];
        randomSlideSpeeds = new float[10];
        randomSlideTimes = new float[10];
        randomOpenTimes = new float[10];
        randomRattleTimes = new float[10];
    }
    
    /// <summary>
    /// Caches everything Update needs. Scene objects named _GM, right_wall and each sound name must
    /// exist and be active: GameObject.Find returns null for a missing or inactive object, and the
    /// chained GetComponent call would then throw.
    /// </summary>
    public virtual void Start()
    {
        // Frame time before the first ready frame; Update replaces it with the measured value.
        cachedDeltaTime = 0.02f;// Calculate 50 fps
        spriteRenderer = this.renderer as SpriteRenderer;
        anim = (Animator)this.GetComponent(typeof(Animator));
        // The animator stays off until the hero is ready. Because animate mirrors anim.enabled, no
        // animator parameter is set before then.
        anim.enabled = false;
        // The (bool) cast uses Unity's object test, which is false for a missing or destroyed
        // object. The hero references are cached only when the object is also active in the
        // hierarchy.
        if((bool)GameObject.Find("hero_lucas")) { // Fixes errors caused by hero dying while supportive goodies or enemies are in game
            hero = GameObject.Find("hero_lucas");
            if(hero.activeInHierarchy) {
                heroTransform = (Transform)hero.GetComponent(typeof(Transform));
                heroRbody = (Rigidbody2D)hero.GetComponent(typeof(Rigidbody2D));
                heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
            }
        }
        _GM = GameObject.Find("_GM");
        gameSetupControls = (GameSetup)_GM.GetComponent(typeof(GameSetup));
        GM_TimeSinceLevelLoad = 0;
        colls = this.GetComponentsInChildren<Collider2D>();
        // An as cast yields null when the collider at an index is of another type, so the
        // hierarchy must keep these five colliders in this order.
        suitcaseEmptyColl = colls[0] as PolygonCollider2D; // Suitcase "empty" collider instantiated after gargoyle jumps out
        suitcaseClosedColl = colls[1] as PolygonCollider2D; // Suitcase "closed" collider instantiated when gargoyle fully enters suitcase
        suitcaseOpenColl = colls[2] as PolygonCollider2D; // Suitcase "open" collider instantiated when gargoyle pops out of suitcase
        suitcaseRattlingColl = colls[3] as PolygonCollider2D; // Suitcase "shaking"collider instantiated when gargoyle is rattling door to pop out
        portalTrigger = colls[4] as BoxCollider2D; // Empty suitcase trigger to ride through portal instantiated after gargoyle jumps out
        enemy = (Transform)this.GetComponent(typeof(Transform));
        rbody = (Rigidbody2D)this.GetComponent(typeof(Rigidbody2D));
        defaultGravityScale = rbody.gravityScale;
        gravityChangeRate = 0.6f;
        angularVelChangeRate = 6f;
        fractionalUpdateTimer = 0;
        updateInterval = 0.2f;
        rattleSuitcase = true; // First time being boxed back into the suitcase will always rattle
        rewardCounter = 0;
        enemyValue = 850;
        speedChangeRate = 0.1f;
        speedAllowance = 0.5f;
        volumeFadeRate = 0.5f;
        // Points toward negative x. The slide code moves by this vector when facing left and by
        // its negation when facing right; the exit slide always uses the negation and moves right.
        defaultMove = new Vector3(-1, 0, 0); // Separated from facinRight/Left
        slowMove = new Vector3(-0.25f, 0, 0);
        backwards = new Vector3(0, 0, -10);
        rateOfRotation = 85f; // 95(lines blur) or 85(lines visible, but janky)
        ramEnabled = true; // Testing mode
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
        movementDifference = 10f;
        tempRamTimer = 0;
        randomIncreaseFraction = 0.12f;
        groundDetected = true;
        facingLeft = true; // Opposite of gargoyle sprite in motion
        damage = 30;
        health = 40;
        if(easyMode) {
            health = 5;
        }
        timeSinceDeath = 0;
        timeToDie = 2.5f;
        enemyDied = false;
        shortRayDistance = 0;
        shortRayOriginOffset = 4f;
        originAdjustmentA = 0.8f;
        originAdjustmentB = 1.7f;
        originAdjustmentC = 3.0f;
        rightGroundCheck = new Vector2(2, -1);
        leftGroundCheck = new Vector2(-2, -1);
        rightSideCheck = new Vector3(1, 0, 0);
        leftSideCheck = new Vector3(-1, 0, 0);
        rayTravelingLeftDistance = 0.1f;
        rayTravelingRightDistance = 0.1f;
        medRayDistance = 4f;
        maxTurningTime = 0.25f;
        movementEnabled = true;
        forceFactor = 5f;
        forceChangeRate = 14.5f;
        horizForceBoost = 70f;
        vertForceBoost = 285f;
        originName = gameObject.name;
        movementRate = 2.9f;
        defaultColor = spriteRenderer.color;
        // The Vector4 values convert implicitly to Color as (r, g, b, a).
        hurtColor1 = new Vector4(0.30f, 0.85f, 0.75f, 1); // teal
        hurtColor2 = new Vector4(0.15f, 0.45f, 0.45f, 1); // dark teal
        hurtColor3 = new Vector4(0.50f, 0.15f, 0.15f, 0.5f); // Dark red (with transparent alpha of 0.5)
        hurtTimer = 0;
        timeToHurt = 1.75f;
        enemyStartingPos = enemy.position;
        startingYPos = enemy.position.y;
        pointOfOblivion = startingYPos - 50f;
        heroPosX = 0.1f;
        enemyPosX = 0.2f;
        heroPosY = 0.1f;
        enemyPosY = 0.2f;
        vertDistFromImpactPoint = 0.1f;
        maxDistanceAway = 25f;
        fullRate = 58f;
        tenth = 0.1f;
        quarter = 0.25f;
        half = 0.5f;
        one = 1f;
        // fixedAngle keeps the physics body from rotating, so pushes and bumps only move it.
        rbody.fixedAngle = true;
        enemyScale = enemy.localScale.x;
        numOfRandomSlideSpeeds = 10;
        numOfRandomSlideTimes = 10;
        numOfRandomTimesToBeOpen = 10;
        numOfRandomTimesToRattle = 10;
        // Each value is rounded to two decimals: a draw of 8.3456 becomes Mathf.Round(834.56) =
        // 835, then 8.35. Slide speeds fall in 7 to 9, slide times in 4 to 16 s, open times in 3
        // to 6 s, rattle times in 1 to 4.75 s.
        for(randomSlideSpeedsIndex = 0; randomSlideSpeedsIndex < numOfRandomSlideSpeeds; randomSlideSpeedsIndex++)
            randomSlideSpeeds[randomSlideSpeedsIndex] = (float)Mathf.Round(Random.Range(7, (float)9) * 100) / 100;
        for(randomSlideTimesIndex = 0; randomSlideTimesIndex < numOfRandomSlideTimes; randomSlideTimesIndex++)
            randomSlideTimes[randomSlideTimesIndex] = (float)Mathf.Round(Random.Range(4, (float)16) * 100) / 100;
        for(randomOpenTimesIndex = 0; randomOpenTimesIndex < numOfRandomTimesToBeOpen; randomOpenTimesIndex++)
            randomOpenTimes[randomOpenTimesIndex] = (float)Mathf.Round(Random.Range(3, (float)6) * 100) / 100;
        for(randomRattleTimesIndex = 0; randomRattleTimesIndex < numOfRandomTimesToRattle; randomRattleTimesIndex++)
            randomRattleTimes[randomRattleTimesIndex] = (float)Mathf.Round(Random.Range(1, (float)4.75f) * 100) / 100;
        randomSlideSpeedsIndex = 0;
        randomSlideTimesIndex = 0;
        randomOpenTimesIndex = 0;
        randomRattleTimesIndex = 0;
        // The first phase values come from the last slot (index 9) while the indices restart at 0,
        // so slot 9 is read now and again as the tenth draw.
        slideSpeed = randomSlideSpeeds[numOfRandomSlideSpeeds - 1];
        defaultSlideSpeed = slideSpeed;
        maxSlideSpeed = 14f;
        randomSlideTime = randomSlideTimes[numOfRandomSlideTimes - 1];
        slideTimer = 0;
        timeToBeOpen = randomOpenTimes[numOfRandomTimesToBeOpen - 1];
        timeSinceOpen = 0;
        timeToRattle = randomRattleTimes[numOfRandomTimesToRattle - 1];
        timeSinceRattling = 0;
        rattleDelay = 0.3f;
        // Transform.Find with a plain name searches direct children only, so these three objects
        // must sit directly under this one; a missing child makes the .gameObject read throw.
        gargoyleGoesFlying = this.transform.Find("gg-goes-flying").gameObject;
        suitcaseTop = this.transform.Find("suitcase_top").gameObject;
        suitcaseEntranceEffects = this.transform.Find("suitcase_entrance_effects").gameObject;
        timeSinceEnteringSuitcase = 0;
        timeToSlideOffScreen = 1.6f;
        timeToIncreaseExitSpeed = 2.5f;
        completionWaitTime = 5f;
        // right_wall is switched off during the exit sequence so the suitcase can slide out to the
        // right.
        rightWall = GameObject.Find("right_wall");
        // Each instance finds the same named scene objects, so several suitcases share one source
        // per sound, and a Stop from one silences the others.
        suitcaseSlide = (AudioSource)GameObject.Find("suitcase_slide").GetComponent(typeof(AudioSource));
        suitcaseWallBump = (AudioSource)GameObject.Find("suitcase_wall_bump").GetComponent(typeof(AudioSource));
        hurt = (AudioSource)GameObject.Find("hurt").GetComponent(typeof(AudioSource));
        die = (AudioSource)GameObject.Find("die").GetComponent(typeof(AudioSource));
        suitcaseRattle = (AudioSource)GameObject.Find("suitcase_rattle").GetComponent(typeof(AudioSource));
        suitcaseSlamShut = (AudioSource)GameObject.Find("suitcase_slam_shut").GetComponent(typeof(AudioSource));
        symbolIlluminated = (AudioSource)GameObject.Find("symbol_illuminated").GetComponent(typeof(AudioSource));
        boing = (AudioSource)GameObject.Find("boing").GetComponent(typeof(AudioSource));
        fastBoing = (AudioSource)GameObject.Find("fast_boing").GetComponent(typeof(AudioSource));
    }
    
    public virtual void Update()
    {
        // Check to avoid gargoyles interacting with players when in "que"
        if(!heroReadyToPlay && heroControls.readyToPlay) {
            anim.enabled = true;
            heroReadyToPlay = true;
        }
        if(heroReadyToPlay) {
            cachedDeltaTime = Time.deltaTime;
            // Caps a long frame so timers and movement don't leap: a 1.6 s hitch advances
            // everything by 1.0 s.
            if(cachedDeltaTime > one) {
                cachedDeltaTime = one;
            }
            // Exit slide, which begins once the entry clock passes timeToIncreaseExitSpeed (2.5).
            // The slide sound starts once without looping and fades by volumeFadeRate (0.5) per
            // second. Speed grows by 0.1 per second and the box moves right. After
            // completionWaitTime (5) the level is flagged complete, once.
            if(slideOffScreen && timeSinceEnteringSuitcase > timeToIncreaseExitSpeed) {
                if(!isSlidingOffScreen) {
                    suitcaseSlide.loop = false;
                    suitcaseSlide.Play();
                    isSlidingOffScreen = true;
                }
                if(suitcaseSlide.volume > 0) {
                    suitcaseSlide.volume -= volumeFadeRate * cachedDeltaTime;
                }
                slideSpeed += speedChangeRate * cachedDeltaTime;
                enemy.Translate(-defaultMove * slideSpeed * cachedDeltaTime);
                if(!levelComplete && timeSinceEnteringSuitcase > completionWaitTime) {
                    gameSetupControls.heroCompletedLevel = true; // Used to initiate winningScreen tasks
                    levelComplete = true;
                }
            }
            // The entry clock is 0 until a hero enters, when it is set to tenth (0.1), so this
            // block only runs after entry. Starting at 0.1, it passes timeToSlideOffScreen (1.6)
            // about 1.5 s later, which closes the suitcase.
            if(enemyDied && timeSinceEnteringSuitcase > 0) {
                timeSinceEnteringSuitcase += cachedDeltaTime;
                if(!slideOffScreen && timeSinceEnteringSuitcase > timeToSlideOffScreen) {
                    suitcaseEntranceEffects.SetActive(false);
                    suitcaseTop.SetActive(false);
                    suitcaseSlamShut.Play();
                    if(animate) {
                        anim.SetBool("final_slam_shut", true);
                        anim.SetBool("slam_shut", false);
                        anim.SetBool("rattle_suitcase", false);
                        anim.SetBool("gg_pop_out", false);
                    }
                    // Hides the hero sprite, makes the box heavier and removes the right wall so
                    // the exit slide can leave the screen.
                    heroControls.spriteRenderer.enabled = false;
                    rbody.mass = 10f;
                    rightWall.SetActive(false);
                    slideOffScreen = true;
                }
            }
            // Fades the symbol sound by 0.5 volume per second until it reaches 0, then stops
            // fading.
            if(fadeOutIlluminatedSound) {
                if(symbolIlluminated.volume > 0) {
                    symbolIlluminated.volume -= volumeFadeRate * cachedDeltaTime;
                } else {
                    fadeOutIlluminatedSound = false;
                }
            }
            // Runs once per entry: it freezes the hero, stops the game clock, starts the entry
            // clock at 0.1 and disables the portal trigger so the entry cannot fire again.
            if(heroEnteredSuitcase) {
                if(animate) {
                    anim.SetBool("suitcase_bottom_glowing", true);
                }
                heroControls.freezeMovement = true;
                gameSetupControls.timeClockStopped = true;
                timeSinceEnteringSuitcase = tenth;
                suitcaseEntranceEffects.SetActive(true);
                portalTrigger.enabled = false;
                heroEnteredSuitcase = false;
            }
            // The box can only be damaged while popped open, because ApplyDamage ignores hits
            // while invincible.
            if(isPoppedOpen) {
                invincible = false;
            } else {
                invincible = true;
            }
            if(anim.enabled) {
                animate = true;
            } else {
                animate = false;
            }
		    
            // Activated on becoming visible
            if(activated) {
                // Every 0.2 s, refreshes the cached level time and hero-death flag and checks for
                // a fall below pointOfOblivion. Deactivating the object stops Update entirely, so
                // this happens at most once.
                if(fractionalUpdateTimer < updateInterval) {
                    fractionalUpdateTimer += cachedDeltaTime;
                } else {
                    fractionalUpdateTimer = 0;
                    GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
                    GM_HeroDied = gameSetupControls.GM_HeroDied;

                    // Condition used to conserve energy
                    if(!deactivated && enemy.position.y < pointOfOblivion) {
                        animate = false;
                        this.gameObject.SetActive(false);
                        deactivated = true;
                    }
                }
                // Starts the open phase: only the open collider stays enabled, the boing plays and
                // isPoppedOpen begins the open timer below. The request is consumed, so this runs
                // once per opening.
                if(popOpenSuitcase && !enemyDied) {
                    suitcaseOpenColl.enabled = true;
                    suitcaseClosedColl.enabled = false;
                    suitcaseRattlingColl.enabled = false;
                    boing.Play();
                    if(animate) {
                        anim.SetBool("gg_pop_out", true);
                        anim.SetBool("rattle_suitcase", false);
                        anim.SetBool("slam_shut", false);
                    }
                    isPoppedOpen = true;
                    popOpenSuitcase = false;
                }
                // The slam block below raises this flag, and it is handled here on the next frame.
                // It switches to the rattling collider, requests a rattle and takes the next
                // rattle time from the table, wrapping its index from 10 to 0.
                if(suitcaseSlammedShut && !enemyDied) {
                    suitcaseRattlingColl.enabled = true;
                    suitcaseOpenColl.enabled = false;
                    suitcaseClosedColl.enabled = false;
                    if(animate) {
                        anim.SetBool("slam_shut", false);
                    }
                    rattleSuitcase = true;
                    timeToRattle = randomRattleTimes[randomRattleTimesIndex];
                    randomRattleTimesIndex++;
                    if(randomRattleTimesIndex == numOfRandomTimesToRattle) {
                        randomRattleTimesIndex = 0;
                    }
                    suitcaseSlammedShut = false;
                }
                // Starts the shut phase: closed collider, slam sound and animation, then hands off
                // to the suitcaseSlammedShut step above on the following frame.
                if(slamSuitcaseShut && !enemyDied) {
                    suitcaseClosedColl.enabled = true;
                    suitcaseOpenColl.enabled = false;
                    suitcaseRattlingColl.enabled = false;
                    suitcaseSlamShut.Play();
                    if(animate) {
                        anim.SetBool("slam_shut", true);
                        anim.SetBool("rattle_suitcase", false);
                        anim.SetBool("gg_pop_out", false);
                    }
                    suitcaseSlammedShut = true;
                    slamSuitcaseShut = false;
                }
                // Ground probe from 4 units below centre and 0.8 units ahead, cast diagonally
                // forward and down along (±2, -1). Ground counts only when a collider is hit
                // within the first tenth of the ray's length, since fraction is the share of the
                // distance travelled before the hit.
                shortRayHitColl = null; // Short ray hit Collider
                shortRayOrigin = enemy.position;
                shortRayOrigin.y -= shortRayOriginOffset;
                if(facingRight) {
                    shortRayOrigin.x += originAdjustmentA;
                    shortRayHit = Physics2D.Raycast((Vector2)shortRayOrigin, rightGroundCheck, shortRayDistance);
                } else {
                    shortRayOrigin.x -= originAdjustmentA;
                    shortRayHit = Physics2D.Raycast((Vector2)shortRayOrigin, leftGroundCheck, shortRayDistance);
                }
                if((bool)shortRayHit.collider)
                    shortRayHitColl = shortRayHit.collider;
                if((bool)shortRayHitColl && shortRayHit.fraction < tenth)
                    groundDetected = true;
                else
                    groundDetected = false;
                // Short wall probe, 0.1 units long, starting 1.7 units ahead and 3 units down.
                // After the hero has died the hero counts as a wall too; otherwise hero,
                // projectile and trigger tags are ignored. A hit reverses facing and starts a
                // turn, swapping the slide sound for the bump sound. A box that has just turned to
                // face this way ignores the hit, so it doesn't bounce straight back during the
                // 0.25 s turn.
                collHit = null;
                if(facingRight && !enemyDied) {
                    rayTravelingRightOrigin = enemy.position;
                    rayTravelingRightOrigin.x += originAdjustmentB;
                    rayTravelingRightOrigin.y -= originAdjustmentC;
                    rayTravelingRightHit = Physics2D.Raycast((Vector2)rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);
                    if((bool)rayTravelingRightHit.collider)
                        collHit = rayTravelingRightHit.collider;
                    if((bool)collHit) {
                        if(GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) {
                            if(!isTurningRight) {
                                wallDetectedRight = true;
                                wallDetectedLeft = false;
                                facingLeft = true;
                                facingRight = false;
                                if(isSlidingSuitcase) {
                                    suitcaseSlide.Stop();
                                    suitcaseWallBump.Play();
                                }
                                isTurningLeft = true;
                                turningTimer = 0;
                            }
                        } else if(!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger") && !isTurningRight) {
                            wallDetectedRight = true;
                            wallDetectedLeft = false;
                            facingLeft = true;
                            facingRight = false;
                            if(isSlidingSuitcase) {
                                suitcaseSlide.Stop();
                                suitcaseWallBump.Play();
                            }
                            isTurningLeft = true;
                            turningTimer = 0;
                        }
                    } else {
                        wallDetectedRight = false;
                    }
                } else if(facingLeft && !enemyDied) {
                    rayTravelingLeftOrigin = enemy.position;
                    rayTravelingLeftOrigin.x -= originAdjustmentB;
                    rayTravelingLeftOrigin.y -= originAdjustmentC;
                    rayTravelingLeftHit = Physics2D.Raycast((Vector2)rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance);
                    if((bool)rayTravelingLeftHit.collider)
                        collHit = rayTravelingLeftHit.collider;
                    if((bool)collHit) {
                        if(GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) {
                            if(!isTurningLeft) {
                                wallDetectedLeft = true;
                                wallDetectedRight = false;
                                facingRight = true;
                                facingLeft = false;
                                if(isSlidingSuitcase) {
                                    suitcaseSlide.Stop();
                                    suitcaseWallBump.Play();
                                }
                                isTurningRight = true;
                                turningTimer = 0;
                            }
                        } else if(!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger") && !isTurningLeft) {
                            wallDetectedLeft = true;
                            wallDetectedRight = false;
                            facingRight = true;
                            facingLeft = false;
                            if(isSlidingSuitcase) {
                                suitcaseSlide.Stop();
                                suitcaseWallBump.Play();
                            }
                            isTurningRight = true;
                            turningTimer = 0;
                        }
                    } else {
                        wallDetectedLeft = false;
                    }
                }
                medRayTravRightHitColl = null; // Medium ray hit Collider going right
                medRayTravLeftHitColl = null; // Medium ray hit Collider going left
                if(facingRight) {
                    medRayTravRightOrigin = enemy.position;
                    medRayTravRightOrigin.x += originAdjustmentB;
                    medRayTravRightOrigin.y -= originAdjustmentC;
                    medRayTravRightHit = Physics2D.Raycast((Vector2)medRayTravRightOrigin, rightSideCheck, medRayDistance);
                    if((bool)medRayTravRightHit.collider)
                        medRayTravRightHitColl = medRayTravRightHit.collider;
                } else if(facingLeft) {
                    medRayTravLeftOrigin = enemy.position;
                    medRayTravLeftOrigin.x -= originAdjustmentB;
                    medRayTravLeftOrigin.y -= originAdjustmentC;
                    medRayTravLeftHit = Physics2D.Raycast((Vector2)medRayTravLeftOrigin, leftSideCheck, medRayDistance);
                    if((bool)medRayTravLeftHit.collider)
                        medRayTravLeftHitColl = medRayTravLeftHit.collider;
                }
                // Hero contact cuts the current phase short: a rattle time of 0.01 ends the rattle
                // on the next check, and a slide time of 0.01 ends the slide, which then pops the
                // suitcase open.
                if(collisionDetected) {
                    if(isSlidingSuitcase || isRattling) {
                        if(isRattling)
                            timeToRattle = 0.01f; // Shorten rattle time so suitcase can slide off when box is knocked
                        else if(isSlidingSuitcase)
                            randomSlideTime = 0.01f; // End sliding period and start rattling period
                    }
                }
                // Rattle phase. The effects start once, after rattleDelay (0.3 s) and only while
                // the animator is on. The phase ends when timeSinceRattling passes timeToRattle,
                // whether or not the effects started, so a bump-shortened 0.01 rattle ends almost
                // at once. Ending it restores the closed collider and requests a slide.
                if(rattleSuitcase || isRattling) {
                    if(!enemyDied) {
                        timeSinceRattling += cachedDeltaTime;
                        if(!isRattling && timeSinceRattling > rattleDelay && animate) {
                            suitcaseRattle.Play();
                            suitcaseRattlingColl.enabled = true;
                            suitcaseOpenColl.enabled = false;
                            suitcaseClosedColl.enabled = false;
                            if(animate) {
                                anim.SetBool("rattle_suitcase", true);
                                anim.SetBool("gg_pop_out", false);
                                anim.SetBool("slam_shut", false);
                            }
                            rattleSuitcase = false;
                            isRattling = true;
                        }
                        if(timeSinceRattling > timeToRattle) {
                            suitcaseClosedColl.enabled = true;
                            suitcaseOpenColl.enabled = false;
                            suitcaseRattlingColl.enabled = false;
                            if(animate) {
                                anim.SetBool("rattle_suitcase", false);
                            }
                            timeSinceRattling = 0;
                            suitcaseRattle.Stop();
                            isRattling = false;
                            slideSuitcase = true;
                        }
                    }
                }
                // A hit while open cuts the open time to 0.01 so the lid slams on the next check.
                // Otherwise the lid stays open for the drawn time, 3 to 6 s.
                if(isPoppedOpen) {
                    if(enemyShotRight || enemyShotLeft) { // Forces parent to quickly slam door shut upon hit by hero projectiles
                        timeToBeOpen = 0.01f;
                    }
                    timeSinceOpen += cachedDeltaTime;
                    if(timeSinceOpen > timeToBeOpen) {
                        boing.Stop();
                        slamSuitcaseShut = true;
                        isPoppedOpen = false;
                    }
                }
                // A slide ends when slideSuitcase has been cleared while isSlidingSuitcase is
                // still set. The pop-open request and the next open time are prepared here, and
                // the open timer restarts from 0.
                if(isSlidingSuitcase && !slideSuitcase) {
                    suitcaseSlide.Stop();
                    isSlidingSuitcase = false;
                    slideTimer = 0;
                    popOpenSuitcase = true; // Starts "Pop Open" Routine
                    timeToBeOpen = randomOpenTimes[randomOpenTimesIndex];
                    randomOpenTimesIndex++;
                    if(randomOpenTimesIndex == numOfRandomTimesToBeOpen) {
                        randomOpenTimesIndex = 0;
                    }
                    timeSinceOpen = 0;
                }
                // Ends the slide once the drawn slide time passes, and meanwhile speeds up by 0.1
                // per second; from 8 it would take 60 s to reach the 14 cap.
                if(isSlidingSuitcase) {
                    slideTimer += cachedDeltaTime;
                    if(slideTimer > randomSlideTime) {
                        slideSuitcase = false;
                    }
                    if(slideSpeed < maxSlideSpeed) {
                        slideSpeed += speedChangeRate * cachedDeltaTime;
                    }
                }
                // Starts a slide with the next speed and time from the tables. With an index of 9,
                // slot 9 is read and the index goes to 10, then wraps to 0. defaultSlideSpeed
                // follows the new speed so slowing back down returns to it.
                if(!isSlidingSuitcase && slideSuitcase) {
                    slideSpeed = randomSlideSpeeds[randomSlideSpeedsIndex];
                    defaultSlideSpeed = slideSpeed; // Allows for "catch-up" code to work right in case hero is fast
                    randomSlideSpeedsIndex++;
                    if(randomSlideSpeedsIndex == numOfRandomSlideSpeeds) {
                        randomSlideSpeedsIndex = 0;
                    }
                    randomSlideTime = randomSlideTimes[randomSlideTimesIndex];
                    randomSlideTimesIndex++;
                    if(randomSlideTimesIndex == numOfRandomSlideTimes) {
                        randomSlideTimesIndex = 0;
                    }
                    suitcaseSlide.Play();
                    isSlidingSuitcase = true;
                }
                // Full-speed step on ground and quarter-speed step (slowMove) off it. At
                // slideSpeed 8 and a 0.02 s frame, that is 0.16 units versus 0.04.
                if(movementEnabled == true && slideSuitcase == true && groundDetected == true) {
                    if(facingLeft) {
                        enemy.Translate((defaultMove) * slideSpeed * cachedDeltaTime);
                    } else {
                        enemy.Translate((-defaultMove) * slideSpeed * cachedDeltaTime);
                    }
                }
                if(movementEnabled == true && slideSuitcase == true && groundDetected == false) {
                    if(facingLeft) {
                        enemy.Translate((slowMove) * slideSpeed * cachedDeltaTime);
                    } else {
                        enemy.Translate((-slowMove) * slideSpeed * cachedDeltaTime);
                    }
                }
                // With no ground ahead the box reverses. Each branch sets the turning flag for its
                // new facing, so the second check is false right after the first one fires, and
                // only one reversal happens per frame.
                if(!groundDetected && movementEnabled) {
                    if(facingLeft && !isTurningLeft) {
                        isTurningRight = true;
                        turningTimer = 0;
                        facingRight = true;
                        facingLeft = false;
                    }
                    if(facingRight && !isTurningRight) {
                        isTurningLeft = true;
                        turningTimer = 0;
                        facingLeft = true;
                        facingRight = false;
                    }
                }
                if(isTurningRight || isTurningLeft) {
                    turningTimer += cachedDeltaTime;
                }
                // A turn lasts maxTurningTime (0.25 s), during which repeat reversals are blocked.
                // When it ends, the slide sound that a wall bump stopped is restarted.
                if(isTurningRight || isTurningLeft) {
                    if(turningTimer > maxTurningTime) {
                        isTurningRight = false;
                        isTurningLeft = false;
                        if(isSlidingSuitcase)
                            suitcaseSlide.Play();
                        turningTimer = 0;
                    }
                }
                if(collisionDetected && !isTurningRight && !isTurningLeft) {
                    // The hero-collision turn runs only while x2 is 0, and it sets x2 to 1. A box
                    // above its default speed is also told to slow back down.
                    if(x2 == 0) {
                        if(slideSpeed > defaultSlideSpeed) {
                            slowBackDown = true;
                        }
                        if(facingRight) {
                            facingLeft = true;
                            facingRight = false;
                            isTurningLeft = true;
                            turningTimer = 0;
                        } else if(facingLeft) {
                            facingRight = true;
                            facingLeft = false;
                            isTurningRight = true;
                            turningTimer = 0;
                        }
                        x2 = 1;
                    }
                    collisionDetected = false;
                }
                // The first hit starts the hurt flash and plays the hurt sound unless the enemy is
                // already dead. Later hits are ignored until the flash ends.
                if(!enemyHurt) {
                    if(enemyShotRight || enemyShotLeft) {
                        if(!enemyDied)
                            hurt.Play();
                        enemyHurt = true;
                        spriteRenderer.color = hurtColor1;
                    }
                }
                // Each frame moves to the next colour after the one set on the previous frame, so
                // the three colours cycle at frame rate. After timeToHurt (1.75 s) a hurt flash
                // resets its timer and restores the default colour. Dying alone never takes that
                // branch, so its colour stops changing once the timer passes 1.75.
                if(enemyHurt || enemyDying) { // Flash routine for after enemy hurt, or when enemy dies
                    hurtTimer += cachedDeltaTime;
                    if(hurtTimer < timeToHurt) {
                        if(currentColor == hurtColor1)
                            spriteRenderer.color = hurtColor2;
                        else if(currentColor == hurtColor2)
                            spriteRenderer.color = hurtColor3;
                        else if(currentColor == hurtColor3)
                            spriteRenderer.color = hurtColor1;
                    } else if(enemyHurt) {
                        hurtTimer = 0;
                        spriteRenderer.color = defaultColor;
                        enemyHurt = false;
                    }
                    currentColor = spriteRenderer.color;
                }
                if(enemyShotRight || enemyShotLeft) {
                    // Runs on the frame the killing shot is handled, because ApplyDamage raises
                    // enemyDied and a shot flag together. It draws the box in front, stops
                    // movement, switches to the empty-suitcase collider and plays the dying
                    // animation. destroyedByHero keeps it from running again.
                    if(enemyDied && !destroyedByHero) { // Prevents running when hero is hurt
                        spriteRenderer.sortingOrder = 15;
                        movementEnabled = false; // Prevents enemy movement while exploding
                        enemyDying = true;
                        rbody.mass = 10f;
                        fastBoing.Play();
                        if(animate) {
                            anim.SetBool("gg_dying", true);
                        }
                        suitcaseEmptyColl.enabled = true;
                        suitcaseClosedColl.enabled = false;
                        suitcaseOpenColl.enabled = false;
                        suitcaseRattlingColl.enabled = false;
                        destroyedByHero = true; // Prevent further code execution if this enemy is attacked once dead
                    }
                }
                // A shot from the side the box faces away from turns it toward that side and
                // clears the shot. If a turn is already running the flag stays set and is retried
                // on later frames.
                if(enemyShotRight && facingLeft && !isTurningLeft && !enemyDied) {
                    isTurningRight = true;
                    turningTimer = 0;
                    facingRight = true;
                    facingLeft = false;
                    enemyShotRight = false;
                }
                if(enemyShotLeft && facingRight && !isTurningRight && !enemyDied) {
                    isTurningLeft = true;
                    turningTimer = 0;
                    facingLeft = true;
                    facingRight = false;
                    enemyShotLeft = false;
                }
                if(enemyShotRight && facingRight && !enemyDied)
                    enemyShotRight = false; // Clears shot if facing the same direction as hit
                if(enemyShotLeft && facingLeft && !enemyDied)
                    enemyShotLeft = false; // Clears shot if facing the same direction as hit
                // Ram cycle. A ram lasts up to timeToRam (1.75 s), then slowBackDown brings the
                // speed down by 0.1 per second until it reaches defaultSlideSpeed. Because the
                // slowBackDown branch clears ramTheHero, a new ram only gets going once slowing
                // down has finished.
                if(ramEnabled == true) {
                    if(ramTimer > timeToRam) {
                        ramTheHero = false;
                        slowBackDown = true;
                        ramTimer = 0;
                        x = 0;
                    }
                    if(ramTheHero && !GM_HeroDied) {
                        // One random fraction per ram, between 0.1 and 0.25. x is set to 1 after
                        // the draw and back to 0 when the ram times out or the speed returns to
                        // default.
                        if(x == 0) {
                            randomIncreaseFraction = Random.Range(tenth, quarter); // Adds randomization
                            x = 1;
                        }
				
                        // Periodically speed-up the box, then shut off upon off-screen speed
                        ramTimer += cachedDeltaTime;
                        // Boost rate is fraction × 58 per second: a fraction of 0.2 adds 11.6 per
                        // second, taking a speed of 8 to the 14 cap in about 0.52 s.
                        if(ramTimer < timeToRam) {
                            if(slideSpeed < maxSlideSpeed) {
                                slideSpeed += randomIncreaseFraction * fullRate * cachedDeltaTime;
                            }
                        }
                    }
                    if(ramTheHero && GM_HeroDied) {
                        ramTheHero = false;
                        slowBackDown = true;
                    }
                    if(slowBackDown == true) {
                        if(slideSpeed > defaultSlideSpeed) {
                            slideSpeed -= speedChangeRate * cachedDeltaTime;
                        } else if(slideSpeed <= defaultSlideSpeed) {
                            slideSpeed = defaultSlideSpeed;
                            slowBackDown = false;
                            x = 0;
                        }
                        if(ramTheHero)
                            ramTheHero = false;
                    }
                }
                if(rammingCollision) { // Used to delay "slowdown" of box; Gives box enough speed to bump the player
                    rammingCollisionTimer += cachedDeltaTime;
                }
                // About 2.5 s after death, once any hurt flash has ended, the gargoyle and the
                // suitcase top are shown, the shot flags are cleared and the portal trigger opens.
                // suitcaseEmpty makes this run once and blocks further hero collision handling.
                if(enemyDied) {
                    timeSinceDeath += cachedDeltaTime;
                    if(!suitcaseEmpty && !enemyHurt && timeSinceDeath > timeToDie) {
                        fastBoing.Stop();
                        gargoyleGoesFlying.SetActive(true);
                        suitcaseTop.SetActive(true);
                        enemyDying = false;
                        symbolIlluminated.Play();
                        if(animate) {
                            anim.SetBool("gg_popped_out", true);
                        }
                        enemyShotRight = false;
                        enemyShotLeft = false;
                        portalTrigger.enabled = true;
                        suitcaseEmpty = true;
                    }
                }
                // Pays the kill reward once: the kill count goes up by one and the static score by
                // enemyValue (850).
                if(destroyedByHero && rewardCounter < 1) { // Onetime flag used to fix enemy destroy reward bug
                    gameSetupControls.GM_EnemiesDetroyedCount = gameSetupControls.GM_EnemiesDetroyedCount + 1;
                    GameSetup.GM_HeroScore += enemyValue;
                    rewardCounter++;
                }
                // Stuck check. The first position is sampled at the start of each 1.25 s interval
                // and the second once, 0.625 s later, when y is still 0. With the same facing,
                // moving from x 10.0 to 10.1 gives a difference of 0.1, under quarter, which marks
                // the box stuck and starts a ram when ramming is enabled. The difference keeps its
                // value between samples, so a small one flags the box again on every frame until
                // the next comparison.
                if(movementEnabled) { // Check for enemy being stuck; Should count up enough to cut-off ramming timer
                    if(stuckTimer < timeInterval) {
                        stuckTimer += cachedDeltaTime;
                    } else {
                        stuckTimer = 0;
                        y = 0;
                        posXCache1 = enemy.position.x;
                        if(facingLeft)
                            directionCache1 = 1;
                        else
                            directionCache1 = 2;
                    }
                    if(stuckTimer > timeInterval * half && y < one) {
                        posXCache2 = enemy.position.x;
                        if(facingLeft)
                            directionCache2 = 1;
                        else
                            directionCache2 = 2;
                        if(posXCache1 > posXCache2 && directionCache1 == directionCache2)
                            movementDifference = posXCache1 - posXCache2;
                        else if(posXCache2 > posXCache1 && directionCache1 == directionCache2)
                            movementDifference = posXCache2 - posXCache1;
                        else if(posXCache1 == posXCache2 && directionCache1 == directionCache2)
                            movementDifference = 0;
                        y++;
                    }
                    if(movementDifference < quarter)
                        enemyStuck = true;
                    if(enemyStuck) {
                        timeSinceStuck += cachedDeltaTime;
                        // Temporarily enables ramming so box will hunt down hero
                        if(ramEnabled) {
                            ramTheHero = true; // Enabled ram if enemy is truly "stuck"
                            enemyStuck = false;
                        } else
                            ramTemporarilyEnabled = true; // Ramming disabled, flag will start ramming for a certain period of time
                    }
                    // While set, ramEnabled is held on for 10 s of tempRamTimer, then switched off
                    // and the timer cleared.
                    if(ramTemporarilyEnabled) { // Temporarily enables ramming so box will hunt down hero
                        if(tempRamTimer < 10f) {
                            ramEnabled = true;
                        } else {
                            ramEnabled = false;
                            ramTemporarilyEnabled = false;
                            tempRamTimer = 0;
                        }
                        tempRamTimer += cachedDeltaTime;
                    }
                }
                if(GM_HeroDied)
                    slowBackDown = true;
                // A turn at nearly full speed, above 14 - 0.5 = 13.5, drops the speed straight
                // back to default; 13.8 would reset to, say, 8.2.
                if(isTurningRight || isTurningLeft) {
                    if(slideSpeed > maxSlideSpeed - speedAllowance) {
                        slideSpeed = defaultSlideSpeed;
                    }
                }
            }
	    
            // Enemy AI End
        }
    }
    
    /// <summary>
    /// Physics-rate push while ramming: a constant force of (±1, 0.5), toward the facing side and
    /// slightly upward, on each physics step.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if(heroReadyToPlay && ramEnabled && ramTheHero) {
            if(facingRight) {
                rbody.AddForce(new Vector2(1, 0.5f));
            } else {
                rbody.AddForce(new Vector2(-1, 0.5f));
            }
        }
    }
    
    /// <summary>
    /// activated is never cleared here; once the box is off in the level, the fall check in Update
    /// is what deactivates it.
    /// </summary>
    public virtual void OnBecameVisible()
    {
        // Use "OnBecameVisible()" instead of "OnBecameInvisible()" to ensure object will deactivate when it runs off screen
        if(!activated) {
            activated = true;
        }
    }
    
    /// <summary>
    /// Expects msgParameters[0] to be the damage and msgParameters[1] a direction code, where 1
    /// marks the shot as coming from the left. Hits count only while the suitcase is popped open
    /// and the sprite is visible. With 40 health, three hits of 15 leave 25, 10, then -5, which
    /// raises enemyDied. The parameter hides the field of the same name.
    /// </summary>
    public virtual void ApplyDamage(int[] msgParameters)
    {
        if(!invincible && spriteRenderer.isVisible) {
            if(msgParameters[1] == 1) { // Facing Left
                enemyShotLeft = true;
            } else { // Facing Right
                enemyShotRight = true;
            }
            health = health - msgParameters[0]; // Parent health reduced by hero damage
            if(health <= 0) {
                die.Play();
                enemyDied = true; // Death flag invoked		
            }
        }
    }
    
    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        // Handles hero contact only after play starts, while the object is active and the suitcase
        // still holds the gargoyle. Contact during a ram is recorded separately, and every contact
        // requests a turn through collisionDetected.
        if(heroReadyToPlay && this.gameObject.activeSelf && !suitcaseEmpty && coll.gameObject.CompareTag("hero")) {
            if(ramTheHero) {
                rammingCollision = true; // Ramming collision flag to determine if box should "wind down" its ramming
            }
            collisionDetected = true;

            // x3 is only incremented here, so this object sends ApplyDamage with damage (30) to
            // the hero at most once.
            if(collisionDetected && x3 < 1) { // Freezes damage while collision with player remains active (allows GM to perform shared tasks correctly)
                coll.gameObject.SendMessage("ApplyDamage", damage); // Apply damage to opposite player
                x3++;
            }
        }
    }
    
    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        // After death, a hero touching any trigger on this object starts the exit sequence and
        // fades out the symbol sound. Update consumes both flags.
        if(enemyDied && other.CompareTag("hero")) {
            fadeOutIlluminatedSound = true;
            heroEnteredSuitcase = true;
        }
    }
    
    public virtual void Main()
    {
    }
}
