/*
 * Controls an enemy that stays idle until its sprite first becomes visible. It then moves up and
 * down in timed random phases, fires four pooled mini projectiles in a fixed spread, reacts to
 * hits, and removes itself after death. Start finds scene objects by name and sets the tuning
 * values. Update is gated by activated and handles raycast sensing, move timing, and the hurt,
 * death, reward and firing states. FixedUpdate turns the chosen direction into vertical velocity.
 * ApplyDamage, reached by message, sets health and hit flags that Update reads on later frames.
 */
using System;
using UnityEngine;

[Serializable]
public class spider_controls : MonoBehaviour
{
    [HideInInspector]
    public float cachedDeltaTime;
    [HideInInspector]
    public SpriteRenderer spriteRenderer;
    [HideInInspector]
    public GameObject projectilePool;
    [HideInInspector]
    public minispidey_pooling_ctrls projectilePoolingControls;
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
    [HideInInspector]
    public int rewardCounter;
    [HideInInspector]
    public int enemyValue;
    [HideInInspector]
    public PolygonCollider2D bodyCollider;
    [HideInInspector]
    public Transform enemy;
    [HideInInspector]
    public Rigidbody2D rbody;
    [HideInInspector]
    public float defaultGravityScale;
    [HideInInspector]
    public Vector3 startingPoint;
    /// <summary>
    /// Distance below startingPoint at which perched turns false; set in the inspector.
    /// </summary>
    public float distFromWebToPerch;
    [HideInInspector]
    public bool perched;
    [HideInInspector]
    public bool allowRotation;
    [HideInInspector]
    public float fractionalUpdateTimer;
    [HideInInspector]
    public float timeToUpdate;
    [HideInInspector]
    public float movementSpeed;
    [HideInInspector]
    public float defaultMovementSpeed;
    [HideInInspector]
    public float increaseFactor;
    [HideInInspector]
    public bool groundDetected;
    [HideInInspector]
    public bool ceilingDetected;
    [HideInInspector]
    public bool moveDown;
    [HideInInspector]
    public bool moveUp;
    [HideInInspector]
    public bool facingRight;
    [HideInInspector]
    public bool facingLeft;
    [HideInInspector]
    public int damage;
    [HideInInspector]
    public int health;
    /// <summary>
    /// Inspector override for health; 0 keeps the default of 20.
    /// </summary>
    public int customHealth;
    [HideInInspector]
    public float timeSinceDeath;
    [HideInInspector]
    public bool updateUponDeath;
    [HideInInspector]
    public bool enemyDied;
    [HideInInspector]
    public bool deathAnimPlayed;
    public bool enemyFireEnabled;
    [HideInInspector]
    public bool enemyFireActivated;
    [HideInInspector]
    public Vector3 shortRayOrigin;
    [HideInInspector]
    public float downwardOriginOffset;
    [HideInInspector]
    public float upwardOriginOffset;
    [HideInInspector]
    public float horizOriginOffset;
    [HideInInspector]
    public float shortRayDistance;
    [HideInInspector]
    public RaycastHit2D shortRayHit;
    [HideInInspector]
    public Vector2 groundCheck;
    [HideInInspector]
    public float half;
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
    public bool clonesAvailable;
    [HideInInspector]
    public bool clonesFiredInSameDir;
    [HideInInspector]
    public bool movementEnabled;
    [HideInInspector]
    public bool collisionDetected;
    [HideInInspector]
    public float collisionTimer;
    [HideInInspector]
    public Vector3 positionOfDeath;
    [HideInInspector]
    public bool enemyShotRight;
    [HideInInspector]
    public bool enemyShotLeft;
    /// <summary>
    /// Volley state: 1 ready, 2 spawns clones this frame, 3 and 4 advance projectileTimer toward
    /// the reload.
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
    public string originName;
    [HideInInspector]
    public Vector3 projectileOrigin_right;
    [HideInInspector]
    public Vector3 projectileOrigin_left;
    [HideInInspector]
    public GameObject projectileClone;
    [HideInInspector]
    public GameObject clone1;
    [HideInInspector]
    public GameObject clone2;
    [HideInInspector]
    public GameObject clone3;
    [HideInInspector]
    public GameObject clone4;
    [HideInInspector]
    public float projectileReloadTime;
    [HideInInspector]
    public float projectileTimer;
    [HideInInspector]
    public float timeToBirth;
    [HideInInspector]
    public int amountToFire;
    [HideInInspector]
    public float collisionDelayTimer;
    [HideInInspector]
    public bool enemyHurt;
    [HideInInspector]
    public bool retreat;
    [HideInInspector]
    public float timeToHurt;
    [HideInInspector]
    public float hurtTimer;
    /// <summary>
    /// Counts collider-disable passes after death; only the first pass acts.
    /// </summary>
    [HideInInspector]
    public int x;
    [HideInInspector]
    public Animator anim;
    [HideInInspector]
    public bool animate;
    [HideInInspector]
    public bool makeMove;
    [HideInInspector]
    public float moveTimer;
    [HideInInspector]
    public float randomMoveTime;
    /// <summary>
    /// Inspector bounds, in seconds, for the random length of each move phase.
    /// </summary>
    public float minMoveTime;
    public float maxMoveTime;
    [HideInInspector]
    public float timingCalibration;
    [HideInInspector]
    public float timeSinceStopped;
    [HideInInspector]
    public float stopTime;
    [HideInInspector]
    public int numOfAvailableClones;
    [HideInInspector]
    public bool activated;
    [HideInInspector]
    public bool deactivated;
    [HideInInspector]
    private int[] msgParameters;
    [HideInInspector]
    public bool firstDescent;
    [HideInInspector]
    public float timeOfFirstDescent;
    [HideInInspector]
    public float timeSinceActivated;
    /// <summary>
    /// When set, itemToHold must be assigned; it is hidden at Start and shown when this object is
    /// removed after death.
    /// </summary>
    public bool isHoldingItem;
    public GameObject itemToHold;

