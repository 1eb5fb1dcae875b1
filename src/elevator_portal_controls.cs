/*
 * Completes the level when the hero stays in this trigger while realmCablesCollected is set on the
 * hero's script. While that holds, Update counts time from entry and freezes and fades the hero
 * once. After more than 2 s it disables the hero's three colliders and then sets the
 * level-complete flag on GameSetup. Leaving the trigger clears the onboard flag and resets the
 * timer.
 */
using System;
using UnityEngine;

[System.Serializable]
public class elevator_portal_controls : MonoBehaviour
{
	[HideInInspector] public float cachedDeltaTime;
	
	[HideInInspector] public Animator anim;
	
	[HideInInspector] public bool animate;
	[HideInInspector] public GameObject hero;
	[HideInInspector] public Transform heroTransform;
	
	[HideInInspector] public hero_lucas_scr heroControls;
	
	[HideInInspector] public bool heroOnboard;
	[HideInInspector] public float timeSinceOnboard;
	[HideInInspector] public float timeOfFadeOut;
	[HideInInspector] public float timeToExit;

	[HideInInspector] public bool heroFadingOut;
	[HideInInspector] public bool heroVanished;
	
	[HideInInspector] public GameSetup gameSetup;

	// Use this for initialization
	public virtual void  Start (){
		
		cachedDeltaTime = 1.0f / 5;
		anim = this.GetComponent(typeof(Animator)) as Animator ;
		animate = true;
		
		hero = GameObject.Find("hero_lucas");
    	heroTransform = (Transform) hero.GetComponent(typeof(Transform));

		heroControls = (hero_lucas_scr) hero.GetComponent(typeof(hero_lucas_scr));
		
		timeSinceOnboard = 0;
		timeOfFadeOut = 2.0f;
		timeToExit = 1.0f;
		
		gameSetup =  GameObject.Find("_GM").GetComponent(typeof(GameSetup)) as GameSetup ;
		
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		if (heroOnboard)
		{
			if (heroControls)
			{
				if (heroControls.realmCablesCollected)
				{
				cachedDeltaTime = Time.deltaTime;
			
				timeSinceOnboard += cachedDeltaTime;
			
				
				
				
				if (!heroFadingOut)
				{
				heroControls.freezeMovement = true;
				heroControls.fadeOutHero = true;
				heroFadingOut = true;
				}
				
				if (!heroVanished)
				{
				if (timeSinceOnboard > timeOfFadeOut)
				{
				heroControls.coll.enabled = false;
				heroControls.crouchColl.enabled = false;
				heroControls.ceilingDetectionColl.enabled = false;
				heroVanished = true;
				}
				
				}
				
			
				// timeToExit (1 s) is shorter than timeOfFadeOut (2 s), so completion happens on
				// the same frame the colliders are disabled; clearing heroOnboard then stops this
				// block.
				if (heroOnboard && heroVanished)
				{
					if (timeSinceOnboard > timeToExit)
					{
					gameSetup.heroCompletedLevel = true;
					heroOnboard = false;
					}
				}
			
				}
			}
		
		
		}
		
	
	}

	public virtual void  OnTriggerEnter2D ( Collider2D other  ){
			
		if (other.CompareTag("hero"))
		{
			heroOnboard = true;
		}

	}

		public virtual void  OnTriggerExit2D ( Collider2D other  )
	{
		
		if (other.CompareTag("hero"))
		{
			heroOnboard = false;
			// heroFadingOut and heroVanished are not reset here, so a return to the trigger skips
			// the freeze and fade steps.
			timeSinceOnboard = 0;
		}
		
	}



}
