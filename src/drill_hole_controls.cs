/*
 * Ends the level when the hero drops into this hole. The trigger records the first entry of a
 * hero-tagged collider, and Update then times from that entry to set heroCompletedLevel on
 * GameSetup and play the escape animation.
 */
using UnityEngine;

[System.Serializable] 
public class drill_hole_controls : MonoBehaviour 
{
	[HideInInspector] public Animator anim;
	[HideInInspector] public bool animate;

	[HideInInspector] public GameObject _GM;
	[HideInInspector] public GameSetup gameSetup;

	[HideInInspector] public GameObject hero;
	[HideInInspector] public Transform heroTransform;
	[HideInInspector] public Rigidbody2D heroRbody;
	[HideInInspector] public hero_lucas_scr heroControls;

	[HideInInspector] public bool heroEnteredDrillHole;

	[HideInInspector] public float timeSinceEntered;
	[HideInInspector] public float timeForEffect;

	[HideInInspector] public float fallingTime;


	// Use this for initialization
	public virtual void Start() 
	{
		anim = (Animator)GetComponent(typeof(Animator));
		// animate works as a one-shot guard, and once it is cleared the completion step never runs
		// again.
		animate = true;

		_GM = GameObject.Find("_GM");
		gameSetup = (GameSetup)_GM.GetComponent (typeof(GameSetup));

		hero = GameObject.Find("hero_lucas");
		heroTransform = (Transform)hero.GetComponent (typeof(Transform));
		heroControls = (hero_lucas_scr)hero.GetComponent (typeof(hero_lucas_scr));
		heroRbody = (Rigidbody2D)hero.GetComponent (typeof(Rigidbody2D));

		timeSinceEntered = 0;
		timeForEffect = 0.08f;

		fallingTime = 2.5f;
	}

	// Update is called once per frame
	public virtual void Update () 
	{
		if (heroEnteredDrillHole == true) 
		{
			// The time keeps adding up after the effect fires, because nothing here clears
			// heroEnteredDrillHole.
			timeSinceEntered += Time.deltaTime;

			// The escape animation and the realm's completion start 0.08 seconds after entry, once.
			if (animate == true && 
			    timeSinceEntered > timeForEffect) 
			{
				gameSetup.heroCompletedLevel = true;
				anim.SetBool ("hero_escaped", true);
				animate = false;
			}
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		// Only the first hero contact counts, and later entries leave the timer running from the
		// first one.
		if (heroEnteredDrillHole == false && 
		    other.CompareTag ("hero")) 
		{
			heroEnteredDrillHole = true;
		}
	}
}
