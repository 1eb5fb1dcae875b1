/*
 * Unlocks the power-up group once the player holds three chosen keys together while standing near
 * this activator. Each frame until it fires, Update checks that the sprite is visible and that
 * code1, code2 and code3 are all held. It then looks for a collider tagged hero within 0.6 units
 * of the activator's starting position. When it finds one, it sets activateGroup on the
 * power_up_group_controls of the object named power_up_group, plays that object's AudioSource and
 * disables itself.
 */
using UnityEngine;

public class power_up_activator_scr : MonoBehaviour 
{
	//hide these variables in inspector, but still be accessible to other scripts
    [HideInInspector] public SpriteRenderer spriteRenderer;
    [HideInInspector] public Transform heroTransform;
    [HideInInspector] public power_up_group_controls powerUpGroupControls;
    [HideInInspector] public bool activatePowerUpGroup;
    public KeyCode code1; 
    public KeyCode code2;
    public KeyCode code3;
    [HideInInspector] public bool codeEntered;
    [HideInInspector] public bool groupActivated;
    [HideInInspector] public Vector3 heroPosition;
    /// <summary>
    /// Taken once in Start, so the search circle stays where the activator began even if the
    /// activator later moves.
    /// </summary>
    [HideInInspector] public Vector3 activatorPos;
    [HideInInspector] public float activatorRange;
    [HideInInspector] public int layerMask;
    [HideInInspector] public float maxDepth;
    [HideInInspector] public float minDepth;
    [HideInInspector] public Collider2D[] hits = new Collider2D[7];
    [HideInInspector] public Collider2D hit;
    [HideInInspector] public AudioSource powerUpSound;

	// Use this for initialization
	void Start () 
    {
        spriteRenderer = renderer as SpriteRenderer;
        heroTransform = (Transform)GameObject.Find("hero_lucas").GetComponent(typeof(Transform));
        powerUpGroupControls = (power_up_group_controls)GameObject.Find("power_up_group").GetComponent(typeof(power_up_group_controls));
        activatorPos = transform.position;
        activatorRange = 0.6f;
        // -5 has every bit set except the bit for value 4, so the overlap test sees all layers but
        // layer 2.
        layerMask = -5;
        maxDepth = Mathf.Infinity;
        minDepth = Mathf.NegativeInfinity;
        powerUpSound = (AudioSource)GameObject.Find("power_up_group").GetComponent(typeof(AudioSource));
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (groupActivated == false)
        {
                if ((spriteRenderer.isVisible == true) && (Input.GetKey(code1) == true) && (Input.GetKey(code2) == true) && (Input.GetKey(code3) == true))
            {
                codeEntered = true;
                heroPosition = heroTransform.position;
            }
            else
            {
                codeEntered = false;
            }

            if ((codeEntered == true) && (activatePowerUpGroup == false))
            {
                // Replaces the preallocated array with a new one sized to the colliders found.
                hits = Physics2D.OverlapCircleAll(activatorPos, activatorRange, layerMask, minDepth, maxDepth);

                for (int i = 0; i < hits.Length; i++)
                {
                    if (hits[i].CompareTag("hero"))
                    {
                        activatePowerUpGroup = true;
                    }
                }
            }
        }

        // Kept outside the groupActivated check so the flag is acted on in the same frame it is
        // raised. Setting groupActivated and deactivating the object stop any further detection.
        if (activatePowerUpGroup == true)
        {
            powerUpGroupControls.activateGroup = true;
            powerUpSound.Play();
            activatePowerUpGroup = false;
            groupActivated = true;
            gameObject.SetActive(false);
        }
	}
}
