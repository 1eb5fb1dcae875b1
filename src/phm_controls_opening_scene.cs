/*
 * Runs one walking enemy in the opening scene. Start caches components, scene objects and tuning
 * values, and then Update does all the work each frame. It reads game-master state every half
 * second and casts rays ahead to find ground edges, walls, other enemies and the hero. It then
 * moves and animates the enemy, runs the turn, ram, firing and stuck timers, and handles death and
 * the score reward. ApplyDamage, OnTriggerEnter2D and OnCollisionEnter2D only set flags such as
 * enemyShotLeft, enemyStompedRight or collisionDetected, and the next Update acts on them, so the
 * order of steps inside Update decides which flag wins in a frame.
 */
using System;
using UnityEngine;
[Serializable]
public class phm_controls_opening_scene : MonoBehaviour
{
    /// <summary>
    /// Its isVisible check in ApplyDamage drops any hit that lands while the enemy is off screen.
    /// </summary>
    [HideInInspector]
    public SpriteRenderer spriteRenderer;
    [HideInInspector]
    public Animator anim;
    [HideInInspector]
    public GameObject masterTime;
    /// <summary>
    /// Refreshed from Time.timeSinceLevelLoad only every half second; firing is armed once it
    /// passes 1.5.
    /// </summary>
    [HideInInspector]
    public float GM_TimeSinceLevelLoad;
    [HideInInspector]
    public GameObject phm_bullet_pool;
    [HideInInspector]
    public GameObject hero;
    [HideInInspector]
    public GameObject _GM;
    /// <summary>
    /// Cached copy of the game master's flag, refreshed with the half-second timer; the stomp
    /// branch reads gameMaster directly instead, so it can react up to half a second earlier.
    /// </summary>
    [HideInInspector]
    public bool GM_HeroDied;
    [HideInInspector]
    public master_scr_opening_scene_main_menu gameMaster;
    /// <summary>
    /// Together with rewardCounter, this pays the kill reward exactly once, however many frames the
    /// flag stays set.
    /// </summary>
    [HideInInspector]
    public bool destroyedByHero;
    [HideInInspector]
    public int rewardCounter;
    [HideInInspector]
    public int enemyValue;
    [HideInInspector]
    public Collider2D coll;
    [HideInInspector]
    public BoxCollider2D boxColl;
    [HideInInspector]
    public CircleCollider2D[] circleColls;
    [HideInInspector]
    public Rigidbody2D rbody;
    [HideInInspector]
    public float defaultMass;
    [HideInInspector]
    public float defaultGravityScale;
    /// <summary>
    /// Counts up to 0.5 s between refreshes of the cached game-master values.
    /// </summary>
    [HideInInspector]
    public float fractionalUpdateTimer;
    /// <summary>
    /// Current speed, raised each frame during a ram up to maxWalkingSpeed and eased back to
    /// defaultWalkingSpeed afterwards.
    /// </summary>
    [HideInInspector]
    public float walkingSpeed;
    [HideInInspector]
    public float defaultWalkingSpeed;
    [HideInInspector]
    public float maxWalkingSpeed;
    /// <summary>
    /// Gates the whole ram block in Update and decides whether being stuck turns into a ram.
    /// </summary>
    [HideInInspector]
    public bool ramEnabled;
    /// <summary>
    /// Set when the hero is seen close ahead or when the enemy is stuck; it is cleared when
    /// timeToRam runs out, when the hero dies, or while slowBackDown is active.
    /// </summary>
    [HideInInspector]
    public bool ramTheHero;
    [HideInInspector]
    public float ramTimer;
    [HideInInspector]
    public float timeToRam;
    /// <summary>
    /// Set when the hero is touched during a ram; Update only advances rammingCollisionTimer while
    /// it is set.
    /// </summary>
    [HideInInspector]
    public bool rammingCollision;
    [HideInInspector]
    public float rammingCollisionTimer;
    /// <summary>
    /// Stuck detection samples the x position at the start and at the middle of each timeInterval
    /// and compares the two samples.
    /// </summary>
    [HideInInspector]
    public float stuckTimer;
    [HideInInspector]
    public float timeSinceStuck;
    [HideInInspector]
    public bool enemyStuck;
    /// <summary>
    /// Seeded far apart, with directionCache1 and directionCache2 set to opposite directions, so
    /// the first mid-interval sample sees mismatched directions and leaves movementDifference at
    /// its starting 10, which keeps the enemy from being flagged as stuck before a real sample
    /// exists.
    /// </summary>
    [HideInInspector]
    public float posXCache1;
    [HideInInspector]
    public float posXCache2;
    [HideInInspector]
    public string directionCache1;
    [HideInInspector]
    public string directionCache2;
    [HideInInspector]
    public float timeInterval;
    /// <summary>
    /// Distance moved between the two samples; any value below 0.2 marks the enemy as stuck.
    /// </summary>
    [HideInInspector]
    public float movementDifference;
    [HideInInspector]
    public bool ramTemporarilyEnabled;
    [HideInInspector]
    public float tempRamTimer;
    /// <summary>
    /// Per-frame speed step during a ram, picked once per ram from 0.10 to 0.20.
    /// </summary>
    [HideInInspector]
    public float randomIncreaseFraction;
    /// <summary>
    /// While set, speed drops by 0.075 per frame until it reaches defaultWalkingSpeed, where it
    /// snaps to that value and the flag clears.
    /// </summary>
    [HideInInspector]
    public bool slowBackDown;
    /// <summary>
    /// Result of the downward probe ahead; false makes a walking enemy turn back at an edge.
    /// </summary>
    [HideInInspector]
    public bool groundDetected;
    /// <summary>
    /// String mirror of facingRight, rewritten at the end of every Update.
    /// </summary>
    [HideInInspector]
    public string enemyDirection;
    /// <summary>
    /// facingRight and facingLeft are kept opposite: every branch that changes one also sets the
    /// other.
    /// </summary>
    [HideInInspector]
    public bool facingRight;
    [HideInInspector]
    public bool facingLeft;
    /// <summary>
    /// Sent to the hero once, on first contact.
    /// </summary>
    [HideInInspector]
    public int damage;
    [HideInInspector]
    public int health;
    /// <summary>
    /// Counts from death; the object is deactivated after 5 s, or after 2.5 s when it was stomped.
    /// </summary>
    [HideInInspector]
    public float timeSinceDeath;
    [HideInInspector]
    public string enemyStatus;
    [HideInInspector]
    public bool enemyDied;
    /// <summary>
    /// enemyFireActivated latches, so firing is armed only once per enemy.
    /// </summary>
    [HideInInspector]
    public bool enemyFireEnabled;
    [HideInInspector]
    public bool enemyFireActivated;
    /// <summary>
    /// Short diagonal probe ahead of the feet, used to find ground.
    /// </summary>
    [HideInInspector]
    public Vector3 shortRayOrigin;
    [HideInInspector]
    public float shortRayDistance;
    [HideInInspector]
    public RaycastHit2D shortRayHit;
    /// <summary>
    /// Short horizontal probes just ahead of the body, used to find walls.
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
    /// <summary>
    /// Probes 4 units ahead: another enemy there holds fire, and the hero within the first half
    /// (fraction below 0.5, so within 2 units) starts a ram.
    /// </summary>
    [HideInInspector]
    public Vector3 mediumRayTravelingRightOrigin;
    [HideInInspector]
    public RaycastHit2D mediumRayTravelingRightHit;
    [HideInInspector]
    public Vector3 mediumRayTravelingLeftOrigin;
    [HideInInspector]
    public RaycastHit2D mediumRayTravelingLeftHit;
    [HideInInspector]
    public bool holdFire;
    [HideInInspector]
    public bool wallDetectedRight;
    [HideInInspector]
    public bool wallDetectedLeft;
    /// <summary>
    /// A turn lasts maxTurningTime; while a turn flag is set, the opposite turn, firing and contact
    /// turns are held back.
    /// </summary>
    [HideInInspector]
    public bool isTurningRight;
    [HideInInspector]
    public bool isTurningLeft;
    [HideInInspector]
    public float maxTurningTime;
    [HideInInspector]
    public float turningTimer;
    /// <summary>
    /// True when the last three shots all went the same way; a new shot then needs the enemy to
    /// face the other way.
    /// </summary>
    [HideInInspector]
    public bool bulletsFiredInSameDir;
    [HideInInspector]
    public bool movementEnabled;
    [HideInInspector]
    public bool collisionDetected;
    /// <summary>
    /// Once the hero has stomped the enemy, later contact no longer deals damage.
    /// </summary>
    [HideInInspector]
    public bool stompedTriggered;
    [HideInInspector]
    public bool enemyStompedRight;
    [HideInInspector]
    public bool enemyStompedLeft;
    /// <summary>
    /// Strength of the bounce given to the hero after a stomp; it drops by 0.15 each frame until it
    /// is no longer positive.
    /// </summary>
    [HideInInspector]
    public float forceFactor;
    [HideInInspector]
    public string forceDirection;
    /// <summary>
    /// Position captured at the stomp; Update pins the enemy there every frame.
    /// </summary>
    [HideInInspector]
    public Vector3 positionOfDeath;
    /// <summary>
    /// Set by ApplyDamage to give the side of the hit; the death tumble moves away from that side.
    /// </summary>
    [HideInInspector]
    public bool enemyShotRight;
    [HideInInspector]
    public bool enemyShotLeft;
    [HideInInspector]
    public GameObject bulletClone;
    [HideInInspector]
    public bullet_num01_scr bulletControls;
    /// <summary>
    /// Firing state machine: "bulletReady" goes to "fireBullet", then to "bulletFiredRight" or
    /// "bulletFiredLeft", and back to "bulletReady" after the reload time.
    /// </summary>
    [HideInInspector]
    public string bulletStatus;
    [HideInInspector]
    public bool isFiringRight;
    [HideInInspector]
    public bool isFiringLeft;
    [HideInInspector]
    public float bulletReloadTime;
    [HideInInspector]
    public float bulletTimer;
    [HideInInspector]
    public Vector3 bulletOrigin_right;
    [HideInInspector]
    public Vector3 bulletOrigin_left;
    /// <summary>
    /// Rolling window of the last three shot directions, oldest first.
    /// </summary>
    [HideInInspector]
    public UnityScript.Lang.Array directionOfLastFewBullets;
    [HideInInspector]
    public string bulletOneDirection;
    [HideInInspector]
    public string bulletTwoDirection;
    [HideInInspector]
    public string bulletThreeDirection;
    /// <summary>
    /// One-shot latches: x picks the ram step once per ram, x2 allows a single contact turn, x3
    /// allows a single contact hit, and y takes one mid-interval sample per stuck interval.
    /// </summary>
    [HideInInspector]
    public int x;
    [HideInInspector]
    public int x2;
    [HideInInspector]
    public int x3;
    [HideInInspector]
    public int y;
    [HideInInspector]
    private int[] msgParameters;
    /// <summary>
    /// Once true, the ready check in Update never passes again, so this enemy starts at most one
    /// shot in its lifetime.
    /// </summary>
    [HideInInspector]
    public bool firstProjectileFired;

