/*
 * Kills the hero on first contact with the lava's solid collider and starts the splash effects.
 * Start caches the hidden lava_splash child, the game setup, the splash sound and the hero's
 * components. OnCollisionEnter2D then flags the hero as fallen into liquid and disables the lava
 * collider. It positions and shows the splash, sets GM_HeroDied and stops the camera from
 * following. lavaSplashing makes the whole sequence run once per lava object.
 */
using System;
using UnityEngine;

[Serializable]
public class lava_controls : MonoBehaviour
{
    [HideInInspector]
    public BoxCollider2D lavaColl;

    [HideInInspector]
    public Transform lavaSplash;

    [HideInInspector]
    public bool lavaSplashing;

    [HideInInspector]
    public float splashOffset;

    [HideInInspector]
    public Rigidbody2D heroRbody;

    [HideInInspector]
    public hero_lucas_scr heroControls;

    [HideInInspector]
    public GameSetup gameSetup;

    /// <summary>
    /// These keys are checked at impact to nudge the splash toward the direction the player is
    /// holding.
    /// </summary>
    public KeyCode leftKey;

    public KeyCode rightKey;

    /// <summary>
    /// Chooses which camera component gets stopped when the hero dies.
    /// </summary>
    public bool isForeGroundFxRealm;

    [HideInInspector]
    public float one;

    [HideInInspector]
    public AudioSource lavaSplashSound;

    public void Start()
    {
        this.lavaColl = this.GetComponent<BoxCollider2D>();
        this.lavaSplash = base.transform.Find("lava_splash");
        // Hidden until the hero lands in the lava.
        this.lavaSplash.gameObject.SetActive(false);
        this.splashOffset = 0.1f;
        this.gameSetup = GameObject.Find("_GM").GetComponent<GameSetup>();
        this.one = 1f;
        this.lavaSplashSound = GameObject.Find("lava_splash_sound").GetComponent<AudioSource>();
        // The hero lookups are guarded here, but heroControls is read on every collision with a
        // hero-tagged object, so it has to be found.
        if (GameObject.Find("hero_lucas"))
        {
            this.heroRbody = GameObject.Find("hero_lucas").GetComponent<Rigidbody2D>();
            this.heroControls = GameObject.Find("hero_lucas").GetComponent<hero_lucas_scr>();
        }
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        // An immune hero fails this check without any change to state, so a later contact can
        // still trigger the sequence.
        if (!this.lavaSplashing && coll.gameObject.CompareTag("hero") && !this.heroControls.immuneFromDamage)
        {
            this.heroControls.heroFallenIntoLiquid = true;
            this.heroControls.fallFrontLate = false;
            // Turning off the lava collider lets the hero fall through the surface instead of
            // resting on it.
            this.lavaColl.enabled = false;
            this.heroControls.heroBlasted = true;
            float x = coll.contacts[0].point.x;
            Vector3 position = this.lavaSplash.position;
            position.x = x;
            this.lavaSplash.position = position;
            // Left wins if both keys are held; a contact at x = 2.0 with the left key held puts
            // the splash at 1.9.
            if (Input.GetKey(this.leftKey))
            {
                position = this.lavaSplash.position;
                position.x = this.lavaSplash.position.x - this.splashOffset;
                this.lavaSplash.position = position;
            }
            else if (Input.GetKey(this.rightKey))
            {
                position = this.lavaSplash.position;
                position.x = this.lavaSplash.position.x + this.splashOffset;
                this.lavaSplash.position = position;
            }
            if (this.heroRbody)
            {
                // The heavy gravity pulls the body down fast, and clearing fixedAngle lets it
                // rotate as it sinks.
                this.heroRbody.gravityScale = 18f;
                this.heroRbody.fixedAngle = false;
                this.heroControls.freezeMovement = true;
                this.heroControls.heroInLava = true;
            }
            this.gameSetup.GM_HeroDied = true;
            this.lavaSplashSound.Play();
            this.lavaSplash.gameObject.SetActive(true);
            if (GameObject.Find("hero_damage"))
            {
                ((damage_effects_controls)GameObject.Find("hero_damage").GetComponent(typeof(damage_effects_controls))).enable = true;
            }
            // Only one camera component is touched, the foreground-fx one in that realm and
            // otherwise the main camera one, so MainCamera must carry the matching component.
            if (this.isForeGroundFxRealm)
            {
                ((cam_w_foreground_fx_controls)GameObject.Find("MainCamera").GetComponent(typeof(cam_w_foreground_fx_controls))).disableFxCamPanningOnDelay = true;
            }
            else
            {
                ((main_camera_controls)GameObject.Find("MainCamera").GetComponent(typeof(main_camera_controls))).horizontalMovementEnabled = false;
            }
            this.lavaSplashing = true;
        }
    }
}
