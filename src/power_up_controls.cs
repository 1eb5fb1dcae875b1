using UnityEngine;

/// <summary>
/// A power-up that plays a sound, flags the game controller, grows, and disappears when the hero
/// touches it.
/// </summary>
public class power_up_controls : MonoBehaviour 
{
    //Hide these variables in inspector, but still be accessible to other scripts
    [HideInInspector] public SpriteRenderer spriteRenderer;
    [HideInInspector] public Animator anim;
    [HideInInspector] public float GM_TimeSinceLevelLoad;
    [HideInInspector] public GameObject _GM;
    [HideInInspector] public GameSetup gameControls;
    [HideInInspector] public bool animate;
    [HideInInspector] public bool activated;
    [HideInInspector] public bool deactivated;
    [HideInInspector] public Transform powerUp;
    [HideInInspector] public bool powerUpAchieved;
    [HideInInspector] public float timeSinceItemRetrieved;
    [HideInInspector] public float timeToDeactivate;
    [HideInInspector] public GameObject hero;   //This is the object
    [HideInInspector] public Transform heroTransform;   //This is the object's transform
    [HideInInspector] public bool enlargeItem;
    [HideInInspector] public Vector3 growthRate;
    
	// Use this for initialization
	void Start () 
    {
        spriteRenderer = renderer as SpriteRenderer;
        anim = (Animator)GetComponent(typeof(Animator));
        GM_TimeSinceLevelLoad = 0;
        powerUpAchieved = false;
        _GM = GameObject.Find("_GM");
        gameControls = (GameSetup)_GM.GetComponent(typeof(GameSetup));
        animate = true;
        powerUp = (Transform)GetComponent(typeof(Transform));
        timeSinceItemRetrieved = 0;
        timeToDeactivate = 0.5f;
        hero = GameObject.Find("hero_lucas");
        heroTransform = (Transform)hero.GetComponent(typeof(Transform));
        growthRate = new Vector3(3.5f, 3.5f, 3.5f);
	}
	
	// Update is called once per frame
	void Update () 
    {
        //Check to see if the item has been achieved
        if (powerUpAchieved == true)
        {
            //Do the below if this has been the first frame the object has run this way
            if (timeSinceItemRetrieved == 0)
            {
                //Play sound
                audio.Play();
                gameControls.powerUpAchieved = true;
                
                if (animate == true)
                    anim.SetBool("powerUpAchieved", true);

                enlargeItem = true;
            }

			// Growth stops when the object is deactivated after timeToDeactivate; at 3.5 per
			// second over 0.5 seconds the scale rises by about 1.75.
			timeSinceItemRetrieved += Time.deltaTime;

			if (timeSinceItemRetrieved > timeToDeactivate)
                gameObject.SetActive(false);

            // Scaling is in local space, so a parent's scale also affects the size shown.
            if (enlargeItem == true)
                powerUp.localScale += growthRate * Time.deltaTime;
        }
	}

    //Check whether or not the power up has been achieved, and enable the appropriate animation
    void OnTriggerEnter2D(Collider2D otherCollider)
    {     
        // Only the flag is set here; all pickup effects run in Update.
        if (otherCollider.CompareTag("hero") == true)
            powerUpAchieved = true;
    }
}
