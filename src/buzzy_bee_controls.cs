/*
 * Drives one flying bee enemy in a 2D Unity scene. It drifts toward the hero in randomized steps,
 * senses walls and a "destroyer" below with short raycasts, stings or fires pooled pollen
 * projectiles when level with the hero, and dies by being shot or stomped. Start caches scene
 * objects and fills four small tables of random step sizes and durations, which Update then cycles
 * through. Update does only distance culling until OnBecameVisible sets activated. After that it
 * recomputes hero-relative flags each frame, picks movement, drives animator bools, and runs the
 * death, reward and firing state machines. FixedUpdate applies the physics side of both deaths,
 * including the push on the hero's rigidbody. ApplyDamage and the two contact callbacks only set
 * flags that the next Update reads.
 */
using System;
using UnityEngine;

[Serializable]
public class buzzy_bee_controls : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector. For a leader, Start reads bees_group_controls from the parent
    /// transform, and the first OnBecameVisible sets that component's activateGroup. A leader must
    /// therefore sit under a parent that carries the component.
    /// </summary>
    public bool isGroupLeader;
    [HideInInspector]
    public bool enemyGroupActivated;
    [HideInInspector]
    public bees_group_controls groupControls;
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
    /// <summary>
    /// Inspector switch for the pollen attack. Start forces it off for baby bees. Death and the
    /// stomp trigger clear it at runtime.
    /// </summary>
    public bool enemyFireEnabled;
    [HideInInspector]
    public bool enemyFireActivated;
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
    private CircleCollider2D[] enemyColliders;
    [HideInInspector]
    public CircleCollider2D stompColl;
    [HideInInspector]
    public CircleCollider2D bodyColl;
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
    public float rayOriginOffset;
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
    public GameObject projectile_pool;
    [HideInInspector]
    public pollen_projectile_pooling_controls poolingControls;
    [HideInInspector]
    public GameObject projectileClone;
    [HideInInspector]
    public int projectileStatus;
    [HideInInspector]
    public Vector3 projectileOrigin_right;
    [HideInInspector]
    public Vector3 projectileOrigin_left;
    [HideInInspector]
    public float projHorizOriginOffset;
    [HideInInspector]
    public float projVertOriginOffset;
    [HideInInspector]
    public string right;
    [HideInInspector]
    public string left;
    [HideInInspector]
    public bool withinLineOfSightToHero;
    [HideInInspector]
    public bool withinStingingRange;
    [HideInInspector]
    public float firingWaitTime;
    [HideInInspector]
    public float firingTimer;
    [HideInInspector]
    public float timeToFire;
    [HideInInspector]
    public float collisionDelayTimer;
    [HideInInspector]
    public bool enemyHurt;
    [HideInInspector]
    public float timeToHurt;
    [HideInInspector]
    public float hurtTimer;
    [HideInInspector]
    public bool enemyStinging;
    [HideInInspector]
    public float timeToSting;
    [HideInInspector]
    public float stingTimer;
    [HideInInspector]
    public bool enemyFiring;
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
    public float longRange;
    [HideInInspector]
    public float closeRange;
    [HideInInspector]
    public float closeVerticalRange;
    [HideInInspector]
    public float stingingRange;
    [HideInInspector]
    private int[] msgParameters;
    /// <summary>
    /// When true, a dying bee switches to sortingOrder -7 so it draws behind other sprites.
    /// </summary>
    public bool uponDeathFallBehindObjs;
    [HideInInspector]
    public float startingYPos;
    [HideInInspector]
    public float pointOfOblivion;
    [HideInInspector]
    public bool heroDiedWhileClimbing;
    [HideInInspector]
    public bool stingingFlyingRight;
    [HideInInspector]
    public bool stingingFlyingLeft;
    [HideInInspector]
    public bool buzzingFlyingRight;
    [HideInInspector]
    public bool buzzingFlyingLeft;
    [HideInInspector]
    public bool hurtFlyingRight;
    [HideInInspector]
    public bool hurtFlyingLeft;
    [HideInInspector]
    public bool firingRight;
    [HideInInspector]
    public bool firingLeft;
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
    /// Tables filled once in Start and cycled in order. They hold durations and step sizes rounded
    /// to two decimals.
    /// </summary>
    private float[] verticalMoveTimes;
    private float[] horizMovesToTarget;
    private float[] smallVerticalMoves;
    private float[] medVerticalMoves;
    /// <summary>
    /// Baby variant: it never fires, is worth 115 points, flies 10% faster with a 1.2× cap, and
    /// gets a red tint.
    /// </summary>
    public bool isBabyBuzzy;
    [HideInInspector]
    public bool stompDisabled;
    [HideInInspector]
    public AudioSource enemyStompedSound;

    /// <summary>
    /// Allocates the table arrays. Their sizes must match the counts Start assigns, or the fill
    /// loops go out of bounds.
    /// </summary>
    public buzzy_bee_controls()
    {
        enemyColliders = new CircleCollider2D[2];
        msgParameters = new int[2];
        verticalMoveTimes = new float[5];
        horizMovesToTarget = new float[7];
        smallVerticalMoves = new float[5];
        medVerticalMoves = new float[5];
    }

    public virtual void Start()
    {
        // A leader looks up its group component on the parent, so OnBecameVisible can later
        // trigger group activation.
        if (isGroupLeader) groupControls = (bees_group_controls)transform.parent.GetComponent(typeof(bees_group_controls));
        cachedDeltaTime = 0.02f;
        reductionRate = 0.02f;
        spriteRenderer = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
        // The pool is found by object name. Baby bees skip it because Start later forces their
        // firing off.
        if (enemyFireEnabled && !isBabyBuzzy)
        {
            projectile_pool = GameObject.Find("pollen_projectile_pool");
            poolingControls = (pollen_projectile_pooling_controls)projectile_pool.GetComponent(typeof(pollen_projectile_pooling_controls));
        }
        // _GM, hero_lucas and, further down, enemy_stomped are found by name. Each must exist in
        // the scene or Start throws.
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
        enemyColliders = GetComponentsInChildren<CircleCollider2D>();
        stompColl = enemyColliders[0];
        bodyColl = enemyColliders[1];
        rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
        enemy = (Transform)GetComponent(typeof(Transform));
        // Rotation stays locked until a stomp sets allowRotation, which lets Update release the
        // lock so FixedUpdate's angular velocity can spin the body.
        rbody.fixedAngle = true;
        framesPerSecond = 10;
        rewardCounter = 0;
        enemyValue = 95;
        // Example: a roll of 3.5 gives a cap of 3.5 × 1.3 = 4.55.
        defaultFlyingSpeed = UnityEngine.Random.Range(3.2f, 3.7f);
        flyingSpeed = defaultFlyingSpeed;
        maxFlyingSpeed = defaultFlyingSpeed * 1.3f;
        speedIncreaseRate = 3f;
        speedDecreaseRate = 4.4f;
        gravityChangeRate = 29f;
        forceDecreaseRate = 13.8f;
        rateOfRotation = 90f;
        timeReduction = 0.8f;
        // Initial timers time the first decisions. The horizontal timer starts at 1.25 against
        // 1.75, so the first choice comes after 0.5 s. The vertical timer starts at 1 against
        // 1.15, so the first choice comes after 0.15 s.
        randomHorizontalMove = -0.1f;
        randomHorizontalMoveTimer = 1.25f;
        randomHorizontalMoveTime = 1.75f;
        randomVerticalMove = 0.05f;
        randomVerticalMoveTimer = 1f;
        randomVerticalMoveTime = 1.15f;
        facingLeft = true;
        damage = 30;
        health = 10;
        timeSinceDeath = 0;
        downwardRayDistance = 3.5f;
        rayTravelingLeftDistance = 0.1f;
        rayTravelingRightDistance = 0.1f;
        rayOriginOffset = 0.8f;
        downwardCheck = new Vector3(0, -2.75f, 0);
        leftCheck = new Vector3(-1, 0, 0);
        rightCheck = new Vector3(1, 0, 0);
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
        horizontalForceRate = 3530;
        verticalForceRate = 9990;
        // Starts ready to fire.
        projectileStatus = 1;
        projHorizOriginOffset = 0.75f;
        projVertOriginOffset = 0.04f;
        right = "right";
        left = "left";
        firingWaitTime = 2.5f;
        firingTimer = 0;
        timeToFire = 2f;
        collisionDelayTimer = 0;
        timeToHurt = 2.25f;
        hurtTimer = 0;
        timeToSting = 2f;
        stingTimer = 0;
        anim = (Animator)GetComponent(typeof(Animator));
        longRange = 100f;
        closeRange = 2f;
        closeVerticalRange = 0.65F;
        stingingRange = 1.75f;
        // Example: spawning at y = 5 puts the cull line at y = -25.
        startingYPos = enemy.position.y;
        pointOfOblivion = startingYPos - 30f;
        enemyStompedSound = (AudioSource)GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource));
        // Baby overrides apply after the shared setup. Example: a speed of 3.5 becomes 3.85, with
        // a cap of 3.85 × 1.2 = 4.62.
        if (isBabyBuzzy)
        {
            enemyFireEnabled = false;
            enemyValue = 115;
            defaultFlyingSpeed *= 1.1f;
            flyingSpeed = defaultFlyingSpeed;
            maxFlyingSpeed = defaultFlyingSpeed * 1.2f;
            speedIncreaseRate = 3f;
            spriteRenderer.color = new Vector4(0.85f, 0.18f, 0.12f, 1f);
        }
        numOfVerticalMoveTimes = 5;
        numOfHorizMovesToTarget = 7;
        numOfSmallVerticalMoves = 5;
        numOfMedVerticalMoves = 5;
        // Each entry is rounded to hundredths. For example, 1.2345 × 100 = 123.45, which rounds to
        // 123 and gives 1.23.
        for (verticalMoveTimesIndex = 0; verticalMoveTimesIndex < numOfVerticalMoveTimes; verticalMoveTimesIndex++)
            verticalMoveTimes[verticalMoveTimesIndex] = Mathf.Round(UnityEngine.Random.Range(0.5f, 1.5f) * 100) / 100;
        for (horizMovesToTargetIndex = 0; horizMovesToTargetIndex < numOfHorizMovesToTarget; horizMovesToTargetIndex++)
            horizMovesToTarget[horizMovesToTargetIndex] = Mathf.Round(UnityEngine.Random.Range(0.65f, 1.85f) * 100) / 100;
        for (smallVerticalMovesIndex = 0; smallVerticalMovesIndex < numOfSmallVerticalMoves; smallVerticalMovesIndex++)
            smallVerticalMoves[smallVerticalMovesIndex] = Mathf.Round(UnityEngine.Random.Range(0.2f, 0.4f) * 100) / 100;
        for (medVerticalMovesIndex = 0; medVerticalMovesIndex < numOfMedVerticalMoves; medVerticalMovesIndex++)
            medVerticalMoves[medVerticalMovesIndex] = Mathf.Round(UnityEngine.Random.Range(0.5f, 1.2f) * 100) / 100;
        // The loop counters double as cycling cursors in Update, so they are reset after filling.
        verticalMoveTimesIndex = 0;
        horizMovesToTargetIndex = 0;
        smallVerticalMovesIndex = 0;
        medVerticalMovesIndex = 0;
    }

    public virtual void Update()
    {
        cachedDeltaTime = Time.deltaTime;
        // Copies the animator's enabled state so the animation blocks below skip SetBool when it
        // is off.
        if (anim.enabled) animate = true; else animate = false;
        if (fractionalUpdateTimer >= updateInterval)
        {
            // A bee is not culled for being far behind while a stomp sequence runs or after it has
            // flashed the hero. The (bool)hero test is Unity's destroyed-object check.
            if (!enemyStompedRight && !enemyStompedLeft && !heroFlashed && (bool)hero)
                if (heroTransform.position.x > (enemy.position.x + longRange))
                {
                    animate = false;
                    gameObject.SetActive(false);
                    deactivated = true;
                }

            // This check is not gated by the stomp or flash flags, so a falling stomped bee is
            // still disabled here.
            if (enemy.position.y < pointOfOblivion)
            {
                animate = false;
                gameObject.SetActive(false);
            }
        }
        else fractionalUpdateTimer += cachedDeltaTime;
        // Everything below runs only after the bee has first become visible.
        if (activated)
        {
            randomHorizontalMoveTimer += cachedDeltaTime;
            randomVerticalMoveTimer += cachedDeltaTime;
            // Chase branch: it runs while the hero exists and was alive as of the previous frame.
            if ((bool)hero && !GM_HeroDied)
            {
                enemyXPos = enemy.position.x;
                enemyYPos = enemy.position.y;
                heroXPos = heroTransform.position.x;
                heroYPos = heroTransform.position.y;
                // Equal x counts as left of the hero, and equal y as below it.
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
                if (enemyYPos > heroYPos)
                {
                    enemyAboveHero = true;
                    enemyBelowHero = false;
                }
                else if (enemyYPos <= heroYPos)
                {
                    enemyBelowHero = true;
                    enemyAboveHero = false;
                }
                if (randomHorizontalMoveTimer > randomHorizontalMoveTime)
                {
                    randomHorizontalMoveTimer = 0;
                    // Example: bee x = 10, hero x = 7, closeRange 2. Since 10 > 9, the move
                    // becomes minus the next horizMovesToTarget entry, heading left toward the
                    // hero.
                    if (enemyXPos > (heroXPos + closeRange))
                    {
                        randomHorizontalMove = -horizMovesToTarget[horizMovesToTargetIndex];
                        horizMovesToTargetIndex++;
                        if (horizMovesToTargetIndex == numOfHorizMovesToTarget) horizMovesToTargetIndex = 0;
                    }
                    else if (enemyXPos < (heroXPos - closeRange))
                    {
                        randomHorizontalMove = horizMovesToTarget[horizMovesToTargetIndex];
                        horizMovesToTargetIndex++;
                        if (horizMovesToTargetIndex == numOfHorizMovesToTarget) horizMovesToTargetIndex = 0;
                    }
                    else if (enemyRightOfHero)
                    {
                        randomHorizontalMove = UnityEngine.Random.Range(-0.1f, -0.3f);
                    }
                    else randomHorizontalMove = UnityEngine.Random.Range(0.1f, 0.3f);
                    // The next horizontal decision comes after 0.5 to 2.35 seconds.
                    randomHorizontalMoveTime = UnityEngine.Random.Range(0.5f, 2.35f);
                }
                if (randomVerticalMoveTimer > randomVerticalMoveTime)
                {
                    randomVerticalMoveTimer = 0;
                    // More than closeRange above the hero, the bee descends by a medium step,
                    // unless a destroyer lies below, in which case it rises by 0.35 to 1.
                    if (enemyYPos > (heroYPos + closeRange))
                    {
                        if (destroyerDetectedBelow) randomVerticalMove = UnityEngine.Random.Range(0.35f, 1f);
                        else
                        {
                            randomVerticalMove = -medVerticalMoves[medVerticalMovesIndex];
                            medVerticalMovesIndex++;
                            if (medVerticalMovesIndex == numOfMedVerticalMoves) medVerticalMovesIndex = 0;
                        }
                    }
                    else if (enemyYPos < (heroYPos - closeRange))
                    {
                        randomVerticalMove = medVerticalMoves[medVerticalMovesIndex];
                        medVerticalMovesIndex++;
                        if (medVerticalMovesIndex == numOfMedVerticalMoves) medVerticalMovesIndex = 0;
                    }
                    else
                    {
                        // Inside the vertical band the bee takes small steps toward the hero's
                        // height.
                        if (enemyAboveHero)
                        {
                            randomVerticalMove = -smallVerticalMoves[smallVerticalMovesIndex];
                            smallVerticalMovesIndex++;
                            if (smallVerticalMovesIndex == numOfSmallVerticalMoves) smallVerticalMovesIndex = 0;
                        }
                        else
                        {
                            randomVerticalMove = smallVerticalMoves[smallVerticalMovesIndex];
                            smallVerticalMovesIndex++;
                            if (smallVerticalMovesIndex == numOfSmallVerticalMoves) smallVerticalMovesIndex = 0;
                        }
                        // A shot is requested only when the bee is within ±0.65 of the hero's
                        // height, firing is active, it is not stinging, hurt or dead, it is out of
                        // sting range, it faces the hero, and projectileStatus is 1. The check
                        // runs only at vertical decision times.
                        if (enemyFireEnabled && enemyYPos < (heroYPos + closeVerticalRange) &&
                           enemyYPos > (heroYPos - closeVerticalRange))
                        {
                            withinLineOfSightToHero = true;
                            if (enemyFireActivated && !enemyStinging && !enemyHurt && !enemyDied && !GM_HeroDied)
                            {
                                if (!withinStingingRange && enemyRightOfHero && facingLeft && projectileStatus == 1) projectileStatus = 2;
                                else if (!withinStingingRange && enemyLeftOfHero && facingRight && projectileStatus == 1) projectileStatus = 2;
                            }
                        }
                        else withinLineOfSightToHero = false;
                    }
                    // The next vertical decision time comes from the cycled table, scaled by
                    // timeReduction.
                    randomVerticalMoveTime = verticalMoveTimes[verticalMoveTimesIndex] * timeReduction;
                    verticalMoveTimesIndex++;
                    if (verticalMoveTimesIndex == numOfVerticalMoveTimes) verticalMoveTimesIndex = 0;
                }
            }
            else
            {
                // Wandering branch, used when there is no hero or the hero is dead. The first pass
                // puts both timers 0.25 s short of their thresholds so new moves start almost at
                // once.
                if (x2 < 1)
                {
                    randomHorizontalMoveTimer = randomHorizontalMoveTime - 0.25f;
                    randomVerticalMoveTimer = randomVerticalMoveTime - 0.25f;
                    x2++;
                }
                if (randomHorizontalMoveTimer > randomHorizontalMoveTime)
                {
                    randomHorizontalMoveTimer = 0;
                    // The horizontal roll leans toward the side the hero was on in the last chase
                    // frame. It is mostly rightward when the bee was left of the hero.
                    if (enemyLeftOfHero) randomHorizontalMove = UnityEngine.Random.Range(-0.35f, 1.5f);
                    else randomHorizontalMove = UnityEngine.Random.Range(-1.5f, 0.35f);
                    randomHorizontalMoveTime = UnityEngine.Random.Range(0.75f, 2f);
                }
                if (randomVerticalMoveTimer > randomVerticalMoveTime)
                {
                    randomVerticalMoveTimer = 0;
                    // Vertical moves are always upward here.
                    randomVerticalMove = UnityEngine.Random.Range(0.1f, 1.1f);
                    randomVerticalMoveTime = verticalMoveTimes[verticalMoveTimesIndex];
                    verticalMoveTimesIndex++;
                    if (verticalMoveTimesIndex == numOfVerticalMoveTimes) verticalMoveTimesIndex = 0;
                }
            }
            // After more than 0.6 s against a wall, the bee keeps its current side with a larger
            // horizontal step of 0.75 to 1.25 and climbs by 1.2 to 1.7. It then clears both wall
            // flags and collHit so detection starts fresh.
            if (wallDetectedRight || wallDetectedLeft)
            {
                timeSinceObstructed += cachedDeltaTime;
                if (timeSinceObstructed > obstructionTimeLimit)
                {
                    if (wallDetectedLeft)
                    {
                        randomHorizontalMove = UnityEngine.Random.Range(-0.75f, -1.25f);
                        randomVerticalMove = UnityEngine.Random.Range(1.2f, 1.7f);
                    }
                    else
                    {
                        randomHorizontalMove = UnityEngine.Random.Range(0.75f, 1.25f);
                        randomVerticalMove = UnityEngine.Random.Range(1.2f, 1.7f);
                    }
                    wallDetectedLeft = false;
                    wallDetectedRight = false;
                    collHit = null;
                    timeSinceObstructed = 0;
                }
            }
            // Overrides the chosen vertical move each frame while another enemy is ahead.
            if (enemyDetected) randomVerticalMove = UnityEngine.Random.Range(0.75f, 1.25f);
            // A move of exactly 0 leaves the facing unchanged.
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
            // Releases the rotation lock once, after a stomp has set allowRotation.
            if (allowRotation)
            {
                rbody.fixedAngle = false;
                allowRotation = false;
            }
            GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
            GM_HeroDied = gameSetupControls.GM_HeroDied;
            // Once the hero has died, the stomp collider is turned off so the hero's body can no
            // longer stomp this bee.
            if (GM_HeroDied && !stompDisabled)
            {
                stompColl.enabled = false;
                stompDisabled = true;
            }
            // Firing switches on only after the level has run for 1.75 s and the bee is alive. It
            // never switches back off through this flag.
            if (!isBabyBuzzy && enemyFireEnabled && !enemyFireActivated && GM_TimeSinceLevelLoad > 1.75f && !enemyDied)
                enemyFireActivated = true;
            // Runs on the first frame after death to freeze movement and firing.
            if (enemyDied && !updateUponDeath)
            {
                positionOfDeath = enemy.position;
                movementEnabled = false;
                enemyFireEnabled = false;
                updateUponDeath = true;
            }
            // Uses the positions from the last chase frame. Outside the vertical band, or while
            // hurt or dead, the flag keeps its old value. Example: hero at (5, 0) and bee at (6.5,
            // 0.3) is inside the band and within 1.75, so it counts as in range. Equal x does not
            // count.
            if ((bool)heroTransform)
                if (enemyYPos < (heroYPos + closeVerticalRange) &&
                   enemyYPos > (heroYPos - closeVerticalRange) && !enemyHurt && !enemyDied)
                    if ((enemyXPos > heroXPos && enemyXPos < (heroXPos + stingingRange)) ||
                       (enemyXPos < heroXPos && enemyXPos > (heroXPos - stingingRange)))
                        withinStingingRange = true;
                    else withinStingingRange = false;
            // Stinging starts whenever the bee is in range and healthy. The reset below ends it on
            // leaving range, on being hurt, on hero death, or after 2 s.
            if (withinStingingRange && !enemyDied && !enemyHurt) enemyStinging = true;
            if (enemyStinging) stingTimer += cachedDeltaTime;
            if (!withinStingingRange || enemyHurt || GM_HeroDied || enemyStinging && stingTimer > timeToSting)
            {
                stingTimer = 0;
                enemyStinging = false;
            }
            if (enemyStinging && stingTimer < timeToSting && animate)
            {
                if (facingRight && !stingingFlyingRight)
                {
                    stingingFlyingRight = true;
                    stingingFlyingLeft = false;
                    anim.SetBool("stinging_flying_right", true);
                    anim.SetBool("stinging_flying_left", false);
                }
                else if (facingLeft && !stingingFlyingLeft)
                {
                    stingingFlyingLeft = true;
                    stingingFlyingRight = false;
                    anim.SetBool("stinging_flying_left", true);
                    anim.SetBool("stinging_flying_right", false);
                }
            }
            else if (stingingFlyingRight || stingingFlyingLeft)
                if (animate)
                {
                    stingingFlyingRight = false;
                    stingingFlyingLeft = false;
                    anim.SetBool("stinging_flying_right", false);
                    anim.SetBool("stinging_flying_left", false);
                }
            // While bumped, speed grows by 3 per second. The cap is checked before adding, so it
            // may overshoot by one frame's increase. Example: 3.5 reaches 4.55 in about 0.35 s.
            if (bumpedIntoSomething)
            {
                bumpTimer += cachedDeltaTime;
                if (flyingSpeed < maxFlyingSpeed) flyingSpeed += speedIncreaseRate * cachedDeltaTime;
            }
            if (bumpedIntoSomething && bumpTimer > timeToBump)
            {
                bumpTimer = 0;
                bumpedIntoSomething = false;
            }
            // After the bump ends, speed falls by 4.4 per second until it is back to the default.
            // It may undershoot by one frame's decrease.
            if (!bumpedIntoSomething && flyingSpeed > defaultFlyingSpeed)
                flyingSpeed -= speedDecreaseRate * cachedDeltaTime;
            // Casts 3.5 units downward from 0.8 below the bee to look for a "destroyer" tagged
            // collider.
            downwardRayOrigin = enemy.position;
            downwardRayOrigin.y = downwardRayOrigin.y - rayOriginOffset;
            downwardRayHit = Physics2D.Raycast(downwardRayOrigin, downwardCheck, downwardRayDistance);
            if ((bool)downwardRayHit.collider && downwardRayHit.collider.CompareTag("destroyer"))
                destroyerDetectedBelow = true;
            else destroyerDetectedBelow = false;
            // Only the ray on the facing side is cast, and it reaches just 0.1 past the offset
            // origin.
            if (facingLeft)
            {
                rayTravelingLeftOrigin = enemy.position;
                rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - rayOriginOffset;
                rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftCheck, rayTravelingLeftDistance);
                if ((bool)rayTravelingLeftHit.collider) collHit = rayTravelingLeftHit.collider;
                // Colliders tagged hero, projectile or trigger never count as walls.
                if ((bool)collHit && !collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
                {
                    wallDetectedLeft = true;
                    wallDetectedRight = false;
                }
                else wallDetectedLeft = false;
            }
            else if (facingRight)
            {
                rayTravelingRightOrigin = enemy.position;
                rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + rayOriginOffset;
                rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightCheck, rayTravelingRightDistance);
                if ((bool)rayTravelingRightHit.collider) collHit = rayTravelingRightHit.collider;
                if ((bool)collHit && !collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
                {
                    wallDetectedRight = true;
                    wallDetectedLeft = false;
                }
                else wallDetectedRight = false;
            }
            if ((bool)collHit && collHit.CompareTag("enemy")) enemyDetected = true; else enemyDetected = false;
            // Moves the bee in its own space. Example: a move of (-1.2, 0.3) × 3.5 × 0.0167 shifts
            // it about (-0.07, 0.0175) per frame at 60 fps.
            if (movementEnabled && !enemyDied) enemy.Translate(new Vector3(randomHorizontalMove, randomVerticalMove, 0) * flyingSpeed * cachedDeltaTime, Space.Self);
            // The buzzing animation is the default state whenever the bee is not hurt, stinging or
            // firing.
            if (animate && !enemyHurt && !enemyStinging && !enemyFiring)
            {
                if (facingLeft && !buzzingFlyingLeft)
                {
                    buzzingFlyingLeft = true;
                    buzzingFlyingRight = false;
                    anim.SetBool("buzzing_flying_left", true);
                    anim.SetBool("buzzing_flying_right", false);
                }
                else if (facingRight && !buzzingFlyingRight)
                {
                    buzzingFlyingRight = true;
                    buzzingFlyingLeft = false;
                    anim.SetBool("buzzing_flying_right", true);
                    anim.SetBool("buzzing_flying_left", false);
                }
            }
            else if (buzzingFlyingRight || buzzingFlyingLeft)
            {
                // The mirror flags are cleared even when the animator is off, so the bools are set
                // again once it is back on.
                buzzingFlyingLeft = false;
                buzzingFlyingRight = false;
                if (animate)
                {
                    anim.SetBool("buzzing_flying_left", false);
                    anim.SetBool("buzzing_flying_right", false);
                }
            }
            // The hurt animation follows the facing for as long as enemyHurt lasts.
            if (enemyHurt && animate)
            {
                if (facingLeft && !hurtFlyingLeft)
                {
                    hurtFlyingLeft = true;
                    hurtFlyingRight = false;
                    anim.SetBool("hurt_flying_left", true);
                    anim.SetBool("hurt_flying_right", false);
                }
                else if (facingRight && !hurtFlyingRight)
                {
                    hurtFlyingRight = true;
                    hurtFlyingLeft = false;
                    anim.SetBool("hurt_flying_right", true);
                    anim.SetBool("hurt_flying_left", false);
                }
            }
            else if (hurtFlyingRight || hurtFlyingLeft)
            {
                hurtFlyingRight = false;
                hurtFlyingLeft = false;
                if (animate)
                {
                    anim.SetBool("hurt_flying_right", false);
                    anim.SetBool("hurt_flying_left", false);
                }
            }
            // Shot death: gravity gets a one-time +10 here, plus 0.58 per physics step in
            // FixedUpdate. Meanwhile the body spins and is pushed away from the shot each frame.
            if (enemyShotRight && enemyDied)
            {
                movementEnabled = false;
                enemyFireEnabled = false;
                if (x3 < 1)
                {
                    rbody.gravityScale = rbody.gravityScale + 10f;
                    x3++;
                }
                enemy.Rotate(rightRotation * rateOfRotation * cachedDeltaTime);
                enemy.Translate(leftPushBack * flyingSpeed * cachedDeltaTime, Space.Self);
                if (uponDeathFallBehindObjs) spriteRenderer.sortingOrder = -7;
                bodyColl.enabled = false;
                destroyedByHero = true;
            }
            if (enemyShotLeft && enemyDied)
            {
                movementEnabled = false;
                enemyFireEnabled = false;
                if (x3 < 1)
                {
                    rbody.gravityScale = rbody.gravityScale + 10f;
                    x3++;
                }
                enemy.Rotate(leftRotation * rateOfRotation * cachedDeltaTime);
                enemy.Translate(rightPushBack * flyingSpeed * cachedDeltaTime, Space.Self);
                if (uponDeathFallBehindObjs) spriteRenderer.sortingOrder = -7;
                bodyColl.enabled = false;
                destroyedByHero = true;
            }
            // Any shot sets enemyHurt for 2.25 s.
            if (enemyShotLeft || enemyShotRight) enemyHurt = true;
            if (enemyHurt) hurtTimer += cachedDeltaTime;
            if (enemyHurt && hurtTimer > timeToHurt)
            {
                hurtTimer = 0;
                enemyHurt = false;
            }
            // A living bee's shot flags are cleared once it faces the matching side, so later
            // shots can set them again.
            if (enemyShotRight && facingRight && !enemyDied) enemyShotRight = false;
            if (enemyShotLeft && facingLeft && !enemyDied) enemyShotLeft = false;
            // Stomp sequence: the hero flashes once and is pushed while forceFactor lasts. The bee
            // slides sideways at 1.15 units per second, toward the left if stomped while facing
            // right.
            if (enemyStompedRight || enemyStompedLeft)
            {
                if (!gameSetupControls.GM_HeroDied && forceFactor > 0)
                {
                    if (!heroFlashed)
                    {
                        heroControls.flashColors = true;
                        heroFlashed = true;
                        heroIsFlashing = true;
                    }
                    if (forceRight) addStompForceRight = true;
                    else if (forceLeft) addStompForceLeft = true;
                    forceFactor -= forceDecreaseRate * cachedDeltaTime;
                }
                if (enemyStompedRight)
                {
                    enemy.position = new Vector3((enemy.position.x - translationRate * cachedDeltaTime), enemy.position.y, enemy.position.z);
                }
                else
                {
                    enemy.position = new Vector3((enemy.position.x + translationRate * cachedDeltaTime), enemy.position.y, enemy.position.z);
                }
                // The first stomp frame marks the bee dead, releases the rotation lock and
                // disables the body collider.
                if (!destroyedByHero)
                {
                    allowRotation = true;
                    enemyDied = true;
                    if (uponDeathFallBehindObjs) spriteRenderer.sortingOrder = -7;
                    bodyColl.enabled = false;
                    destroyedByHero = true;
                }
            }
            if (enemyDied)
            {
                timeSinceDeath += cachedDeltaTime;
                if (x < 1)
                {
                    stompColl.enabled = false;
                    bodyColl.enabled = false;
                    x++;
                }
                // A shot-death bee is deactivated 8 seconds after dying.
                if (!enemyStompedRight && !enemyStompedLeft && gameObject && !(timeSinceDeath <= 8F))
                {
                    animate = false;
                    gameObject.SetActive(false);
                }
                // A stomped bee stops the hero's flashing once the push is spent, meaning
                // forceFactor is below one frame's decrease, or once 0.75 s have passed with the
                // hero grounded. It is deactivated only if 8 s have also passed.
                if (enemyStompedRight || enemyStompedLeft)
                    if (forceFactor < (forceDecreaseRate * cachedDeltaTime) || timeSinceDeath > 0.75f && (bool)hero && heroControls.grounded)
                    {
                        if ((bool)hero && heroIsFlashing)
                        {
                            heroControls.stopFlashingColors = true;
                            heroIsFlashing = false;
                        }
                        if (!(timeSinceDeath <= 8F))
                        {
                            animate = false;
                            gameObject.SetActive(false);
                        }
                    }
            }
            // Adds to the kill count and score once per bee.
            if (destroyedByHero && rewardCounter < 1)
            {
                gameSetupControls.GM_EnemiesDetroyedCount = gameSetupControls.GM_EnemiesDetroyedCount + 1;
                GameSetup.GM_HeroScore = GameSetup.GM_HeroScore + enemyValue;
                rewardCounter++;
            }
            // Status 2 while facing right fires once. Status 3 re-enters regardless of facing to
            // track the origin without firing again. With no clone from the pool on the first
            // shot, the status stays 2 and firing retries the next frame. Later, the field still
            // holds the previous clone, so the status advances even when nothing was fired.
            if (facingRight && projectileStatus == 2 || projectileStatus == 3)
            {
                projectileOrigin_right = enemy.position;
                projectileOrigin_right.x = projectileOrigin_right.x + projHorizOriginOffset;
                projectileOrigin_right.y = projectileOrigin_right.y + projVertOriginOffset;
                if (projectileStatus != 3 && !enemyHurt && !enemyStinging)
                {
                    firingTimer = 0;
                    enemyFiring = true;
                    projectileClone = poolingControls.GetNextClone();
                    if ((bool)projectileClone) projectileClone.transform.position = projectileOrigin_right;
                    if ((bool)projectileClone)
                    {
                        ((pollen_projectile_controls)projectileClone.GetComponent(typeof(pollen_projectile_controls))).cloneOrigin = gameObject.name;
                        ((pollen_projectile_controls)projectileClone.GetComponent(typeof(pollen_projectile_controls))).travelRight = true;
                        ((pollen_projectile_controls)projectileClone.GetComponent(typeof(pollen_projectile_controls))).GetComponent<AudioSource>().Play();
                    }
                }
                if ((bool)projectileClone) projectileStatus = 3;
            }
            // Mirror of the right-side shot. Status 4 keeps the origin updated without firing
            // again.
            if (facingLeft && projectileStatus == 2 || projectileStatus == 4)
            {
                projectileOrigin_left = enemy.position;
                projectileOrigin_left.x = projectileOrigin_left.x - projHorizOriginOffset;
                projectileOrigin_left.y = projectileOrigin_left.y + projVertOriginOffset;
                if (projectileStatus != 4 && !enemyHurt && !enemyStinging)
                {
                    firingTimer = 0;
                    enemyFiring = true;
                    projectileClone = poolingControls.GetNextClone();
                    if ((bool)projectileClone) projectileClone.transform.position = projectileOrigin_left;
                    if ((bool)projectileClone)
                    {
                        ((pollen_projectile_controls)projectileClone.GetComponent(typeof(pollen_projectile_controls))).cloneOrigin = gameObject.name;
                        ((pollen_projectile_controls)projectileClone.GetComponent(typeof(pollen_projectile_controls))).travelLeft = true;
                        ((pollen_projectile_controls)projectileClone.GetComponent(typeof(pollen_projectile_controls))).GetComponent<AudioSource>().Play();
                    }
                }
                if ((bool)projectileClone) projectileStatus = 4;
            }
            // The firing animation follows the facing while enemyFiring lasts.
            if (enemyFiring && animate && !enemyDied && !GM_HeroDied)
            {
                if (facingRight && !firingRight)
                {
                    firingRight = true;
                    firingLeft = false;
                    anim.SetBool("firing_right", true);
                    anim.SetBool("firing_left", false);
                }
                else if (facingLeft && !firingLeft)
                {
                    firingLeft = true;
                    firingRight = false;
                    anim.SetBool("firing_left", true);
                    anim.SetBool("firing_right", false);
                }
            }
            else if (firingRight || firingLeft)
            {
                firingRight = false;
                firingLeft = false;
                if (animate)
                {
                    anim.SetBool("firing_right", false);
                    anim.SetBool("firing_left", false);
                }
            }
            // The cooldown counts from the last shot. After 2.5 s the status returns to 1, so the
            // next vertical decision can request another shot.
            if (projectileStatus == 3 || projectileStatus == 4) firingTimer += cachedDeltaTime;
            if (firingTimer > firingWaitTime) projectileStatus = 1;
            // The firing animation flag ends after timeToFire (2 s), or at once on death, hurt,
            // hero death or stinging.
            if (enemyFiring && firingTimer > timeToFire || (enemyDied || enemyHurt || GM_HeroDied || enemyStinging))
                enemyFiring = false;
        }
    }

    /// <summary>
    /// Physics side of the death effects, skipped for bees culled for being far behind the hero.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (!deactivated)
        {
            if (enemyStompedRight || enemyStompedLeft)
            {
                // Each step adds 29 × 0.02 × 2 = 1.16 to gravity and 17.6 to the spin, signed by
                // stomp side.
                rbody.gravityScale = rbody.gravityScale + gravityChangeRate * reductionRate * 2f;
                if (enemyStompedRight) rbody.angularVelocity = rbody.angularVelocity - velocityChangeRate * reductionRate;
                else rbody.angularVelocity = rbody.angularVelocity + velocityChangeRate * reductionRate;
            }
            // Pushes the hero up and sideways with a force that shrinks with forceFactor. It stops
            // when the hero dies or forceFactor reaches 0.
            if (addStompForceRight)
            {
                if (!gameSetupControls.GM_HeroDied && forceFactor > 0) heroRbody.AddForce(new Vector2(horizontalForceRate * forceFactor * reductionRate,
                                                                                   verticalForceRate * forceFactor * reductionRate));
            }
            else if (addStompForceLeft)
                if (!gameSetupControls.GM_HeroDied && forceFactor > 0) heroRbody.AddForce(new Vector2(horizontalForceRate * -forceFactor * reductionRate,
                                                                                   verticalForceRate * forceFactor * reductionRate));
            // A shot-dead bee gains 0.58 gravity per step, on top of the one-time +10 from Update.
            if (enemyShotRight || enemyShotLeft)
                if (enemyDied) rbody.gravityScale = rbody.gravityScale + gravityChangeRate * reductionRate;
        }
    }

    /// <summary>
    /// The first time the sprite becomes visible, the bee activates, and a leader also triggers its
    /// group once.
    /// </summary>
    public virtual void OnBecameVisible()
    {
        if (!activated)
        {
            if (isGroupLeader && !enemyGroupActivated)
            {
                groupControls.activateGroup = true;
                enemyGroupActivated = true;
            }
            activated = true;
        }
    }

    /// <summary>
    /// Damage counts only while the sprite is visible. Element 0 is the amount and element 1 the
    /// side, where 1 sets enemyShotLeft and anything else sets enemyShotRight. Example: health 10
    /// and two hits of 5 leaves 0, so enemyDied is set.
    /// </summary>
    public virtual void ApplyDamage(int[] msgParameters)
    {
        if (spriteRenderer.isVisible)
        {
            if (msgParameters[1] == 1) enemyShotLeft = true;
            else enemyShotRight = true;
            health -= msgParameters[0];
            if (health <= 0) enemyDied = true;
        }
    }

    /// <summary>
    /// Stomp trigger. A climbing hero is damaged instead of stomping. Otherwise the hero's facing
    /// picks the push side, and the bee enters the stomp sequence, facing-side first.
    /// </summary>
    public virtual void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (!GM_HeroDied && gameObject.activeSelf && otherCollider.CompareTag("hero"))
        {
            if ((bool)hero && hero.activeSelf)
                if (heroControls.climbStarted)
                {
                    heroDiedWhileClimbing = true;
                    if (!collisionDetected)
                    {
                        collisionDetected = true;
                        // Sends damage only on the first contact, since collisionDelayTimer grows
                        // afterward.
                        if (collisionDelayTimer == 0) hero.SendMessage("ApplyDamage", damage);
                    }
                    if (collisionDetected) collisionDelayTimer += cachedDeltaTime;
                    bumpedIntoSomething = true;
                }
                else if (heroControls.facingRight)
                {
                    forceRight = true;
                    forceLeft = false;
                }
                else
                {
                    forceLeft = true;
                    forceRight = false;
                }
            // The stomp side follows the bee's facing, not the hero's.
            if (!heroDiedWhileClimbing)
            {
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
    }

    /// <summary>
    /// Body contact with the hero deals damage once unless a stomp has started. Any collision, with
    /// the hero or not, starts the bump speed-up.
    /// </summary>
    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        if (gameObject.activeSelf)
        {
            if (coll.gameObject.CompareTag("hero") && !stompedTriggered)
            {
                collisionDetected = true;
                if (collisionDelayTimer == 0) coll.gameObject.SendMessage("ApplyDamage", damage);
            }
            if (collisionDetected) collisionDelayTimer += cachedDeltaTime;
            bumpedIntoSomething = true;
        }
    }

    public virtual void Main()
    {
    }
}
