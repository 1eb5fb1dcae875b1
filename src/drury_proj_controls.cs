/*
 * Controls a drone projectile that stays frozen with its Animator off until the game manager
 * reports a hero death or the hero script reports it is ready. After that it flies along its local
 * x axis with decaying speed. A collision with anything not named like the spawning drone switches
 * off gravity and records the contact point. The next Update then runs a one-time blast: it
 * damages hero colliders within a radius, hides the sprite, plays the sound and shows the
 * explosion child. Lifetime only counts down once play has started, and expiry parks the object at
 * cacheArea and deactivates it. Setting recycle restores everything for reuse.
 */
using UnityEngine;

[System.Serializable]
public class drury_proj_controls : MonoBehaviour {

    [HideInInspector]
    public float cachedDeltaTime;

    [HideInInspector]
    public Animator anim;

    [HideInInspector]
    public SpriteRenderer spriteRenderer;

    [HideInInspector]
    public float GM_TimeSinceLevelLoad;

    [HideInInspector]
    public GameSetup gameSetupControls;

    // References rigidbody.
    [HideInInspector]
    public Rigidbody2D rbody;

    // References transform.
    [HideInInspector]
    public Transform thisTransform;

    // References projectile spark obj, in heirarchy, is first.
    [HideInInspector]
    public GameObject projExplosion;

    // References publics.
    [HideInInspector]
    public float defaultGravityScale;

    // Polygon Colliders, for the main outer one.
    [HideInInspector]
    private PolygonCollider2D[] colls = new PolygonCollider2D[1];
    // Main outer PolygonCollider2D.
    [HideInInspector]
    public PolygonCollider2D projColl;

    /// <summary>
    /// Latches after the blast so the overlap test, damage and effects run on just one frame per
    /// impact.
    /// </summary>
    [HideInInspector]
    public bool collidersDisabled = false;

    /// <summary>
    /// Speed starts at 5 and decays by 1.2 per second only while above 1.5, so it settles at or
    /// just below 1.5 after about 2.9 s.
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
    // References the hero_lucas controls script.
    [HideInInspector]
    public hero_lucas_scr heroControls;
    [HideInInspector]
    public bool heroDamageApplied;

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

    [HideInInspector]
    public bool projTraveling = false;

    // Timer for lingering impact effects.
    [HideInInspector]
    public float timeOfImpactEffects;

    // References the drone enemy that produced the projectile.
    [HideInInspector]
    public drury_drone_controls druryControls;

    // References the origin object name, from a clone.
    [HideInInspector]
    public string cloneOrigin;

    // Holds the position of the projectile.
    [HideInInspector]
    public Vector3 projPos;

    /// <summary>
    /// Set when the projectile itself touches the hero; it makes the blast show the explosion child
    /// 1.3 units lower.
    /// </summary>
    [HideInInspector]
    public bool projLandedOnHero = false;

    // Distance of impact from origin.
    [HideInInspector]
    public float impactRange;

    /// <summary>
    /// This is the blast centre. It is first taken from the position in Start and overwritten with
    /// the contact position on each qualifying collision.
    /// </summary>
    [HideInInspector]
    public Vector2 origin;
    // Ignore layer 2.
    [HideInInspector]
    public int layerMask;

    /// <summary>
    /// Infinite depth limits make the blast test ignore z depth.
    /// </summary>
    [HideInInspector]
    public float maxDepth;
    [HideInInspector]
    public float minDepth;

    [HideInInspector]
    public Collider2D[] hits = new Collider2D[6];
    [HideInInspector]
    public Collider2D hit;

    /// <summary>
    /// Latches true once play may start; until then neither the lifetime nor the movement logic
    /// runs, and collisions are ignored.
    /// </summary>
    [HideInInspector]
    public bool heroReadyToPlay = false;

	// Use this for initialization
	public void Start () {
        
        cachedDeltaTime = 0.02f;

        anim = (Animator)GetComponent(typeof(Animator));
        // The animation stays off until play starts, and an enabled Animator is also required
        // before projTraveling becomes true.
        anim.enabled = false;
        spriteRenderer = this.renderer as SpriteRenderer;

        projectileSpeed = 5f;
        defaultProjectileSpeed = projectileSpeed;
        minProjSpeed = 1.5f;

        GM_TimeSinceLevelLoad = 0;

        // Objects named _GM and hero_lucas must exist when Start runs; if either is missing, the
        // lookup chain throws here or below.
        gameSetupControls = (GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup));

        rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
        thisTransform = (Transform)GetComponent(typeof(Transform));
        // The explosion effect must be the first child of the projectile.
        projExplosion = thisTransform.GetChild(0).gameObject;
        defaultGravityScale = rbody.gravityScale;

        damage = 30;
        timeToLive = 8f;
        startingTimeToLive = timeToLive;
        hero = GameObject.Find("hero_lucas");
        heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
        heroDamageApplied = false;
        rateOfSpeedDecrease = 1.2f;
        impactOffset = 0.5f;
        timeSinceImpact = 0;

        cacheArea = new Vector3(10, 10, 0);
        // Directions are scaled by 0.01, so at speed 5 and a 0.02 s frame the projectile moves
        // 0.01 × 5 × 0.02 = 0.001 units per frame in local space.
        toTheRight = new Vector3(0.01f, 0, 0);
        toTheLeft = new Vector3(-0.01f, 0, 0);