    /// <summary>
    /// msgParameters starts as a two-slot array; ApplyDamage works on its own parameter of the same
    /// name instead.
    /// </summary>
    public spider_controls() : base()
    {
        msgParameters = new int[2];
    }

    public virtual void Start()
    {
        // cachedDeltaTime is seeded with 0.02 so OnCollisionEnter2D has a nonzero step for
        // collisionDelayTimer before the first activated Update replaces it with Time.deltaTime.
        cachedDeltaTime = 0.02f;
        spriteRenderer = renderer as SpriteRenderer;
        // The pool, _GM and hero are looked up by name. If the pool or _GM object is absent, Find
        // returns null and the GetComponent call that follows throws, so the rest of Start does
        // not run.
        projectilePool = GameObject.Find("minispidey_pool");
        projectilePoolingControls = (minispidey_pooling_ctrls)(projectilePool.GetComponent(typeof(minispidey_pooling_ctrls)));
        _GM = GameObject.Find("_GM");
        gameSetupControls = (GameSetup)(_GM.GetComponent(typeof(GameSetup)));
        hero = GameObject.Find("hero_lucas");
        // Hero references are filled only if the hero exists and is active at this moment.
        if (hero && hero.activeSelf)
        {
            heroTransform = (Transform)(hero.GetComponent(typeof(Transform)));
            heroRbody = (Rigidbody2D)(hero.GetComponent(typeof(Rigidbody2D)));
            heroControls = (hero_lucas_scr)(hero.GetComponent(typeof(hero_lucas_scr)));
        }
        GM_TimeSinceLevelLoad = 0;
        GM_HeroDied = false;
        bodyCollider = (PolygonCollider2D)(GetComponent(typeof(PolygonCollider2D)));
        enemy = (Transform)(GetComponent(typeof(Transform)));
        rbody = (Rigidbody2D)(GetComponent(typeof(Rigidbody2D)));
        defaultGravityScale = rbody.gravityScale;
        // startingPoint sits half a unit below the spawn position. Update compares the current
        // height with startingPoint.y minus distFromWebToPerch to set perched.
        startingPoint = enemy.position;
        startingPoint.y = (startingPoint.y - 0.5f);
        fractionalUpdateTimer = 0;
        timeToUpdate = 0.5f;
        rewardCounter = 0;
        enemyValue = 125;
        defaultMovementSpeed = 1.5f;
        increaseFactor = 2f;
        movementSpeed = defaultMovementSpeed;
        groundDetected = true;
        facingLeft = true;
        originName = gameObject.name;
        damage = 30;
        health = 20;
        if (customHealth != 0)
            health = customHealth;
        timeSinceDeath = 0;
        downwardOriginOffset = 0.85f;
        upwardOriginOffset = 0.9f;
        horizOriginOffset = 0.55f;
        shortRayDistance = 0.1f;
        groundCheck = new Vector2(0, -1);
        half = 0.5f;
        toTheRight = new Vector3(1, 0, 0);
        toTheLeft = new Vector3(-1, 0, 0);
        pushLeft = new Vector3(-0.25f, 0, 0);
        pushRight = new Vector3(0.25f, 0, 0);
        movementEnabled = true;
        collisionTimer = 0;
        projectileStatus = 1;
        projectileReloadTime = 6f;
        projectileTimer = 0;
        timeToBirth = 0.75f;
        amountToFire = 3;
        collisionDelayTimer = 0;
        timeToHurt = 2.75f;
        hurtTimer = 0;
        x = 0;
        anim = (Animator)(GetComponent(typeof(Animator)));
        makeMove = true;
        moveTimer = 0.5f;
        // randomMoveTime is the length of one move phase. If minMoveTime and maxMoveTime are both
        // left at 0, it is 0 and every move phase ends at once.
        randomMoveTime = UnityEngine.Random.Range(minMoveTime, maxMoveTime);
        timingCalibration = 0.6f;
        timeSinceStopped = 0;
        stopTime = 1f;
        numOfAvailableClones = 0;
        firstDescent = true;
        // After activation, the first move cycle must wait 1 to 4 seconds before it may clear
        // firstDescent.
        timeOfFirstDescent = UnityEngine.Random.Range(1f, 4f);
        timeSinceActivated = 0;
        if (isHoldingItem)
            itemToHold.SetActive(false);
    }

