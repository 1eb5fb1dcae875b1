/*
 * Drives a ground enemy that patrols, turns at walls and ledges, speeds up to ram the hero,
 * flashes when shot and dies when stomped or out of health. Start caches components and sets
 * tuning values; Update does nothing until the hero reports readyToPlay, and the patrol logic
 * waits until OnBecameVisible sets activated. The physics callbacks and ApplyDamage only raise
 * public flags such as enemyStompedRight, enemyShotLeft and collisionDetected. Update and
 * FixedUpdate read those flags each frame and move, turn, score and deactivate the object.
 * FixedUpdate adds the physics side of the death fall and pushes the hero up after a stomp.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class rattler_controls : MonoBehaviour
{
    /// <summary>
    /// Frame time used for all movement, capped at one second in Update so a long stall cannot
    /// throw the enemy far; 0.02 is only used before the first Update.
    /// </summary>
    [HideInInspector()]
    public float cachedDeltaTime;
    
    [HideInInspector()]
    public SpriteRenderer spriteRenderer;
    
    [HideInInspector()]
    public Animator anim;
    
    /// <summary>
    /// Refreshed with Time.timeSinceLevelLoad at most once per updateInterval, together with
    /// GM_HeroDied.
    /// </summary>
    [HideInInspector()]
    public float GM_TimeSinceLevelLoad;
    
    [HideInInspector()]
    public GameObject hero;
    
    [HideInInspector()]
    public Transform heroTransform;
    
    [HideInInspector()]
    public Rigidbody2D heroRbody;
    
    [HideInInspector()]
    public hero_lucas_scr heroControls;
    
    [HideInInspector()]
    public GameObject _GM;
    
    [HideInInspector()]
    public GameSetup gameSetupControls;
    
    [HideInInspector()]
    public bool GM_HeroDied;
    
    [HideInInspector()]
    public bool destroyedByHero;
    
    /// <summary>
    /// Reward guard: the score is added only while this is below 1, so a kill is counted once.
    /// </summary>
    [HideInInspector()]
    public int rewardCounter;
    
    [HideInInspector()]
    public int enemyValue;
    
    /// <summary>
    /// Start replaces this array with the colliders found on the object and its children, and
    /// expects the polygon body collider at index 0 and the box stomp collider at index 1.
    /// </summary>
    [HideInInspector()]
    private Collider2D[] colls = new Collider2D[2];
    
    [HideInInspector()]
    public PolygonCollider2D bodyColl;
    
    [HideInInspector()]
    public BoxCollider2D stompColl;
    
    [HideInInspector()]
    public Transform enemy;
    
    [HideInInspector()]
    public Rigidbody2D rbody;
    
    [HideInInspector()]
    public float defaultMass;
    
    [HideInInspector()]
    public float defaultGravityScale;
    
    [HideInInspector()]
    public float gravityChangeRate;
    
    [HideInInspector()]
    public float gravityUponDeath;
    
    [HideInInspector()]
    public float angularVelChangeRate;
    
    /// <summary>
    /// Accumulates frame time until it reaches updateInterval (0.2 s). That throttles the
    /// off-screen and fall-out checks to about five times a second.
    /// </summary>
    [HideInInspector()]
    public float fractionalUpdateTimer;
    
    [HideInInspector()]
    public float updateInterval;
    
    /// <summary>
    /// Set in the inspector and kept in defaultWalkingSpeed by Start. Ramming raises it toward
    /// maxWalkingSpeed, and slowBackDown lowers it again.
    /// </summary>
    public float walkingSpeed;
    
    [HideInInspector()]
    public float defaultWalkingSpeed;
    
    [HideInInspector()]
    public float maxWalkingSpeed;
    
    [HideInInspector()]
    public float speedChangeRate;
    
    /// <summary>
    /// Unit direction for walking left. Update negates it to walk right and multiplies it by
    /// walkingSpeed and frame time.
    /// </summary>
    [HideInInspector()]
    public Vector3 defaultWalk;
    
    /// <summary>
    /// Quarter-speed direction used while no ground is found ahead, so the enemy creeps at the edge
    /// while it turns.
    /// </summary>
    [HideInInspector()]
    public Vector3 slowWalk;
    
    /// <summary>
    /// Rotation axis used by the shot death spin. With rateOfRotation 40, negating it gives +400
    /// degrees per second about z, and the plain vector gives -400.
    /// </summary>
    [HideInInspector()]
    public Vector3 backwards;
    
    [HideInInspector()]
    public float rateOfRotation;
    
    /// <summary>
    /// The ram speed-up and slow-down block in Update only runs while this is true; Start sets it
    /// to false.
    /// </summary>
    [HideInInspector()]
    public bool ramEnabled;
    
    /// <summary>
    /// Set when the forward medium ray sees the hero within half its length. Cleared when ramTimer
    /// passes timeToRam, when the hero dies, or by slowBackDown.
    /// </summary>
    [HideInInspector()]
    public bool ramTheHero;
    
    /// <summary>
    /// Seconds spent ramming. It resets to 0 once it exceeds timeToRam (1.75 s).
    /// </summary>
    [HideInInspector()]
    public float ramTimer;
    
    [HideInInspector()]
    public float timeToRam;
    
    [HideInInspector()]
    public bool rammingCollision;
    
    [HideInInspector()]
    public float rammingCollisionTimer;
    
    [HideInInspector()]
    public float stuckTimer;
    
    [HideInInspector()]
    public float timeSinceStuck;
    
    [HideInInspector()]
    public bool enemyStuck;
    
    [HideInInspector()]
    public float posXCache1;
    
    [HideInInspector()]
    public float posXCache2;
    
    [HideInInspector()]
    public int directionCache1;
    
    [HideInInspector()]
    public int directionCache2;
    
    [HideInInspector()]
    public float timeInterval;
    
    [HideInInspector()]
    public float movementDifference;
    
    [HideInInspector()]
    public bool ramTemporarilyEnabled;
    
    [HideInInspector()]
    public float tempRamTimer;
    
    /// <summary>
    /// Share of fullRate used to accelerate during one ram. It is drawn between tenth and quarter
    /// when x is 0.
    /// </summary>
    [HideInInspector()]
    public float randomIncreaseFraction;
    
    /// <summary>
    /// While true, walkingSpeed falls by speedChangeRate per second until it is back at
    /// defaultWalkingSpeed. Then the flag clears and x is reset for the next ram.
    /// </summary>
    [HideInInspector()]
    public bool slowBackDown;
    
    [HideInInspector()]
    public bool groundDetected;
    
    /// <summary>
    /// facingRight and facingLeft are kept opposite by every turn in Update; Start begins the enemy
    /// facing left.
    /// </summary>
    [HideInInspector()]
    public bool facingRight;
    
    [HideInInspector()]
    public bool facingLeft;
    
    [HideInInspector()]
    public int damage;
    
    [HideInInspector()]
    public int health;
    
    /// <summary>
    /// Seconds since death. A value of 0 marks the first dead frame, when both colliders are
    /// disabled; past timeToDie (7 s) the object is deactivated.
    /// </summary>
    [HideInInspector()]
    public float timeSinceDeath;
    
    [HideInInspector()]
    public float timeToDie;
    
    [HideInInspector()]
    public bool enemyDied;
    
    [HideInInspector()]
    public Vector3 shortRayOrigin;
    
    [HideInInspector()]
    public float shortRayDistance;
    
    [HideInInspector()]
    public RaycastHit2D shortRayHit;
    
    [HideInInspector()]
    public Collider2D shortRayHitColl;
    
    /// <summary>
    /// Vertical drop from the enemy's position to the origin of the ground-check ray.
    /// </summary>
    public float groundDetectOriginOffset;
    
    [HideInInspector()]
    public float originAdjustmentA;
    
    /// <summary>
    /// Horizontal distance ahead of the enemy where the short wall ray starts.
    /// </summary>
    public float wallDetectXOriginOffset;
    
    [HideInInspector()]
    public float wallDetectYOriginOffset;
    
    /// <summary>
    /// Horizontal distance ahead of the enemy where the medium ray starts; that ray looks for other
    /// enemies and the hero.
    /// </summary>
    public float enemyDetectXOriginOffset;
    
    /// <summary>
    /// Ground ray directions point two units forward for each unit down, so the ray probes the
    /// ground just ahead of the feet.
    /// </summary>
    [HideInInspector()]
    public Vector2 rightGroundCheck;
    
    [HideInInspector()]
    public Vector2 leftGroundCheck;
    
    [HideInInspector()]
    public Vector3 rightSideCheck;
    
    [HideInInspector()]
    public Vector3 leftSideCheck;
    
    [HideInInspector()]
    public Vector3 rayTravelingLeftOrigin;
    
    [HideInInspector()]
    public float rayTravelingLeftDistance;
    
    [HideInInspector()]
    public RaycastHit2D rayTravelingLeftHit;
    
    [HideInInspector()]
    public Vector3 rayTravelingRightOrigin;
    
    [HideInInspector()]
    public float rayTravelingRightDistance;
    
    [HideInInspector()]
    public RaycastHit2D rayTravelingRightHit;
    
    [HideInInspector()]
    public Collider2D collHit;
    
    [HideInInspector()]
    public Vector3 mediumRayTravelingRightOrigin;
    
    [HideInInspector()]
    public RaycastHit2D mediumRayTravelingRightHit;
    
    [HideInInspector()]
    public Vector3 mediumRayTravelingLeftOrigin;
    
    [HideInInspector()]
    public float medRayDistance;
    
    [HideInInspector()]
    public RaycastHit2D mediumRayTravelingLeftHit;
    
    [HideInInspector()]
    public Collider2D medRayTravLeftHitColl;
    
    [HideInInspector()]
    public Collider2D medRayTravRightHitColl;
    
    /// <summary>
    /// True while the medium ray ahead hits a collider tagged enemy; it is only written here.
    /// </summary>
    [HideInInspector()]
    public bool holdFire;
    
    [HideInInspector()]
    public bool wallDetectedRight;
    
    [HideInInspector()]
    public bool wallDetectedLeft;
    
    /// <summary>
    /// isTurningRight and isTurningLeft mark a turn made within the last maxTurningTime. While one
    /// is set, checks that would flip straight back are skipped.
    /// </summary>
    [HideInInspector()]
    public bool isTurningRight;
    
    [HideInInspector()]
    public bool isTurningLeft;
    
    [HideInInspector()]
    public float maxTurningTime;
    
    [HideInInspector()]
    public float turningTimer;
    
    [HideInInspector()]
    public bool movementEnabled;
    
    /// <summary>
    /// Raised by OnCollisionEnter2D when the hero touches the body, and consumed by Update once no
    /// turn is in progress.
    /// </summary>
    [HideInInspector()]
    public bool collisionDetected;
    
    [HideInInspector()]
    public bool stompedTriggered;
    
    /// <summary>
    /// Set by OnTriggerEnter2D according to the enemy's facing at the stomp. They select the push
    /// direction and the spin direction of the death.
    /// </summary>
    [HideInInspector()]
    public bool enemyStompedRight;
    
    [HideInInspector()]
    public bool enemyStompedLeft;
    
    /// <summary>
    /// Strength of the push given to the hero after a stomp. It starts at 5 and drops by
    /// forceChangeRate (14.5) per second, so it reaches zero after about 0.34 s.
    /// </summary>
    [HideInInspector()]
    public float forceFactor;
    
    [HideInInspector()]
    public float forceChangeRate;
    
    [HideInInspector()]
    public bool heroIsFlashing;
    
    [HideInInspector()]
    public bool heroFlashed;
    
    /// <summary>
    /// forceRight and forceLeft copy the hero's facing at the stomp and choose the sign of the
    /// horizontal push in FixedUpdate.
    /// </summary>
    [HideInInspector()]
    public bool forceRight;
    
    [HideInInspector()]
    public bool forceLeft;
    
    /// <summary>
    /// Per-unit force for the push. At forceFactor 5 the hero gets (375, 1300) each physics step,
    /// or the same with a negative x.
    /// </summary>
    [HideInInspector()]
    public float horizForceBoost;
    
    [HideInInspector()]
    public float vertForceBoost;
    
    [HideInInspector()]
    public Vector3 positionOfDeath;
    
    /// <summary>
    /// Set by ApplyDamage from the side of the hit. They start the hurt flash, make a living enemy
    /// turn toward the shot, and drive the death spin and slide once it has died.
    /// </summary>
    [HideInInspector()]
    public bool enemyShotRight;
    
    [HideInInspector()]
    public bool enemyShotLeft;
    
    [HideInInspector()]
    public string originName;
    
    /// <summary>
    /// Units per second the stomped enemy slides away from the side it was facing.
    /// </summary>
    [HideInInspector()]
    public float movementRate;
    
    /// <summary>
    /// Latch: 0 means a new random acceleration is drawn on the next ram frame, 1 means one has
    /// been drawn.
    /// </summary>
    [HideInInspector()]
    public int x;
    
    /// <summary>
    /// Latch for the collision turnaround. After the first turnaround it is set to 1, and later
    /// hero collisions only clear collisionDetected.
    /// </summary>
    [HideInInspector()]
    public int x2;
    
    /// <summary>
    /// Counts damage messages sent to the hero. Only the first collision sends one.
    /// </summary>
    [HideInInspector()]
    public int x3;
    
    [HideInInspector()]
    public int y;
    
    [HideInInspector()]
    public bool animate;
    
    [HideInInspector()]
    public bool activated;
    
    [HideInInspector()]
    public bool deactivated;
    
    /// <summary>
    /// While true, the sprite cycles through the three hurt colours every frame for timeToHurt
    /// seconds.
    /// </summary>
    [HideInInspector()]
    public bool enemyHurt;
    
    [HideInInspector()]
    public float hurtTimer;
    
    [HideInInspector()]
    public float timeToHurt;
    
    /// <summary>
    /// Sprite colour captured in Start and restored when the hurt flash ends.
    /// </summary>
    [HideInInspector()]
    public Color defaultColor;
    
    [HideInInspector()]
    public Color hurtColor1;
    
    [HideInInspector()]
    public Color hurtColor2;
    
    [HideInInspector()]
    public Color hurtColor3;
    
    /// <summary>
    /// Colour from the previous frame's flash step. The next colour in the cycle is picked from it.
    /// </summary>
    [HideInInspector()]
    public Color currentColor;
    
    [HideInInspector()]
    private int[] msgParameters = new int[2];
    
    /// <summary>
    /// Chooses the sorting order on death: -7 draws the body behind other sprites, 18 draws it in
    /// front.
    /// </summary>
    public bool uponDeathFallBehindObjs;
    
    [HideInInspector()]
    public Vector3 enemyStartingPos;
    
    [HideInInspector()]
    public float startingYPos;
    
    /// <summary>
    /// Y limit 25 units below the starting height. Falling under it deactivates the enemy.
    /// </summary>
    [HideInInspector()]
    public float pointOfOblivion;
    
    [HideInInspector()]
    public float heroPosX;
    
    [HideInInspector()]
    public float enemyPosX;
    
    [HideInInspector()]
    public float heroPosY;
    
    [HideInInspector()]
    public float enemyPosY;
    
    [HideInInspector()]
    public float vertDistFromImpactPoint;
    
    /// <summary>
    /// When true, the enemy is not deactivated for being left far behind the hero.
    /// </summary>
    public bool stayActiveOffscreen;
    
    /// <summary>
    /// Example: with the enemy at x=10, a hero at x=36 is past 10+25, so the enemy deactivates at
    /// the next throttled check.
    /// </summary>
    [HideInInspector()]
    public float maxDistanceAway;
    
    /// <summary>
    /// Acceleration scale for ramming. With a fraction of 0.2, walkingSpeed grows by 11.6 units per
    /// second each second.
    /// </summary>
    [HideInInspector()]
    public float fullRate;
    
    /// <summary>
    /// Named constants used for ray fractions, random ranges and the frame-time cap.
    /// </summary>
    [HideInInspector()]
    public float tenth;
    
    [HideInInspector()]
    public float quarter;
    
    [HideInInspector()]
    public float half;
    
    [HideInInspector()]
    public float one;
    
    [HideInInspector()]
    public float enemyScale;
    
    /// <summary>
    /// Latched from the hero's readyToPlay. Update, FixedUpdate and both collision callbacks do
    /// nothing until it is true.
    /// </summary>
    [HideInInspector()]
    public bool heroReadyToPlay;
    
    [HideInInspector()]
    public AudioSource enemyStompedSound;
    
    public virtual void Start()
    {
        // Fallback frame time until Update starts reading Time.deltaTime.
        cachedDeltaTime = 0.02f;
        spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
        anim = ((Animator)GetComponent(typeof(Animator)));
        // Animation stays off until the hero is ready; Update turns it on then.
        anim.enabled = false;
        // Hero components are cached only if an object with this name exists and is active. Update
        // relies on heroControls being set here.
        if (GameObject.Find("hero_lucas"))
        {
            hero = GameObject.Find("hero_lucas");
            if (hero.activeInHierarchy)
            {
                heroTransform = ((Transform)hero.GetComponent(typeof(Transform)));
                heroRbody = ((Rigidbody2D)hero.GetComponent(typeof(Rigidbody2D)));
                heroControls = ((hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr)));
            }
        }
        _GM = GameObject.Find("_GM");
        gameSetupControls = ((GameSetup)_GM.GetComponent(typeof(GameSetup)));
        GM_TimeSinceLevelLoad = 0;
        // Relies on the order of the collider list: body polygon first, stomp box second.
        colls = GetComponentsInChildren<Collider2D>();
        bodyColl = colls[0] as PolygonCollider2D;
        stompColl = colls[1] as BoxCollider2D;
        enemy = ((Transform)GetComponent(typeof(Transform)));
        rbody = ((Rigidbody2D)GetComponent(typeof(Rigidbody2D)));
        defaultGravityScale = rbody.gravityScale;
        gravityChangeRate = 0.6f;
        gravityUponDeath = 30f;
        angularVelChangeRate = 6f;
        fractionalUpdateTimer = 0;
        updateInterval = 0.2f;
        rewardCounter = 0;
        enemyValue = 120;
        // The inspector speed becomes the base, and ramming can raise it to twice that.
        defaultWalkingSpeed = walkingSpeed;
        maxWalkingSpeed = walkingSpeed * 2f;
        speedChangeRate = 2f;
        defaultWalk = new Vector3(-1, 0, 0);
        slowWalk = new Vector3((float)-0.25f, 0, 0);
        backwards = new Vector3(0, 0, -10);
        rateOfRotation = 40f;
        ramEnabled = false;
        ramTimer = 0;
        // A ram lasts 1.75 seconds before the enemy slows back down.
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
        // Starting acceleration share; each ram replaces it with a random value.
        randomIncreaseFraction = 0.12f;
        groundDetected = true;
        facingLeft = true;
        damage = 30;
        health = 20;
        timeSinceDeath = 0;
        timeToDie = 7f;
        enemyDied = false;
        shortRayDistance = 0;
        originAdjustmentA = 0.8f;
        wallDetectYOriginOffset = 0.7f;
        rightGroundCheck = new Vector2(2, -1);
        leftGroundCheck = new Vector2(-2, -1);
        rightSideCheck = new Vector3(1, 0, 0);
        leftSideCheck = new Vector3(-1, 0, 0);
        // Wall rays are short, 0.1 units, so only a collider right ahead makes the enemy turn.
        rayTravelingLeftDistance = 0.1f;
        rayTravelingRightDistance = 0.1f;
        // Medium rays reach 4 units, so a hit fraction below half means the hero is within 2
        // units.
        medRayDistance = 4f;
        maxTurningTime = 0.25f;
        movementEnabled = true;
        // Stomp push tuning: starting strength, decay per second, and horizontal and vertical
        // force per unit.
        forceFactor = 5f;
        forceChangeRate = 14.5f;
        horizForceBoost = 75f;
        vertForceBoost = 260f;
        originName = (gameObject.name).ToString();
        movementRate = 2.9f;
        defaultColor = spriteRenderer.color;
        // Hurt flash colours, assigned as Vector4 values and converted to Color.
        hurtColor1 = new Vector4(0.8f, 0.7f, 0.55f, 0.8f);
        hurtColor2 = new Vector4(0.5f, 0.5f, 0.55f, 0.9f);
        hurtColor3 = new Vector4(0.55f, 0.7f, 0.4f, 0.1f);
        hurtTimer = 0;
        timeToHurt = 1.2f;
        enemyStartingPos = enemy.position;
        startingYPos = enemy.position.y;
        // Fall-out limit, measured from the height at spawn.
        pointOfOblivion = (startingYPos - 25f);
        // Distinct placeholder positions, all overwritten at the first throttled distance check.
        heroPosX = 0.1f;
        enemyPosX = 0.2f;
        heroPosY = 0.1f;
        enemyPosY = 0.2f;
        maxDistanceAway = 25f;
        fullRate = 58f;
        tenth = 0.1f;
        quarter = 0.25f;
        half = 0.5f;
        one = 1f;
        // Rotation stays frozen while the enemy walks; a stomp unfreezes it so FixedUpdate can
        // spin the body.
        rbody.fixedAngle = true;
        enemyScale = enemy.localScale.x;
        // The stomp sound comes from a separate scene object found by name.
        enemyStompedSound = ((AudioSource)GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource)));
    }
    
    public virtual void Update()
    {
        // One-time switch: the first frame the hero is ready, animation starts and the latch is
        // set.
        if (!heroReadyToPlay && heroControls.readyToPlay)
        {
            anim.enabled = true;
            heroReadyToPlay = true;
        }
        if (heroReadyToPlay)
        {
            cachedDeltaTime = Time.deltaTime;
            // Caps frame time at one second, so a one-second hitch moves the enemy at most one
            // second's worth.
            if (cachedDeltaTime > one)
            {
                cachedDeltaTime = one;
            }
            // A negative x scale mirrors the sprite to face right; a dead enemy keeps the scale it
            // had.
            if (!enemyDied && facingRight)
            {
                Vector3 flippedScale = enemy.localScale;
                flippedScale.x = -enemyScale;
                enemy.localScale = flippedScale;
            }
            else
            {
                if (!enemyDied)
                {
                    Vector3 normalScale = enemy.localScale;
                    normalScale.x = enemyScale;
                    enemy.localScale = normalScale;
                }
            }
            // animate mirrors anim.enabled each frame and is cleared on deactivation. It guards
            // the die animation call.
            if (anim.enabled)
            {
                animate = true;
            }
            else
            {
                animate = false;
            }
            // The patrol runs only after the sprite has first been seen by a camera.
            if (activated)
            {
                if (fractionalUpdateTimer >= updateInterval)
                {
                    fractionalUpdateTimer = 0;
                    GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
                    GM_HeroDied = gameSetupControls.GM_HeroDied;
                    // Distance culling is skipped while stomped or while the hero flashes, so the
                    // stomp push and flash can finish.
                    if ((!deactivated) && (!stayActiveOffscreen) && (!enemyStompedRight) && (!enemyStompedLeft) && (!heroFlashed))
                    {
                        if (hero)
                        {
                            heroPosX = heroTransform.position.x;
                            enemyPosX = enemy.position.x;
                            if (heroPosX > (enemyPosX + maxDistanceAway))
                            {
                                animate = false;
                                gameObject.SetActive(false);
                                deactivated = true;
                            }
                        }
                    }
                    // Fall-out check: dropping below pointOfOblivion turns the object off.
                    if (!deactivated)
                    {
                        if (enemy.position.y < pointOfOblivion)
                        {
                            animate = false;
                            gameObject.SetActive(false);
                            deactivated = true;
                        }
                    }
                }
                else
                {
                    fractionalUpdateTimer += cachedDeltaTime;
                }
                // Ground probe from the front foot. Ground counts as found only if a collider is
                // hit within the first tenth of the ray.
                shortRayHitColl = default(Collider2D);
                shortRayOrigin = enemy.position;
                shortRayOrigin.y = shortRayOrigin.y - groundDetectOriginOffset;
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
                {
                    shortRayHitColl = shortRayHit.collider;
                }
                if (shortRayHitColl && (shortRayHit.fraction < tenth))
                {
                    groundDetected = true;
                }
                else
                {
                    groundDetected = false;
                }
                // Short wall ray in the facing direction. It only runs for a living enemy.
                collHit = default(Collider2D);
                if (facingRight && (!enemyDied))
                {
                    rayTravelingRightOrigin = enemy.position;
                    rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + wallDetectXOriginOffset;
                    rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - wallDetectYOriginOffset;
                    rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);
                    if (rayTravelingRightHit.collider)
                    {
                        collHit = rayTravelingRightHit.collider;
                    }
                    if (collHit)
                    {
                        // After the hero has died, the hero counts as a wall too; projectiles
                        // never do. The isTurningRight check stops a fresh right turn from being
                        // undone at once.
                        if (GM_HeroDied && (!collHit.CompareTag("projectile")))
                        {
                            if (! isTurningRight)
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
                        {
                            if (! collHit.CompareTag("hero") && (! collHit.CompareTag("projectile")))
                            {
                                if (! isTurningRight)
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
                    }
                    else
                    {
                        wallDetectedRight = false;
                    }
                }
                else
                {
                    if (facingLeft && (!enemyDied))
                    {
                        rayTravelingLeftOrigin = enemy.position;
                        rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - wallDetectXOriginOffset;
                        rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - wallDetectYOriginOffset;
                        rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance);
                        if (rayTravelingLeftHit.collider)
                        {
                            collHit = rayTravelingLeftHit.collider;
                        }
                        if (collHit)
                        {
                            // Mirror of the right-facing case: turns right unless a left turn is
                            // still within maxTurningTime.
                            if (GM_HeroDied && (!collHit.CompareTag("projectile")))
                            {
                                if (! isTurningLeft)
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
                            {
                                if (! collHit.CompareTag("hero") && (! collHit.CompareTag("projectile")))
                                {
                                    if (! isTurningLeft)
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
                        }
                        else
                        {
                            wallDetectedLeft = false;
                        }
                    }
                }
                // Medium ray ahead. It sets holdFire for enemies and starts a ram when the hero is
                // within half its length, the enemy is not turning away, and the hero is alive.
                medRayTravRightHitColl = default(Collider2D);
                medRayTravLeftHitColl = default(Collider2D);
                if (facingRight)
                {
                    mediumRayTravelingRightOrigin = enemy.position;
                    mediumRayTravelingRightOrigin.x = mediumRayTravelingRightOrigin.x + enemyDetectXOriginOffset;
                    mediumRayTravelingRightHit = Physics2D.Raycast(mediumRayTravelingRightOrigin, rightSideCheck, medRayDistance);
                    if (mediumRayTravelingRightHit.collider)
                    {
                        medRayTravRightHitColl = mediumRayTravelingRightHit.collider;
                    }
                    if (medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("enemy"))
                    {
                        holdFire = true;
                    }
                    else
                    {
                        holdFire = false;
                    }
                    if ((!ramTheHero) && medRayTravRightHitColl && (!(mediumRayTravelingRightHit.fraction >= half)) && medRayTravRightHitColl.CompareTag("hero") && (!isTurningLeft) && (!GM_HeroDied))
                    {
                        ramTheHero = true;
                    }
                }
                else
                {
                    if (facingLeft)
                    {
                        mediumRayTravelingLeftOrigin = enemy.position;
                        mediumRayTravelingLeftOrigin.x = mediumRayTravelingLeftOrigin.x - enemyDetectXOriginOffset;
                        mediumRayTravelingLeftHit = Physics2D.Raycast(mediumRayTravelingLeftOrigin, leftSideCheck, medRayDistance);
                        if (mediumRayTravelingLeftHit.collider)
                        {
                            medRayTravLeftHitColl = mediumRayTravelingLeftHit.collider;
                        }
                        if (medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("enemy"))
                        {
                            holdFire = true;
                        }
                        else
                        {
                            holdFire = false;
                        }
                        if ((!ramTheHero) && medRayTravLeftHitColl && (!(mediumRayTravelingLeftHit.fraction >= half)) && medRayTravLeftHitColl.CompareTag("hero") && (!isTurningRight) && (!GM_HeroDied))
                        {
                            ramTheHero = true;
                        }
                    }
                }
                // Walks at full speed on ground and at a quarter of that over a gap, in the facing
                // direction.
                if (movementEnabled && groundDetected)
                {
                    if (facingLeft)
                    {
                        enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime, Space.World);
                    }
                    else
                    {
                        enemy.Translate(-defaultWalk * walkingSpeed * cachedDeltaTime, Space.World);
                    }
                }
                if (movementEnabled && (! groundDetected))
                {
                    if (facingLeft)
                    {
                        enemy.Translate(slowWalk * walkingSpeed * cachedDeltaTime, Space.World);
                    }
                    else
                    {
                        enemy.Translate(-slowWalk * walkingSpeed * cachedDeltaTime, Space.World);
                    }
                }
                // No ground ahead means the enemy turns around. The first branch sets
                // isTurningRight, and the second branch requires it to be false, so the enemy
                // flips only once per frame.
                if ((! groundDetected) && movementEnabled)
                {
                    if (facingLeft && (! isTurningLeft))
                    {
                        isTurningRight = true;
                        turningTimer = 0;
                        facingRight = true;
                        facingLeft = false;
                    }
                    if (facingRight && (! isTurningRight))
                    {
                        isTurningLeft = true;
                        turningTimer = 0;
                        facingLeft = true;
                        facingRight = false;
                    }
                }
                // Turn flags expire after maxTurningTime (0.25 s); until then they block the
                // opposite checks.
                if (isTurningRight || isTurningLeft)
                {
                    turningTimer += cachedDeltaTime;
                }
                if ((isTurningRight || isTurningLeft) && (turningTimer > maxTurningTime))
                {
                    isTurningRight = false;
                    isTurningLeft = false;
                    turningTimer = 0;
                }
                // A hero collision reverses direction once, while no turn is in progress. If the
                // enemy was faster than its base speed it also starts slowing down.
                if (collisionDetected && ! isTurningRight && ! isTurningLeft)
                {
                    if (x2 == 0)
                    {
                        if (walkingSpeed > defaultWalkingSpeed)
                        {
                            slowBackDown = true;
                        }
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
                // A shot starts the hurt flash, with hurtColor1 set at once.
                if (! enemyHurt && ! enemyDied)
                {
                    if (enemyShotRight || enemyShotLeft)
                    {
                        enemyHurt = true;
                        spriteRenderer.color = hurtColor1;
                    }
                }
                // Each frame moves the flash one step: 1 to 2, 2 to 3, 3 to 1. On the first frame
                // currentColor still holds the old value and matches none of them, so the colour
                // stays hurtColor1 for that frame. After timeToHurt (1.2 s) the default colour
                // returns.
                if (enemyHurt)
                {
                    hurtTimer += cachedDeltaTime;
                    if (hurtTimer < timeToHurt)
                    {
                        if (currentColor == hurtColor1)
                        {
                            spriteRenderer.color = hurtColor2;
                        }
                        else
                        {
                            if (currentColor == hurtColor2)
                            {
                                spriteRenderer.color = hurtColor3;
                            }
                            else
                            {
                                if (currentColor == hurtColor3)
                                {
                                    spriteRenderer.color = hurtColor1;
                                }
                            }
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
                // Shot death: on the first dead frame the enemy stops walking, gets heavy gravity,
                // changes draw order and plays die. Afterwards the body keeps spinning and sliding
                // away from the side of the hit.
                if (enemyShotRight || enemyShotLeft)
                {
                    if (enemyDied)
                    {
                        if (movementEnabled)
                        {
                            rbody.gravityScale = gravityUponDeath;
                            if (uponDeathFallBehindObjs)
                            {
                                spriteRenderer.sortingOrder = -7;
                            }
                            else
                            {
                                spriteRenderer.sortingOrder = 18;
                            }
                            if (animate)
                            {
                                anim.SetBool("die", true);
                            }
                            movementEnabled = false;
                        }
                        if (enemyShotRight)
                        {
                            if (facingRight)
                            {
                                enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime);
                                enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime, Space.World);
                            }
                            else
                            {
                                enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime);
                                enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime, Space.World);
                            }
                        }
                        else
                        {
                            if (facingRight)
                            {
                                enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime);
                                enemy.Translate((defaultWalk * walkingSpeed * cachedDeltaTime) * -1, Space.World);
                            }
                            else
                            {
                                enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime);
                                enemy.Translate((defaultWalk * walkingSpeed * cachedDeltaTime) * -1, Space.World);
                            }
                        }
                        // Disabling the body collider and marking the kill happen once, and that
                        // mark triggers the reward below.
                        if (! destroyedByHero)
                        {
                            bodyColl.enabled = false;
                            destroyedByHero = true;
                        }
                    }
                }
                // A shot from behind turns a living enemy to face it. A shot from the front only
                // clears the flag. A dead enemy keeps the flag so the death motion continues.
                if (enemyShotRight && facingLeft && ! isTurningLeft && ! enemyDied)
                {
                    isTurningRight = true;
                    turningTimer = 0;
                    facingRight = true;
                    facingLeft = false;
                    enemyShotRight = false;
                }
                if (enemyShotLeft && facingRight && ! isTurningRight && ! enemyDied)
                {
                    isTurningLeft = true;
                    turningTimer = 0;
                    facingLeft = true;
                    facingRight = false;
                    enemyShotLeft = false;
                }
                if (enemyShotRight && facingRight && ! enemyDied)
                {
                    enemyShotRight = false;
                }
                if (enemyShotLeft && facingLeft && ! enemyDied)
                {
                    enemyShotLeft = false;
                }
                // Stomp death: the hero flash starts once and the push strength decays. The enemy
                // is marked dead, falls with heavy gravity and unfrozen rotation, and slides away
                // from the side it was facing.
                if (enemyStompedRight || enemyStompedLeft)
                {
                    if (! GM_HeroDied)
                    {
                        if (forceFactor > 0)
                        {
                            if (! heroFlashed)
                            {
                                heroControls.flashColors = true;
                                heroFlashed = true;
                                heroIsFlashing = true;
                            }
                            forceFactor -= forceChangeRate * cachedDeltaTime;
                        }
                    }
                    enemyDied = true;
                    if (uponDeathFallBehindObjs)
                    {
                        spriteRenderer.sortingOrder = -7;
                    }
                    else
                    {
                        spriteRenderer.sortingOrder = 18;
                    }
                    if (! destroyedByHero)
                    {
                        bodyColl.enabled = false;
                        rbody.fixedAngle = false;
                        if (animate)
                        {
                            anim.SetBool("die", true);
                        }
                        rbody.gravityScale = gravityUponDeath;
                        destroyedByHero = true;
                    }
                    if (enemyStompedRight)
                    {
                        Vector3 stompedPosition = enemy.position;
                        stompedPosition.x = enemy.position.x - movementRate * cachedDeltaTime;
                        enemy.position = stompedPosition;
                    }
                    else
                    {
                        Vector3 stompedPosition = enemy.position;
                        stompedPosition.x = enemy.position.x + movementRate * cachedDeltaTime;
                        enemy.position = stompedPosition;
                    }
                }
                // Ram cycle: past timeToRam the ram ends and slowing starts. During the ram, speed
                // climbs by the random share of fullRate each second while below maxWalkingSpeed.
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
                    if (ramTheHero && (! GM_HeroDied))
                    {
                        if (x == 0)
                        {
                            randomIncreaseFraction = UnityEngine.Random.Range(tenth, quarter);
                            x = 1;
                        }
                        ramTimer += cachedDeltaTime;
                        if (ramTimer < timeToRam)
                        {
                            if (walkingSpeed < maxWalkingSpeed)
                            {
                                walkingSpeed += randomIncreaseFraction * fullRate * cachedDeltaTime;
                            }
                        }
                    }
                    // The hero's death cancels a ram and starts the slow-down.
                    if (ramTheHero && GM_HeroDied)
                    {
                        ramTheHero = false;
                        slowBackDown = true;
                        timeSinceStuck = 0;
                    }
                    // The slow-down ends once speed is back at the base. It also cancels any ram
                    // begun meanwhile, so the two never run together.
                    if (slowBackDown)
                    {
                        if (walkingSpeed > defaultWalkingSpeed)
                        {
                            walkingSpeed -= speedChangeRate * cachedDeltaTime;
                        }
                        else
                        {
                            if (walkingSpeed <= defaultWalkingSpeed)
                            {
                                walkingSpeed = defaultWalkingSpeed;
                                slowBackDown = false;
                                x = 0;
                            }
                        }
                        if (ramTheHero)
                        {
                            ramTheHero = false;
                            timeSinceStuck = 0;
                        }
                    }
                }
                if (rammingCollision)
                {
                    rammingCollisionTimer += cachedDeltaTime;
                }
                // The enemy is removed 7 seconds after death. For a stomp the hero's flash stops
                // once the push has nearly decayed, or after 0.75 s if the hero is on the ground.
                if (enemyDied)
                {
                    if (timeSinceDeath == 0)
                    {
                        bodyColl.enabled = false;
                        stompColl.enabled = false;
                    }
                    timeSinceDeath += cachedDeltaTime;
                    if (timeSinceDeath > timeToDie)
                    {
                        animate = false;
                        gameObject.SetActive(false);
                        deactivated = true;
                    }
                    if (enemyStompedRight || enemyStompedLeft)
                    {
                        if (forceFactor < quarter || (timeSinceDeath > 0.75f && hero && heroControls.grounded))
                        {
                            if (hero)
                            {
                                if (heroIsFlashing)
                                {
                                    heroControls.stopFlashingColors = true;
                                    heroIsFlashing = false;
                                }
                            }
                            if (! deactivated && (timeSinceDeath > timeToDie))
                            {
                                animate = false;
                                gameObject.SetActive(false);
                                deactivated = true;
                            }
                        }
                    }
                }
                // The kill is counted once: it adds to the enemies-destroyed count and adds
                // enemyValue (120) to the shared static score.
                if (destroyedByHero && (rewardCounter < 1))
                {
                    gameSetupControls.GM_EnemiesDetroyedCount = gameSetupControls.GM_EnemiesDetroyedCount + 1;
                    GameSetup.GM_HeroScore += enemyValue;
                    rewardCounter++;
                }
                // While the hero is dead the slow-down stays requested, which cancels any ram.
                if (GM_HeroDied)
                {
                    slowBackDown = true;
                }
            }
        }
    }
    
    /// <summary>
    /// Adds the physics side of death. Gravity scale grows by 0.6 every step. After a stomp the
    /// hero is pushed while forceFactor is above zero, and the body spins by 6 more degrees per
    /// second each step, its sign set by the stomp side.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (heroReadyToPlay && ! deactivated)
        {
            if (enemyStompedRight || enemyStompedLeft)
            {
                rbody.gravityScale = rbody.gravityScale + gravityChangeRate;
                if (! GM_HeroDied && heroRbody && forceFactor > 0)
                {
                    if (forceRight)
                    {
                        heroRbody.AddForce(new Vector2(forceFactor * horizForceBoost, forceFactor * vertForceBoost));
                    }
                    else
                    {
                        if (forceLeft)
                        {
                            heroRbody.AddForce(new Vector2(-forceFactor * horizForceBoost, forceFactor * vertForceBoost));
                        }
                    }
                }
                if (enemyStompedRight)
                {
                    rbody.angularVelocity = rbody.angularVelocity + angularVelChangeRate;
                }
                else
                {
                    rbody.angularVelocity = rbody.angularVelocity - angularVelChangeRate;
                }
            }
            if (enemyShotRight || enemyShotLeft)
            {
                if (enemyDied)
                {
                    rbody.gravityScale = rbody.gravityScale + gravityChangeRate;
                }
            }
        }
    }
    
    /// <summary>
    /// Latches activation the first time the renderer becomes visible; it is not cleared when the
    /// renderer leaves view.
    /// </summary>
    public virtual void OnBecameVisible()
    {
        if (! activated)
        {
            activated = true;
        }
    }
    
    /// <summary>
    /// msgParameters[0] is the damage and msgParameters[1] the side; 1 means shot-left and any
    /// other value shot-right. Hits are ignored while the sprite is not visible. Two 10-point hits
    /// take the starting 20 health to 0 and mark the enemy dead.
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
    /// Hero contact with a trigger counts as a stomp if the hero is alive. The push follows the
    /// hero's facing, the death flag follows the enemy's facing, and walking stops at once.
    /// </summary>
    public virtual void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (heroReadyToPlay && gameObject.activeSelf && otherCollider.CompareTag("hero") && (! heroControls.heroDied))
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
            enemyStompedSound.Play();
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
    
    /// <summary>
    /// Body contact with the hero, ignored after a stomp. It requests a turnaround, marks a ramming
    /// hit, and sends ApplyDamage with damage (30) to the hero only on the first contact.
    /// </summary>
    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        if (heroReadyToPlay && gameObject.activeSelf && (! stompedTriggered) && coll.gameObject.CompareTag("hero"))
        {
            if (ramTheHero)
            {
                rammingCollision = true;
            }
            collisionDetected = true;
            if (collisionDetected && (x3 < 1))
            {
                coll.gameObject.SendMessage("ApplyDamage", damage);
                x3++;
            }
        }
    }
    
    public virtual void Main()
    {
    }
    
    public rattler_controls()
    {
    }
}
