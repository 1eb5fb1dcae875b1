/*
 * Burns the hero once when it first walks into this trigger. Start gathers the animator, the hero
 * and its hero_lucas_scr, the GameSetup on _GM, the child bonfire_smoke (hidden until a burn) and
 * the fire_sizzle source, and OnTriggerEnter2D uses them.
 */
using UnityEngine;

[System.Serializable] 
public class bonfire_controls : MonoBehaviour 
{
	[HideInInspector] public float cachedDeltaTime;

	[HideInInspector] public Animator anim;
	[HideInInspector] public SpriteRenderer spriteRenderer;

	[HideInInspector] public int damage;

	[HideInInspector] public GameObject hero;
	[HideInInspector] public hero_lucas_scr heroControls;
	[HideInInspector] public GameSetup gameSetup;

	[HideInInspector] public bool heroDamageApplied;

	[HideInInspector] public Transform bonfireSmoke;
	[HideInInspector] public bool smokeActivated;

	[HideInInspector] public bool heroInFire;

	[HideInInspector] public Vector3 positionOfContact;

	[HideInInspector] public AudioSource fireSizzle;


	// Use this for initialization
	public virtual void Start() 
	{
		cachedDeltaTime = 0.02f;

		anim = (Animator)GetComponent(typeof(Animator));
		spriteRenderer = GetComponent<Renderer> () as SpriteRenderer;

		damage = 30;

		hero = GameObject.Find("hero_lucas");
		heroControls = (hero_lucas_scr)hero.GetComponent (typeof(hero_lucas_scr));

		gameSetup = (GameSetup)GameObject.Find("_GM").GetComponent (typeof(GameSetup));

		heroDamageApplied = false;

		bonfireSmoke = transform.Find("bonfire_smoke");
		bonfireSmoke.gameObject.SetActive (false);

		fireSizzle = (AudioSource)GameObject.Find("fire_sizzle").GetComponent(typeof(AudioSource));
	}

	public virtual void OnTriggerEnter2D (Collider2D coll) 
	{
		// heroInFire is set on the first hero contact and never cleared, so every later entry is
		// ignored.
		if( heroInFire == false && coll.gameObject.CompareTag("hero") )
		{
			// If the hero is already dead or inactive on that first contact, no damage is done,
			// and none can be done later.
			if( heroDamageApplied == false &&
			   gameSetup.GM_HeroDied == false &&
			   hero.activeSelf == true )
			{
				fireSizzle.Play();

				bonfireSmoke.gameObject.SetActive(true);
				smokeActivated = true;

				// The blast flag is set before ApplyDamage is sent, so the hero's handler already
				// sees it when the damage arrives.
				heroControls.heroBlasted = true;

				hero.SendMessage ("ApplyDamage", damage);

				heroDamageApplied = true;
			}

			heroInFire = true;
		}
	}

}