    public virtual void Update()
    {
        // Nothing below runs until OnBecameVisible sets activated, so an enemy that has never been
        // on screen neither senses, picks moves nor fires.
        if (activated)
        {
            cachedDeltaTime = Time.deltaTime;
            if (firstDescent)
                timeSinceActivated += cachedDeltaTime;
            // animate guards every Animator call below, so a disabled Animator receives no SetBool
            // calls.
            if (gameObject && anim.enabled)
                animate = true;
            else
                animate = false;
            // Slow refresh. When the accumulated time reaches timeToUpdate (0.5 s), the timer
            // resets without adding this frame, so the period is 0.5 s plus one frame. The
            // hero-died flag and perched can lag by that much.
            if (fractionalUpdateTimer >= timeToUpdate)
            {
                fractionalUpdateTimer = 0;
                GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
                GM_HeroDied = gameSetupControls.GM_HeroDied;
                // Example: a spawn at y 10 gives startingPoint.y 9.5. With distFromWebToPerch 3,
                // perched turns false once the enemy is at or below 6.5 and true above it.
                if (enemy.position.y <= (startingPoint.y - distFromWebToPerch))
                    perched = false;
                else
                    perched = true;
            }
            else
            {
                fractionalUpdateTimer += cachedDeltaTime;
            }
            // Runs once after death. It freezes the death position and shuts off movement and
            // firing; updateUponDeath keeps the position from being taken again.
            if (enemyDied && !updateUponDeath)
            {
                positionOfDeath = enemy.position;
                movementEnabled = false;
                enemyFireEnabled = false;
                updateUponDeath = true;
            }
            // Ground probe: it starts 0.85 below the pivot and reaches 0.1 further down. Any
            // collider except one tagged hero counts as ground, so contact with the hero does not
            // stop a descent.
            shortRayOrigin = enemy.position;
            shortRayOrigin.y = (shortRayOrigin.y - downwardOriginOffset);
            shortRayHit = Physics2D.Raycast(shortRayOrigin, groundCheck, shortRayDistance);
            if (shortRayHit.collider && !shortRayHit.collider.CompareTag("hero"))
                groundDetected = true;
            else
                groundDetected = false;
            // Ceiling probe: it starts 0.9 above the pivot and reaches 0.1 upward. Colliders
            // tagged enemy are ignored.
            shortRayOrigin = enemy.position;
            shortRayOrigin.y = (shortRayOrigin.y + upwardOriginOffset);
            shortRayHit = Physics2D.Raycast(shortRayOrigin, -(groundCheck), shortRayDistance);
            if (shortRayHit.collider && !shortRayHit.collider.CompareTag("enemy"))
                ceilingDetected = true;
            else
                ceilingDetected = false;
            // Side probes start 0.55 from the pivot and are 0.5 long. Projectiles and triggers
            // never raise the flag, and the hero can raise it only after GameSetup reports the
            // hero dead.
            if (movementEnabled)
            {
                rayTravelingRightOrigin = enemy.position;
                rayTravelingRightOrigin.x = (rayTravelingRightOrigin.x + horizOriginOffset);
                rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, toTheRight, half);
                if (rayTravelingRightHit.collider)
                {
                    collHit = rayTravelingRightHit.collider;
                    if (GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
                        wallDetectedRight = true;
                    else if (!wallDetectedRight && !collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
                        wallDetectedRight = true;
                    else
                        wallDetectedRight = false;
                }
                else
                {
                    wallDetectedRight = false;
                }
            }
            if (movementEnabled)
            {
                rayTravelingLeftOrigin = enemy.position;
                rayTravelingLeftOrigin.x = (rayTravelingLeftOrigin.x - horizOriginOffset);
                rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, toTheLeft, half);
                if (rayTravelingLeftHit.collider)
                {
                    collHit = rayTravelingLeftHit.collider;
                    if (GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
                        wallDetectedLeft = true;
                    else if (!wallDetectedLeft && !collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
                        wallDetectedLeft = true;
                    else
                        wallDetectedLeft = false;
                }
                else
                {
                    wallDetectedLeft = false;
                }
            }
            // moveTimer is exactly 0 only after FixedUpdate or the pause resets it, so the
            // direction is picked once per phase and the increment below moves the timer off zero.
            // It starts at 0.5, so the very first phase has no direction.
            if (movementEnabled && makeMove)
            {
                if (moveTimer == 0)
                {
                    // This clears firstDescent once the activation delay has passed. The random
                    // pick that follows then sets the direction in every case.
                    if (firstDescent && timeSinceActivated > timeOfFirstDescent)
                    {
                        moveDown = true;
                        moveUp = false;
                        firstDescent = false;
                    }
                    // Example: Random.value 0.3 while not perched gives up. Random.value 0.3 while
                    // perched, or 0.8 in any case, gives down. Up is chosen only when not perched.
                    if (UnityEngine.Random.value < half)
                        if (!perched)
                        {
                            moveUp = true;
                            moveDown = false;
                        }
                        else
                        {
                            moveDown = true;
                            moveUp = false;
                        }
                    else
                    {
                        moveDown = true;
                        moveUp = false;
                    }
                    // A fresh duration is drawn for this phase. FixedUpdate ends the phase once
                    // moveTimer reaches it.
                    randomMoveTime = UnityEngine.Random.Range(minMoveTime, maxMoveTime);
                }
                moveTimer += cachedDeltaTime;
            }
            // Pause between moves. stopTime is fixed at 60% of the latest phase length when the
            // pause begins; for example, randomMoveTime 2 s gives a 1.2 s pause. makeMove then
            // resumes, and the next Update picks a direction.
            if (movementEnabled && !makeMove)
            {
                if (timeSinceStopped == 0)
                    stopTime = (randomMoveTime * timingCalibration);
                timeSinceStopped += cachedDeltaTime;
                if (timeSinceStopped > stopTime)
                {
                    makeMove = true;
                    timeSinceStopped = 0;
                }
            }
            // A killing hit starts the hurt animation once, as the death animation. A non-killing
            // hit raises enemyHurt and retreat, and they are raised again each frame until the
            // shot flags are cleared.
            if (enemyShotLeft || enemyShotRight)
                if (enemyDied && !deathAnimPlayed)
                {
                    if (animate)
                        anim.SetBool("hurt", true);
                    deathAnimPlayed = true;
                }
            if (enemyShotLeft || enemyShotRight)
                if (!enemyDied)
                {
                    enemyHurt = true;
                    retreat = true;
                }
            // A death by a shot from either side disables the body collider and credits the hero
            // through destroyedByHero.
            if (enemyShotRight && enemyDied)
            {
                movementEnabled = false;
                enemyFireEnabled = false;
                bodyCollider.enabled = false;
                destroyedByHero = true;
            }
            if (enemyShotLeft && enemyDied)
            {
                movementEnabled = false;
                enemyFireEnabled = false;
                bodyCollider.enabled = false;
                destroyedByHero = true;
            }
            // The hurt phase lasts timeToHurt (2.75 s), and the animation bool is set only on its
            // first frame. At the end, the shot flags are cleared so the block above stops raising
            // enemyHurt again. The hurt bool stays on if the enemy has died.
            if (enemyHurt)
            {
                if (animate)
                    if (hurtTimer == 0)
                        anim.SetBool("hurt", true);
                hurtTimer += cachedDeltaTime;
                if (hurtTimer > timeToHurt)
                {
                    if (enemyShotLeft || enemyShotRight)
                    {
                        enemyShotLeft = false;
                        enemyShotRight = false;
                    }
                    if (animate && !enemyDied)
                        anim.SetBool("hurt", false);
                    hurtTimer = 0;
                    enemyHurt = false;
                    retreat = false;
                }
            }
            // Each frame after death the body is pinned to the death position. After more than 2 s
            // the held item is revealed and the object deactivated, which stops all its callbacks.
            if (enemyDied)
            {
                timeSinceDeath += cachedDeltaTime;
                enemy.position = positionOfDeath;
                if (x < 1)
                {
                    bodyCollider.enabled = false;
                    x++;
                }
                if (gameObject && timeSinceDeath > 2)
                {
                    if (isHoldingItem)
                        itemToHold.SetActive(true);
                    gameObject.SetActive(false);
                }
            }
            // rewardCounter makes the kill count and the score of 125 apply once, even though
            // destroyedByHero stays set on later frames.
            if (destroyedByHero && rewardCounter < 1)
            {
                gameSetupControls.GM_EnemiesDetroyedCount += 1;
                GameSetup.GM_HeroScore += enemyValue;
                rewardCounter++;
            }
            if (!enemyDied)
            {
                // The pool is queried every frame while alive, so a volley can start as soon as
                // enough clones are idle.
                numOfAvailableClones = projectilePoolingControls.CountInactiveClones();
                // Availability is checked against amountToFire (3), yet four clones are taken
                // below, so with exactly three inactive clones the fire cycle starts and the
                // fourth GetNextClone makes a new copy.
                if (numOfAvailableClones >= amountToFire)
                    clonesAvailable = true;
                else
                    clonesAvailable = false;
                // The birth animation runs while a volley is in progress and projectileTimer is
                // under timeToBirth (0.75 s). birthing tracks the last value sent, so SetBool is
                // called only when it changes.
                if ((projectileStatus == 2 || projectileStatus == 3 || projectileStatus == 4) && projectileTimer < timeToBirth)
                {
                    if (animate && !birthing)
                        anim.SetBool("birth", true);
                    birthing = true;
                }
                else
                {
                    if (animate && birthing)
                        anim.SetBool("birth", false);
                    birthing = false;
                }
            }
            // A volley starts only from state 1, when firing is enabled, the enemy is not hurt,
            // ground is detected and the pool has enough idle clones. State 2 is consumed in this
            // same frame.
            if (enemyFireEnabled && !enemyHurt && groundDetected && clonesAvailable && projectileStatus == 1)
            {
                projectileStatus = 2;
                projectileTimer = 0;
            }
            // Offsets from the pivot: clone1 (-0.7, 0.74), clone2 (-1.75, 0.39), clone3 (0.6,
            // 0.72), clone4 (1.65, 0.37). The clones are placed and tagged with this object's name
            // only if all four came back, but the state moves to 4 either way.
            if (projectileStatus == 2)
            {
                projectileOrigin_left = enemy.position;
                projectileOrigin_left.x = (projectileOrigin_left.x - 0.7f);
                projectileOrigin_left.y = (projectileOrigin_left.y + 0.04f);
                projectileOrigin_right = enemy.position;
                projectileOrigin_right.x = (projectileOrigin_right.x + 0.6f);
                projectileOrigin_right.y = (projectileOrigin_right.y + 0.02f);
                clone1 = projectilePoolingControls.GetNextClone();
                clone2 = projectilePoolingControls.GetNextClone();
                clone3 = projectilePoolingControls.GetNextClone();
                clone4 = projectilePoolingControls.GetNextClone();
                if (clone1 && clone2 && clone3 && clone4)
                {
                    clone1.transform.position = projectileOrigin_left;
                    clone2.transform.position = projectileOrigin_left;
                    clone3.transform.position = projectileOrigin_right;
                    clone4.transform.position = projectileOrigin_right;
                    Vector3 clonePosition = clone1.transform.position;
                    clonePosition.y += 0.7f;
                    clone1.transform.position = clonePosition;
                    clonePosition = clone2.transform.position;
                    clonePosition.x -= 1.05f;
                    clonePosition.y += 0.35f;
                    clone2.transform.position = clonePosition;
                    clonePosition = clone3.transform.position;
                    clonePosition.y += 0.7f;
                    clone3.transform.position = clonePosition;
                    clonePosition = clone4.transform.position;
                    clonePosition.x += 1.05f;
                    clonePosition.y += 0.35f;
                    clone4.transform.position = clonePosition;
                    ((mini_spidey_controls)(clone1.GetComponent(typeof(mini_spidey_controls)))).cloneOrigin = originName;
                    ((mini_spidey_controls)(clone2.GetComponent(typeof(mini_spidey_controls)))).cloneOrigin = originName;
                    ((mini_spidey_controls)(clone3.GetComponent(typeof(mini_spidey_controls)))).cloneOrigin = originName;
                    ((mini_spidey_controls)(clone4.GetComponent(typeof(mini_spidey_controls)))).cloneOrigin = originName;
                }
                projectileStatus = 4;
            }
            // The firing flags stay true for the first 0.5 s of a volley, on the side the enemy
            // faces.
            if (facingRight && projectileStatus != 1 && projectileTimer < half)
                isFiringRight = true;
            else
                isFiringRight = false;
            if (facingLeft && projectileStatus != 1 && projectileTimer < half)
                isFiringLeft = true;
            else
                isFiringLeft = false;
            // projectileTimer is reset only when a volley starts. Once it passes
            // projectileReloadTime (6 s), the state returns to 1, so volleys are at least 6 s
            // apart.
            if (projectileStatus == 3 || projectileStatus == 4)
                projectileTimer += cachedDeltaTime;
            if (projectileTimer > projectileReloadTime)
                projectileStatus = 1;
        }
    }

    /// <summary>
    /// Only the vertical velocity is set; the body keeps its horizontal velocity. Priority is
    /// retreat up, then the chosen down or up. Each moves at 1.5 × 2 = 3 units per second, or 0
    /// when the matching probe reports contact. This method is not gated by activated.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (movementEnabled && makeMove)
        {
            if (moveTimer < randomMoveTime && !enemyDied)
            {
                if (retreat)
                    if (!ceilingDetected)
                        rbody.velocity = new Vector2(rbody.velocity.x, movementSpeed * increaseFactor);
                    else
                        rbody.velocity = new Vector2(rbody.velocity.x, 0);
                else if (moveDown)
                    if (!groundDetected)
                        rbody.velocity = new Vector2(rbody.velocity.x, -(movementSpeed) * increaseFactor);
                    else
                        rbody.velocity = new Vector2(rbody.velocity.x, 0);
                else if (moveUp)
                    if (!ceilingDetected)
                        rbody.velocity = new Vector2(rbody.velocity.x, movementSpeed * increaseFactor);
                    else
                        rbody.velocity = new Vector2(rbody.velocity.x, 0);
                else if (!firstDescent)
                {
                    // A phase with no direction ends at once, unless firstDescent still holds;
                    // then it runs until moveTimer reaches randomMoveTime.
                    moveTimer = 0;
                    makeMove = false;
                }
            }
            else
            {
                // When the phase is over or the enemy is dead, vertical motion stops, the
                // direction is cleared and control passes to the pause in Update.
                makeMove = false;
                rbody.velocity = new Vector2(rbody.velocity.x, 0);
                moveUp = false;
                moveDown = false;
                moveTimer = 0;
            }
        }
    }

    public virtual void OnBecameVisible()
    {
        // Activation is one-way; nothing in this class clears activated.
        if (!activated)
            activated = true;
    }

    public virtual void OnBecameInvisible()
    {
        // Leaving the screen deactivates the enemy only when the hero's x is greater than the
        // enemy's. If the hero is still to its left, the enemy stays active.
        if (!deactivated)
            if (hero)
                if (heroTransform.position.x > enemy.position.x)
                {
                    gameObject.SetActive(false);
                    deactivated = true;
                }
    }

    public virtual void ApplyDamage(int[] msgParameters)
    {
        // msgParameters needs at least two entries: [0] is the damage, and [1] equal to 1 marks a
        // left hit, with any other value meaning a right hit. Example: health 20 hit for 15 twice
        // goes to 5 and then -10, so enemyDied is set on the second hit.
        if (spriteRenderer.isVisible)
        {
            health -= msgParameters[0];
            if (health <= 0)
                enemyDied = true;
            if (msgParameters[1] == 1)
                enemyShotLeft = true;
            else
                enemyShotRight = true;
        }
    }

    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        // On the first contact with an object tagged hero, damage 30 is sent by SendMessage if the
        // delay timer is still 0 and GameSetup does not report the hero dead. collisionDetected is
        // not cleared in this class, so later contacts only add to collisionDelayTimer.
        if (gameObject.activeSelf)
        {
            if (!collisionDetected)
                if (coll.gameObject.CompareTag("hero"))
                {
                    collisionDetected = true;
                    if (collisionDelayTimer == 0 && !gameSetupControls.GM_HeroDied)
                        coll.gameObject.SendMessage("ApplyDamage", damage);
                }
            if (collisionDetected)
                collisionDelayTimer += cachedDeltaTime;
        }
    }
}
