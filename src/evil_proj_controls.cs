/*
 * Runs a pooled boss projectile that flies left or right with decaying speed and starts a
 * directional travel animation. On impact it snaps to an offset of the contact point, plays a
 * side-specific impact animation and reports the hit to the boom_betty boss script.
 * OnCollisionEnter2D raises gravity, records impactStatus and the contact position, and damages
 * the hero once. Update acts on those values, disabling the collider and removing the projectile
 * after the impact effects time. If the boss reports being hurt, the projectile is forced into the
 * same impact sequence once.
 */
using UnityEngine;

[System.Serializable]
public class evil_proj_controls : MonoBehaviour {

    [HideInInspector]
    public float cachedDeltaTime;

    // References animator.
    [HideInInspector]
    public Animator anim;

    // References the spawning enemy.
    [HideInInspector]
    public string cloneOrigin;
    [HideInInspector]
    public string originObjDirection;

    [HideInInspector]
    public float GM_TimeSinceLevelLoad;

    // References rigidbody.
    [HideInInspector]
    public Rigidbody2D rbody;
    // References transform.
    [HideInInspector]
    public Transform thisTransform;

    // References publics.
    [HideInInspector]
    public float defaultGravityScale;

    // Circle Colliders, for the main outer one.
    [HideInInspector]
    private CircleCollider2D[] circleColls = new CircleCollider2D[1];
    // Main outer CircleCollider2D collider.
    public CircleCollider2D collider1;

    [HideInInspector]
    public bool collidersDisabled = false;

    /// <summary>
    /// Speed starts at 14 and falls by 1.2 per second while above 4.5, so it levels off after about
    /// 7.9 s, just before the 8 s lifetime ends.
    /// </summary>
    [HideInInspector]
    public float projectileSpeed;
    [HideInInspector]
    public float defaultProjectileSpeed;
    [HideInInspector]
    public float minProjSpeed;

    [HideInInspector]
    public int damage;
    [HideInInspector]
    public float timeToLive;
    [HideInInspector]
    public float startingTimeToLive;

    [HideInInspector]
    public GameObject hero;
    [HideInInspector]
    public bool heroDamageApplied;

    /// <summary>
    /// 0 for no impact, 1 for an impact while travelling right, 2 for one while travelling left;
    /// the value also selects the impact animation side.
    /// </summary>
    [HideInInspector]
    public int impactStatus;

    [HideInInspector]
    public Vector3 positionOfImpact;
    [HideInInspector]
    public float impactOffset;

    [HideInInspector]
    public bool impactMade = false;
    [HideInInspector]
    public float timeSinceImpact = 0f;
    [HideInInspector]
    public float rateOfSpeedDecrease;

    // Makes projectile recyclable.
    [HideInInspector]
    public bool recycle = false;

    // Does not hold meaning.
    [HideInInspector]
    public int x = 0;
    // Sent projectile here, places it out of view, disables projectile.
    [HideInInspector]
    public Vector3 cacheArea;

    [HideInInspector]
    public Vector3 toTheRight;
    [HideInInspector]
    public Vector3 toTheLeft;

    /// <summary>
    /// Movement happens only while one of these is true; this class only ever clears them.
    /// </summary>
    [HideInInspector]
    public bool travelRight = false;
    [HideInInspector]
    public bool travelLeft = false;
    [HideInInspector]
    public bool projTraveling = false;

    [HideInInspector]
    public float timeOfImpactEffects;

    [HideInInspector]
    public boom_betty_controls bossControls;
    /// <summary>
    /// Latches once the boss's enemyHurt is seen and, together with projDestroyedEarly, triggers
    /// the forced impact in Update.
    /// </summary>
    [HideInInspector]
    public bool bossIsHurt;
    [HideInInspector]
    public bool projDestroyedEarly;

	// Use this for initialization
	public void Start () {
        
        cachedDeltaTime = 0.02f;
        anim = (Animator)GetComponent(typeof(Animator));


        projectileSpeed = 14f;
        defaultProjectileSpeed = projectileSpeed;
        minProjSpeed = 4.5f;

        GM_TimeSinceLevelLoad = 0;

        rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
        thisTransform = (Transform)GetComponent(typeof(Transform));
        defaultGravityScale = rbody.gravityScale;

        damage = 30;
        timeToLive = 8f;
        startingTimeToLive = timeToLive;
        hero = GameObject.Find("hero_lucas");
        heroDamageApplied = false;
        rateOfSpeedDecrease = 1.2f;
        impactOffset = 0.5f;
        timeSinceImpact = 0;

        cacheArea = new Vector3(10, 10, 0);
        toTheRight = new Vector3(1, 0, 0);
        toTheLeft = new Vector3(-1, 0, 0);

        timeOfImpactEffects = 1f;

        // The main collider is the first CircleCollider2D returned, so it must be the one disabled
        // on impact.
        circleColls = GetComponentsInChildren<CircleCollider2D>();
        collider1 = circleColls[0];

        // An object named boom_betty carrying the boss script must exist when Start runs, or this
        // line throws.
        bossControls = (boom_betty_controls)GameObject.Find("boom_betty").GetComponent(typeof(boom_betty_controls));
	}
	
