using UnityEngine;

/// <summary>
/// This script provides the enemy all of its actions & behaviour.
/// </summary>

[System.Serializable]
public class mammoth_shit_controls : MonoBehaviour
{   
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
    [HideInInspector]
    public bool GM_HeroDied;
    [HideInInspector]
    public bool destroyedByHero;
    [HideInInspector]
    public int rewardCounter;
    [HideInInspector]
    public int enemyValue;
    [HideInInspector]
    Collider2D[] colls = new Collider2D[3];
    [HideInInspector]
    public PolygonCollider2D bodyColl;
    [HideInInspector]
    public PolygonCollider2D deadShitColl;
    [HideInInspector]
    public CircleCollider2D stompColl;
    [HideInInspector]
    public bool mammothShitSquished;
    [HideInInspector]
    public bool mammothShitShot;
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
    [HideInInspector]
    public float fractionalUpdateTimer;
    [HideInInspector]
    public float updateInterval;
    [HideInInspector]
    public bool move;
    [HideInInspector]
    public float movementSpeed;
    [HideInInspector]
    public float defaultMovementSpeed;
    [HideInInspector]
    public float maxMovementSpeed;
    [HideInInspector]
    public float speedChangeRate;
    [HideInInspector]
    public Vector3 defaultMove;
    [HideInInspector]
    public Vector3 slowMove;
    [HideInInspector]
    public Vector3 backwards;
    [HideInInspector]
    public float rateOfRotation;
    [HideInInspector]
    public bool preventAllRamming;
    [HideInInspector]
    public bool ramEnabled;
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
    public float timeToDeactivate;
    [HideInInspector]
    public bool enemyDied;
    [HideInInspector]
    public Vector3 shortRayOrigin;
    [HideInInspector]
    public float shortRayDistance;
    [HideInInspector]
    public RaycastHit2D shortRayHit;
    [HideInInspector]
    public Collider2D shortRayHitColl;
    public float shortRayXOriginOffset;
    public float shortRayYOriginOffset;
    public float wallDetectXOriginOffset;
    public float wallDetectYOriginOffset;
    public float medRayXOriginOffset;
    public float medRayYOriginOffset;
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
    public Collider2D medRayTravLeftHitColl;
    [HideInInspector]
    public Collider2D medRayTravRightHitColl;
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
    [HideInInspector]
    public bool collisionDetected;
    [HideInInspector]
    public float timeSinceCollisionDetected;
    [HideInInspector]
    public bool stompedTriggered;
    [HideInInspector]
    public bool enemyStompedRight;
    [HideInInspector]
    public bool enemyStompedLeft;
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
    [HideInInspector]
    public bool enemyShotRight;
    [HideInInspector]
    public bool enemyShotLeft;
    [HideInInspector]
    public string originName;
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
    [HideInInspector]
    public bool enemyMad;
    [HideInInspector]
    public float madTimer;
    [HideInInspector]
    public float timeToBeMad;
    [HideInInspector]
    public Color defaultColor;
    public Color hurtColor1;
    public Color hurtColor2;
    public Color hurtColor3;
    public Color madColor1;
    public Color madColor2;
    public Color madColor3;
    [HideInInspector]
    public Color currentColor;
    [HideInInspector]
    int[] msgParameters = new int[2];
    public bool uponDeathFallBehindObjs;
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
    [HideInInspector]
    public float vertDistFromImpactPoint;
    public bool stayActiveOffscreen;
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
    public float smallIncrement;
    [HideInInspector]
    public float enemyScale;
    [HideInInspector]
    public bool recycle;
    [HideInInspector]
    public int recycleIndex;
    [HideInInspector]
    public bool heroReadyToPlay;
    [HideInInspector]
    public AudioSource enemyStompedSound;
    
