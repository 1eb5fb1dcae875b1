/*
 * Moves a pooled bullet in a straight horizontal line in the direction of its facing flag, cycling
 * travel sprites, then plays a hit animation after a collision. Start sets fixed tuning values and
 * finds the hero by object name. Each Update first runs the recycle reset, then counts down
 * lifetime, picks sprite frames from level time and runs the hit phase. OnCollisionEnter2D only
 * records the hit side and damages the hero; Update turns that into impactMade and parks and
 * deactivates the bullet at cacheArea on expiry or 0.25 s after a hit.
 */
using UnityEngine;

[System.Serializable]
public class bullet_num01_scr : MonoBehaviour {

    [HideInInspector]
    public float cachedDeltaTime;

    [HideInInspector]
    public Transform projectile;
    [HideInInspector]
    public string cloneOrigin;

    /// <summary>
    /// Neither facing flag is assigned in this class; if neither is true the bullet neither moves
    /// nor changes its travel sprite, and a collision leaves impactStatus unchanged.
    /// </summary>
    [HideInInspector]
    public bool originObjFacingRight = false;
    [HideInInspector]
    public bool originObjFacingLeft = false;

    [HideInInspector]
    public float GM_TimeSinceLevelLoad;

    [HideInInspector]
    public float projectileSpeed;
    [HideInInspector]
    public float startingProjectileSpeed;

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
    /// 0 means no hit, 1 a hit while facing right (left-side hit sprites), 2 a hit while facing
    /// left (right-side hit sprites).
    /// </summary>
    [HideInInspector]
    public int impactStatus;
    [HideInInspector]
    public bool impactMade = false;
    [HideInInspector]
    public float timeSinceImpact;
    [HideInInspector]
    public float timeToImpact;

    [HideInInspector]
    public SpriteRenderer projectileRenderer;

    [HideInInspector]
    public int projectileTravelIndex = 0;
    [HideInInspector]
    public int projectileHitIndex = 0;

    [HideInInspector]
    public float projectileTravelFPS;
    [HideInInspector]
    public float projectileHitFPS;

    [HideInInspector]
    public float speedDecreaseMultiplier;

    /// <summary>
    /// Each array must hold at least as many sprites as its matching numOf count set in Start,
    /// because the frame index is reduced modulo that count.
    /// </summary>
    public Sprite[] sprites_BulletTravelRight = new Sprite[4];
    public Sprite[] sprites_BulletTravelLeft = new Sprite[4];
    
    public Sprite[] sprites_BulletLeftSideHit = new Sprite[8];
    public Sprite[] sprites_BulletRightSideHit = new Sprite[8];

    [HideInInspector]
    public int numOfBTRSprites;
    [HideInInspector]
    public int numOfBTLSprites;
    [HideInInspector]
    public int numOfBLSHSprites;
    [HideInInspector]
    public int numOfBRSHSprites;

    /// <summary>
    /// Setting this true makes the next Update restore speed, lifetime and all hit state before any
    /// other logic runs.
    /// </summary>
    [HideInInspector]
    public bool recycle = false;
    [HideInInspector]
    public Vector3 cacheArea;

    [HideInInspector]
    public Vector3 toTheRight;
    [HideInInspector]
    public Vector3 toTheLeft;

    public bool isOpeningScene = false;

	// Use this for initialization
	public void Start () {

        cachedDeltaTime = 0.02f;

        projectile = (Transform)GetComponent(typeof(Transform));
        projectileRenderer = this.renderer as SpriteRenderer;

        projectileSpeed = 12f;
        startingProjectileSpeed = projectileSpeed;

        GM_TimeSinceLevelLoad = 0;

        damage = 15;
        timeToLive = 8f;
        startingTimeToLive = timeToLive;
        hero = GameObject.Find("hero_lucas");
        heroDamageApplied = false;

        projectileTravelFPS = 10;
        projectileHitFPS = 10;

        speedDecreaseMultiplier = 0.8f;

        timeSinceImpact = 0;
        timeToImpact = 0.25f;

        cacheArea = new Vector3(0, 10, 0);
        toTheRight = new Vector3(1, 0, 0);
        toTheLeft = new Vector3(-1, 0, 0);

        numOfBTRSprites = 4;
        numOfBTLSprites = 4;
        numOfBLSHSprites = 8;
        numOfBRSHSprites = 8;

        if (isOpeningScene)
            hero = GameObject.Find("hero_lucas_(opening_scene)");

	}
	