        timeOfImpactEffects = 1f;
        cloneOrigin = "enemy_drury_drone";

        projPos = thisTransform.position;
        impactRange = 2.4f;
        origin = new Vector2(projPos.x, projPos.y);
        // Bitmask of every layer except layer 2, so objects on that layer are never found by the
        // blast.
        layerMask = ~(1 << 2);
        maxDepth = Mathf.Infinity;
        minDepth = Mathf.NegativeInfinity;

        // The main collider is the first PolygonCollider2D returned, so that must be the outer one
        // disabled on impact.
        colls = GetComponentsInChildren<PolygonCollider2D>();
        projColl = colls[0];
	}
	
	// Update is called once per frame
	public void Update () {

        cachedDeltaTime = Time.deltaTime;
        GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;

        #region Projectile Recycle

        // Undoes everything an impact changed (collider, sprite, gravity, explosion) and restores
        // speed and lifetime. It also writes 0 into the quaternion's z component.
        if (recycle) {
            projColl.enabled = true;

            int x = 0;
            Quaternion projRot = thisTransform.rotation;
            projRot.z = x;
            thisTransform.rotation = projRot;

            collidersDisabled = false;

            projectileSpeed = defaultProjectileSpeed;
            timeToLive = startingTimeToLive;
            heroDamageApplied = false;
            rbody.gravityScale = defaultGravityScale;
            impactMade = false;
            timeSinceImpact = 0;
            this.x = 0;
            projLandedOnHero = false;

            spriteRenderer.enabled = true;

            projExplosion.SetActive(false);

            projPos = thisTransform.position;
            
            recycle = false;
        }
        #endregion

        #region Projectile Travel

        // Either event starts play, and the latch stops these checks after the first success.
        if (!heroReadyToPlay && gameSetupControls.GM_HeroDied) {
            anim.enabled = true;
            heroReadyToPlay = true;
        }

        if (!heroReadyToPlay && heroControls.readyToPlay) {
            anim.enabled = true;
            heroReadyToPlay = true;
        }

        if (heroReadyToPlay) {
            #region Projectile Lifetime

            // Expiry sits inside the ready gate, so a projectile waiting for the hero never times
            // out.
            timeToLive -= cachedDeltaTime;
            if (timeToLive < 0) {
                projTraveling = false;
                thisTransform.position = cacheArea;
                gameObject.SetActive(false);
            }
            #endregion

            #region If impact not made...

            if (!impactMade) {

                if (!projTraveling && gameObject.activeSelf && anim.enabled == true)
                    projTraveling = true;

                // Speed is lowered before the move, so even the first moving frame uses a slightly
                // reduced speed.
                if (projectileSpeed > minProjSpeed)
                    projectileSpeed -= rateOfSpeedDecrease * cachedDeltaTime;

                thisTransform.Translate(toTheRight * projectileSpeed * cachedDeltaTime);
            }
            #endregion
            #region Else if impact is made...
            else {
                // Runs on the first Update after impactMade is set. Each collider within 2.4 units
                // of the contact point that is tagged hero sets heroBlasted and sends damage,
                // regardless of heroDamageApplied. A direct hit can therefore deliver contact
                // damage and blast damage.
                if (!collidersDisabled) {
                    hits = Physics2D.OverlapCircleAll(origin,
                                                      impactRange,
                                                      layerMask,
                                                      minDepth,
                                                      maxDepth);

                    foreach (Collider2D hit in hits)
                        if (hit.CompareTag("hero") && hero && hero.activeSelf == true) {
                            heroControls.heroBlasted = true;
                            hero.SendMessage("ApplyDamage", damage);
                        }

                    spriteRenderer.enabled = false;
                    audio.Play();

                    // A projectile that landed on the hero shows its explosion 1.3 units lower in
                    // world space; otherwise the explosion appears where it is.
                    if (projLandedOnHero) {
                        float lowerSparks = projExplosion.GetComponent<Transform>().position.y - 1.3f;
                        Vector3 sparkPos = projExplosion.GetComponent<Transform>().position;
                        sparkPos.y = lowerSparks;
                        projExplosion.GetComponent<Transform>().position = sparkPos;
                        projExplosion.SetActive(true);
                    }
                    else
                        projExplosion.SetActive(true);

                    projColl.enabled = false;

                    collidersDisabled = true;
                }

                // After impact, only the lifetime countdown above removes the projectile from
                // play.
                timeSinceImpact += cachedDeltaTime;
            }
            #endregion
        }
        #endregion
	}

    public void OnCollisionEnter2D (Collision2D coll) {
        if (heroReadyToPlay) {
            if (coll.gameObject.CompareTag("hero") && !heroDamageApplied && hero.activeSelf == true) {
                projLandedOnHero = true;
                hero.SendMessage("ApplyDamage", damage);
                heroDamageApplied = true;
            }

            // Touching any object not named like the spawning drone stops the projectile: gravity
            // goes off, the contact position becomes the blast origin and impactMade ends the
            // movement branch.
            if (coll.gameObject.name != cloneOrigin) {

                rbody.gravityScale = 0;

                positionOfImpact = thisTransform.position;
                origin = new Vector2(positionOfImpact.x, positionOfImpact.y);
                impactMade = true;
            }
        }
    }
}
