/*
 * Runs one walking enemy in a 2D scene: it stays idle until the hero's script reports it is ready,
 * then patrols by translating itself, probes ground, walls and targets with raycasts, turns at
 * edges and walls, rams the hero when close or stuck, flashes when shot, tumbles when killed or
 * stomped, and finally deactivates itself or flags itself for recycling. Start caches components
 * and sets tuning values. Update holds nearly all decisions and, apart from facing and shanking,
 * waits for activated, which OnBecameVisible sets. ApplyDamage, OnTriggerEnter2D and
 * OnCollisionEnter2D only raise flags that Update and FixedUpdate act on later, and FixedUpdate
 * applies gravity, spin and forces for the states Update leaves behind.
 */
using UnityEngine;

 /// <summary>
 /// The object needs a SpriteRenderer, an Animator, a Rigidbody2D, a polygon body collider and a
 /// circle stomp collider in that order among its own and its children's colliders, and a child
 /// named shank_tip; Start reads all of these without null checks.
 /// </summary>
 [System.Serializable]
public class inmate_controls : MonoBehaviour
{
    /// <summary>
    /// Frame step used by every timer and Translate call. Update clamps it to one second, so a 3
    /// second hitch still counts as only 1 second of walking, turning or ramming.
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
    /// Copy of the GameSetup flag, refreshed only on the 0.2 second tick, so reactions to the
    /// hero's death can lag by up to one interval.
    /// </summary>
    [HideInInspector]
    public bool GM_HeroDied;
    /// <summary>
    /// Latch: the first kill path that sees it false disables the colliders and sets it, so that
    /// work runs once, and it also opens the single score payout further down.
    /// </summary>
    [HideInInspector]
    public bool destroyedByHero;
    /// <summary>
    /// Counts payouts; the check against 1 allows exactly one, adding enemyValue (175) to the
    /// shared score.
    /// </summary>
    [HideInInspector]
    public int rewardCounter;
    [HideInInspector]
    public int enemyValue;
    /// <summary>
    /// Start replaces this array with GetComponentsInChildren, and code then trusts index 0 to be
    /// the body polygon and index 1 the stomp circle; a different order makes the casts give null.
    /// </summary>
    [HideInInspector]
    Collider2D[] colls = new Collider2D[3];
    [HideInInspector]
    public PolygonCollider2D bodyColl;
    [HideInInspector]
    public CircleCollider2D stompColl;
    [HideInInspector]
    public PolygonCollider2D shankTip;
    [HideInInspector]
    public shank_tip_controls shankTipControls;
    [HideInInspector]
    public Transform enemy;
    [HideInInspector]
    public Rigidbody2D rbody;
    [HideInInspector]
    public float defaultMass;
    [HideInInspector]
    public float defaultGravityScale;
    /// <summary>
    /// Added to gravityScale on every physics step while tumbling; 0.6 per step is 30 per second at
    /// a 0.02 second fixed step, on top of the 30 set at death.
    /// </summary>
    [HideInInspector]
    public float gravityChangeRate;
    [HideInInspector]
    public float gravityUponDeath;
    /// <summary>
    /// Spin added to or taken from angularVelocity on each physics step of a stomp, so the spin
    /// speeds up the longer the enemy falls.
    /// </summary>
    [HideInInspector]
    public float angularVelChangeRate;
    /// <summary>
    /// The far-from-hero and fell-too-low checks run once per updateInterval (0.2 s) instead of
    /// every frame; the timer climbs until it reaches the interval, then resets to 0.
    /// </summary>
    [HideInInspector]
    public float fractionalUpdateTimer;
    [HideInInspector]
    public float updateInterval;
    /// <summary>
    /// Set in the Inspector; Start stores it as the default and doubles it for the ram cap, and
    /// ramming and slowing down change this live value.
    /// </summary>
    public float walkingSpeed;
    [HideInInspector]
    public float defaultWalkingSpeed;
    [HideInInspector]
    public float maxWalkingSpeed;
    [HideInInspector]
    public float speedChangeRate;
    /// <summary>
    /// Walk direction at speed one; left uses it as is and right negates it, while slowWalk moves
    /// at a quarter of that when no ground is found ahead.
    /// </summary>
    [HideInInspector]
    public Vector3 defaultWalk;
    [HideInInspector]
    public Vector3 slowWalk;
    /// <summary>
    /// Used as a rotation vector: times rateOfRotation (50) it gives 500 degrees per second about
    /// z, with the sign picked by the side the shot came from.
    /// </summary>
    [HideInInspector]
    public Vector3 backwards;
    [HideInInspector]
    public float rateOfRotation;
    /// <summary>
    /// When on, a ram gains speed for timeToRam (1.75 s); reaching that time or the hero's death
    /// ends it and hands over to slowBackDown.
    /// </summary>
    [HideInInspector]
    public bool ramEnabled;
    [HideInInspector]
    public bool ramTheHero;
    [HideInInspector]
    public float ramTimer;
    [HideInInspector]
    public float timeToRam;
    /// <summary>
    /// Raised when contact with the hero happens during a ram; Update then keeps adding time to
    /// rammingCollisionTimer.
    /// </summary>
    [HideInInspector]
    public bool rammingCollision;
    [HideInInspector]
    public float rammingCollisionTimer;
    /// <summary>
    /// Stuck detection compares x positions sampled half an interval apart; timeSinceStuck keeps
    /// growing while stuck and drives the turnaround after 4 seconds.
    /// </summary>
    [HideInInspector]
    public float stuckTimer;
    [HideInInspector]
    public float timeSinceStuck;
    [HideInInspector]
    public bool enemyStuck;
    /// <summary>
    /// Start seeds the two caches with different positions and direction codes 2 and 1, so the
    /// first comparison has mismatched directions and movementDifference keeps its starting 10,
    /// which is not counted as stuck.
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
    [HideInInspector]
    public float movementDifference;
    /// <summary>
    /// When stuck with ramming off, ramming is switched on for at most 10 seconds as counted by
    /// tempRamTimer, then off again.
    /// </summary>
    [HideInInspector]
    public bool ramTemporarilyEnabled;
    [HideInInspector]
    public float tempRamTimer;
    /// <summary>
    /// Chosen once per ram between 0.1 and 0.25; times fullRate (58) it gives the speed gain per
    /// second, such as 0.2 giving 11.6.
    /// </summary>
    [HideInInspector]
    public float randomIncreaseFraction;
    [HideInInspector]
    public bool slowBackDown;
    [HideInInspector]
    public bool groundDetected;
    /// <summary>
    /// Every change in this class sets both flags so they stay opposite; Start begins facing left.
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
    public bool enemyDied;
    /// <summary>
    /// Short ground probe cast diagonally down and ahead from just in front of the feet; the ground
    /// counts only when the hit lies within the first tenth of the ray.
    /// </summary>
    [HideInInspector]
    public Vector3 shortRayOrigin;
    [HideInInspector]
    public float shortRayDistance;
    [HideInInspector]
    public RaycastHit2D shortRayHit;
    [HideInInspector]
    public Collider2D shortRayHitColl;
    /// <summary>
    /// Inspector offsets: how far below the pivot the ground probe starts, and how far ahead the
    /// wall and target probes start.
    /// </summary>
    public float groundDetectOriginOffset;
    [HideInInspector]
    public float originAdjustmentA;
    public float wallDetectXOriginOffset;
    [HideInInspector]
    public float wallDetectYOriginOffset;
    public float enemyDetectXOriginOffset;
    /// <summary>
    /// Diagonal directions, two forward for one down, so the ground probe looks just past the
    /// leading edge.
    /// </summary>
    [HideInInspector]
    public Vector2 rightGroundCheck;
    [HideInInspector]
    public Vector2 leftGroundCheck;
    [HideInInspector]
    public Vector3 rightSideCheck;
    [HideInInspector]
    public Vector3 leftSideCheck;
    /// <summary>
    /// Wall probes only 0.1 units long, so a turn happens on near contact rather than on sight.
    /// </summary>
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
    /// <summary>
    /// Longer probes, medRayDistance (4) units, that find other enemies (holdFire) and the hero
    /// (starts a ram).
    /// </summary>
    [HideInInspector]
    public Vector3 mediumRayTravelingRightOrigin;
    [HideInInspector]
    public RaycastHit2D mediumRayTravelingRightHit;
    [HideInInspector]
    public Vector3 mediumRayTravelingLeftOrigin;
    [HideInInspector]
    public float medRayDistance;
    [HideInInspector]
    public RaycastHit2D mediumRayTravelingLeftHit;
    [HideInInspector]
    public Collider2D medRayTravLeftHitColl;
    [HideInInspector]
    public Collider2D medRayTravRightHitColl;
    [HideInInspector]
    public bool holdFire;
    [HideInInspector]
    public bool wallDetectedRight;
    [HideInInspector]
    public bool wallDetectedLeft;
    /// <summary>
    /// While either turn flag is set, the opposite reversal is refused, so a fresh turn cannot be
    /// undone by the next probe; the window ends after maxTurningTime (0.25 s).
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
    public bool movementEnabled;
    /// <summary>
    /// Set by OnCollisionEnter2D on contact with the hero and cleared by Update once the bounce
    /// turn has been handled.
    /// </summary>
    [HideInInspector]
    public bool collisionDetected;
    /// <summary>
    /// Set once a stomp lands, which keeps OnCollisionEnter2D from dealing contact damage
    /// afterward.
    /// </summary>
    [HideInInspector]
    public bool stompedTriggered;
    [HideInInspector]
    public bool enemyStompedRight;
    [HideInInspector]
    public bool enemyStompedLeft;
    /// <summary>
    /// Scales the push given to the hero after a stomp; it starts at 5 and drops 14.5 per second,
    /// so it runs out after about 0.34 s, with a first push of 375 sideways and 1300 up.
    /// </summary>
    [HideInInspector]
    public float forceFactor;
    [HideInInspector]
    public float forceChangeRate;
    [HideInInspector]
    public bool heroIsFlashing;
    [HideInInspector]
    public bool heroFlashed;
    /// <summary>
    /// Push direction chosen in OnTriggerEnter2D from the hero's facing at the moment of the stomp.
    /// </summary>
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
    /// Set by ApplyDamage from the direction code; while alive, Update clears them once handled,
    /// and after death they stay set so the tumble goes on.
    /// </summary>
    [HideInInspector]
    public bool enemyShotRight;
    [HideInInspector]
    public bool enemyShotLeft;
    [HideInInspector]
    public string originName;
    /// <summary>
    /// Sideways drift in units per second while a stomped enemy falls, away from the side the stomp
    /// came from.
    /// </summary>
    [HideInInspector]
    public float movementRate;
    /// <summary>
    /// Latches, each 0 or 1: x marks that this ram's random rate was picked, x2 that the collision
    /// bounce turn was taken, x3 that contact damage was sent, and y that the half interval sample
    /// was taken.
    /// </summary>
    [HideInInspector]
    public int x;
    [HideInInspector]
    public int x2;
    [HideInInspector]
    public int x3;
    [HideInInspector]
    public int y;
    /// <summary>
    /// Mirrors anim.enabled each frame so SetBool calls are skipped while the Animator is off;
    /// deactivation clears it.
    /// </summary>
    [HideInInspector]
    public bool animate;
    /// <summary>
    /// activated turns on the main Update logic once the sprite is first seen; deactivated is set
    /// at the first shutdown so later checks do not repeat it.
    /// </summary>
    [HideInInspector]
    public bool activated;
    [HideInInspector]
    public bool deactivated;
    /// <summary>
    /// Hurt flash lasts timeToHurt (2.2 s), cycling three colors one per frame, then restores the
    /// color recorded in Start.
    /// </summary>
    [HideInInspector]
    public bool enemyHurt;
    [HideInInspector]
    public float hurtTimer;
    [HideInInspector]
    public float timeToHurt;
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
    int[] msgParameters = new int[2];
    /// <summary>
    /// When set, a dying enemy moves to sorting order -7 so it is drawn behind other sprites as it
    /// falls.
    /// </summary>
    public bool uponDeathFallBehindObjs;
    /// <summary>
    /// pointOfOblivion lies 25 units below the starting height; dropping under it shuts the enemy
    /// down.
    /// </summary>
    [HideInInspector]
    public Vector3 enemyStartingPos;
    [HideInInspector]
    public float startingYPos;
    [HideInInspector]
    public float pointOfOblivion;
    [HideInInspector]
    public float heroPosX;
    [HideInInspector]
    public float enemyPosX;
    [HideInInspector]
    public float heroPosY;
    [HideInInspector]
    public float enemyPosY;
    /// <summary>
    /// Vertical drift of the enemy or the hero from the height where the shank began; past a
    /// quarter unit for the enemy or half a unit for the hero the shank ends.
    /// </summary>
    [HideInInspector]
    public float vertDistFromImpactPoint;
    /// <summary>
    /// When set, distance from the hero never shuts the enemy down, though falling below
    /// pointOfOblivion and the 7 second death timer still do.
    /// </summary>
    public bool stayActiveOffscreen;
    /// <summary>
    /// This class only clears shankingHero; cachedShankingHero holds the last frame's value so the
    /// first frame of a shank can be caught as a change from false to true.
    /// </summary>
    [HideInInspector]
    public bool shankingHero;
    [HideInInspector]
    public bool cachedShankingHero;
    [HideInInspector]
    public bool shankingRight;
    [HideInInspector]
    public bool changedShankingDir;
    [HideInInspector]
    public bool shankingLeft;
    [HideInInspector]
    public float timeSinceShanking;
    [HideInInspector]
    public float shankingDuration;
    [HideInInspector]
    public bool isAwayFromHero;
    [HideInInspector]
    public float shankImpactYPoint;
    [HideInInspector]
    public float heroImpactYPoint;
    [HideInInspector]
    public bool puncturingOrgans;
    /// <summary>
    /// The hero must be this many units to the right of the enemy before distance shuts the enemy
    /// down.
    /// </summary>
    [HideInInspector]
    public float maxDistanceAway;
    /// <summary>
    /// Fixed numbers reused as thresholds; one also caps cachedDeltaTime and the shank length
    /// check.
    /// </summary>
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
    /// <summary>
    /// With isAbleToSpawn set, shutdown raises recycleSpawn instead of disabling the object;
    /// readyToSpawn set stops both Update and FixedUpdate logic.
    /// </summary>
    public bool isAbleToSpawn;
    [HideInInspector]
    public bool spawn;
    [HideInInspector]
    public bool recycleSpawn;
    [HideInInspector]
    public bool readyToSpawn;
    /// <summary>
    /// Latched the first time the hero reports readyToPlay, and also turns the Animator on.
    /// </summary>
    [HideInInspector]
    public bool heroReadyToPlay;
    [HideInInspector]
    public AudioSource enemyStompedSound;

