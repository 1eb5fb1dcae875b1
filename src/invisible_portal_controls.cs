/*
 * Ends the level the moment the hero enters this trigger. It disables the hero's controls, sprite,
 * colliders and animation, deactivates the hero object and sets the level-complete flag.
 */
using System;
using UnityEngine;

[System.Serializable]
public class invisible_portal_controls : MonoBehaviour
{
	[HideInInspector] public GameObject _GM;
	[HideInInspector] public GameSetup gameSetup;
	[HideInInspector] public GameObject hero;
	[HideInInspector] public hero_lucas_scr heroControls;
	
	[HideInInspector] public bool heroReadyToEnter;


	// Use this for initialization
	public virtual void  Start (){
		
		hero = GameObject.Find("hero_lucas");
    	heroControls = (hero_lucas_scr) hero.GetComponent(typeof(hero_lucas_scr));
		
		_GM = GameObject.Find("_GM");
		gameSetup =  _GM.GetComponent(typeof(GameSetup)) as GameSetup ;
	}
	
	public virtual void  OnTriggerEnter2D ( Collider2D other  ){
		
		if (other.CompareTag("hero"))
		{
			// heroReadyToEnter is set after this check, so only the first entry acts; leaving the
			// trigger clears it.
			if (!heroReadyToEnter)
			{
				heroControls.controlsEnabled = false;
				heroControls.spriteRenderer.enabled = false;
				heroControls.coll.enabled = false;
				heroControls.crouchColl.enabled = false;
				heroControls.animate = false;
				hero.SetActive(false);
				
				gameSetup.heroCompletedLevel = true;
			}
		 
		heroReadyToEnter = true;       
		}
		
	}
	
	public virtual void  OnTriggerExit2D ( Collider2D other  ){
		
		if (other.CompareTag("hero"))
		{
		heroReadyToEnter = false;
		}
		
	}


}
