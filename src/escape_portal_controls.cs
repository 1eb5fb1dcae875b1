/*
 * Acts as a tunnel exit that is opened by setting activateTunnel. Opening removes the floor
 * collider and shows the sprite, and only then does the tunnel trigger record the hero's entry.
 * After entry, Update completes the level and plays the escape animation if the hero carries the
 * realm cables. Without them, it flags the hero as dead and destroys it after 2 s.
 */
using System;
using UnityEngine;

[System.Serializable]
public class escape_portal_controls : MonoBehaviour
{
	[HideInInspector] public SpriteRenderer spriteRenderer;
	
	[HideInInspector] public Animator anim;
	
	[HideInInspector] public bool animate;
	[HideInInspector] public GameObject _GM;
	[HideInInspector] public GameSetup gameSetup;

	[HideInInspector] public GameObject hero;
	[HideInInspector] public Transform heroTransform;
	[HideInInspector] public Rigidbody2D heroRbody;
	[HideInInspector] public hero_lucas_scr heroControls;
	
	[HideInInspector] public bool heroEnteredTunnel;
	[HideInInspector] public float timeSinceEscaped;
	[HideInInspector] public float timeForEffect;
	[HideInInspector] public float timeToEscape;
	
	[HideInInspector] public bool heroEnteredWoCables;
	
	[HideInInspector] private Collider2D[] colls = new Collider2D[2];
	
	[HideInInspector] public BoxCollider2D substituteFloor;
	[HideInInspector] public BoxCollider2D tunnelTrigger;
	[HideInInspector] public bool activateTunnel;
	[HideInInspector] public bool tunnelActivated;


	// Use this for initialization
	public virtual void  Start (){
	
		Component rendererObj = this.renderer;
		spriteRenderer = rendererObj  as SpriteRenderer ;
		spriteRenderer.enabled = false;
		
		anim = this.GetComponent(typeof(Animator)) as Animator ;
		animate = true;
		
		_GM = GameObject.Find("_GM");
		gameSetup =  _GM.GetComponent(typeof(GameSetup)) as GameSetup ;
		
		hero = GameObject.Find("hero_lucas");
    	heroTransform = (Transform) hero.GetComponent(typeof(Transform));

		heroControls = (hero_lucas_scr) hero.GetComponent(typeof(hero_lucas_scr));
		heroRbody = (Rigidbody2D) hero.GetComponent(typeof(Rigidbody2D));
		
		
		timeSinceEscaped = 0;
		timeForEffect = 0.08f;
		timeToEscape = 2.5f;
		
		// Assumes at least two Collider2D on this object and its children, floor first and trigger
		// second, both BoxCollider2D. GetComponentsInChildren returns this object's own components
		// before its children's.
		colls = this.GetComponentsInChildren<Collider2D>();
		
		substituteFloor = colls[0] as BoxCollider2D ;
		tunnelTrigger = colls[1] as BoxCollider2D ;
		
	
	}

	// Update is called once per frame
	public virtual void  Update (){
		
		if (activateTunnel)
		{
			substituteFloor.enabled = false;
		spriteRenderer.enabled = true;
		tunnelActivated = true;
		activateTunnel = false;
		}
	
		if (heroEnteredTunnel)
		{
			// Once the hero is destroyed, heroControls tests as null and control lands in the else
			// branch, whose heroEnteredWoCables guard keeps it to a single run.
			if (heroControls && heroControls.realmCablesCollected)
			{
				timeSinceEscaped += Time.deltaTime;
			
			if (animate)
			{
				if (timeSinceEscaped > timeForEffect)
				{
				gameSetup.heroCompletedLevel = true;
				anim.SetBool("hero_escaped", true);
				animate = false;
				}
			}
			
			// After 2.5 s the flag is cleared, so the timer and the checks stop.
			if (timeSinceEscaped > timeToEscape)
			{
				heroEnteredTunnel = false;
			}
			}
			else
			{
				if (!heroEnteredWoCables)
				{
				((GameSetup) GameObject.Find("_GM").GetComponent(typeof(GameSetup))).GM_HeroDied = true;
				if (hero)
				{
					Destroy(hero, 2);
				}
				heroEnteredWoCables = true;
				}
			}
		}

		
	}

	public virtual void  OnTriggerEnter2D ( Collider2D other  ){
	
		if (tunnelActivated)
		{
			if (!heroEnteredTunnel)
			{
				if (other.CompareTag("hero"))
				{		
				// Disabling the trigger makes the entry register only once.
				tunnelTrigger.enabled = false;
				heroEnteredTunnel = true;
				}
			}
		}
		
		
	}
	

	

}
