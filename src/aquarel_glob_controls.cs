/*
 * Drives one walking enemy that patrols left and right, turns at walls, ledges and hero contact,
 * launches volleys of three pooled projectiles, and dies either by being shot through ApplyDamage
 * or by being stomped through its trigger. Nothing in Update runs until OnBecameVisible sets
 * activated. OnBecameInvisible can switch the object off once the hero has passed it. The physics
 * callbacks and ApplyDamage only raise flags such as collisionDetected, enemyShotLeft/Right and
 * enemyStompedLeft/Right, and Update consumes them in a fixed order each frame while FixedUpdate
 * applies the stomp forces. Level time, the hero-died flag, the kill count and the score all live
 * on the GameSetup component of the _GM object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class aquarel_glob_controls : MonoBehaviour
{
    /// <summary>
    /// Holds Time.deltaTime from the last activated Update; the 0.02 set in Start covers
    /// OnCollisionEnter2D calls that arrive before any frame has refreshed it.
    /// </summary>
    [HideInInspector]
    public float cachedDeltaTime;
    [HideInInspector]
    public SpriteRenderer spriteRenderer;
    [HideInInspector]
    public GameObject projectilePool;
    [HideInInspector]
    public miniglob_pooling_controls projectilePoolingControls;
    [HideInInspector]
    public GameObject _GM;
    [HideInInspector]
    public GameSetup gameSetupControls;
    /// <summary>
    /// Cached copies of level time and the hero-died flag, refreshed only in the periodic block of
    /// Update, so checks that read them can lag by up to about half a second.
    /// </summary>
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
    /// Latches the score reward so it is paid once: the reward block runs only while this is below
    /// 1.
    /// </summary>
    [HideInInspector]
    public int rewardCounter;
    [HideInInspector]
    public int enemyValue;
    [HideInInspector]
    public PolygonCollider2D bodyColl;
    [HideInInspector]
    public CircleCollider2D stompColl;
    [HideInInspector]
    public Transform enemy;
    [HideInInspector]
    public Rigidbody2D rbody;
    [HideInInspector]
    public bool allowRotation;
    /// <summary>
    /// Accumulates delta time; once it reaches updateInterval (0.5 s) the periodic block in Update
    /// runs and resets it to zero.
    /// </summary>
    [HideInInspector]
    public float fractionalUpdateTimer;
    [HideInInspector]
    public float updateInterval;
    [HideInInspector]
    public float movementSpeed;
    [HideInInspector]
    public float defaultMovementSpeed;
    [HideInInspector]
    public float speedIncreaseRate;
    [HideInInspector]
    public float speedDecreaseRate;
    [HideInInspector]
    public float maxMovementSpeed;
    [HideInInspector]
    public float speedReduction;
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
    public bool updateUponDeath;
    [HideInInspector]
    public bool enemyDied;
    [HideInInspector]
    public bool enemyFireEnabled;
    [HideInInspector]
    public bool enemyFireActivated;
    /// <summary>
    /// Ground probe state: the ray starts shortRayXOffset ahead of and shortRayYOffset below the
    /// centre in the facing direction, and points down and forward along rightGroundCheck or
    /// leftGroundCheck.
    /// </summary>
    [HideInInspector]
    public Vector3 shortRayOrigin;
    [HideInInspector]
    public float shortRayDistance;
    [HideInInspector]
    public RaycastHit2D shortRayHit;
    [HideInInspector]
    public float shortRayXOffset;
    [HideInInspector]
    public float shortRayYOffset;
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
    public float wallDetXOriginOffset;
    [HideInInspector]
    public Collider2D collHit;
    [HideInInspector]
    public bool wallDetectedRight;
    [HideInInspector]
    public bool wallDetectedLeft;
    /// <summary>
    /// Turn flags stay set for maxTurningTime seconds after a reversal; while one is set, the wall
    /// and ledge checks do not reverse the enemy again, and firing cannot be requested.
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
    public bool clonesFiredInSameDir;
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
    public float angVelChangeRate;
    [HideInInspector]
    public float rateOfTranslation;
    /// <summary>
    /// Strength of the stomp bounce given to the hero; it starts at 5 and falls by
    /// forceReductionRate per second, so pushes stop after about 5 / 11.6 ≈ 0.43 s.
    /// </summary>
    [HideInInspector]
    public float forceFactor;
    [HideInInspector]
    public bool forceRight;
    [HideInInspector]
    public bool forceLeft;
    [HideInInspector]
    public float forceReductionRate;
    [HideInInspector]
    public float horizForceBoost;
    [HideInInspector]
    public float vertForceBoost;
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
    public bool isExploding;
    /// <summary>
    /// Launcher state: 1 ready, 2 volley requested, 3 volley fired to the right, 4 volley fired to
    /// the left; the firing blocks at the end of Update move between them.
    /// </summary>
    [HideInInspector]
    public int projectileStatus;
    [HideInInspector]
    public bool birthing;
    [HideInInspector]
    public bool isFiringRight;
    [HideInInspector]
    public bool isFiringLeft;
    [HideInInspector]
    public Vector3 projectileOrigin_right;
    [HideInInspector]
    public Vector3 projectileOrigin_left;
    [HideInInspector]
    public float projOriginRightXOffset;
    [HideInInspector]
    public float projOriginRightYOffset;
    [HideInInspector]
    public float projOriginLeftXOffset;
    [HideInInspector]
    public float projOriginLeftYOffset;
    [HideInInspector]
    public GameObject projectileClone;
    [HideInInspector]
    public GameObject clone1;
    [HideInInspector]
    public GameObject clone2;
    [HideInInspector]
    public GameObject clone3;
    [HideInInspector]
    public float projectileReloadTime;
    [HideInInspector]
    public float projectileTimer;
    [HideInInspector]
    public float timeToBirth;
    /// <summary>
    /// Ring buffer of the last three volley directions (2 right, 1 left, 0 not yet written),
    /// written at directionIndex.
    /// </summary>
    [HideInInspector]
    private int[] directionOfLastFewClones = new int[3];
    [HideInInspector]
    public int directionIndex;
    [HideInInspector]
    public int cloneOneDirection;
    [HideInInspector]
    public int cloneTwoDirection;
    [HideInInspector]
    public int cloneThreeDirection;
    [HideInInspector]
    public float collisionDelayTimer;
    [HideInInspector]
    public bool enemyHurt;
    [HideInInspector]
    public float timeToHurt;
    [HideInInspector]
    public float hurtTimer;
    [HideInInspector]
    public int x;
    [HideInInspector]
    public Animator anim;
    /// <summary>
    /// Mirrors anim.enabled each frame; animator parameters are only set while this is true, and it
    /// is cleared just before the object is switched off.
    /// </summary>
    [HideInInspector]
    public bool animate;
    [HideInInspector]
    public int numOfAvailableClones;
    /// <summary>
    /// activated gates all of Update, while deactivated gates FixedUpdate and is set only when the
    /// enemy is switched off after leaving view.
    /// </summary>
    [HideInInspector]
    public bool activated;
    [HideInInspector]
    public bool deactivated;
    [HideInInspector]
    private int[] msgParameters = new int[2];
    [HideInInspector]
    public float tenth;
    [HideInInspector]
    public float quarter;
    [HideInInspector]
    public float half;
    [HideInInspector]
    public float startingYPos;
    /// <summary>
    /// Y level 50 units below the spawn height; falling under it switches the object off at the
    /// next periodic check.
    /// </summary>
    [HideInInspector]
    public float pointOfOblivion;
    [HideInInspector]
    public AudioSource enemyStompedSound;

    public virtual void Start()
    {
        // A fixed step used until Update starts reading Time.deltaTime.
        cachedDeltaTime = 0.02f;
        spriteRenderer = (this.renderer as SpriteRenderer);
        projectilePool = GameObject.Find("miniglob_pool");
        projectilePoolingControls = (miniglob_pooling_controls)projectilePool.GetComponent(typeof(miniglob_pooling_controls));
        _GM = GameObject.Find("_GM");
        gameSetupControls = (GameSetup)_GM.GetComponent(typeof(GameSetup));
        // The hero references stay null when the hero object is missing or inactive at this point;
        // OnBecameInvisible and the end-of-stomp check test hero before using them.
        if (((bool)GameObject.Find("hero_lucas")))
        {
            hero = GameObject.Find("hero_lucas");
            if (hero.activeSelf == true)
            {
                heroTransform = (Transform)hero.GetComponent(typeof(Transform));
                heroRbody = (Rigidbody2D)hero.GetComponent(typeof(Rigidbody2D));
                heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
            }
        }
        GM_TimeSinceLevelLoad = 0;
        GM_HeroDied = false;
        bodyColl = (PolygonCollider2D)GetComponent(typeof(PolygonCollider2D));
        stompColl = (CircleCollider2D)GetComponent(typeof(CircleCollider2D));
        enemy = (Transform)GetComponent(typeof(Transform));
        rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
        // Rotation stays locked until a stomp sets allowRotation; the next activated Update then
        // clears fixedAngle so the stomped body can spin.
        rbody.fixedAngle = true;
        fractionalUpdateTimer = 0;
        updateInterval = 0.5f;
        rewardCounter = 0;
        enemyValue = 125;
        defaultMovementSpeed = 4.5f;
        movementSpeed = defaultMovementSpeed;
        speedIncreaseRate = 10f;
        speedDecreaseRate = 3.5f;
        // Turning can raise speed to 1.7 times the default: 4.5 × 1.7 = 7.65.
        maxMovementSpeed = (defaultMovementSpeed * 1.7f);
        speedReduction = 0.7f;
        groundDetected = true;
        facingLeft = true;
        // Starting at 2 makes the first volley wrap the index to 0, so the history fills in the
        // order 0, 1, 2.
        directionIndex = 2;
        cloneOneDirection = 0;
        cloneTwoDirection = 0;
        cloneThreeDirection = 0;
        projectileOrigin_right = enemy.position;
        projectileOrigin_left = enemy.position;
        projOriginRightXOffset = 0.6f;
        projOriginRightYOffset = 0.02f;
        projOriginLeftXOffset = 0.7f;
        projOriginLeftYOffset = 0.04f;
        damage = 30;
        health = 20;
        timeSinceDeath = 0;
        shortRayOrigin = enemy.position;
        shortRayDistance = 0;
        shortRayXOffset = 1.75f;
        shortRayYOffset = 0.8f;
        // Forward six and down one, a shallow downward slant for the ground ray in each direction.
        rightGroundCheck = new Vector2(6, -1);
        leftGroundCheck = new Vector2(-6, -1);
        toTheRight = new Vector3(1, 0, 0);
        toTheLeft = new Vector3(-1, 0, 0);
        pushLeft = new Vector3(-0.25f, 0, 0);
        pushRight = new Vector3(0.25f, 0, 0);
        rayTravelingLeftOrigin = enemy.position;
        rayTravelingRightOrigin = enemy.position;
        rayTravelingLeftDistance = 0.1f;
        rayTravelingRightDistance = 0.1f;
        wallDetXOriginOffset = 0.8f;
        maxTurningTime = 0.5f;
        movementEnabled = true;
        collisionTimer = 0;
        angVelChangeRate = 15f;
        rateOfTranslation = 1.16f;
        forceFactor = 5f;
        forceReductionRate = 11.6f;
        horizForceBoost = 50f;
        vertForceBoost = 220f;
        projectileStatus = 1;
        projectileReloadTime = 6f;
        projectileTimer = 0;
        timeToBirth = 0.75f;
        collisionDelayTimer = 0;
        timeToHurt = 1.5f;
        hurtTimer = 0;
        x = 0;
        anim = (Animator)GetComponent(typeof(Animator));
        numOfAvailableClones = 0;
        tenth = 0.1f;
        quarter = 0.25f;
        half = 0.5f;
        startingYPos = enemy.position.y;
        pointOfOblivion = (startingYPos - 50f);
        enemyStompedSound = (AudioSource)GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource));
    }

    public virtual void Update()
    {
        // All movement, turning, death and firing logic waits until the enemy has first become
        // visible.
        if (activated == true)
        {
            cachedDeltaTime = Time.deltaTime;
            if (allowRotation == true)
            {
                rbody.fixedAngle = false;
                allowRotation = false;
            }
            // Every half second: refresh the cached level time and hero-died flag, and switch the
            // object off if it has fallen below pointOfOblivion.
            if (fractionalUpdateTimer >= updateInterval)
            {
                fractionalUpdateTimer = 0;
                GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
                GM_HeroDied = gameSetupControls.GM_HeroDied;
                if (enemy.position.y < pointOfOblivion)
                {
                    animate = false;
                    gameObject.SetActive(false);
                }
            }
            else
            {
                fractionalUpdateTimer += cachedDeltaTime;
            }
            // Firing is switched on once, latched by enemyFireActivated, when the cached level
            // time exceeds 2.5 s and no turn is in progress; death or a stomp later clears
            // enemyFireEnabled without clearing the latch, so firing does not restart.
            if (!enemyFireActivated && !enemyDied && !(GM_TimeSinceLevelLoad <= 2.5f) && !isTurningLeft && !isTurningRight)
            {
                enemyFireEnabled = true;
                enemyFireActivated = true;
            }
            // Freezes movement and firing once, at the first frame after enemyDied is set by
            // either death path, and records where it happened.
            if (enemyDied && !updateUponDeath)
            {
                positionOfDeath = enemy.position;
                movementEnabled = false;
                enemyFireEnabled = false;
                updateUponDeath = true;
            }
            if (anim.enabled == true)
            {
                animate = true;
            }
            else
            {
                animate = false;
            }
            // Rebuild the ground probe every frame from the current position and facing.
            shortRayOrigin = enemy.position;
            shortRayOrigin.y = (shortRayOrigin.y - shortRayYOffset);
            if (facingRight)
            {
                shortRayOrigin.x = (shortRayOrigin.x + shortRayXOffset);
                shortRayHit = Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
            }
            else
            {
                shortRayOrigin.x = (shortRayOrigin.x - shortRayXOffset);
                shortRayHit = Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
            }
            // Ground counts only when the ray hits a collider within the first tenth of its length
            // (fraction below 0.1); anything else is treated as a ledge ahead.
            if (((bool)shortRayHit.collider) && !(shortRayHit.fraction >= tenth))
            {
                groundDetected = true;
            }
            else
            {
                groundDetected = false;
            }
            // A turn in progress on ground speeds the enemy up by 10 per second; the cap is tested
            // before adding, so the last step can overshoot, e.g. 7.6 + 10 × 0.02 = 7.8.
            if (isTurningRight == true || isTurningLeft == true)
            {
                if (groundDetected && !(movementSpeed >= maxMovementSpeed))
                {
                    movementSpeed = (movementSpeed + (speedIncreaseRate * cachedDeltaTime));
                }
            }
            // Outside a turn the speed eases back at 3.5 per second, e.g. from 7.65 down to 4.5 in
            // about 0.9 s.
            if (!(isTurningRight) && !(isTurningLeft) && !(movementSpeed <= defaultMovementSpeed))
            {
                movementSpeed = (movementSpeed - (speedDecreaseRate * cachedDeltaTime));
            }
            // Cleared so collHit only ever holds this frame's wall hit.
            collHit = null;
            if (facingRight)
            {
                rayTravelingRightOrigin = enemy.position;
                rayTravelingRightOrigin.x = (rayTravelingRightOrigin.x + wallDetXOriginOffset);
                rayTravelingRightHit = Physics2D.Raycast((Vector2)rayTravelingRightOrigin, toTheRight, rayTravelingRightDistance);
                if (((bool)rayTravelingRightHit.collider))
                {
                    collHit = rayTravelingRightHit.collider;
                    // After the hero dies the hero tag is no longer skipped, so the enemy turns
                    // back at the hero's body as if it were a wall; otherwise only colliders that
                    // are not hero, projectile or trigger count as walls.
                    if (GM_HeroDied && !(collHit.CompareTag("projectile")) && !(collHit.CompareTag("trigger")))
                    {
                        // This guard stops a wall from reversing the enemy while it is still
                        // finishing a turn that just pointed it right.
                        if (!(isTurningRight))
                        {
                            wallDetectedRight = true;
                            wallDetectedLeft = false;
                            facingLeft = true;
                            facingRight = false;
                            isTurningLeft = true;
                            turningTimer = 0;
                        }
                    }
                    else if (!(collHit.CompareTag("hero")) && !(collHit.CompareTag("projectile")) && !(collHit.CompareTag("trigger")) && !(isTurningRight))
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
                    wallDetectedRight = false;
                }
            }
            else if (facingLeft)
            {
                // Mirror of the right-hand wall probe, cast leftward from wallDetXOriginOffset
                // behind the centre.
                rayTravelingLeftOrigin = enemy.position;
                rayTravelingLeftOrigin.x = (rayTravelingLeftOrigin.x - wallDetXOriginOffset);
                rayTravelingLeftHit = Physics2D.Raycast((Vector2)rayTravelingLeftOrigin, toTheLeft, rayTravelingLeftDistance);
                if (((bool)rayTravelingLeftHit.collider))
                {
                    collHit = rayTravelingLeftHit.collider;
                    if (GM_HeroDied && !(collHit.CompareTag("projectile")) && !(collHit.CompareTag("trigger")))
                    {
                        if (!(isTurningLeft))
                        {
                            wallDetectedLeft = true;
                            wallDetectedRight = false;
                            facingRight = true;
                            facingLeft = false;
                            isTurningRight = true;
                            turningTimer = 0;
                        }
                    }
                    else if (!(collHit.CompareTag("hero")) && !(collHit.CompareTag("projectile")) && !(collHit.CompareTag("trigger")) && !(isTurningLeft))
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
                    wallDetectedLeft = false;
                }
            }
            // Horizontal movement is a direct world-space Translate, not a physics velocity: full
            // speed on ground, speedReduction (0.7) times speed past a ledge, and a tenth of speed
            // while the birth animation plays. At speed 4.5 and dt 0.02 that is 0.09, 0.063 and
            // 0.009 units per frame.
            if (facingLeft && movementEnabled && groundDetected && !(birthing))
            {
                enemy.Translate((toTheLeft * movementSpeed) * cachedDeltaTime, Space.World);
            }
            if (facingLeft && movementEnabled && !(groundDetected) && !(birthing))
            {
                enemy.Translate(((toTheLeft * speedReduction) * movementSpeed) * cachedDeltaTime, Space.World);
            }
            if (birthing && facingLeft && movementEnabled)
            {
                enemy.Translate(((toTheLeft * tenth) * movementSpeed) * cachedDeltaTime, Space.World);
            }
            if (facingRight && movementEnabled && groundDetected && !(birthing))
            {
                enemy.Translate((toTheRight * movementSpeed) * cachedDeltaTime, Space.World);
            }
            if (facingRight && movementEnabled && !(groundDetected) && !(birthing))
            {
                enemy.Translate(((toTheRight * speedReduction) * movementSpeed) * cachedDeltaTime, Space.World);
            }
            if (birthing && facingRight && movementEnabled)
            {
                enemy.Translate(((toTheRight * tenth) * movementSpeed) * cachedDeltaTime, Space.World);
            }
            // No ground ahead reverses a living, moving enemy; the first branch sets
            // isTurningRight, so the second cannot flip it straight back in the same frame.
            if (!(groundDetected) && movementEnabled && !(enemyDied))
            {
                if (facingLeft && !(isTurningLeft))
                {
                    isTurningRight = true;
                    turningTimer = 0;
                    facingRight = true;
                    facingLeft = false;
                }
                if (facingRight && !(isTurningRight))
                {
                    isTurningLeft = true;
                    turningTimer = 0;
                    facingLeft = true;
                    facingRight = false;
                }
            }
            // Turn time only advances while movement is enabled, so a stopped or dead enemy keeps
            // its turn flag.
            if ((isTurningRight || isTurningLeft) && movementEnabled)
            {
                turningTimer += cachedDeltaTime;
            }
            // A turn ends once the timer passes maxTurningTime (0.5 s), which lets the speed boost
            // end and firing be requested again.
            if (isTurningRight && !(turningTimer <= maxTurningTime))
            {
                isTurningRight = false;
                turningTimer = 0;
            }
            if (isTurningLeft && !(turningTimer <= maxTurningTime))
            {
                isTurningLeft = false;
                turningTimer = 0;
            }
            if (collisionDetected)
            {
                collisionTimer += cachedDeltaTime;
            }
            // Hero contact reported by OnCollisionEnter2D reverses the enemy and starts a turn;
            // clearing the flag here makes each contact cause one reversal.
            if (collisionDetected)
            {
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
                collisionTimer = 0;
                collisionDetected = false;
            }
            // A lethal shot starts the explode animation once, latched by isExploding.
            if ((enemyShotLeft || enemyShotRight) && (enemyDied && animate && !(isExploding)))
            {
                anim.SetBool("explode", true);
                isExploding = true;
            }
            // A shot that does not kill starts the hurt state handled further down.
            if ((enemyShotLeft || enemyShotRight) && !(enemyDied))
            {
                enemyHurt = true;
            }
            // A lethal shot disables movement, firing and the body collider once, then pushes the
            // corpse away from the shot at a quarter of movementSpeed every frame, since the shot
            // flags are only cleared while the enemy is alive.
            if ((enemyShotRight || enemyShotLeft) && enemyDied)
            {
                if (!(destroyedByHero))
                {
                    movementEnabled = false;
                    enemyFireEnabled = false;
                    bodyColl.enabled = false;
                    destroyedByHero = true;
                }
                if (enemyShotRight)
                {
                    enemy.Translate((pushLeft * movementSpeed) * cachedDeltaTime, Space.World);
                }
                else
                {
                    enemy.Translate((pushRight * movementSpeed) * cachedDeltaTime, Space.World);
                }
            }
            // A non-lethal enemyShotRight while facing left turns the enemy right, and the mirror
            // case turns it left; if it already faces that way the next two checks just clear the
            // flag.
            if (enemyShotRight && ((facingLeft && !(isTurningLeft)) && !(enemyDied)))
            {
                isTurningRight = true;
                turningTimer = 0;
                facingRight = true;
                facingLeft = false;
                enemyShotRight = false;
            }
            if (enemyShotLeft && ((facingRight && !(isTurningRight)) && !(enemyDied)))
            {
                isTurningLeft = true;
                turningTimer = 0;
                facingLeft = true;
                facingRight = false;
                enemyShotLeft = false;
            }
            if (enemyShotRight && (facingRight && !(enemyDied)))
            {
                enemyShotRight = false;
            }
            if (enemyShotLeft && (facingLeft && !(enemyDied)))
            {
                enemyShotLeft = false;
            }
            // The hurt animation is started only on the first frame of a hurt period, when the
            // timer is still 0.
            if (enemyHurt && (animate && hurtTimer == 0))
            {
                anim.SetBool("hurt", true);
            }
            if (enemyHurt)
            {
                hurtTimer += cachedDeltaTime;
            }
            // The hurt state lasts timeToHurt (1.5 s); a shot during it keeps enemyHurt set
            // without restarting the timer.
            if (enemyHurt && !(hurtTimer <= timeToHurt))
            {
                if (animate)
                {
                    anim.SetBool("hurt", false);
                }
                hurtTimer = 0;
                enemyHurt = false;
            }
            if (enemyStompedRight || enemyStompedLeft)
            {
                // The hero is told to flash only once per stomp, latched by heroFlashed, and not
                // after the hero has died.
                if ((!(heroFlashed) && !(gameSetupControls.GM_HeroDied)))
                {
                    heroControls.flashColors = true;
                    heroFlashed = true;
                    heroIsFlashing = true;
                }
                // forceFactor drops by 11.6 per second while positive; FixedUpdate pushes the hero
                // only while it stays above 0.
                if (!(forceFactor <= 0))
                {
                    forceFactor -= forceReductionRate * cachedDeltaTime;
                }
                // One-time death setup for a stomp: rotation is freed next frame, 2.5 is added to
                // the gravity scale so the body falls faster, and the enemy is marked dead and
                // destroyed by the hero.
                if (!(destroyedByHero))
                {
                    allowRotation = true;
                    rbody.gravityScale = (rbody.gravityScale + 2.5f);
                    enemyDied = true;
                    bodyColl.enabled = false;
                    destroyedByHero = true;
                }
                // The stomped body slides 1.16 units per second opposite to the facing it had when
                // stomped.
                if (enemyStompedRight)
                {
                    Vector3 stompedPosition = enemy.position;
                    stompedPosition.x = (stompedPosition.x - (rateOfTranslation * cachedDeltaTime));
                    enemy.position = stompedPosition;
                }
                else
                {
                    Vector3 stompedPosition = enemy.position;
                    stompedPosition.x = (stompedPosition.x + (rateOfTranslation * cachedDeltaTime));
                    enemy.position = stompedPosition;
                }
            }
            if (enemyDied)
            {
                timeSinceDeath += cachedDeltaTime;
                // x counts up once, so both colliders are disabled on the first dead frame only.
                if (x < 1)
                {
                    bodyColl.enabled = false;
                    stompColl.enabled = false;
                    x++;
                }
                // Shot enemies are switched off once more than 2 s have passed since death;
                // stomped ones follow the rule below.
                if ((!(enemyStompedRight) && !(enemyStompedLeft) && ((bool)gameObject)) && timeSinceDeath > 2f)
                {
                    animate = false;
                    gameObject.SetActive(false);
                }
                if (enemyStompedRight || enemyStompedLeft)
                {
                    // The stomp ends for the hero once the bounce has nearly faded (forceFactor
                    // under 0.25, about 0.41 s in) or, after 0.75 s, as soon as the hero is
                    // grounded; the enemy itself is only switched off when this holds and more
                    // than 2.5 s have passed.
                    if ((forceFactor < quarter || ((!(timeSinceDeath <= 0.75f) && ((bool)hero)) && heroControls.grounded)))
                    {
                        if (((bool)hero && heroIsFlashing))
                        {
                            heroControls.stopFlashingColors = true;
                            heroIsFlashing = false;
                        }
                        if (!(timeSinceDeath <= 2.5f))
                        {
                            animate = false;
                            gameObject.SetActive(false);
                        }
                    }
                }
            }
            // Pays the reward once: adds one to the kill count on GameSetup and enemyValue (125)
            // to the static hero score.
            if ((destroyedByHero && rewardCounter < 1))
            {
                gameSetupControls.GM_EnemiesDetroyedCount = (gameSetupControls.GM_EnemiesDetroyedCount + 1);
                GameSetup.GM_HeroScore += enemyValue;
                rewardCounter++;
            }
            // While a volley is pending and its timer is under timeToBirth (0.75 s), the birth
            // animation plays and speed snaps back to the default; once the timer passes, the
            // animation is switched off.
            if (!(enemyDied) && animate)
            {
                if ((projectileStatus != 1 && !(projectileTimer >= timeToBirth)))
                {
                    if ((!(birthing) && animate))
                    {
                        anim.SetBool("birth", true);
                        birthing = true;
                    }
                    movementSpeed = defaultMovementSpeed;
                }
                else if (birthing)
                {
                    if (animate)
                    {
                        anim.SetBool("birth", false);
                    }
                    birthing = false;
                }
            }
            // A ready launcher (status 1) becomes requested (2) only while firing is enabled and
            // no turn is in progress.
            if ((enemyFireEnabled && projectileStatus == 1 && !(isTurningLeft)) && !(isTurningRight))
            {
                projectileStatus = 2;
            }
            // Status 2 while facing right fires a volley; once status is 3 this block only keeps
            // refreshing projectileOrigin_right.
            if (((projectileStatus == 2 && facingRight) || projectileStatus == 3))
            {
                projectileOrigin_right = enemy.position;
                projectileOrigin_right.x = (projectileOrigin_right.x + projOriginRightXOffset);
                projectileOrigin_right.y = (projectileOrigin_right.y + projOriginRightYOffset);
                if (projectileStatus != 3)
                {
                    projectileTimer = 0;
                    numOfAvailableClones = projectilePoolingControls.CountInactiveClones();
                    clone1 = null;
                    clone2 = null;
                    clone3 = null;
                    // At least four inactive clones must be in the pool before three are taken;
                    // otherwise clone1 to clone3 stay null, status stays 2, and the whole request,
                    // including the history update, repeats next frame.
                    if (numOfAvailableClones > 3)
                    {
                        clone1 = projectilePoolingControls.GetNextClone();
                        clone2 = projectilePoolingControls.GetNextClone();
                        clone3 = projectilePoolingControls.GetNextClone();
                        if (((bool)clone1 && (bool)clone2) && (bool)clone3)
                        {
                            // The three clones start at the launch origin and are then spread:
                            // clone1 one unit up, clone2 1.15 ahead and 0.5 up, clone3 0.35 ahead.
                            clone1.transform.position = projectileOrigin_right;
                            clone2.transform.position = projectileOrigin_right;
                            clone3.transform.position = projectileOrigin_right;
                            Vector3 clonePosition = clone1.transform.position;
                            clonePosition.y = (clonePosition.y + 1f);
                            clone1.transform.position = clonePosition;
                            clonePosition = clone2.transform.position;
                            clonePosition.x = (clonePosition.x + 1.15f);
                            clone2.transform.position = clonePosition;
                            clonePosition = clone2.transform.position;
                            clonePosition.y = (clonePosition.y + 0.5f);
                            clone2.transform.position = clonePosition;
                            clonePosition = clone3.transform.position;
                            clonePosition.x = (clonePosition.x + 0.35f);
                            clone3.transform.position = clonePosition;
                        }
                    }
                    // Advance the ring index through 0, 1, 2, 0 and record this volley as right
                    // (2).
                    if (directionIndex < 2)
                    {
                        directionIndex++;
                    }
                    else
                    {
                        directionIndex = 0;
                    }
                    directionOfLastFewClones[directionIndex] = 2;
                    cloneOneDirection = directionOfLastFewClones[0];
                    cloneTwoDirection = directionOfLastFewClones[1];
                    cloneThreeDirection = directionOfLastFewClones[2];
                    // All three entries equal means the last three volleys went the same way, e.g.
                    // [2, 2, 2] after three right volleys; the reload check below uses this to
                    // hold back a fourth.
                    if ((cloneOneDirection == cloneTwoDirection) && cloneTwoDirection == cloneThreeDirection)
                    {
                        clonesFiredInSameDir = true;
                    }
                    else
                    {
                        clonesFiredInSameDir = false;
                    }
                }
                // Status moves to 3 only when all three clones were obtained.
                if ((((bool)clone1 && (bool)clone2) && (bool)clone3) && projectileStatus != 3)
                {
                    projectileStatus = 3;
                }
            }
            // Mirror of the right-hand volley: offsets are subtracted and the direction is
            // recorded as 1.
            if (((projectileStatus == 2 && facingLeft) || projectileStatus == 4))
            {
                projectileOrigin_left = enemy.position;
                projectileOrigin_left.x = (projectileOrigin_left.x - projOriginLeftXOffset);
                projectileOrigin_left.y = (projectileOrigin_left.y + projOriginLeftYOffset);
                if (projectileStatus != 4)
                {
                    projectileTimer = 0;
                    numOfAvailableClones = projectilePoolingControls.CountInactiveClones();
                    clone1 = null;
                    clone2 = null;
                    clone3 = null;
                    if (numOfAvailableClones > 3)
                    {
                        clone1 = projectilePoolingControls.GetNextClone();
                        clone2 = projectilePoolingControls.GetNextClone();
                        clone3 = projectilePoolingControls.GetNextClone();
                        if (((bool)clone1 && (bool)clone2) && (bool)clone3)
                        {
                            clone1.transform.position = projectileOrigin_left;
                            clone2.transform.position = projectileOrigin_left;
                            clone3.transform.position = projectileOrigin_left;
                            Vector3 clonePosition = clone1.transform.position;
                            clonePosition.y = (clonePosition.y + 1f);
                            clone1.transform.position = clonePosition;
                            clonePosition = clone2.transform.position;
                            clonePosition.x = (clonePosition.x - 1.15f);
                            clone2.transform.position = clonePosition;
                            clonePosition = clone2.transform.position;
                            clonePosition.y = (clonePosition.y + 0.5f);
                            clone2.transform.position = clonePosition;
                            clonePosition = clone3.transform.position;
                            clonePosition.x = (clonePosition.x - 0.35f);
                            clone3.transform.position = clonePosition;
                        }
                    }
                    if (directionIndex < 2)
                    {
                        directionIndex++;
                    }
                    else
                    {
                        directionIndex = 0;
                    }
                    directionOfLastFewClones[directionIndex] = 1;
                    cloneOneDirection = directionOfLastFewClones[0];
                    cloneTwoDirection = directionOfLastFewClones[1];
                    cloneThreeDirection = directionOfLastFewClones[2];
                    if ((cloneOneDirection == cloneTwoDirection) && cloneTwoDirection == cloneThreeDirection)
                    {
                        clonesFiredInSameDir = true;
                    }
                    else
                    {
                        clonesFiredInSameDir = false;
                    }
                }
                if ((((bool)clone1 && (bool)clone2) && (bool)clone3) && projectileStatus != 4)
                {
                    projectileStatus = 4;
                }
            }
            // The firing flags stay true for the first half second after a volley is requested or
            // fired.
            if ((facingRight && projectileStatus != 1 && !(projectileTimer >= half)))
            {
                isFiringRight = true;
            }
            else
            {
                isFiringRight = false;
            }
            if ((facingLeft && projectileStatus != 1 && !(projectileTimer >= half)))
            {
                isFiringLeft = true;
            }
            else
            {
                isFiringLeft = false;
            }
            // During the first half second after a volley the facing is forced back to the firing
            // direction, overriding any turn decided earlier in the frame.
            if (projectileStatus == 3 || projectileStatus == 4)
            {
                projectileTimer += cachedDeltaTime;
                if (!(projectileTimer >= half))
                {
                    if (projectileStatus == 3)
                    {
                        facingRight = true;
                        facingLeft = false;
                    }
                    else if (projectileStatus == 4)
                    {
                        facingLeft = true;
                        facingRight = false;
                    }
                }
            }
            // Once projectileTimer exceeds projectileReloadTime (6 s) the launcher returns to
            // ready, except when the last three volleys all went one way and the enemy still faces
            // that way; then it waits until the enemy has turned.
            if (!(projectileTimer <= projectileReloadTime))
            {
                if (clonesFiredInSameDir)
                {
                    if (facingRight)
                    {
                        if (cloneThreeDirection != 2)
                        {
                            projectileStatus = 1;
                        }
                    }
                    else if (cloneThreeDirection != 1)
                    {
                        projectileStatus = 1;
                    }
                }
                else
                {
                    projectileStatus = 1;
                }
            }
        }
    }

    /// <summary>
    /// Applies stomp physics on every physics step until OnBecameInvisible sets deactivated; it
    /// does not check activated.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (!(deactivated))
        {
            if (enemyStompedRight || enemyStompedLeft)
            {
                // The hero gets a push of forceFactor × (50, 220), e.g. (250, 1100) at the start;
                // the horizontal sign follows forceRight, which OnTriggerEnter2D set from the
                // hero's facing.
                if (((!(gameSetupControls.GM_HeroDied) && !(forceFactor <= 0)) && forceRight == true))
                {
                    heroRbody.AddForce(new Vector2(forceFactor * horizForceBoost, forceFactor * vertForceBoost));
                }
                else if ((!(gameSetupControls.GM_HeroDied) && !(forceFactor <= 0)))
                {
                    heroRbody.AddForce(new Vector2(-forceFactor * horizForceBoost, forceFactor * vertForceBoost));
                }
                // Angular velocity changes by 15 on each physics step, negative (clockwise) when
                // stomped while facing right, so the spin keeps growing.
                if (enemyStompedRight)
                {
                    rbody.angularVelocity = (rbody.angularVelocity - angVelChangeRate);
                }
                else
                {
                    rbody.angularVelocity = (rbody.angularVelocity + angVelChangeRate);
                }
            }
        }
    }

    /// <summary>
    /// The first time the sprite becomes visible, the Update logic is enabled; nothing here clears
    /// the flag.
    /// </summary>
    public virtual void OnBecameVisible()
    {
        if (!(activated))
        {
            activated = true;
        }
    }

    /// <summary>
    /// Switches the enemy off when it leaves view while the hero is to its right, unless a stomp is
    /// in progress or the hero has been flashed; enemies still ahead of the hero stay active.
    /// </summary>
    public virtual void OnBecameInvisible()
    {
        if (((!(deactivated) && !(enemyStompedRight) && !(enemyStompedLeft)) && !(heroFlashed) && ((bool)hero)))
        {
            if (!(heroTransform.position.x <= enemy.position.x))
            {
                animate = false;
                gameObject.SetActive(false);
                deactivated = true;
            }
        }
    }

    /// <summary>
    /// Receives two ints: [0] the damage and [1] a direction code, where 1 sets enemyShotLeft and
    /// any other value enemyShotRight. Hits are ignored while the sprite is not visible. With
    /// health 20, two hits of 10 set enemyDied, and Update then runs the death logic.
    /// </summary>
    public virtual void ApplyDamage(int[] msgParameters)
    {
        if (spriteRenderer.isVisible == true)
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
    /// A hero entering the trigger counts as a stomp: the hero's facing decides the bounce
    /// direction in FixedUpdate, movement and firing stop, the stomp sound plays, and this enemy's
    /// own facing decides which stomp flag is set and so its slide and spin.
    /// </summary>
    public virtual void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (gameObject.activeSelf && otherCollider.CompareTag("hero") && !(gameSetupControls.GM_HeroDied))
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
            stompedTriggered = true;
            movementEnabled = false;
            enemyFireEnabled = false;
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
    /// Hero contact outside a stomp reverses the enemy through collisionDetected and sends
    /// ApplyDamage with damage (30) to the hero only while collisionDelayTimer is 0.
    /// </summary>
    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        if (gameObject.activeSelf)
        {
            if ((!(stompedTriggered) && coll.gameObject.CompareTag("hero")))
            {
                collisionDetected = true;
                if ((collisionDelayTimer == 0 && !(gameSetupControls.GM_HeroDied)))
                {
                    coll.gameObject.SendMessage("ApplyDamage", damage);
                }
            }
            // Because collisionDetected was just set, the delay timer leaves 0 in this same call,
            // so only the first contact deals damage; nothing in this class resets it.
            if (collisionDetected)
            {
                collisionDelayTimer += cachedDeltaTime;
            }
        }
    }
}