    /// <summary>
    /// Builds the bullet-direction window before Start runs, so the first shot can append to it.
    /// </summary>
    public phm_controls_opening_scene() : base()
    {
        this.directionOfLastFewBullets = new UnityScript.Lang.Array();
        msgParameters = new int[2];
    }

    /// <summary>
    /// The scene lookups are by exact object name; if the game-master object is missing, the
    /// GetComponent call on it throws and the enemy never initialises.
    /// </summary>
    public virtual void Start()
    {
        this.spriteRenderer = this.GetComponent<Renderer>() as SpriteRenderer;
        this.anim = (Animator)this.GetComponent(typeof(Animator));
        this.hero = GameObject.Find("hero_lucas_(opening_scene)");
        this._GM = GameObject.Find("_GM_opening_scene_main_menu");
        this.gameMaster = (master_scr_opening_scene_main_menu)_GM.GetComponent(typeof(master_scr_opening_scene_main_menu));
        this.masterTime = GameObject.Find("master_time");
        this.phm_bullet_pool = GameObject.Find("phm_bullet_pool");
        this.GM_TimeSinceLevelLoad = 0;
        this.boxColl = (BoxCollider2D)this.GetComponent(typeof(BoxCollider2D));
        this.coll = (Collider2D)this.GetComponent(typeof(Collider2D));
        this.circleColls = this.GetComponentsInChildren<CircleCollider2D>();
        this.rbody = (Rigidbody2D)this.GetComponent(typeof(Rigidbody2D));
        this.fractionalUpdateTimer = 0;
        this.rewardCounter = 0;
        // Score added to the game master when the hero destroys this enemy.
        this.enemyValue = 25;
        this.walkingSpeed = 2.8F;
        this.defaultWalkingSpeed = this.walkingSpeed;
        this.maxWalkingSpeed = 5.5F;
        this.ramEnabled = true;
        this.ramTimer = 0;
        // A ram builds speed for 1.75 s before it is cancelled and slowBackDown begins.
        this.timeToRam = 1.75F;
        this.rammingCollisionTimer = 0;
        this.stuckTimer = 0;
        this.timeSinceStuck = 0;
        this.posXCache1 = 100;
        this.posXCache2 = 500;
        this.directionCache1 = "right";
        this.directionCache2 = "left";
        // Stuck sampling period: one sample at 0 s and one at 0.625 s of each 1.25 s interval.
        this.timeInterval = 1.25F;
        this.movementDifference = 10;
        this.tempRamTimer = 0;
        this.randomIncreaseFraction = 0.12F;
        this.groundDetected = true;
        this.damage = 30;
        this.health = 20;
        this.timeSinceDeath = 0;
        this.enemyStatus = string.Empty;
        this.enemyDied = false;
        this.shortRayDistance = 0.05F;
        this.rayTravelingLeftDistance = 0.1F;
        this.rayTravelingRightDistance = 0.1F;
        this.maxTurningTime = 0.2F;
        this.movementEnabled = true;
        this.forceFactor = 5;
        this.forceDirection = string.Empty;
        this.bulletStatus = "bulletReady";
        // A fired enemy may be ready again once bulletTimer passes 2 s.
        this.bulletReloadTime = 2;
        this.bulletTimer = 0;
        // The direction is fixed to left just before the check, so every enemy starts facing left.
        this.enemyDirection = "left";
        if (this.enemyDirection == "left")
        {
            this.facingLeft = true;
        }
        else
        {
            this.facingRight = true;
        }
    }