    // Use this for initialization
    public void Start()
    {
        // Seed step before the first Update; Update overwrites it once the hero is ready.
        cachedDeltaTime = 0.02f;
        // The renderer must be a SpriteRenderer, because its color is read below and changed
        // during the hurt flash.
        spriteRenderer = renderer as SpriteRenderer;
        anim = GetComponent(typeof(Animator)) as Animator;
        // Animations stay frozen until the hero is ready; Update turns them on at the same moment
        // it starts running logic.
        anim.enabled = false;

        // If the hero is missing or inactive, heroControls stays null, yet Update reads it on its
        // first line, so the hero object has to exist and be active when Start runs.
        if (GameObject.Find("hero_lucas"))
        {
            hero = GameObject.Find("hero_lucas");

            if (hero.activeInHierarchy)
            {
                heroTransform = hero.GetComponent(typeof(Transform)) as Transform;
                heroRbody = hero.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
                heroControls = hero.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr;
            }
        }

        // A _GM object with a GameSetup component has to exist for the hero death flag and the
        // score.
        _GM = GameObject.Find("_GM");
        gameSetupControls = _GM.GetComponent(typeof(GameSetup)) as GameSetup;
        GM_TimeSinceLevelLoad = 0;
        // The two casts that follow depend on this array's order: body polygon first, stomp circle
        // second.
        colls = GetComponentsInChildren<Collider2D>();
        bodyColl = colls[0] as PolygonCollider2D;
        stompColl = colls[1] as CircleCollider2D;
        // Collider and script of the child shank_tip; the collider is disabled at death, and the
        // script's bloodSplatter is hidden when a shank ends.
        shankTip = transform.Find("shank_tip").GetComponent(typeof(PolygonCollider2D)) as PolygonCollider2D;
        shankTipControls = transform.Find("shank_tip").gameObject.GetComponent(typeof(shank_tip_controls)) as shank_tip_controls;
        enemy = GetComponent(typeof(Transform)) as Transform;
        rbody = GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
        defaultGravityScale = rbody.gravityScale;
        gravityChangeRate = 0.6f;
        gravityUponDeath = 30f;
        angularVelChangeRate = 6f;
        fractionalUpdateTimer = 0;
        updateInterval = 0.2f;
        rewardCounter = 0;
        enemyValue = 175;
        // Ram cap is twice the Inspector speed, so a walkingSpeed of 3 can rise to 6 during a ram.
        defaultWalkingSpeed = walkingSpeed;
        maxWalkingSpeed = walkingSpeed * 2;
        speedChangeRate = 2.5f;
        defaultWalk = new Vector3(-1, 0, 0);
        slowWalk = new Vector3(-0.25f, 0, 0);
        backwards = new Vector3(0, 0, -10);
        rateOfRotation = 50f;
        ramEnabled = true;
        ramTimer = 0;
        timeToRam = 1.75f;
        rammingCollisionTimer = 0;
        stuckTimer = 0;
        timeSinceStuck = 0;
        // Seed values that cannot match on the first comparison, so the enemy is not called stuck
        // before two real samples exist.
        posXCache1 = 100;
        posXCache2 = 500;
        directionCache1 = 2;
        directionCache2 = 1;
        timeInterval = 1.25f;
        movementDifference = 10f;
        tempRamTimer = 0;
        randomIncreaseFraction = 0.12f;
        groundDetected = true;
        facingLeft = true;
        damage = 30;
        health = 20;
        timeSinceDeath = 0;
        enemyDied = false;
        shortRayDistance = 0;
        originAdjustmentA = 0.8f;
        wallDetectYOriginOffset = 0.2f;
        // Left and right probe vectors: diagonal for ground and flat for walls and targets.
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
        horizForceBoost = 75f;
        vertForceBoost = 260f;
        originName = gameObject.name;
        movementRate = 2.9f;
        defaultColor = spriteRenderer.color;
        // Vector4 values convert to Color here: opaque white, an orange red tint at 0.85 alpha,
        // and half transparent white.
        hurtColor1 = new Vector4(1, 1, 1, 1);
        hurtColor2 = new Vector4(0.8f, 0.3f, 0.1f, 0.85f);
        hurtColor3 = new Vector4(1, 1, 1, 0.5f);
        hurtTimer = 0;
        timeToHurt = 2.2f;

        // Example: starting at y 4 puts pointOfOblivion at -21.
        enemyStartingPos = enemy.position;
        startingYPos = enemy.position.y;
        pointOfOblivion = startingYPos - 25;
        // can't be less than 0.1, b/c 0 resets to start.
        heroPosX = 0.1f;
        enemyPosX = 0.2f;
        heroPosY = 0.1f;
        enemyPosY = 0.2f;
        vertDistFromImpactPoint = 0.1f;
        shankingHero = false;
        cachedShankingHero = false;
        timeSinceShanking = 0;
        shankingDuration = 2.5f;
        shankImpactYPoint = 0;
        heroImpactYPoint = 0;
        maxDistanceAway = 40f;
        fullRate = 58f;
        tenth = 0.1f;
        quarter = 0.25f;
        half = 0.5f;
        one = 1;

        // Rotation stays locked while walking; a stomp unlocks it so FixedUpdate's angular
        // velocity can spin the body.
        rbody.fixedAngle = true;
        // Width scale taken at start; Update writes it as is when facing left and negated when
        // facing right to mirror the sprite.
        enemyScale = enemy.localScale.x;

        // A scene object named enemy_stomped with an AudioSource has to exist; its sound plays on
        // every stomp.
        enemyStompedSound = GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource)) as AudioSource;
    }

    // Update is called once per frame
    public void Update()
    {
        // Runs once: the first frame the hero reports readyToPlay turns the Animator on and opens
        // all logic below.
        if (!heroReadyToPlay && heroControls.readyToPlay)
        {
            anim.enabled = true;
            heroReadyToPlay = true;
        }

        if (heroReadyToPlay)
        {
            cachedDeltaTime = Time.deltaTime;

            // Caps one frame's step at one second so a long pause cannot send the enemy through
            // walls or finish timers at once.
            if (cachedDeltaTime > one)
                cachedDeltaTime = one;

            // Nothing moves or decides while readyToSpawn is set, but cachedShankingHero is still
            // not updated then.
            if (!readyToSpawn)
            {
                // First frame of a shank: record both heights as the impact point and the side
                // being stabbed, since the shank later ends if the enemy turns away from it.
                if (shankingHero && cachedShankingHero == false)
                {
                    shankImpactYPoint = enemy.position.y;
                    heroImpactYPoint = heroTransform.position.y;
                    
                    if (facingRight)
                        shankingRight = true;
                    else
                        shankingLeft = true;
                    
                    if (animate)
                        anim.SetBool("stab", true);
                }


                if (shankingHero)
                {
                    // Shank timeline: past one second the puncture animation starts, and the shank
                    // ends at 2.5 s, at death, once the two drift apart, or when the facing flips.
                    timeSinceShanking += cachedDeltaTime;
                    
                    if (puncturingOrgans == false && timeSinceShanking > one)
                    {
                        if (animate)
                            anim.SetBool("puncture_organs", true);
                        
                        puncturingOrgans = true;
                    }

                    if (timeSinceShanking > shankingDuration || enemyDied || isAwayFromHero || changedShankingDir)
                    {
                        // Ending the shank hides the blood and moves the animator into
                        // thrill_move, clearing the stab and puncture states.
                        shankTipControls.bloodSplatter.SetActive(false);
                        shankingHero = false;

                        if (animate)
                        {
                            anim.SetBool("thrill_move", true);
                            anim.SetBool("move", false);
                            anim.SetBool("stab", false);
                            anim.SetBool("puncture_organs", false);
                        }

                    }

                    enemyPosY = enemy.position.y;
                    heroPosY = heroTransform.position.y;

                    // We want the distance away, so we subtract the impact point Y position coordinates from the above Y position coordinates.
                    // This allows the results to be equal or less than quarter or half. If the result is 0, no movement or change has yet happened,
                    // and that isn't any farther away than when they first met.
                    // Then, I have to take into account whether the enemy or the hero - whichever one is in lower than the other - is now greater
                    // than the impact point's Y position. That will always tell us the distance between them.
                    if (enemyPosY > shankImpactYPoint)
                        vertDistFromImpactPoint = enemyPosY - shankImpactYPoint;
                    else if (shankImpactYPoint > enemyPosY)
                        vertDistFromImpactPoint = shankImpactYPoint - enemyPosY;

                    // Example: impact at y 2 and the enemy now at 2.3 gives 0.3, over a quarter,
                    // so the pair counts as apart.
                    if (isAwayFromHero == false && vertDistFromImpactPoint > quarter)
                        isAwayFromHero = true;

                    if (heroPosY > shankImpactYPoint)
                        vertDistFromImpactPoint = heroPosY - shankImpactYPoint;
                    else if (shankImpactYPoint > heroPosY)
                        vertDistFromImpactPoint = shankImpactYPoint - heroPosY;

                    // The hero gets more room: impact at y 2 and the hero jumping to 2.6 gives
                    // 0.6, over half, which ends the shank.
                    if (isAwayFromHero == false && vertDistFromImpactPoint > half)
                        isAwayFromHero = true;

                    // Facing opposite to the side recorded at the start means the enemy turned,
                    // and that ends the shank too.
                    if ((shankingRight && facingLeft) || (shankingLeft && facingRight))
                        changedShankingDir = true;
                }


                // Mirror only while alive, so a dying body keeps the orientation it had when it
                // died.
                if (enemyDied == false && facingRight)
                {
                    enemy.localScale = new Vector3(-enemyScale, enemy.localScale.y, enemy.localScale.z);
                }
                else if (enemyDied == false)
                {
                    enemy.localScale = new Vector3(enemyScale, enemy.localScale.y, enemy.localScale.z);
                }

                // We have to take into account that the animator may be deactivated and that causes the "animate" boolean to not change.
                // This should happen once the animator component has been manually re-activated by the designer.
                if (anim.enabled == true)
                    animate = true;
                else
                    animate = false;

                // Everything from here on waits until the sprite has been seen once.
                if (activated)
                {
                    if (fractionalUpdateTimer < updateInterval)
                        fractionalUpdateTimer += cachedDeltaTime;
                    else
                    {
                        // Throttled tick: refresh the hero death flag, then run the two shutdown
                        // checks.
                        fractionalUpdateTimer = 0;

                        GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
                        GM_HeroDied = gameSetupControls.GM_HeroDied;

                        if (deactivated == false)
                        {
                            if (stayActiveOffscreen == false)
                            {
                                // Distance shutdown is skipped while a stomp is playing out or the
                                // hero has been flashed, so a stomped body is not removed mid
                                // tumble.
                                if (enemyStompedRight == false && enemyStompedLeft == false && heroFlashed == false)
                                {
                                    if (hero)
                                    {
                                        heroPosX = heroTransform.position.x;
                                        enemyPosX = enemy.position.x;

                                        // I had to make the maximum distance away fairly large b/c of timing issues.
                                        // It would sometimes not catch up in time, and then I had to re-configure that.
                                        if (heroPosX > (enemyPosX + maxDistanceAway))
                                        {
                                            animate = false;

                                            if (isAbleToSpawn == false)
                                                gameObject.SetActive(false);
                                            else
                                                recycleSpawn = true;

                                            deactivated = true;
                                        }
                                    }
                                }
                            }
                        }

                        if (deactivated == false)
                        {
                            // Falling below the limit shuts the enemy down even when
                            // stayActiveOffscreen is set.
                            if (enemy.position.y < pointOfOblivion)
                            {
                                animate = false;

                                if (isAbleToSpawn == false)
                                    gameObject.SetActive(false);
                                else
                                    recycleSpawn = true;

                                deactivated = true;
                            }
                        }
                    }

                    // Cleared first so a hit from an earlier frame cannot count as ground.
                    shortRayHitColl = null;

                    // Raycasts are here because they acts almost as if they were same-frame events.
                    shortRayOrigin = enemy.position;
                    shortRayOrigin.y -= groundDetectOriginOffset;

                    // This is a very short-ranged raycast, less than the width of one whole object.
                    if (facingRight)
                    {
                        shortRayOrigin.x += originAdjustmentA;
                        shortRayHit = Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
                    }
                    else
                    {
                        shortRayOrigin.x -= originAdjustmentA; // This has to be 0.1 or 1 BEHIND the object's x position so it doesn't register the impact point of the ray. That would determine the ground doesn't exist, basically.                       
                        shortRayHit = Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
                    }

                    if (shortRayHit.collider)
                        shortRayHitColl = shortRayHit.collider;

                    // Ground counts only for a hit within the first tenth of the ray; a farther
                    // hit or none means an edge ahead.
                    if (shortRayHitColl && shortRayHit.fraction < tenth)
                        groundDetected = true;
                    else
                        groundDetected = false;

                    // Wall probe ahead at walking height; it is skipped while dead or shanking, so
                    // neither state can turn the enemy.
                    collHit = null;

                    // This is a medium-distance ray that comes out in front of the object.
                    if (facingRight && enemyDied == false && shankingHero == false)
                    {
                        rayTravelingRightOrigin = enemy.position;
                        rayTravelingRightOrigin.x += wallDetectXOriginOffset;
                        rayTravelingRightOrigin.y -= wallDetectYOriginOffset;
                        rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);
                                              
                        if (rayTravelingRightHit.collider)
                            collHit = rayTravelingRightHit.collider;

                        if (collHit)
                        {
                            // Once the hero has died, any hit except projectiles and triggers, the
                            // hero included, turns the enemy; before that the hero is ignored so
                            // it can be chased.
                            if (GM_HeroDied == true && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
                            {
                                // The turn is refused while isTurningRight is still set, so a
                                // reversal made just before is not undone at once.
                                if (isTurningRight == false)
                                {
                                    wallDetectedRight = true;
                                    wallDetectedLeft = false;
                                    facingLeft = true;
                                    facingRight = false;
                                    isTurningLeft = true;
                                    turningTimer = 0;
                                }
                            }
                            else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger") && isTurningRight == false)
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
                            // Nothing ahead: the right wall flag clears, while facing stays as it
                            // is.
                            wallDetectedRight = false;
                        }

                    }
                    else if (facingLeft && enemyDied == false && shankingHero == false)
                    {
                        rayTravelingLeftOrigin = enemy.position;
                        rayTravelingLeftOrigin.x -= wallDetectXOriginOffset;
                        rayTravelingLeftOrigin.y -= wallDetectYOriginOffset;
                        rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance);
                                            
                        if (rayTravelingLeftHit.collider)
                            collHit = rayTravelingLeftHit.collider;

                        if (collHit)
                        {
                            if (GM_HeroDied == true && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
                            {
                                if (isTurningLeft == false)
                                {
                                    wallDetectedLeft = true;
                                    wallDetectedRight = false;
                                    facingRight = true;
                                    facingLeft = false;
                                    isTurningRight = true;
                                    turningTimer = 0;
                                }
                            }
                            else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger") && isTurningLeft == false)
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

                    // Both results cleared so only this frame's probe on the current facing
                    // counts.
                    medRayTravRightHitColl = null;
                    medRayTravLeftHitColl = null;

                    // Another medium raycast used for hero detection and enemy recognition.
                    if (facingRight)
                    {
                        mediumRayTravelingRightOrigin = enemy.position;
                        mediumRayTravelingRightOrigin.x += enemyDetectXOriginOffset;
                        mediumRayTravelingRightHit = Physics2D.Raycast(mediumRayTravelingRightOrigin, rightSideCheck, medRayDistance);

                        if (mediumRayTravelingRightHit.collider)
                            medRayTravRightHitColl = mediumRayTravelingRightHit.collider;

                        // holdFire follows whether another enemy lies within 4 units ahead and is
                        // recomputed each frame.
                        if (medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("enemy"))
                            holdFire = true;
                        else
                            holdFire = false;

                        // Starts a ram when the hero lies within the first half of the 4 unit
                        // probe, about 2 units, but not during a fresh left turn or after the hero
                        // has died.
                        if (ramTheHero == false && medRayTravRightHitColl && mediumRayTravelingRightHit.fraction < half && medRayTravRightHitColl.CompareTag("hero") && isTurningLeft == false && GM_HeroDied == false)
                            ramTheHero = true;

                    }
                    else if (facingLeft)
                    {
                        mediumRayTravelingLeftOrigin = enemy.position;
                        mediumRayTravelingLeftOrigin.x -= enemyDetectXOriginOffset;
                        mediumRayTravelingLeftHit = Physics2D.Raycast(mediumRayTravelingLeftOrigin, leftSideCheck, medRayDistance);

                        if (mediumRayTravelingLeftHit.collider)
                            medRayTravLeftHitColl = mediumRayTravelingLeftHit.collider;

                        if (medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("enemy"))
                            holdFire = true;
                        else
                            holdFire = false;

                        if (ramTheHero == false && medRayTravLeftHitColl && mediumRayTravelingLeftHit.fraction < half && medRayTravLeftHitColl.CompareTag("hero") && isTurningRight == false && GM_HeroDied == false)
                            ramTheHero = true;
                    }


                    // Translate works in local space at walkingSpeed units per second; with no
                    // ground ahead the slow quarter step below is used instead.
                    if (movementEnabled && groundDetected)
                    {
                        if (facingLeft)
                            enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime);
                        else
                            enemy.Translate(-defaultWalk * walkingSpeed * cachedDeltaTime);
                    }

                    if (movementEnabled && groundDetected == false)
                    {
                        if (facingLeft)
                            enemy.Translate(slowWalk * walkingSpeed * cachedDeltaTime);
                        else
                            enemy.Translate(-slowWalk * walkingSpeed * cachedDeltaTime);
                    }

                    // If the object is about to fall while walking, it very slightly shuffles toward the direction of falling, then realizes there is a ground issue afterward, then -
                    // it turns around in the other direction, right away. Here's where the problem is.
                    // This isn't really noticable enough to worry with it, but I've come back to attempt to adjust this, and the below section is the result.
                    // We have to take the isTurningRight and Left booleans into account, because once it starts turning around, it usually switches back instantly to the previous direction -
                    // basically, it stutters, and that will allow this section to happen again, causing it to start turning to the right once it's turned to the left because -
                    // there is no ground. The turning section above will then start turning the enemy right because it turned left without a set time limit. So it just stutters back and forth, getting nowhere.
                    // Adding the conditional check in here to see if it's already turning gets rid of this problem. It's a fail-save for that section, and the other section I couldn't have anchored instead.
                    // First, if it's walking left and doesn't already have a booleaon value for isTurningRight...
                    if (!groundDetected && movementEnabled && (facingLeft && !isTurningLeft))
                    {
                        isTurningRight = true;
                        turningTimer = 0;
                        facingRight = true;
                        facingLeft = false;
                    }
                    // ...Second, if it's walking right and doesn't already have a booleaon value for isTurningLeft...
                    if (!groundDetected && movementEnabled && (facingRight && !isTurningRight))
                    {
                        isTurningLeft = true;
                        turningTimer = 0;
                        facingLeft = true;
                        facingRight = false;
                    }

                    // Both turn flags share one timer, which restarts at every new turn.
                    if (isTurningRight || isTurningLeft)
                        turningTimer += cachedDeltaTime;

                    if (isTurningRight || isTurningLeft)
                    {
                        // The lock ends after 0.25 s, after which walls, edges and shots can
                        // reverse the enemy again.
                        if (turningTimer > maxTurningTime)
                        {
                            isTurningRight = false;
                            isTurningLeft = false;
                            turningTimer = 0;
                        }
                    }

                    // Contact with the hero turns the enemy around once turn locks are clear;
                    // during a shank the flag stays set until the shank ends.
                    if (collisionDetected && !isTurningRight && !isTurningLeft)
                    {
                        if (shankingHero == false)
                        {
                            // Only the first bounce turns and asks for slowing down; after that
                            // the latch stays at 1 and later contacts only clear the flag.
                            if (x2 == 0)
                            {
                                if (walkingSpeed > defaultWalkingSpeed)
                                    slowBackDown = true;

                                // The enemy turns to face the opposite way from its current
                                // facing.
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
                    }

                    // A new shot starts the flash by going straight to the first hurt color; while
                    // the flash runs, more shots do not restart it.
                    if (enemyHurt == false && enemyDied == false)
                    {
                        if (enemyShotRight || enemyShotLeft)
                        {
                            enemyHurt = true;
                            spriteRenderer.color = hurtColor1;
                        }
                    }

                    if (enemyHurt)
                    {
                        hurtTimer += cachedDeltaTime;

                        // Each frame steps to the color after the one in currentColor, 1 to 2 to 3
                        // to 1; after 2.2 s the Start color returns and the flash stops.
                        if (hurtTimer < timeToHurt)
                        {
                            if (currentColor == hurtColor1)
                                spriteRenderer.color = hurtColor2;
                            else if (currentColor == hurtColor2)
                                spriteRenderer.color = hurtColor3;
                            else if (currentColor == hurtColor3)
                                spriteRenderer.color = hurtColor1;
                        }
                        else
                        {
                            hurtTimer = 0;
                            spriteRenderer.color = defaultColor;
                            enemyHurt = false;
                        }

                        // Remembered so the next frame can find its place in the cycle; a color
                        // changed elsewhere would not match any step.
                        currentColor = spriteRenderer.color;
                    }

                    // Death by shot: the first frame sets gravity to 30, moves the sprite behind
                    // if asked, plays die and stops walking, then each frame spins and drifts.
                    if (enemyShotRight || enemyShotLeft)
                    {
                        if (enemyDied)
                        {
                            if (movementEnabled)
                            {
                                rbody.gravityScale = gravityUponDeath;

                                if (uponDeathFallBehindObjs)
                                    spriteRenderer.sortingOrder = -7;

                                if (animate)
                                    anim.SetBool("die", true);

                                movementEnabled = false;
                            }

                            // Spin and drift depend only on the side the shot came from: 500
                            // degrees per second one way plus a walkingSpeed drift away from the
                            // shot.
                            if (enemyShotRight)
                            {
                                if (facingRight)
                                {
                                    enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime);
                                    enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime);
                                }
                                else
                                {
                                    enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime);
                                    enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime);
                                }
                            }
                            else
                            {
                                if (facingRight)
                                {
                                    enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime);
                                    enemy.Translate(-defaultWalk * walkingSpeed * cachedDeltaTime);
                                }
                                else
                                {
                                    enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime);
                                    enemy.Translate(-defaultWalk * walkingSpeed * cachedDeltaTime);
                                }
                            }

                            if (destroyedByHero == false)
                            {
                                bodyColl.enabled = false;
                                shankTip.enabled = false;
                                destroyedByHero = true;
                            }
                        }
                    }

                    // The flag clears only when the turn is taken, so a shot that arrives during a
                    // turn or a shank is retried on later frames.
                    if (enemyShotRight && facingLeft)
                    {
                        // If it is in the middle of turning to the left or right...
                        if (isTurningLeft == false)
                        {
                            // ... and it is not dead and isn't shanking a target...
                            if (enemyDied == false)
                            {
                                if (shankingHero == false)
                                {
                                    // ...It turns sharply in the other direction, as if it has been shot from behind and lost control.
                                    isTurningRight = true;
                                    turningTimer = 0;
                                    facingRight = true;
                                    facingLeft = false;
                                    enemyShotRight = false;
                                }
                            }
                        }
                    }
                    if (enemyShotLeft && facingRight)
                    {
                        // If it is in the middle of turning to the left or right...
                        if (isTurningRight == false)
                        {
                            // ... and it is not dead and isn't shanking a target...
                            if (enemyDied == false)
                            {
                                if (shankingHero == false)
                                {
                                    // ...It turns sharply in the other direction, as if it has been shot from behind and lost control.
                                    isTurningLeft = true;
                                    turningTimer = 0;
                                    facingLeft = true;
                                    facingRight = false;
                                    enemyShotLeft = false;
                                }
                            }
                        }
                    }

                    // A shot from the side being faced needs no turn; while alive the flag simply
                    // clears.
                    if (enemyShotRight && facingRight)
                    {
                        if (enemyDied == false)
                            enemyShotRight = false;
                    }
                    if (enemyShotLeft && facingLeft)
                    {
                        if (enemyDied == false)
                            enemyShotLeft = false;
                    }

                    // Stomp: flash the hero once, decay the push, and mark the enemy dead, which
                    // the death block below uses for its timer.
                    if (enemyStompedRight || enemyStompedLeft)
                    {
                        if (GM_HeroDied == false)
                        {
                            if (forceFactor > 0)
                            {
                                if (heroFlashed == false)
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
                            spriteRenderer.sortingOrder = -7;

                        // Runs once unless a shot kill already set the latch: colliders off,
                        // rotation unlocked for the spin, die animation and heavy gravity.
                        if (destroyedByHero == false)
                        {
                            bodyColl.enabled = false;
                            shankTip.enabled = false;
                            rbody.fixedAngle = false;
                            if (animate)
                                anim.SetBool("die", true);
                            rbody.gravityScale = gravityUponDeath;
                            destroyedByHero = true;
                        }

                        // A right stomp drifts the body left at 2.9 units per second, a left stomp
                        // drifts it right.
                        if (enemyStompedRight)
                        {
                            enemy.position = new Vector3(enemy.position.x - (movementRate * cachedDeltaTime), enemy.position.y, enemy.position.z);
                        }
                        else
                        {
                            enemy.position = new Vector3(enemy.position.x + (movementRate * cachedDeltaTime), enemy.position.y, enemy.position.z);
                        }
                    }

                    // Ram cycle: speed rises for up to 1.75 s, then slowBackDown returns it to the
                    // default; resetting x lets the next ram choose a new random rate.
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

                        if (ramTheHero && GM_HeroDied == false)
                        {
                            if (x == 0)
                            {
                                randomIncreaseFraction = Random.Range(tenth, quarter);
                                x = 1;
                            }

                            ramTimer += cachedDeltaTime;

                            // Example: default 3, cap 6, rate 0.2 gives 11.6 per second, so the
                            // cap is reached in about 0.26 s; the 2.5 per second slowdown then
                            // takes 1.2 s to get back to 3.
                            if (ramTimer < timeToRam)
                            {
                                if (walkingSpeed < maxWalkingSpeed)
                                    walkingSpeed += ((randomIncreaseFraction) * fullRate) * cachedDeltaTime;
                            }
                        }

                        if (ramTheHero && GM_HeroDied)
                        {
                            ramTheHero = false;
                            slowBackDown = true;
                            timeSinceStuck = 0;
                        }

                        // Slowing down also ends any ram still marked, so a ram and a slowdown
                        // cannot run at the same time.
                        if (slowBackDown)
                        {
                            if (walkingSpeed > defaultWalkingSpeed)
                                walkingSpeed -= speedChangeRate * cachedDeltaTime;
                            else if (walkingSpeed <= defaultWalkingSpeed)
                            {
                                walkingSpeed = defaultWalkingSpeed;
                                slowBackDown = false;
                                x = 0;
                            }

                            if (ramTheHero)
                            {
                                ramTheHero = false;
                                timeSinceStuck = 0;
                            }
                        }
                    }

                    if (rammingCollision)
                        rammingCollisionTimer += cachedDeltaTime;

                    // Colliders go off on the first dead frame, before the timer starts counting,
                    // so the body can no longer be hit or stomped.
                    if (enemyDied)
                    {
                        if (timeSinceDeath == 0)
                        {
                            bodyColl.enabled = false;
                            stompColl.enabled = false;
                            shankTip.enabled = false;
                        }

                        timeSinceDeath += cachedDeltaTime;

                        // A shot body is shut down after 7 seconds; a stomped body uses the check
                        // below instead.
                        if (enemyStompedRight == false && enemyStompedLeft == false && deactivated == false)
                        {
                            if (gameObject)
                            {
                                if (timeSinceDeath > 7f)
                                {
                                    animate = false;

                                    if (isAbleToSpawn == false)
                                        gameObject.SetActive(false);
                                    else
                                        recycleSpawn = true;

                                    deactivated = true;
                                }
                            }
                        }

                        // A stomp finishes once the push has faded under a quarter, or after 0.75
                        // s with the hero grounded; then the hero's flash stops, and shutdown
                        // still waits for 7 seconds of death.
                        if ((enemyStompedRight || enemyStompedLeft) && (forceFactor < quarter || (timeSinceDeath > 0.75f && hero && heroControls.grounded == true)))
                        {
                            if (hero && heroIsFlashing)
                            {
                                heroControls.stopFlashingColors = true;
                                heroIsFlashing = false;
                            }

                            if (deactivated == false)
                            {
                                if (timeSinceDeath > 7f)
                                {
                                    animate = false;

                                    if (isAbleToSpawn == false)
                                        gameObject.SetActive(false);
                                    else
                                        recycleSpawn = true;

                                    deactivated = true;
                                }
                            }

                        }
                    }

                    // Pays out once per kill: one more destroyed enemy and 175 points to the
                    // static score.
                    if (destroyedByHero && rewardCounter < 1)
                    {
                        gameSetupControls.GM_EnemiesDetroyedCount += 1;
                        GameSetup.GM_HeroScore += enemyValue;
                        rewardCounter += 1;
                    }

                    // Stuck check while walking: every 1.25 s the x position and facing are
                    // stored, then compared at 0.625 s; in the same direction the distance moved
                    // becomes movementDifference.
                    if (movementEnabled)
                    {
                        if (stuckTimer < timeInterval)
                            stuckTimer += cachedDeltaTime;
                        else
                        {
                            stuckTimer = 0;
                            y = 0;
                            posXCache1 = enemy.position.x;

                            if (facingLeft)
                                directionCache1 = 1;
                            else
                                directionCache1 = 2;
                        }

                        if (stuckTimer > (timeInterval * half) && y < one)
                        {
                            posXCache2 = enemy.position.x;

                            if (facingLeft)
                                directionCache2 = 1;
                            else
                                directionCache2 = 2;

                            // Example: x 10.0 then 10.1 while facing the same way gives 0.1, under
                            // a quarter, so the enemy is marked stuck; a turn between samples
                            // keeps the old value.
                            if (posXCache1 > posXCache2 && directionCache1 == directionCache2)
                                movementDifference = posXCache1 - posXCache2;
                            else if (posXCache2 > posXCache1 && directionCache1 == directionCache2)
                                movementDifference = posXCache2 - posXCache1;
                            else if (posXCache1 == posXCache2 && directionCache1 == directionCache2)
                                movementDifference = 0;

                            y += 1;
                        }

                        if (movementDifference < quarter)
                        {
                            // Moving less than a quarter unit between samples marks the enemy
                            // stuck. Every ram ending resets timeSinceStuck to 0.
                            enemyStuck = true;
                        }

                        // Being stuck starts a ram to push free, or enables ramming for a while
                        // when it is off; timeSinceStuck resets only when a ram ends.
                        if (enemyStuck)
                        {
                            timeSinceStuck += cachedDeltaTime;

                            if (ramEnabled)
                            {
                                ramTheHero = true;
                                enemyStuck = false;
                            }
                            else
                            {
                                ramTemporarilyEnabled = true;
                            }

                            if (shankingHero == false)
                            {
                                // This adjustment is to keep the object from doing its stupid head-banging looping pattern which she does into a wall, near cheatcode entry point (aisle).
                                if (timeSinceStuck > 4f)
                                {
                                    // If it is facing right...
                                    if (facingRight)
                                    {
                                        // ...first turn it backwards and to the left...
                                        facingLeft = true;
                                        facingRight = false;
                                        isTurningLeft = true;
                                        turningTimer = 0;
                                    }
                                    else
                                    {
                                        facingRight = true;
                                        facingLeft = false;
                                        isTurningRight = true;
                                        turningTimer = 0;
                                    }
                                }
                            }
                        }

                        // Temporary ramming stays on until tempRamTimer passes 10 seconds, then
                        // ramming goes off again and the timer restarts.
                        if (ramTemporarilyEnabled)
                        {
                            if (tempRamTimer < 10)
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

                    // The hero's death forces any extra speed to fade back to the default.
                    if (GM_HeroDied)
                        slowBackDown = true;
                }

                // Saved so the next frame can spot the start of a new shank.
                cachedShankingHero = shankingHero;
            }
        }
    }

    // Note: Anything frame-based that has to do with movement of ANY kind should be handled here.
    // This allows the movement to be independent of frame rate limits, while regular Update is not independent of actual framerates.
    public void FixedUpdate()
    {
        // The same gates as Update, plus no work after shutdown, so no forces act on a deactivated
        // or waiting enemy.
        if (heroReadyToPlay && deactivated == false && readyToSpawn == false)
        {
            if (enemyStompedRight || enemyStompedLeft)
            {
                // Gravity grows 0.6 on every physics step while a stomped body falls, so it drops
                // faster and faster.
                rbody.gravityScale += gravityChangeRate;

                // Example: the first step pushes the hero with 375 sideways and 1300 up; as
                // forceFactor decays the push shrinks and stops once it reaches zero.
                if (GM_HeroDied == false && heroRbody && forceFactor > 0)
                {
                    // While the enemy tumbles, the hero is given a slight acceleration in the direction away from enemy - it feels like it gets a little "bump" - as...
                    // ...-the moving enemy collides into it.
                    if (forceRight)
                        heroRbody.AddForce(new Vector2(forceFactor * horizForceBoost, forceFactor * vertForceBoost));
                    else if (forceLeft)
                        heroRbody.AddForce(new Vector2(-forceFactor * horizForceBoost, forceFactor * vertForceBoost));
                }

                // Then, proper flipping direction is determined, and it is spun onto its tailbone while it's in the air.
                if (enemyStompedRight)
                    rbody.angularVelocity += angularVelChangeRate;
                else
                    rbody.angularVelocity -= angularVelChangeRate;

            }

            if (enemyShotRight || enemyShotLeft)
            {
                if (enemyDied)
                    rbody.gravityScale += gravityChangeRate; // While the enemy tumbles, we add gravity - and lots of it - so it acts like it's crashing down.
            }

            // While ramming, a small forward and upward force is added each physics step on top of
            // the faster walk.
            if (ramEnabled && ramTheHero)
            {
                if (facingRight)
                    rbody.AddForce(new Vector2(1, 0.5f));
                else
                    rbody.AddForce(new Vector2(-1, 0.5f));
            }
        }
    }

    // Note: So long as moving and ramming are working fine, it shouldn't matter if this function is disabled or not.
    // Only seems to work if false to begin with, and must be activated manually is functionality is needed.
    public void OnBecameVisible()
    {
        // Unity calls this when a camera first renders the sprite; activated then stays on, even
        // offscreen.
        if (activated == false)
            activated = true;
    }

    /// <summary>
    /// Expects a two element array: element 0 is the damage and element 1 is the direction, where 1
    /// marks a shot from the left; hits only count while the sprite is visible.
    /// </summary>
    public void ApplyDamage(int[] msgParameters)
    {
        if (spriteRenderer.isVisible)
        {
            if (msgParameters[1] == 1)
                enemyShotLeft = true;
            else
                enemyShotRight = true;

            // Example: health 20 and two hits of 10 leave 0, which marks the enemy dead; Update
            // then plays the shot death on its next frames.
            health -= msgParameters[0];

            if (health <= 0)
                enemyDied = true;
        }
    }

    // This is a sensor you can see when "gizmos" are turned on. It can have any shape as a collider and is used to detect running into some invisible objects.
    public void OnTriggerEnter2D(Collider2D otherCollider)
    {
        // Stomp sensor: only a hero who is still alive counts; movement stops at once, and the
        // tumble runs over the next Update and FixedUpdate calls.
        if (heroReadyToPlay && gameObject.activeSelf && otherCollider.CompareTag("hero"))
        {
            if (heroControls.heroDied == false)
            {
                // This determines the direction of the knockback force.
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

                // The stomp side follows the enemy's facing, which later picks the spin direction
                // and the drift away from the stomp.
                if (facingRight)
                {
                    // ...we measure where the enemy currently stands, since it will be replaced by the rotated enemy in this location.
                    positionOfDeath = enemy.position;
                    enemyStompedRight = true;
                }
                else
                {
                    // ...we measure where the enemy currently stands, since it will be replaced by the rotated enemy in this location.
                    positionOfDeath = enemy.position;
                    enemyStompedLeft = true;
                }
            }
        }
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        // Contact with the hero before any stomp: it marks a ram hit if one is running and raises
        // collisionDetected for the bounce turn in Update.
        if (heroReadyToPlay && gameObject.activeSelf && !stompedTriggered && coll.gameObject.CompareTag("hero"))
        {
            // This check allows for a little extra knockback when the enemy rams the hero.
            // Actually, it will only push the hero slightly upward for a second, but this may still add physical "authority" for us.
            if (ramTheHero)
                rammingCollision = true;

            collisionDetected = true;

            // Damage determines how much damage is applied to the hero upon collision. Sends a function via SendMessage command.
            if (collisionDetected && x3 < 1)
            {
                // Damage (30) goes out once, as the hero object's ApplyDamage message with a
                // single int; the latch stops later contacts from sending it again.
                coll.gameObject.SendMessage("ApplyDamage", damage);
                x3 += 1;
            }
        }
    }

}
