/*
 * Exits the level when the hero holds exitKey inside this trigger. The hero's controls and
 * rigidbody are switched off, the Rigidbody2D is destroyed, colliders are disabled and the hero
 * fades out while the exit animation plays. After more than 1.5 s heroExited is set, and the same
 * Update sets the level-complete flag on GameSetup.
 */
using System;
using UnityEngine;

[System.Serializable]
public class pig_exit_controls : MonoBehaviour
{
	
	[HideInInspector] public float cachedDeltaTime;
	[HideInInspector] public Animator anim;
	[HideInInspector] public bool animate;
	
	[HideInInspector] public GameObject hero;
	[HideInInspector] public hero_lucas_scr heroControls;
	[HideInInspector] public Rigidbody2D heroRbody;
	
	[HideInInspector] public bool heroInDoorway;
	public KeyCode exitKey;
	[HideInInspector] public bool heroIsExiting;
	[HideInInspector] public bool heroExited;
	
	[HideInInspector] public float timeSinceExiting;
	[HideInInspector] public float timeToExit;


	public virtual void  Start (){
			
		cachedDeltaTime = 1.0f / 5;
		
		anim = this.GetComponent(typeof(Animator)) as Animator ;
		animate = true;
		
		hero = GameObject.Find("hero_lucas");
		heroControls = (hero_lucas_scr) hero.GetComponent(typeof(hero_lucas_scr));
		heroRbody = (Rigidbody2D) hero.GetComponent(typeof(Rigidbody2D));
		
		timeSinceExiting = 0;
		timeToExit = 1.5f;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		if (heroInDoorway || heroIsExiting)
		{
		cachedDeltaTime = Time.deltaTime;
		}
		
		if (!heroExited)
		{
			if (heroInDoorway)
			{
				if (!heroIsExiting)
				{
					// GetKey is true while the key is held, so holding it on entry starts the exit
					// on the first frame inside.
					if (Input.GetKey(exitKey))
					{
					heroControls.controlsEnabled = false;
					heroControls.rbodyEnabled = false;
					Destroy(heroRbody);
					heroControls.disableColliders = true;
					
					
					heroControls.fadeOutHero = true;
					if (animate)
					{
					anim.SetBool("activate_exit", true);
					}
					heroIsExiting = true;
					}
				}
			}
		
		}
		
		if (heroIsExiting)
		{
		timeSinceExiting += cachedDeltaTime;
			if (timeSinceExiting > timeToExit)
			{
			heroIsExiting = false;
			heroExited = true;
			}
		}
		
		// heroExited is cleared right after the flag is set, so the GameSetup lookup runs on that
		// one frame.
		if (heroExited)
		{
		
		GameSetup gameSetup;
		gameSetup =  GameObject.Find("_GM").GetComponent(typeof(GameSetup)) as GameSetup ; 
		gameSetup.heroCompletedLevel = true;
		heroExited = false;
		
		}
		
	}
	
	public virtual void  OnTriggerEnter2D ( Collider2D other  ){
		
		if (other.CompareTag("hero"))
		{
		heroInDoorway = true;
		}
		
	}
	
	public virtual void  OnTriggerExit2D ( Collider2D other  ){
		
		if (other.CompareTag("hero"))
		{
		heroInDoorway = false;
		}
		
	}


}