    public virtual void Update()
    {
        // A death from any source ends up as the "died" status.
        if (enemyDied == true)
        {
            enemyStatus = "died";
        }
        // At 60 fps, the cached values are refreshed about every 30 frames instead of every frame.
        if (fractionalUpdateTimer >= 0.5F)
        {
            fractionalUpdateTimer = 0;
            GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
            GM_HeroDied = gameMaster.GM_HeroDied;
        }
        else
        {
            fractionalUpdateTimer += Time.deltaTime;
        }
        // Fire is armed once the level has run 1.5 s, and only while the enemy is alive, on ground
        // and not turning.
        if (GM_TimeSinceLevelLoad > 1.5F && enemyDied == false && enemyFireActivated == false && groundDetected == true && isTurningLeft == false && isTurningRight == false)
        {
            enemyFireEnabled = true;
            enemyFireActivated = true;
        }
        // The ground probe starts 0.8 below the centre and 0.8 ahead of it and points down and
        // forward; a hit in the first tenth of its length counts as ground.
        shortRayOrigin = this.transform.position;
        shortRayOrigin.y = shortRayOrigin.y - 0.8F;
        if (facingRight == true)
        {
            shortRayOrigin.x = shortRayOrigin.x + 0.8F;
            shortRayHit = Physics2D.Raycast(shortRayOrigin, new Vector2(2, -1), (float)Mathf.Round(shortRayDistance));
        }
        else
        {
            shortRayOrigin.x = shortRayOrigin.x - 0.8F;
            shortRayHit = Physics2D.Raycast(shortRayOrigin, new Vector2(-2, -1), (float)Mathf.Round(shortRayDistance));
        }
        if ((bool)shortRayHit.collider && shortRayHit.fraction < 0.1F)
        {
            groundDetected = true;
        }
        else
        {
            groundDetected = false;
        }
        // While the hero is alive, the hero is not treated as a wall, so the enemy keeps walking
        // into it; once the hero is dead, any hit except a projectile or trigger turns the enemy
        // around.
        if (facingRight == true)
        {
            rayTravelingRightOrigin = this.transform.position;
            rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + 0.8F;
            rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - 0.2F;
            rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, new Vector3(1, 0, 0), rayTravelingRightDistance);
            if ((bool)rayTravelingRightHit.collider)
            {
                if (GM_HeroDied == true && rayTravelingRightHit.collider.CompareTag("projectile") == false && rayTravelingRightHit.collider.CompareTag("trigger") == false)
                {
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
                else
                {
                    if (rayTravelingRightHit.collider.CompareTag("hero") == false && rayTravelingRightHit.collider.CompareTag("projectile") == false && rayTravelingRightHit.collider.CompareTag("trigger") == false && isTurningRight == false)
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
            else
            {
                {
                    // Clearing only the flag for the current side keeps the other side's last
                    // result until the enemy faces it again.
                    wallDetectedRight = false;
                }
            }
        }
        else
        {
            {
                rayTravelingLeftOrigin = this.transform.position;
                rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - 0.8F;
                rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - 0.2F;
                rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, new Vector3(-1, 0, 0), rayTravelingLeftDistance);
                if ((bool)rayTravelingLeftHit.collider)
                {
                    if (GM_HeroDied == true && rayTravelingLeftHit.collider.CompareTag("projectile") == false && rayTravelingLeftHit.collider.CompareTag("trigger") == false)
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
                    else
                    {
                        if (rayTravelingLeftHit.collider.CompareTag("hero") == false && rayTravelingLeftHit.collider.CompareTag("projectile") == false && rayTravelingLeftHit.collider.CompareTag("trigger") == false && isTurningLeft == false)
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
                else
                {
                    {
                        wallDetectedLeft = false;
                    }
                }
            }
        }
        // Only the probe for the current facing runs, so holdFire always reflects what lies ahead.
        if (facingRight == true)
        {
            mediumRayTravelingRightOrigin = this.transform.position;
            mediumRayTravelingRightOrigin.x = mediumRayTravelingRightOrigin.x + 0.8F;
            mediumRayTravelingRightHit = Physics2D.Raycast(mediumRayTravelingRightOrigin, new Vector3(1, 0, 0), 4);
            if ((bool)mediumRayTravelingRightHit.collider && mediumRayTravelingRightHit.collider.CompareTag("enemy"))
            {
                holdFire = true;
            }
            else
            {
                holdFire = false;
            }
            // A ram starts only if none is running, the hero is within 2 units ahead, the enemy is
            // not turning away and the hero is alive.
            if (ramTheHero == false && (bool)mediumRayTravelingRightHit.collider && mediumRayTravelingRightHit.fraction < 0.5F && mediumRayTravelingRightHit.collider.CompareTag("hero") && isTurningLeft == false && GM_HeroDied == false)
            {
                ramTheHero = true;
            }
        }
        if (facingLeft == true)
        {
            mediumRayTravelingLeftOrigin = this.transform.position;
            mediumRayTravelingLeftOrigin.x = mediumRayTravelingLeftOrigin.x - 0.8F;
            mediumRayTravelingLeftHit = Physics2D.Raycast(mediumRayTravelingLeftOrigin, new Vector3(-1, 0, 0), 4);
            if ((bool)mediumRayTravelingLeftHit.collider && mediumRayTravelingLeftHit.collider.CompareTag("enemy"))
            {
                holdFire = true;
            }
            else
            {
                holdFire = false;
            }
            if (ramTheHero == false && (bool)mediumRayTravelingLeftHit.collider && mediumRayTravelingLeftHit.fraction < 0.5F && mediumRayTravelingLeftHit.collider.CompareTag("hero") && isTurningRight == false && GM_HeroDied == false)
            {
                ramTheHero = true;
            }
        }
        // Translate uses local axes, so the step is speed times frame time, for example 2.8 ×
        // 0.0167 ≈ 0.047 units at 60 fps.
        if (facingLeft == true && movementEnabled == true)
        {
            this.transform.Translate(new Vector3(-1, 0, 0) * Time.deltaTime * walkingSpeed);
        }
        if (facingRight == true && movementEnabled == true)
        {
            this.transform.Translate(new Vector3(1, 0, 0) * Time.deltaTime * walkingSpeed);
        }
        // Walk flags are left alone while a fire animation plays, so firing is not overridden by
        // walking.
        if (movementEnabled == true && isFiringRight == false && isFiringLeft == false)
        {
            if (facingLeft == true)
            {
                anim.SetBool("walkLeft", true);
            }
            else
            {
                anim.SetBool("walkLeft", false);
            }
            if (facingRight == true)
            {
                anim.SetBool("walkRight", true);
            }
            else
            {
                anim.SetBool("walkRight", false);
            }
        }
        // The fire flags are set further down from bulletStatus, so they take effect in the
        // animator one frame later.
        if (isFiringLeft == true)
        {
            anim.SetBool("fireLeft", true);
        }
        else
        {
            anim.SetBool("fireLeft", false);
        }
        if (isFiringRight == true)
        {
            anim.SetBool("fireRight", true);
        }
        else
        {
            anim.SetBool("fireRight", false);
        }
        // At an edge the enemy reverses; the second check sees isTurningRight already set by the
        // first, so a left-facing enemy turns only once.
        if (groundDetected == false && movementEnabled == true)
        {
            if (facingLeft == true && isTurningLeft == false)
            {
                isTurningRight = true;
                turningTimer = 0;
                facingRight = true;
                facingLeft = false;
            }
            if (facingRight == true && isTurningRight == false)
            {
                isTurningLeft = true;
                turningTimer = 0;
                facingLeft = true;
                facingRight = false;
            }
        }
        // Turn time advances even while movement is disabled, so a turn still ends on a dead or
        // stomped enemy.
        if (isTurningRight == true || isTurningLeft == true)
        {
            turningTimer += Time.deltaTime;
        }
        // One flag is cleared per expiry, checking right first; both are never set together here
        // because each turn branch refuses to start while the opposite turn runs.
        if (isTurningRight == true || isTurningLeft == true)
        {
            if (turningTimer >= maxTurningTime)
            {
                if (isTurningRight == true)
                {
                    isTurningRight = false;
                }
                else
                {
                    isTurningLeft = false;
                }
                turningTimer = 0;
            }
        }
        // Touching the hero turns the enemy back only the first time, through the x2 latch, and
        // starts slowing it down if a ram had raised its speed.
        if (collisionDetected == true && isTurningRight == false && isTurningLeft == false)
        {
            if (x2 < 1)
            {
                if (walkingSpeed > defaultWalkingSpeed)
                {
                    slowBackDown = true;
                }
                if (facingRight == true)
                {
                    facingLeft = true;
                    facingRight = false;
                    isTurningLeft = true;
                    turningTimer = 0;
                }
                else if (facingLeft == true)
                {
                    facingRight = true;
                    facingLeft = false;
                    isTurningRight = true;
                    turningTimer = 0;
                }
                x2++;
            }
            // If the enemy was turning, the flag is left set and the contact turn is tried again
            // once the turn ends.
            collisionDetected = false;
        }
        // A shot death switches to heavy, fast-falling physics, spins the body and slides it away
        // from the hit side, then drops the colliders so the body falls through; each step repeats
        // every frame of the death.
        if (enemyShotRight == true && enemyDied == true)
        {
            rbody.mass = 0.75F;
            rbody.gravityScale = 20;
            movementEnabled = false;
            enemyFireEnabled = false;
            this.transform.Rotate(new Vector3(0, 0, -10) * 90 * Time.deltaTime);
            this.transform.Translate(new Vector3(-1, 0, 0) * Time.deltaTime * walkingSpeed);
            coll.enabled = false;
            boxColl.enabled = false;
            destroyedByHero = true;
        }
        if (enemyShotLeft == true && enemyDied == true)
        {
            rbody.mass = 0.75F;
            rbody.gravityScale = 20;
            movementEnabled = false;
            enemyFireEnabled = false;
            this.transform.Rotate(new Vector3(0, 0, 10) * 90 * Time.deltaTime);
            this.transform.Translate(new Vector3(1, 0, 0) * Time.deltaTime * walkingSpeed);
            coll.enabled = false;
            boxColl.enabled = false;
            destroyedByHero = true;
        }
        if (enemyShotRight == true && facingLeft == true && isTurningLeft == false && enemyDied == false)
        {
            isTurningRight = true;
            turningTimer = 0;
            facingRight = true;
            facingLeft = false;
            enemyShotRight = false;
        }
        if (enemyShotLeft == true && facingRight == true && isTurningRight == false && enemyDied == false)
        {
            isTurningLeft = true;
            turningTimer = 0;
            facingLeft = true;
            facingRight = false;
            enemyShotLeft = false;
        }
        if (enemyShotRight == true && facingRight == true && enemyDied == false)
        {
            enemyShotRight = false;
        }
        if (enemyShotLeft == true && facingLeft == true && enemyDied == false)
        {
            enemyShotLeft = false;
        }
        // A stomp bounces the hero with a shrinking force, for example (350, 1000) in the first
        // frame, then (339.5, 970); after 34 frames forceFactor is no longer positive and the push
        // stops.
        if (enemyStompedRight == true || enemyStompedLeft == true)
        {
            if (gameMaster.GM_HeroDied == false && forceFactor > 0)
            {
                if (forceDirection == "right")
                {
                    hero.GetComponent<Rigidbody2D>().AddForce(new Vector2(forceFactor * 70, forceFactor * 200));
                }
                else
                {
                    if (forceDirection == "left")
                    {
                        hero.GetComponent<Rigidbody2D>().AddForce(new Vector2((float)-forceFactor * 70, forceFactor * 200));
                    }
                }
                forceFactor -= 0.15F;
            }
            // x and y are written one at a time, with a re-read in between, to pin the body to the
            // stomp position each frame.
            Vector3 deathPosition = this.transform.position;
            deathPosition.x = positionOfDeath.x;
            this.transform.position = deathPosition;
            deathPosition = this.transform.position;
            deathPosition.y = positionOfDeath.y;
            this.transform.position = deathPosition;
            enemyDied = true;
            coll.enabled = false;
            boxColl.enabled = false;
            destroyedByHero = true;
        }
        if (enemyStompedRight == true)
        {
            anim.SetBool("stompedRight", true);
        }
        else
        {
            anim.SetBool("stompedRight", false);
        }
        if (enemyStompedLeft == true)
        {
            anim.SetBool("stompedLeft", true);
        }
        else
        {
            anim.SetBool("stompedLeft", false);
        }
        // Ram sequence: after timeToRam seconds the ram is cancelled, slowBackDown starts and the
        // random step may be picked again.
        if (ramEnabled == true)
        {
            if (ramTimer >= timeToRam)
            {
                ramTheHero = false;
                slowBackDown = true;
                ramTimer = 0;
                x = 0;
            }
            if (ramTheHero == true && GM_HeroDied == false)
            {
                // The step is picked once per ram; for example, a step of 0.15 takes speed from
                // 2.8 to the 5.5 cap in 18 frames.
                if (x < 1)
                {
                    randomIncreaseFraction = UnityEngine.Random.Range(0.10F, 0.20F);
                    x++;
                }
                ramTimer += Time.deltaTime;
                // The increase is per frame, not per second, so the ram accelerates faster at
                // higher frame rates; the last step may overshoot maxWalkingSpeed by less than one
                // step.
                if (ramTimer < timeToRam && walkingSpeed < maxWalkingSpeed)
                {
                    walkingSpeed += randomIncreaseFraction;
                }
            }
            if (ramTheHero == true && GM_HeroDied == true)
            {
                ramTheHero = false;
                slowBackDown = true;
            }
            // While slowing, ramTheHero is forced off, so the hero seen ahead cannot start a new
            // ram until speed is back to default; from 5.5, this takes 36 frames.
            if (slowBackDown == true)
            {
                if (walkingSpeed > defaultWalkingSpeed)
                {
                    walkingSpeed -= 0.075F;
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
                if (ramTheHero == true)
                {
                    ramTheHero = false;
                }
            }
        }
        // Counts only while rammingCollision is set.
        if (rammingCollision == true)
        {
            rammingCollisionTimer += Time.deltaTime;
        }
        // Every child circle collider is turned off each frame after death, so none is left active
        // during the fall.
        if (enemyDied == true)
        {
            timeSinceDeath += Time.deltaTime;
            var listIterationVariable = circleColls;
            for (int i = 0; i < listIterationVariable.Length; i ++)
            {
                CircleCollider2D circleColl = listIterationVariable[i];
                circleColl.enabled = false;
                boxColl.enabled = false;
            }
            // Deactivating, instead of destroying, leaves the object in the scene, inactive.
            if (this.gameObject && timeSinceDeath > 5)
            {
                this.gameObject.SetActive(false);
            }
            if (enemyStompedRight == true || enemyStompedLeft == true)
            {
                if (timeSinceDeath > 2.5F)
                {
                    this.gameObject.SetActive(false);
                }
            }
        }
        // rewardCounter limits the kill count and the score bonus to a single payment.
        if (destroyedByHero == true && rewardCounter < 1)
        {
            gameMaster.GM_EnemiesDetroyedCount = gameMaster.GM_EnemiesDetroyedCount + 1;
            gameMaster.GM_HeroScore = gameMaster.GM_HeroScore + enemyValue;
            rewardCounter++;
        }
        // Starts a shot when reloaded, on ground, armed, with no enemy ahead and not turning;
        // firstProjectileFired makes this pass only once.
        if (firstProjectileFired == false && bulletStatus == "bulletReady" && groundDetected == true && enemyFireEnabled == true && holdFire == false && isTurningLeft == false && isTurningRight == false)
        {
            bulletStatus = "fireBullet";
            firstProjectileFired = true;
        }
        // && binds tighter than ||, so this runs for a fresh shot while facing right or for every
        // frame of an existing right shot; on the later frames it only refreshes
        // bulletOrigin_right.
        if (bulletStatus == "fireBullet" && facingRight == true || bulletStatus == "bulletFiredRight")
        {
            bulletOrigin_right = this.transform.position;
            bulletOrigin_right.x = bulletOrigin_right.x + 0.6F;
            bulletOrigin_right.y = bulletOrigin_right.y + 0.02F;
            if (bulletStatus != "bulletFiredRight")
            {
                bulletTimer = 0;
                // If the pool returns no object, bulletStatus stays "fireBullet" and the next
                // frame asks again.
                bulletClone = ((phm_bullet_pooling_controls)phm_bullet_pool.GetComponent(typeof(phm_bullet_pooling_controls))).GetNextClone();
                if ((bool)bulletClone)
                {
                    bulletClone.transform.position = bulletOrigin_right;
                }
                // Once the window holds three entries, Shift drops the oldest before the new one
                // is added; for example [right, left, right] becomes [left, right, right].
                if (directionOfLastFewBullets.length < 3)
                {
                    directionOfLastFewBullets.Add("right");
                }
                else
                {
                    {
                        directionOfLastFewBullets.Shift();
                        directionOfLastFewBullets.Add("right");
                    }
                }
                // All three entries equal sets bulletsFiredInSameDir, which changes the reload
                // rule further down.
                if (directionOfLastFewBullets.length == 3)
                {
                    {
                        bulletOneDirection = directionOfLastFewBullets[0] as string;
                        bulletTwoDirection = directionOfLastFewBullets[1] as string;
                        bulletThreeDirection = directionOfLastFewBullets[2] as string;
                        if (bulletOneDirection == bulletTwoDirection && bulletTwoDirection == bulletThreeDirection)
                        {
                            bulletsFiredInSameDir = true;
                        }
                        else
                        {
                            {
                                bulletsFiredInSameDir = false;
                            }
                        }
                    }
                }
                if ((bool)bulletClone)
                {
                    // The bullet is told which object fired it and which way that object faced, so
                    // it can move in the right direction.
                    bulletControls = (bullet_num01_scr)bulletClone.GetComponent(typeof(bullet_num01_scr));
                    bulletControls.cloneOrigin = gameObject.name;
                    if (facingLeft == true)
                    {
                        bulletControls.originObjFacingLeft = true;
                        bulletControls.originObjFacingRight = false;
                    }
                    else
                    {
                        bulletControls.originObjFacingRight = true;
                        bulletControls.originObjFacingLeft = false;
                    }
                }
            }
            if ((bool)bulletClone)
            {
                bulletStatus = "bulletFiredRight";
            }
        }
        // Mirror of the right-hand branch, with slightly different muzzle offsets.
        if (bulletStatus == "fireBullet" && facingLeft == true || bulletStatus == "bulletFiredLeft")
        {
            bulletOrigin_left = this.transform.position;
            bulletOrigin_left.x = bulletOrigin_left.x - 0.7F;
            bulletOrigin_left.y = bulletOrigin_left.y + 0.04F;
            if (bulletStatus != "bulletFiredLeft")
            {
                bulletTimer = 0;
                bulletClone = ((phm_bullet_pooling_controls)phm_bullet_pool.GetComponent(typeof(phm_bullet_pooling_controls))).GetNextClone();
                if ((bool)bulletClone)
                {
                    bulletClone.transform.position = bulletOrigin_left;
                }
                if (directionOfLastFewBullets.length < 3)
                {
                    directionOfLastFewBullets.Add("left");
                }
                else
                {
                    {
                        directionOfLastFewBullets.Shift();
                        directionOfLastFewBullets.Add("left");
                    }
                }
                if (directionOfLastFewBullets.length == 3)
                {
                    {
                        bulletOneDirection = directionOfLastFewBullets[0] as string;
                        bulletTwoDirection = directionOfLastFewBullets[1] as string;
                        bulletThreeDirection = directionOfLastFewBullets[2] as string;
                        if (bulletOneDirection == bulletTwoDirection && bulletTwoDirection == bulletThreeDirection)
                        {
                            bulletsFiredInSameDir = true;
                        }
                        else
                        {
                            {
                                bulletsFiredInSameDir = false;
                            }
                        }
                    }
                }
                if ((bool)bulletClone)
                {
                    bulletControls = (bullet_num01_scr)bulletClone.GetComponent(typeof(bullet_num01_scr));
                    bulletControls.cloneOrigin = gameObject.name;
                    if (facingLeft == true)
                    {
                        bulletControls.originObjFacingLeft = true;
                        bulletControls.originObjFacingRight = false;
                    }
                    else
                    {
                        bulletControls.originObjFacingRight = true;
                        bulletControls.originObjFacingLeft = false;
                    }
                }
            }
            if ((bool)bulletClone)
            {
                bulletStatus = "bulletFiredLeft";
            }
        }
        // The fire animation plays for the first half second after the shot.
        if (bulletStatus != "bulletReady" && facingRight == true && bulletTimer < 0.5F)
        {
            isFiringRight = true;
        }
        else
        {
            isFiringRight = false;
        }
        if (bulletStatus != "bulletReady" && facingLeft == true && bulletTimer < 0.5F)
        {
            isFiringLeft = true;
        }
        else
        {
            isFiringLeft = false;
        }
        // The reload clock runs only after a bullet has actually been taken from the pool.
        if (bulletStatus == "bulletFiredRight" || bulletStatus == "bulletFiredLeft")
        {
            bulletTimer += Time.deltaTime;
        }
        // Facing is locked to the shot direction for the first half second, which overrides any
        // turn started in that time.
        if (bulletStatus == "bulletFiredRight" && bulletTimer < 0.5F)
        {
            facingRight = true;
            facingLeft = false;
        }
        else
        {
            if (bulletStatus == "bulletFiredLeft" && bulletTimer < 0.5F)
            {
                facingLeft = true;
                facingRight = false;
            }
        }
        // After 2 s the enemy is ready again, unless its last three shots all went one way: then
        // it must face away from the newest shot's direction before it is ready.
        if (bulletTimer > bulletReloadTime)
        {
            if (bulletsFiredInSameDir == true)
            {
                if (facingRight == true)
                {
                    if (bulletThreeDirection != "right")
                    {
                        bulletStatus = "bulletReady";
                    }
                }
                else
                {
                    if (bulletThreeDirection != "left")
                    {
                        bulletStatus = "bulletReady";
                    }
                }
            }
            else
            {
                {
                    bulletStatus = "bulletReady";
                }
            }
        }
        // Stuck detection runs only while the enemy can walk.
        if (movementEnabled == true)
        {
            if (stuckTimer < timeInterval)
            {
                stuckTimer += Time.deltaTime;
            }
            else
            {
                {
                    // At each interval start, the position and facing are stored and y is reset,
                    // so exactly one mid-interval sample follows.
                    stuckTimer = 0;
                    y = 0;
                    posXCache1 = transform.position.x;
                    if (facingLeft == true)
                    {
                        directionCache1 = "left";
                    }
                    else
                    {
                        directionCache1 = "right";
                    }
                }
            }
            // At the midpoint, movement counts only if the facing matches the stored one; for
            // example, x going from 3.0 to 2.6 while facing left both times gives
            // movementDifference 0.4, which is not stuck.
            if (stuckTimer > timeInterval * 0.5F && y < 1)
            {
                posXCache2 = transform.position.x;
                if (facingLeft == true)
                {
                    directionCache2 = "left";
                }
                else
                {
                    directionCache2 = "right";
                }
                if (posXCache1 > posXCache2 && directionCache1 == directionCache2)
                {
                    movementDifference = posXCache1 - posXCache2;
                }
                else
                {
                    if (posXCache2 > posXCache1 && directionCache1 == directionCache2)
                    {
                        movementDifference = posXCache2 - posXCache1;
                    }
                    else
                    {
                        if (posXCache1 == posXCache2 && directionCache1 == directionCache2)
                        {
                            movementDifference = 0;
                        }
                    }
                }
                y++;
            }
            // A difference below 0.2 flags the enemy as stuck; it stays below until a later sample
            // records more movement.
            if (movementDifference < 0.2F)
            {
                enemyStuck = true;
            }
            // Being stuck starts a ram and gives a small push forward and upward, and enemyStuck
            // is cleared straight away when ramming is enabled.
            if (enemyStuck == true)
            {
                timeSinceStuck += Time.deltaTime;
                if (ramEnabled == true)
                {
                    ramTheHero = true;
                    if (facingRight == true)
                    {
                        rbody.AddForce(new Vector2(1, 0.5F));
                    }
                    else
                    {
                        rbody.AddForce(new Vector2(-1, 0.5F));
                    }
                    enemyStuck = false;
                }
                else
                {
                    ramTemporarilyEnabled = true;
                }
                // After 4 s of stuck time the enemy reverses direction and the count starts again.
                if (timeSinceStuck > 4)
                {
                    timeSinceStuck = 0;
                    if (facingRight == true)
                    {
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
            if (ramTemporarilyEnabled == true)
            {
                if (tempRamTimer <= 10)
                {
                    ramEnabled = true;
                }
                else
                {
                    {
                        ramEnabled = false;
                        ramTemporarilyEnabled = false;
                        tempRamTimer = 0;
                    }
                }
                tempRamTimer += Time.deltaTime;
            }
        }
        // Any speed gained from a ram is shed once the hero is dead.
        if (GM_HeroDied == true)
        {
            slowBackDown = true;
        }
        if (facingRight == true)
        {
            enemyDirection = "right";
        }
        else
        {
            enemyDirection = "left";
        }
    }

    /// <summary>
    /// args[1] equal to 1 marks a hit as coming from the left, and anything else as from the right;
    /// the array needs at least two entries. Health is set to zero, so any accepted hit kills in
    /// one shot, and the hero is told only on the first death.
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
                {
                    enemyShotRight = true;
                }
            }
            health = 0;
            if (health <= 0)
            {
                if (enemyDied == false)
                {
                    ((hero_lucas_opening_scene_scr)hero.GetComponent(typeof(hero_lucas_opening_scene_scr))).phmDied = true;
                }
                enemyDied = true;
            }
        }
    }

    /// <summary>
    /// The hero entering this trigger counts as a stomp: movement and firing stop, the hero's
    /// facing sets the bounce direction, and the current position is kept for pinning the body.
    /// </summary>
    public virtual void OnTriggerEnter2D(Collider2D otherCollider)
    {
        if (this.gameObject.activeSelf && otherCollider.CompareTag("hero"))
        {
            if ((bool)otherCollider.gameObject)
            {
                hero = otherCollider.gameObject;
                if (((hero_lucas_opening_scene_scr)hero.GetComponent(typeof(hero_lucas_opening_scene_scr))).direction == "right")
                {
                    forceDirection = "right";
                }
                else
                {
                    forceDirection = "left";
                }
            }
            stompedTriggered = true;
            movementEnabled = false;
            enemyFireEnabled = false;
            if (facingRight == true)
            {
                positionOfDeath = this.transform.position;
                enemyStompedRight = true;
            }
            else
            {
                positionOfDeath = this.transform.position;
                enemyStompedLeft = true;
            }
        }
    }

    /// <summary>
    /// Contact with the hero before a stomp sends damage to the hero once, through the x3 latch,
    /// and sets collisionDetected so Update can turn the enemy back.
    /// </summary>
    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        if (this.gameObject.activeSelf && coll.gameObject.CompareTag("hero") && !stompedTriggered)
        {
            if (ramTheHero == true)
            {
                rammingCollision = true;
            }
            collisionDetected = true;
            if (collisionDetected == true && x3 < 1)
            {
                coll.gameObject.SendMessage("ApplyDamage", damage);
                x3++;
            }
        }
    }

    /// <summary>
    /// Empty; nothing in this class calls it.
    /// </summary>
    public virtual void Main()
    {
    }
}
