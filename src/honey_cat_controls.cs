using UnityEngine;

/// <summary>
/// A collectible tracked per save slot. It shows only if its saved flag is 1, and once taken it
/// writes 0 so it stays gone in later plays of that slot.
/// </summary>
public class honey_cat_controls : MonoBehaviour
{
    //Hide these variables in inspector, but still be accessible to other scripts
    [HideInInspector] public bool honeyCatAvailable;
    [HideInInspector] public SpriteRenderer spriteRenderer;
    [HideInInspector] public Animator anim;
    [HideInInspector] public float GM_TimeSinceLevelLoad;
    [HideInInspector] public GameObject _GM;
    [HideInInspector] public GameSetup gameControls;
    [HideInInspector] public bool animate;
    [HideInInspector] public bool activated;
    [HideInInspector] public bool deactivated;
    [HideInInspector] public Transform honeyCat;
    [HideInInspector] public bool honeyCatRetrieved;
    [HideInInspector] public float timeSinceItemRetrieved;
    [HideInInspector] public GameObject hero;   //This is the object
    [HideInInspector] public Transform heroTransform;   //This is the object's transform
    [HideInInspector] public bool enlargeItem;
    [HideInInspector] public Vector3 growthRate;
    [HideInInspector] public string activeSlot;
    public int itemSerialNum;

	// Use this for initialization
	void Start () 
    {
        spriteRenderer = renderer as SpriteRenderer;
        anim = (Animator)GetComponent(typeof(Animator));
        GM_TimeSinceLevelLoad = 0;
        honeyCatRetrieved = false;
        _GM = GameObject.Find("_GM");
        gameControls = (GameSetup)_GM.GetComponent(typeof(GameSetup));
        animate = true;
        honeyCat = (Transform)GetComponent(typeof(Transform));
        timeSinceItemRetrieved = 0;
        hero = GameObject.Find("hero_lucas");
        heroTransform = (Transform)hero.GetComponent(typeof(Transform));
        growthRate = new Vector3(3, 3, 3);
        activeSlot = PlayerPrefs.GetString("active slot");

        // Keys look like slot + "-hc" + serial + "-available". A missing key reads as 0, so the
        // item starts hidden unless the flag was set to 1 beforehand.
        if (PlayerPrefs.GetInt(activeSlot + "-hc" + itemSerialNum + "-available") == 1)
        {
            honeyCatAvailable = true;
        }
        else
        {
            // Deactivating here stops Update and the trigger, so an unavailable item can never be
            // collected.
            gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        //Activate the item if it is available
        if (honeyCatAvailable == true)
        {
            //Check to see if the item has been achieved
            if (honeyCatRetrieved == true)
            {
                //Do the below if this has been the first frame the object has run this way
                if (timeSinceItemRetrieved == 0)
                {
                    gameControls.GM_HoneyCatRetrieved = true;

                    if (animate == true)
                        anim.SetBool("honeyCatRetrieved", true);

                    enlargeItem = true;

                    //Make sure the item is no longer available for future plays of the game
                    PlayerPrefs.SetInt(activeSlot + "-hc" + itemSerialNum + "-available", 0);
                    PlayerPrefs.Save();
                }

			    timeSinceItemRetrieved += Time.deltaTime;

			    // The item grows for about 0.3 seconds; at a growth rate of 3 per second the scale
			    // rises by roughly 0.9 before it vanishes.
			    if (timeSinceItemRetrieved > 0.3f)
                    gameObject.SetActive(false);

                if (enlargeItem == true)
                    honeyCat.localScale += growthRate * Time.deltaTime;
            }
        }
	}

    void OnTriggerEnter2D(Collider2D otherCollider)
    {     
        if (otherCollider.CompareTag("hero") == true)
            honeyCatRetrieved = true;
    }
}