	// Update is called once per frame
	public void Update () {
	
        cachedDeltaTime = Time.deltaTime;
        GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;

        #region Projectile Recycle

        // Writes 0 into the rotation quaternion's z component and clears the hit state so a reused
        // bullet behaves like a fresh one.
        if (recycle) {
            int x = 0;
            Quaternion projRot = projectile.rotation;
            projRot.z = x;
            projectile.rotation = projRot;

            projectileSpeed = startingProjectileSpeed;
            timeToLive = startingTimeToLive;
            heroDamageApplied = false;
            impactStatus = 0;
            impactMade = false;
            timeSinceImpact = 0;

            recycle = false;
        }
        #endregion

        #region Projectile Lifetime & State

        // Lifetime starts at 8 s; once it goes negative the bullet is parked and deactivated,
        // which stops its Update.
        timeToLive -= cachedDeltaTime;
        if (timeToLive < 0) {
            projectile.position = cacheArea;
            gameObject.SetActive(false);
        }

        // Frames come from total level time, not time since firing. For example, at 3.37 s and 10
        // FPS the index is 33, which gives travel frame 33 % 4 = 1 and hit frame 33 % 8 = 1.
        projectileTravelIndex = (int)(GM_TimeSinceLevelLoad * projectileTravelFPS);
        projectileHitIndex = (int)(GM_TimeSinceLevelLoad * projectileHitFPS);

        if (originObjFacingRight && !impactMade) {
            projectileTravelIndex %= numOfBTRSprites;
            projectileRenderer.sprite = sprites_BulletTravelRight[projectileTravelIndex];
            // At 12 units per second and a 0.02 s frame the bullet moves 0.24 units.
            projectile.Translate(toTheRight * projectileSpeed * cachedDeltaTime);
        }

        if (originObjFacingLeft && !impactMade) {
            projectileTravelIndex %= numOfBTLSprites;
            projectileRenderer.sprite = sprites_BulletTravelLeft[projectileTravelIndex];
            projectile.Translate(toTheLeft * projectileSpeed * cachedDeltaTime);
        }

        if (impactStatus == 1) {
            int x = 0;
            Quaternion projRot = projectile.rotation;
            projRot.z = x;
            projectile.rotation = projRot;

            projectileHitIndex %= numOfBLSHSprites;
            projectileRenderer.sprite = sprites_BulletLeftSideHit[projectileHitIndex];
            if (timeSinceImpact > timeToImpact) {
                projectile.position = cacheArea;
                gameObject.SetActive(false);
            }
        }

        if (impactStatus == 2) {
            int x = 0;
            Quaternion projRot = projectile.rotation;
            projRot.z = x;
            projectile.rotation = projRot;

            projectileHitIndex %= numOfBRSHSprites;
            projectileRenderer.sprite = sprites_BulletRightSideHit[projectileHitIndex];
            if (timeSinceImpact > timeToImpact) {
                projectile.position = cacheArea;
                gameObject.SetActive(false);
            }
        }

        // impactMade is derived here, after the travel blocks, so on the first Update after a
        // collision the bullet still takes one more step before stopping.
        if (impactStatus == 1 || impactStatus == 2)
            impactMade = true;
        else
            impactMade = false;

        if (impactMade == true)
            timeSinceImpact += cachedDeltaTime;

        #endregion

	}

    /// <summary>
    /// The right-facing flag is checked first, so it wins if both flags are set.
    /// </summary>
    public void OnCollisionEnter2D (Collision2D coll) {

        if (originObjFacingRight)
            impactStatus = 1;
        else if (originObjFacingLeft)
            impactStatus = 2;

        // Damage is sent at most once per life, only to an object tagged hero while the hero is
        // active; recycle clears heroDamageApplied.
        if (!heroDamageApplied && coll.gameObject.CompareTag("hero") && hero.activeSelf) {
            hero.SendMessage("ApplyDamage", damage);
            heroDamageApplied = true;
        }

    }
}