    public virtual void Start() 
	{
        // This is the fallback frame time until the first Update stores the real Time.deltaTime.
        cachedDeltaTime = 0.02f;
        spriteRenderer = this.GetComponent<Renderer>() as SpriteRenderer; //getting a reference to the sprite renderer of the enemy
        anim = this.GetComponent<Animator>(); //getting a reference to the enemy's animator
        anim.enabled = false; //disabling the enemy's animator at start
        //find the hero if active in hierarchy & store some references to components on hero
        if (GameObject.Find("hero_lucas"))
        {
            hero = GameObject.Find("hero_lucas");
            if (hero.activeInHierarchy)
            {
                heroTransform = hero.GetComponent<Transform>();
                heroRbody = hero.GetComponent<Rigidbody2D>();
                heroControls = hero.GetComponent<hero_lucas_scr>();
            }
        }

        //store transform of the enemy, gravity scale & rigidbody of enemy
        _GM = GameObject.Find("_GM");
        gameSetupControls = _GM.GetComponent<GameSetup>();
        GM_TimeSinceLevelLoad = 0;
        // GetComponentsInChildren returns this object's colliders before its children's, so the
        // prefab must have at least three Collider2D components in this order: body polygon, dead
        // polygon, then the stomp circle. A different order or type makes the casts return null.
        colls = GetComponentsInChildren<Collider2D>();
        bodyColl = colls[0] as PolygonCollider2D;
        deadShitColl = colls[1] as PolygonCollider2D;
        stompColl = colls[2] as CircleCollider2D;
        deadShitColl.enabled = false;
        enemy = this.GetComponent<Transform>();
        rbody = this.GetComponent<Rigidbody2D>();
        defaultGravityScale = rbody.gravityScale;
        gravityChangeRate = 0.6f; //determines the rate at which gravity changes so the enemy appears to float up when lifting off the ground
        angularVelChangeRate = 8f;
        fractionalUpdateTimer = 0; //a timer used to keep track of what fraction of a second has passed (to reduce number of updates)
        updateInterval = 0.2f; //represents how long to wait before an update should run (that was placed in a fractional update block

        rewardCounter = 0; //reseting reward counter each enemy activation
        enemyValue = 95; //the amount of points the enemy is worth upon defeat
        movementSpeed = 3f;
        defaultMovementSpeed = movementSpeed;
        maxMovementSpeed = 5f;
        speedChangeRate = 1.5f;
        defaultMove = new Vector3(-1, 0, 0);
        slowMove = new Vector3(-0.1f, 0, 0);
        backwards = new Vector3(0, 0, -10);
        rateOfRotation = 85f;
        preventAllRamming = true; //determines whether the enemy should ram at all - this should be set to true unless the preferences of the player say otherwise
        ramEnabled = false; //determines whether the enemy ram period is in effect
        ramTimer = 0;
        timeToRam = 1.75f;
        rammingCollisionTimer = 0;
        stuckTimer = 0;
        timeSinceStuck = 0;
        //initializing posX caches to above defined values indicated an impossibly long distance to prevent enemyStuck from being set to true incorrectly at start
        posXCache1 = 100;
        posXCache2 = 500;
        //initializing directions to values that indicate that they are initially incorrect to prevent evemyStuck from being set to true incorrectly at start
        directionCache1 = 2;
        directionCache2 = 1;
        timeInterval = 1.25f;
        movementDifference = 10f;
        tempRamTimer = 0;
        randomIncreaseFraction = 0.12f; //random increment variable that affects speed
        groundDetected = true;
        facingLeft = true;
        damage = 30;
        health = 10;
        timeSinceDeath = 0;
        timeToDeactivate = 7f;
        enemyDied = false;
        shortRayDistance = 0;
        originAdjustmentA = 0.8f;
        originAdjustmentB = 1.5f;
        originAdjustmentC = 0.2f;
        rightGroundCheck = new Vector2(2, -1);
        leftGroundCheck = new Vector2(-2, -1);
        rightSideCheck = new Vector3(1, 0, 0);
        leftSideCheck = new Vector3(-1, 0, 0);
        rayTravelingLeftDistance = 0.1f;
        rayTravelingRightDistance = 0.1f;
        medRayDistance = 4f;
        maxTurningTime = 1.2f;
        movementEnabled = true;
        timeSinceCollisionDetected = 0;
        forceFactor = 5f;
        forceChangeRate = 14f;
        horizForceBoost = 80f;
        vertForceBoost = 265f;
        originName = gameObject.name;
        defaultColor = spriteRenderer.color;
        hurtTimer = 0;
        timeToHurt = 1.75f;
        madTimer = 0;
        timeToBeMad = 4f;
        enemyStartingPos = enemy.position;
        startingYPos = enemy.position.y;
        pointOfOblivion = startingYPos - 25;
        heroPosX = 0.1f;
        enemyPosX = 0.2f;
        heroPosY = 0.1f;
        enemyPosY = 0.2f;
        vertDistFromImpactPoint = 0.1f;
        maxDistanceAway = 25f;
        fullRate = 58f; //this number is a good approximation of what multiplying deltaTime by will nearly equal every time deltaTime is calculated
        tenth = 0.1f;
        quarter = 0.25f;
        half = 0.5f;
        one = 1f;
        smallIncrement = 0.01f;
        rbody.fixedAngle = true; //disabling rotation by force
        enemyScale = enemy.localScale.x;

        recycleIndex = 0;

        enemyStompedSound = GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource)) as AudioSource;
	}
    
    public virtual void Update() 
    {
        // Either a hero death or the hero reporting readyToPlay starts the enemy. The enemy's
        // animator stays off until then.
        if (!heroReadyToPlay && gameSetupControls.GM_HeroDied)
        {
            //enabling animator if the hero dies even if the hero control script was not yet found or was not run
            anim.enabled = true;
            heroReadyToPlay = true;
        }
        if (!heroReadyToPlay && heroControls.readyToPlay)
        {
            anim.enabled = true;
            heroReadyToPlay = true;
        }
        
        if (heroReadyToPlay)
        {
            //if this is being recycled
            if (recycle)
            {
                //reset defaults
                deactivated = false; //enabling enemy so it can turn visible/activate upon coming within the camera's view
                enemyShotLeft = false;
                enemyShotRight = false;
                isTurningRight = false;
                isTurningLeft = false;
                stompedTriggered = false;
                enemyStompedRight = false;
                enemyStompedLeft = false;
                wallDetectedRight = false;
                wallDetectedLeft = false;
                collisionDetected = false;
                forceRight = false;
                forceLeft = false;
                spriteRenderer.color = defaultColor;
                enemyHurt = false;
                heroFlashed = false;
                heroIsFlashing = false;
                bodyColl.enabled = true;
                stompColl.enabled = true;
                deadShitColl.enabled = false;
                destroyedByHero = false;
                rewardCounter = 0;
                mammothShitSquished = false;
                mammothShitShot = false;
                fractionalUpdateTimer = 0;
                move = false;
                movementSpeed = defaultMovementSpeed;
                ramTheHero = false;
                ramTimer = 0;
                rammingCollision = false;
                ramTimer = 0;
                rammingCollisionTimer = 0;
                stuckTimer = 0;
                timeSinceStuck = 0;
                enemyStuck = false;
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
                health = 10;
                timeSinceDeath = 0;
                enemyDied = false;
                shortRayDistance = 0;
                maxTurningTime = 1.2f;
                movementEnabled = true;
                timeSinceCollisionDetected = 0;
                forceFactor = 5f;
                forceChangeRate = 14f;
                horizForceBoost = 80f;
                vertForceBoost = 265f;
                hurtTimer = 0;
                madTimer = 0;
                // The current position becomes the new start, so pointOfOblivion is still measured
                // from the old starting height.
                enemyStartingPos = enemy.position;
                startingYPos = enemy.position.y;
                heroPosX = 0.1f;
                enemyPosX = 0.2f;
                heroPosY = 0.1f;
                enemyPosY = 0.2f;
                vertDistFromImpactPoint = 0.1f;
                rbody.fixedAngle = true;
                enemyScale = enemy.localScale.x;

                //reset defaults for animation
                recycleIndex = 0;
                // The animator's recycle flag stays true for exactly one frame. On the next frame
                // recycleIndex is 0, below one, so the else branch clears the flag.
                anim.SetBool("recycle", true);
                anim.SetBool("getSquished", false);
                anim.SetBool("getShot", false);
                anim.SetBool("move", false);

                //ending the block
                recycle = false;
            }
            else
            {
                if(!(recycleIndex >= one))
                    anim.SetBool("recycle", false);
                recycleIndex = recycleIndex + 1;
            }

            //storing the current deltaTime at various times
            cachedDeltaTime = Time.deltaTime;

            //clamping cachedDeltaTime
            if (cachedDeltaTime > one)
                cachedDeltaTime = one;
            
            //ensure the sprite's sprite remains facing the right direction upon a shot if it was not facing the direction facingRight & facingLeft were already set to until the activation
            if (!enemyDied && facingRight)
                //when facing right, flip the x axis of the scale to face sprite to right
                enemy.localScale = new Vector3(-enemyScale, enemy.localScale.y, enemy.localScale.z);
            else if (!enemyDied)
                //otherwise when facing left, set the enemy's scale x-axis to be left-facing
                enemy.localScale = new Vector3(enemyScale, enemy.localScale.y, enemy.localScale.z);

            if (anim.enabled)
                animate = true;
            else
                animate = false;

            //ensure hero damaged once per collision detection using timer - reset boolean back to false after ram collision detection handled
            if (collisionDetected)
            {
                // Damage is sent only after more than 0.01 s of accumulated time since the hit. No
                // damage is sent if the enemy was stomped or shot in the meantime.
                if (!(timeSinceCollisionDetected <= smallIncrement))
                {
                    if (!mammothShitSquished && !mammothShitShot)
                    {
                        hero.SendMessage("ApplyDamage", damage);
                    }
                    // collisionDetected is cleared here, but timeSinceCollisionDetected is not. A
                    // later hit therefore damages on its first frame rather than after another
                    // 0.01 s.
                    collisionDetected = false;
                }
                timeSinceCollisionDetected = timeSinceCollisionDetected + cachedDeltaTime;
            }

            //should there be anything done?
            if (activated)
            {
                //fractional update
                if (!(fractionalUpdateTimer >= updateInterval))
                    //increment fractionalUpdateTimer by deltaTime
                    fractionalUpdateTimer = fractionalUpdateTimer + cachedDeltaTime;
                else
                {
                    //reset fractional update timer back to 0
                    fractionalUpdateTimer = 0;   
                    //store references
                    GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
                    // These copies refresh only every 0.2 s, so the checks below that read
                    // GM_HeroDied can lag the real value by up to one interval.
                    GM_HeroDied = gameSetupControls.GM_HeroDied;
                    
                    //deactivate enemy when enemy and hero reach the maxDistanceAway away from one another
                    if (!deactivated && !stayActiveOffscreen && !enemyStompedRight 
                        && !enemyStompedLeft && !heroFlashed && hero)
                    {
                        heroPosX = heroTransform.position.x;
                        enemyPosX = enemy.position.x;
                        // Only distance with the hero to the right is checked. The enemy
                        // deactivates once the hero is more than 25 units ahead of it on x, and a
                        // hero far to the left never triggers this.
                        if (!(heroPosX <= enemyPosX + maxDistanceAway))
                        {
                            animate = false;
                            deactivated = true; //should be deactivated
                        }
                        //start move action
                        if (!move && !mammothShitSquished && !mammothShitShot)
                        {
                            if (animate)
                                anim.SetBool("move", true);
                            move = true;
                        }
                    }

                    //once enemy has gone past point of no shit
                    if (!deactivated)
                        if (!(enemy.position.y >= pointOfOblivion))
                        {
                            animate = false;
                            // The enemy deactivates once it falls more than 25 units below its
                            // starting height.
                            deactivated = true; //should be deactivated
                        }
                }

                #region raycast lengths and distances

                //checking if ground is present in front of the enemy

                //set null at this point in case in fractional update but not should still update every Update frame
                shortRayHitColl = null;
                //getting origin of ray
                shortRayOrigin = enemy.position;
                shortRayOrigin.y = shortRayOrigin.y - shortRayYOriginOffset;

                //cast ray according to direction enemy is facing
                if (facingRight) //cast ray to right of the enemy
                {
                    //move origin of ray a bit in horizontal direction
                    shortRayOrigin.x = shortRayOrigin.x + shortRayXOriginOffset;
                    //cast the ray
                    shortRayHit = Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
                }
                else //cast ray to left of the enemy
                {
                    //move origin of ray a bit in horiztonal direction
                    shortRayOrigin.x = shortRayOrigin.x - shortRayXOriginOffset;
                    //cast the ray
                    shortRayHit = Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
                }

                //store collider if there is one
                if (shortRayHit.collider)
                    shortRayHitColl = shortRayHit.collider;
                //check if placeholder collider is null - then no ground detected - if not, there's ground detected
                if (shortRayHitColl && !(shortRayHit.fraction >= tenth))
                    groundDetected = true;
                else
                    groundDetected = false;


                //linecast if the enemy is facing forward will hit the wall
                collHit = null; //set null at this point in case in fractional update but not should still update every Update frame
                if (facingRight && !enemyDied)
                {
                    //get origin of ray
                    rayTravelingRightOrigin = enemy.position;
                    rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + wallDetectXOriginOffset;
                    rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - wallDetectYOriginOffset;

                    rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin,
                        rightSideCheck, rayTravelingRightDistance);

                    //use this for casts
                    if (rayTravelingRightHit.collider)
                        collHit = rayTravelingRightHit.collider;

                    //check if collHit is not null -
                    //this prevents the inital detection of something true that may be
                    //occurring but without the enemy having hit anything
                    if (collHit)
                    {
                        //treat the hero as an obstacle too if hero died
                        if (GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
                        {
                            //if isTurningRight is false, then activate wallDetectedRight
                            if (!isTurningRight)
                            {
                                wallDetectedRight = true;
                                wallDetectedLeft = false;
                                facingLeft = true;
                                facingRight = false;
                                isTurningLeft = true;
                                turningTimer = 0;
                            }
                        }
                        //Note: While the hero is alive this enemy ignores the hero, projectiles and trigger objects. Everything else is
                        //detected, as these may cause the enemy to get stuck or
                        //not be able to continue movement (wall, slope, another enemy, other)
                        else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")
                            && (!isTurningRight || !(turningTimer <= quarter)))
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
                else if (facingLeft && !enemyDied)
                {
                    //get origin of ray
                    rayTravelingLeftOrigin = enemy.position;
                    rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - wallDetectXOriginOffset;
                    rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - wallDetectYOriginOffset;

                    rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin,
                        leftSideCheck, rayTravelingLeftDistance);

                    //use this for casts
                    if (rayTravelingLeftHit.collider)
                        collHit = rayTravelingLeftHit.collider;

                    //check if collHit is not null -
                    //this prevents the inital detection of something true that may be
                    //occurring but without the enemy having hit anything
                    if (collHit)
                    {
                        //treat the hero as an obstacle too if hero died
                        if (GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
                        {
                            //if isTurningLeft is false, then activate wallDetectedLeft
                            if (!isTurningLeft)
                            {
                                wallDetectedLeft = true;
                                wallDetectedRight = false;
                                facingRight = true;
                                facingLeft = false;
                                isTurningRight = true;
                                turningTimer = 0;
                            }
                        }
                        //Note: While the hero is alive this enemy ignores the hero, projectiles and trigger objects. Everything else is
                        //detected, as these may cause the enemy to get stuck or
                        //not be able to continue movement (wall, slope, another enemy, other)
                        else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")
                            && (!isTurningLeft || !(turningTimer <= quarter)))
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
                //linecast to check if enemy ram towards the player
                medRayTravRightHitColl = null; //set null at this point in case in fractional update but not should still update every Update frame
                medRayTravLeftHitColl = null;
                if (facingRight) //checking right side
                {
                    //assign origin
                    medRayTravRightOrigin = enemy.position;
                    medRayTravRightOrigin.x = medRayTravRightOrigin.x + medRayXOriginOffset;
                    medRayTravRightOrigin.y = medRayTravRightOrigin.y - medRayYOriginOffset;
                    //cast the ray
                    medRayTravRightHit = Physics2D.Raycast(medRayTravRightOrigin,
                        rightSideCheck, medRayDistance);
                    //set hit
                    if (medRayTravRightHit.collider)
                        medRayTravRightHitColl = medRayTravRightHit.collider;

                    // holdFire is set when another enemy is within medRayDistance, 4 units, ahead.
                    // It is cleared otherwise.
                    if (medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("enemy"))
                        holdFire = true;
                    else
                        holdFire = false;

                    //ram hero if detected
                    if (!preventAllRamming && !ramTheHero && medRayTravRightHitColl
                        && !(medRayTravRightHit.fraction >= half) && medRayTravRightHitColl.CompareTag("hero")
                        && !isTurningLeft && !GM_HeroDied)
                        ramTheHero = true;
                }
                else if (facingLeft) //checking left side
                {
                    //assign origin
                    medRayTravLeftOrigin = enemy.position;
                    medRayTravLeftOrigin.x = medRayTravLeftOrigin.x - medRayXOriginOffset;
                    medRayTravLeftOrigin.y = medRayTravLeftOrigin.y - medRayYOriginOffset;
                    //cast the ray
                    medRayTravLeftHit = Physics2D.Raycast(medRayTravLeftOrigin,
                        leftSideCheck, medRayDistance);
                    //set hit
                    if (medRayTravLeftHit.collider)
                        medRayTravLeftHitColl = medRayTravLeftHit.collider;

                    if (medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("enemy"))
                        holdFire = true;
                    else
                        holdFire = false;

                    //ram hero if detected
                    if (!preventAllRamming && !ramTheHero && medRayTravLeftHitColl
                        && !(medRayTravLeftHit.fraction >= half) && medRayTravLeftHitColl.CompareTag("hero")
                        && !isTurningRight && !GM_HeroDied)
                        ramTheHero = true;
                }

                #endregion

                #region enemy movement & turning operation

                //move enemy if ground is detected in front of them
                if (movementEnabled && groundDetected && move)
                {
                    // defaultMove points left. At speed 3 the enemy travels 3 units per second on
                    // the world x axis, and the negated vector sends it right.
                    if (facingLeft)
                        enemy.Translate(defaultMove * movementSpeed * cachedDeltaTime, Space.World);
                    else
                        enemy.Translate(-defaultMove * movementSpeed * cachedDeltaTime, Space.World);
                }

                //if there is a slope ahead, adjust movement speed so it does not irregularly speed off in a weird direction
                if (movementEnabled && !groundDetected && move)
                {
                    // Without ground ahead, movement drops to a tenth of normal, for example 0.3
                    // units/s at speed 3, while the turn below takes effect.
                    if (facingLeft)
                        enemy.Translate(slowMove * movementSpeed * cachedDeltaTime, Space.World);
                    else
                        enemy.Translate(-slowMove * movementSpeed * cachedDeltaTime, Space.World);
                }

                //triggers turn if ground isn't detected ahead
                if (!groundDetected && movementEnabled)
                {
                    // A missing ledge reverses direction. The second check sees the updated flags,
                    // but the !isTurningRight guard stops it from flipping straight back.
                    if (facingLeft && !isTurningLeft)
                    {
                        isTurningRight = true;
                        turningTimer = 0;
                        facingRight = true;
                        facingLeft = false;
                    }
                    if (facingRight && !isTurningRight)
                    {
                        isTurningLeft = true;
                        turningTimer = 0;
                        facingLeft = true;
                        facingRight = false;
                    }
                }


                //increment turning timer by deltaTime if an isTurning boolean is true
                if (isTurningRight || isTurningLeft)
                    turningTimer = turningTimer + cachedDeltaTime;

                //stop the turning process and set the enemy moving again if the maxTurningTime is exceeded
                if (isTurningRight || isTurningLeft)
                {
                    // A turn lasts 1.2 s. During that time the same-direction turn checks above
                    // are suppressed, so the enemy doesn't flip again mid-turn.
                    if (turningTimer > maxTurningTime)
                    {
                        isTurningRight = false;
                        isTurningLeft = false;
                        turningTimer = 0;
                    }
                }

                //turn enemies if they detect collision with the hero
                if (collisionDetected && !isTurningRight && !isTurningLeft && x2 == 0)
                {
                    // If the enemy is faster than default, for example after ramming, the contact
                    // turn also starts the slowdown.
                    if (!(movementSpeed <= defaultMovementSpeed))
                        slowBackDown = true; //should slow back down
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
                    //used to prevent code from being run more than once
                    x2 = 1;
                }

                #endregion
                #region enemy mad, hurt, and die color changes due to various causes

                if (!enemyMad && ramTheHero)
                {
                    enemyMad = true;
                    currentColor = madColor1;
                }

                if (enemyMad)
                {
                    //update madTimer if mad upon hero collision and/or detection
                    madTimer = madTimer + cachedDeltaTime;

                    //if still mad...change color of sprite
                    if (!(madTimer >= timeToBeMad) && !mammothShitSquished && !mammothShitShot)
                    {
                        // The colour advances one step per frame only if currentColor is one of
                        // the three mad colours. That is why madColor1 is stored before the first
                        // cycle.
                        if (currentColor == madColor1)
                            spriteRenderer.color = madColor2;
                        else if (currentColor == madColor2)
                            spriteRenderer.color = madColor3;
                        else if (currentColor == madColor3)
                            spriteRenderer.color = madColor1;
                    }
                    //Otherwise, leave mad state
                    else
                    {
                        //reset so that on the next mad state, it starts from madColor1
                        madTimer = 0;
                        spriteRenderer.color = defaultColor;
                        enemyMad = false;
                    }
                    //store current color
                    currentColor = spriteRenderer.color;
                }

                if (!enemyHurt && !enemyDied && !mammothShitSquished && !mammothShitShot)
                    if (enemyShotRight || enemyShotLeft)
                    {
                        enemyHurt = true;
                        spriteRenderer.color = hurtColor1;
                    }

                if (enemyHurt)
                {
                    //update hurtTimer if flashed upon hit
                    hurtTimer = hurtTimer + cachedDeltaTime;

                    //if still hurt...
                    if (!(hurtTimer >= timeToHurt) && !enemyDied)
                    {
                        if (currentColor == hurtColor1)
                            spriteRenderer.color = hurtColor2;
                        else if (currentColor == hurtColor2)
                            spriteRenderer.color = hurtColor3;
                        else if (currentColor == hurtColor3)
                            spriteRenderer.color = hurtColor1;
                    }
                    //Otherwise, leave hurt state
                    // the "enemyMad" check checks if the enemy is additionally mad - so should override regular hurt colors if mad for a while
                    else
                    {
                        //reset so that on the next hurt state, it starts from hurtColor1
                        hurtTimer = 0;
                        // If the enemy is still mad when the hurt period ends, the mad colours
                        // keep control instead of snapping to default.
                        if (!enemyMad)
                            spriteRenderer.color = defaultColor;
                        enemyHurt = false;
                    }
                    //store current color
                    currentColor = spriteRenderer.color;
                }

                // destroyedByHero gates this block and the reward below, so both run once per
                // death.
                if (enemyShotRight || enemyShotLeft)
                    if (enemyDied && !destroyedByHero)
                    {
                        if (uponDeathFallBehindObjs)
                            spriteRenderer.sortingOrder = -7; //sorts behind hulls
                        destroyedByHero = true;
                    }

                #endregion

                #region respond to projectile shots

                //If the enemy is still facing a direction when shot, 'turn them around' so that they face the direction the projectile came from.
                //Note: If on the turning transition, the enemy will be prevented from doing so.
                if (enemyShotRight && facingLeft && !isTurningLeft && !enemyDied)
                {
                    isTurningRight = true;
                    turningTimer = 0;
                    facingRight = true;
                    facingLeft = false;
                    //set back to false
                    enemyShotRight = false;
                }

                if (enemyShotLeft && facingRight && !isTurningRight && !enemyDied)
                {
                    isTurningLeft = true;
                    turningTimer = 0;
                    facingLeft = true;
                    facingRight = false;
                    //set back to false
                    enemyShotLeft = false;
                }

                //set back to false if triggered for some reason
                if (enemyShotRight && facingRight && !enemyDied)
                    enemyShotRight = false;
                if (enemyShotLeft && facingLeft && !enemyDied)
                    enemyShotLeft = false;

                #endregion

                #region triggers

                //triggered when the enemy is stomped
                if (enemyStompedRight || enemyStompedLeft)
                {
                    // This reads the live GameSetup value rather than the cached copy, so the hero
                    // is not pushed after dying even within the 0.2 s cache window.
                    if (!gameSetupControls.GM_HeroDied && !(forceFactor <= 0))
                    {
                        //flash the hero if the force is still high
                        if (!heroFlashed)
                        {
                            heroControls.flashColors = true;
                            heroFlashed = true;
                            heroIsFlashing = true;
                        }
                        //when stomped, reduce the force pushing the hero upward
                        forceFactor = forceFactor - forceChangeRate * cachedDeltaTime;
                    }

                    // A stomp marks the enemy dead here in Update, not in the trigger handler.
                    if (!destroyedByHero)
                    {
                        //if enemy hasn't died yet...
                        enemyDied = true;
                        destroyedByHero = true;
                    }
                }

                //when ramming eneabled
                if (ramEnabled)
                {
                    //stop ramming if ram timer has exceeded
                    if (ramTimer > timeToRam)
                    {
                        ramTheHero = false;
                        slowBackDown = true;
                        ramTimer = 0;
                        x = 0;
                    }
                    //if ramming
                    if (ramTheHero && !GM_HeroDied)
                    {
                        //used to prevent code from being run more than once from within the update function
                        if (x == 0)
                        {
                            //this change rate affects the magnitude the value gets changed by to change the speed boost
                            //(ensures each ram movementSpeed increments are hitting a range of different increments)
                            randomIncreaseFraction = UnityEngine.Random.Range(tenth, quarter);
                            x = 1;
                        }

                        //increment ramTimer while ramTheHero remains equal to true
                        ramTimer = ramTimer + cachedDeltaTime;

                        //while ramming movement speed increases until a max is reached
                        if (!(ramTimer >= timeToRam) && !(movementSpeed >= maxMovementSpeed))
                            movementSpeed = movementSpeed + randomIncreaseFraction * fullRate * cachedDeltaTime;
                    }
                    //if the hero died while ramming, stop ramming and slow back down to defaultMovementSpeed
                    if (ramTheHero && GM_HeroDied)
                    {
                        ramTheHero = false;
                        slowBackDown = true;
                    }
                    //if slowBackDown is true, gradually decrease back down to the default speed until it reaches the default movement speed 
                    if (slowBackDown)
                    {
                        if (!(movementSpeed <= defaultMovementSpeed))
                            movementSpeed = movementSpeed - speedChangeRate * cachedDeltaTime;
                        else if (!(movementSpeed > defaultMovementSpeed))
                        {
                            movementSpeed = defaultMovementSpeed;
                            slowBackDown = false;
                            x = 0;
                        }

                        if (ramTheHero)
                            ramTheHero = false;
                    }
                }

                //enemy ram detects when collision occurs
                if (rammingCollision)
                    rammingCollisionTimer = rammingCollisionTimer + cachedDeltaTime;
                #endregion
                #region enemy dies when stomped or shot
                //allow enemy to fall out of the scene after being destroyed
                if (enemyDied)
                {
                    //disabling collider for some time when enemy dies, to ensure hero won't collide with them
                    if (timeSinceDeath == 0)
                    {
                        bodyColl.enabled = false;
                        stompColl.enabled = false;
                    }

                    //update timeSinceDeath by deltaTime
                    timeSinceDeath = timeSinceDeath + cachedDeltaTime;

                    //if the enemy is not moving after being stomped yet, death action is 7 seconds max
                    if (!enemyStompedRight && !enemyStompedLeft && gameObject != null && timeSinceDeath > 7)
                        animate = false; //animations off

                    //if enemy stomped...run this block
                    if (enemyStompedRight || enemyStompedLeft)
                        //force deactivation here if forceFactor has decreased, stopping hero from zooming upwards
                        if (forceFactor < quarter || (timeSinceDeath > 0.75f)
                            && hero && heroControls.grounded)
                        {
                            if (hero && heroIsFlashing)
                            {
                                heroControls.stopFlashingColors = true;
                                heroIsFlashing = false;
                            }

                            // Deactivation after a stomp also waits until 7 s (timeToDeactivate)
                            // have passed since death.
                            if (!(timeSinceDeath <= timeToDeactivate))
                            {
                                animate = false; //stop rendering visually
                                deactivated = true;
                            }
                        }
                }

                //updating gameSetup controls enemy destroyment count
                if (destroyedByHero && rewardCounter < 1)
                {
                    gameSetupControls.GM_EnemiesDetroyedCount = gameSetupControls.GM_EnemiesDetroyedCount + 1;
                    // Each defeat adds enemyValue, 95 points, to the static score shared by all
                    // enemies.
                    GameSetup.GM_HeroScore = GameSetup.GM_HeroScore + enemyValue;
                    rewardCounter = rewardCounter + 1;
                }
                #endregion

                #region enemyStuck operations

                //when movement is enabled after turn process has finished, begin timer up to 1.25 seconds 
                //and check difference in position to before at 0.625 of a second in the timer
                if (movementEnabled)
                {
                    // The timer wraps every 1.25 s. At the wrap it takes a fresh first sample and
                    // clears y so that the next half-interval sample can run again.
                    if (!(stuckTimer >= timeInterval))
                        //update timer by last updated time amount
                        stuckTimer = stuckTimer + cachedDeltaTime;
                    else
                    {
                        //reset stuck timer
                        stuckTimer = 0;
                        y = 0;
                        posXCache1 = enemy.position.x;
                        if (facingLeft)
                            directionCache1 = 1;
                        else
                            directionCache1 = 2;
                    }
                    // This runs once per stuck interval (y keeps it to one sample), after half the
                    // interval has passed, which is 0.625 s of 1.25 s. The second position is
                    // compared with the one stored when the timer last wrapped.
                    if (!(stuckTimer <= timeInterval * half) && !(y >= one))
                    {
                        posXCache2 = enemy.position.x;
                        if (facingLeft)
                            directionCache2 = 1;
                        else
                            directionCache2 = 2;
                        //check if direction facing is the same as two seperate intervals
                        //then do a comparison of the posX value at this time interval
                        if (!(posXCache1 <= posXCache2) && directionCache1 == directionCache2)
                            //get the resultant from caches at this earlier update
                            movementDifference = posXCache1 - posXCache2;
                        else if (!(posXCache2 <= posXCache1) && directionCache1 == directionCache2)
                            movementDifference = posXCache2 - posXCache1;
                        else if (posXCache1 == posXCache2 && directionCache1 == directionCache2)
                            movementDifference = 0;                 
                        y = y + 1;
                    }
                    //after comparison of above...
                    if (!(movementDifference >= quarter))
                        enemyStuck = true;

                    if (enemyStuck)
                    {
                        //start a timer that stops it after 4 seconds
                        timeSinceStuck = timeSinceStuck + cachedDeltaTime;

                        //if ramming is enabled completely at all times, give the enemy who is stuck the ability
                        //to ram unless it is already doing so
                        if (!preventAllRamming && ramEnabled)
                        {
                            // When ramming is allowed, being stuck is handled by ramming instead,
                            // and the stuck flag is cleared right away.
                            ramTheHero = true;
                            enemyStuck = false;
                        }
                        //otherwise enable ram temporarily for a 10 second duration
                        else
                            ramTemporarilyEnabled = true;

                        //if timeSinceStuck has exceeded 4 seconds,
                        //and the enemy is not running the turning process,
                        //turn the enemy over
                        if (timeSinceStuck > 4f && !isTurningRight && !isTurningLeft)
                        {
                            enemyStuck = false;
                            timeSinceStuck = 0;
                            movementDifference = 10f;
                            if (facingRight)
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

                    //continue temporary ram until 10 seconds have passed
                    if (ramTemporarilyEnabled)
                    {
                        // Temporary ramming stays enabled for 10 s from the first frame
                        // ramTemporarilyEnabled is set. Then both flags and the timer are cleared.
                        if (!(tempRamTimer >= 10f))
                            ramEnabled = true;
                        else
                        {
                            ramEnabled = false;
                            ramTemporarilyEnabled = false;
                            tempRamTimer = 0;
                        }
                        tempRamTimer = tempRamTimer + cachedDeltaTime;
                    }
                }
                #endregion
                // After the hero dies, the enemy keeps returning to default speed every frame.
                if (GM_HeroDied)
                    slowBackDown = true;
            }
        }
    }
    
    public virtual void FixedUpdate () 
	{
        // Physics forces apply only after the hero is ready and while the enemy is not
        // deactivated.
        if (heroReadyToPlay && !deactivated)
        {
            //if the enemy was stomped in any direction, keep pushing the hero upward until the force reaches 0
            if (enemyStompedRight || enemyStompedLeft)
                if (!gameSetupControls.GM_HeroDied && !(forceFactor <= 0))
                    if (forceRight)
                        heroRbody.AddForce(new Vector2(forceFactor * horizForceBoost, forceFactor * vertForceBoost));
                    else
                        heroRbody.AddForce(new Vector2(-forceFactor * horizForceBoost, forceFactor * vertForceBoost));

            // This adds a small constant push, slightly upward, in the facing direction while
            // ramming.
            if (ramEnabled && ramTheHero)
                if (facingRight)
                    rbody.AddForce(new Vector2(1f, 0.5f));
                else
                    rbody.AddForce(new Vector2(-1f, 0.5f));
        }
    }

    public virtual void OnBecameVisible ()
    {
        // The enemy does nothing until its renderer is first seen by a camera. After that,
        // activated stays true.
        if (!activated)
            activated = true;
    }
    //mammoth shit shot by a projectile - this action runs once
    public virtual void ApplyDamage(int[] msgParameters)
    {
        // Hits are only handled while the sprite is visible. msgParameters[0] is the damage, and
        // msgParameters[1] == 1 means the shot came from the left side. The array needs at least
        // two entries.
        if (spriteRenderer.isVisible)
        {
            //shooting direction determines where the enemy should be rotated
            if (msgParameters[1] == 1)
                enemyShotLeft = true;
            else
                enemyShotRight = true;
            //change colliders at this point
            deadShitColl.enabled = true;
            // Any hit, even a non-lethal one, swaps to the dead collider and stops movement.
            bodyColl.enabled = false;
            stompColl.enabled = false;
            //change movement to stop moving
            movementEnabled = false;

            //doing animations only if enemy is activated for production build (builds left on) and for android device builds (in which visible off and on)
            if (animate)
                anim.SetBool("getShot", true);

            //also subtract enemy health by damage of projectile
            health = health - msgParameters[0];
            // Health starts at 10, so for example a 10-damage shot kills in one hit and a 4-damage
            // shot takes three.
            if (!enemyDied && health <= 0)
            {
                mammothShitShot = true;
                enemyDied = true;
            }
        }
    }
    
    //collision detected with the hero
    public virtual void OnTriggerEnter2D(Collider2D otherCollider)
    {
        // Touching this trigger counts as a stomp. It takes effect once, because
        // mammothShitSquished is then set, and only while the hero is alive.
        if (heroReadyToPlay && gameObject.activeSelf && !mammothShitSquished && otherCollider.CompareTag("hero") && !heroControls.heroDied)
        {
            // The hero is pushed in the direction it is facing. That direction is read through
            // heroControls, which must be set.
            if (hero)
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

            mammothShitSquished = true;
            stompedTriggered = true;
            deadShitColl.enabled = true;
            bodyColl.enabled = false;
            stompColl.enabled = false;
            movementEnabled = false;
            enemyStompedSound.Play();

            //doing animations only if enemy is activated for production build (builds left on) and for android device builds (in which visible off and on)
            if (animate)
                anim.SetBool("getSquished", true);

            // The stomp side comes from the enemy's facing, not from where the hero landed.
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
    
    //if collision detected with entities it hits
    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        // Solid contact with the hero counts only before a stomp. A stomp sets stompedTriggered
        // first, so the stomp itself does not register as a contact hit.
        if (heroReadyToPlay && gameObject.activeSelf && !stompedTriggered)
        {
            if (coll.gameObject.CompareTag("hero"))
            {
                //if ramming boolean is active, allow the enemy to get visibly mad upon making contact with hero
                if (ramTheHero)
                    rammingCollision = true;

                //set collisionDetected to true so it can start the timeSinceCollisionDetected timer below
                collisionDetected = true;

                //deploy the mad faces! - respond even before the enemy is detected by making contact with the hero
                if (collisionDetected && x3 < 1)
                {
                    enemyMad = true;
                    spriteRenderer.color = madColor1;
                    x3 = x3 + 1;
                }
            }
        }
    }
}