	// Update is called once per frame
	public void Update () {
        
        cachedDeltaTime = Time.deltaTime;
        GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;

        #region Projectile Recycle

        // Restores collider, speed, lifetime, gravity and impact state and writes 0 into the
        // quaternion's z component. The travel flags and boss-hurt flags keep their values.
        if (recycle) {
            collider1.enabled = true;

            int x = 0;
            Quaternion projRot = thisTransform.rotation;
            projRot.z = x;
            thisTransform.rotation = projRot;

            collidersDisabled = false;

            projectileSpeed = defaultProjectileSpeed;
            timeToLive = startingTimeToLive;
            heroDamageApplied = false;
            rbody.gravityScale = defaultGravityScale;
            impactStatus = 0;
            impactMade = false;
            timeSinceImpact = 0;
            this.x = 0;

            recycle = false;
        }
        #endregion

        #region Projectile Travel

        // Lifetime runs whether or not an impact has happened, so every projectile is gone after 8
        // s at most.
        timeToLive -= cachedDeltaTime;
        if (timeToLive < 0) {
            travelRight = false;
            travelLeft = false;
            projTraveling = false;
            thisTransform.position = cacheArea;
            gameObject.SetActive(false);
        }

        if (bossControls.enemyHurt == true)
            bossIsHurt = true;

        if (travelRight == true && !impactMade) {

            // The travel animation bool is set once per flight, because projTraveling blocks
            // repeats until expiry or impact clears it.
            if (!projTraveling && gameObject.activeSelf && anim.enabled == true) {
                anim.SetBool("travel_right", true);
                projTraveling = true;
            }

            if (projectileSpeed > minProjSpeed)
                projectileSpeed -= rateOfSpeedDecrease * cachedDeltaTime;

            thisTransform.Translate(toTheRight * projectileSpeed * cachedDeltaTime);
        }

        if (travelLeft == true && !impactMade) {

            if (!projTraveling && gameObject.activeSelf && anim.enabled == true) {
                anim.SetBool("travel_left", true);
                projTraveling = true;
            }

            if (projectileSpeed > minProjSpeed)
                projectileSpeed -= rateOfSpeedDecrease * cachedDeltaTime;

            thisTransform.Translate(toTheLeft * projectileSpeed * cachedDeltaTime);
        }
        #endregion

        #region Impact Status

        // On the first frame with a recorded impact, this tells the boss about it.
        // evilImpactedHero is set only if this projectile already damaged the hero. The collider
        // is then disabled, and collidersDisabled keeps this to once per flight.
        if (collidersDisabled == false) {
            if (impactStatus == 1 || impactStatus == 2) {
                if (heroDamageApplied == true) {
                    bossControls.evilMadeImpact = true;
                    bossControls.evilImpactedHero = true;
                } else
                    bossControls.evilMadeImpact = true;

                collider1.enabled = false;

                collidersDisabled = true;
            }
        }

        #region Left Side

        // When travelling right, the projectile is placed 0.5 units right of the contact x. For
        // example, contact at x = 3.2 puts it at 3.7, and the impact animation is triggered once.
        if (impactStatus == 1) {
            if (impactMade == false) {
                float x = positionOfImpact.x + impactOffset;
                Vector3 projPos = thisTransform.position;
                projPos.x = x;
                thisTransform.position = projPos;

                if (gameObject.activeSelf && anim.enabled == true)
                    anim.SetBool("impact_left_side", true);

                impactMade = true;
            }

            // Removal waits until timeSinceImpact exceeds the 1 s effects time, about 50 frames at
            // a steady 0.02 s per frame.
            if (timeSinceImpact > timeOfImpactEffects) {
                travelRight = false;
                projTraveling = false;
                thisTransform.position = cacheArea;
                gameObject.SetActive(false);
            }
        }
        #endregion
        #region Right Side

        // Mirrors the left case: 0.5 units left of the contact x, then removal after the same
        // delay.
        if (impactStatus == 2) {
            if (impactMade == false) {
                float x = positionOfImpact.x - impactOffset;
                Vector3 projPos = thisTransform.position;
                projPos.x = x;
                thisTransform.position = projPos;

                if (gameObject.activeSelf && anim.enabled == true)
                    anim.SetBool("impact_right_side", true);

                impactMade = true;
            }

            if (timeSinceImpact > timeOfImpactEffects) {
                travelLeft = false;
                projTraveling = false;
                thisTransform.position = cacheArea;
                gameObject.SetActive(false);
            }
        }
        #endregion

        // Once the boss has been hurt, the projectile is turned into an impact at its current
        // position and falls under gravity 5. It takes side 1 when travelling right and side 2
        // otherwise, and projDestroyedEarly limits this to one time.
        if (bossIsHurt == true && projDestroyedEarly == false) {
            rbody.gravityScale = 5;

            if (travelRight == true)
                impactStatus = 1;
            else
                impactStatus = 2;

            positionOfImpact = thisTransform.position;

            projDestroyedEarly = true;
        }

        // Counted after the impact blocks, so the frame that first sets impactMade already adds
        // its frame time.
        if (impactMade)
            timeSinceImpact += cachedDeltaTime;

        #endregion
	}

    /// <summary>
    /// Gravity rises on every collision, even with the spawning object, but only contact with
    /// something not named cloneOrigin records an impact. If both travel flags were true, status 2
    /// would overwrite 1.
    /// </summary>
    public void OnCollisionEnter2D (Collision2D coll) {
        rbody.gravityScale = 5;

        if (coll.gameObject.name != cloneOrigin && travelRight == true) {
            impactStatus = 1;
            positionOfImpact = thisTransform.position;
        }

        if (coll.gameObject.name != cloneOrigin && travelLeft == true) {
            impactStatus = 2;
            positionOfImpact = thisTransform.position;
        }

        // Damage is sent at most once per flight, only to an object tagged hero while the hero is
        // active.
        if (coll.gameObject.CompareTag("hero") && !heroDamageApplied && hero.activeSelf == true) {
            hero.SendMessage("ApplyDamage", damage);
            heroDamageApplied = true;
        }
    }
}
