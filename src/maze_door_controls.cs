/*
 * Lets the hero use a door by pressing enter while inside its trigger and within 1 unit of its
 * centre on each axis. Accepting makes the hero immune, disables controls, fades the hero out and
 * starts a timer. A real exit also completes the level, while any other door teleports the hero to
 * the configured position after 2 s. After 3 s the timer resets everything and fades the hero back
 * in.
 */
using System;
using UnityEngine;

[System.Serializable]
public class maze_door_controls : MonoBehaviour
{
	
	[HideInInspector] public float cachedDeltaTime;
	
	[HideInInspector] public Animator anim;
	
	[HideInInspector] public bool animate;
	[HideInInspector] public GameObject hero;
	[HideInInspector] public Transform heroTransform;
	
	[HideInInspector] public hero_lucas_scr heroControls;
	
	[HideInInspector] public bool heroInDoorway;
	[HideInInspector] public bool heroEnteringDoor;
	[HideInInspector] public float timeSinceEnteringDoor;
	[HideInInspector] public float timeToTransport;
	[HideInInspector] public float timeToWait;
	[HideInInspector] public bool heroTransported;
	[HideInInspector] public int transportIndex;
	
	public bool isRealExit;
	
	public float xPosToTranportHeroTo;
	public float yPosToTranportHeroTo;
	[HideInInspector] public Vector3 heroTransportPos;
	[HideInInspector] public Vector3 heroTransportPosOffset;
	[HideInInspector] public float transportOffset;
	
	[HideInInspector] public float doorXPos;
	[HideInInspector] public float doorYPos;
	[HideInInspector] public float heroXPos;
	[HideInInspector] public float heroYPos;
	[HideInInspector] public float horizDistanceBetween;
	[HideInInspector] public float vertDistanceBetween;

	[HideInInspector] public float doorwayRange;

	public virtual void  Start (){
		
		cachedDeltaTime = 1.0f / 5;
		anim = this.GetComponent(typeof(Animator)) as Animator ;
		animate = true;
		hero = GameObject.Find("hero_lucas");
    	heroTransform = (Transform) hero.GetComponent(typeof(Transform));

		heroControls = (hero_lucas_scr) hero.GetComponent(typeof(hero_lucas_scr));
		timeSinceEnteringDoor = 0;
		timeToTransport = 2.0f;
		timeToWait = timeToTransport + 1.0f;
		transportIndex = 0;
		// The target is fixed at Start from the inspector values, with z set to 1.0. The offset
		// copy sits 0.06 further right, so x 10 gives 10.06.
		heroTransportPos = new Vector3(xPosToTranportHeroTo, yPosToTranportHeroTo, 1.0f);
		heroTransportPosOffset = heroTransportPos;
		transportOffset = 0.06f;
		heroTransportPosOffset.x = heroTransportPosOffset.x + transportOffset;
		doorXPos  = this.transform.position.x;
		doorYPos  = this.transform.position.y;
		heroXPos = 0;
		heroYPos = 0;
		horizDistanceBetween = 0;
		vertDistanceBetween = 0;
		
		doorwayRange = 100.0f/100.0f; 
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		// deltaTime is cached only while the door is in use; otherwise the last value stays,
		// starting at 0.2 from Start.
		if (heroInDoorway || heroEnteringDoor)
		{
		cachedDeltaTime = Time.deltaTime;
		}
		
		if (!heroEnteringDoor && heroInDoorway && hero) 
		{
			if (heroControls.openEnterPressed && !heroControls.heroDied)
			{
				heroXPos = heroTransform.position.x;
				heroYPos = heroTransform.position.y;
				
				// Absolute distance per axis: hero x 5.3 and door x 4.8 give 0.5, within the 1.0
				// range.
				if (heroXPos > doorXPos)
				{
				horizDistanceBetween = heroXPos - doorXPos;
				}
				else
				{
				horizDistanceBetween = doorXPos - heroXPos;
				}
			
				if (heroYPos > doorYPos)
				{
				vertDistanceBetween = heroYPos - doorYPos;
				}
				else
				{
				vertDistanceBetween = doorYPos - heroYPos;
				}
			
				// Being out of range cancels the attempt, but a hero already immune from damage
				// enters regardless of distance.
				if ((horizDistanceBetween > doorwayRange || vertDistanceBetween > doorwayRange) && !heroControls.immuneFromDamage)
				{
				heroInDoorway = false;
				heroEnteringDoor = false;
				timeSinceEnteringDoor = 0;
				}
				else
				{
					heroEnteringDoor = true;
					
					if (animate)
					{
					anim.SetBool("glow", true);
					}
					
					heroControls.immuneFromDamage = true;
					
					if(isRealExit)
					{
					heroControls.controlsEnabled = false;
					heroControls.fadeOutHero = true;
					
					GameSetup gameSetup;
					gameSetup =  GameObject.Find("_GM").GetComponent(typeof(GameSetup)) as GameSetup ;
					
					gameSetup.heroCompletedLevel = true;
					}
					else
					{
					heroControls.controlsEnabled = false;
					heroControls.fadeOutHero = true;
					}
					
				}
			}
		
		}
		
		
		// Only non-exit doors teleport, once, after more than 2 s.
		if (!heroTransported && heroEnteringDoor)
		{
			if (!isRealExit)
			{
				if (timeSinceEnteringDoor > timeToTransport)
				{
				heroTransform.position = heroTransportPos;
				heroTransported = true;
				}
			}
		}
		
		// After the teleport the hero alternates each frame between the target and the 0.06-offset
		// point until the reset at 3 s.
		if (heroTransported)
		{
			if (transportIndex < 1)
			{
			heroTransform.position = heroTransportPos;
			transportIndex = 1;
			}
			else
			{
			heroTransform.position = heroTransportPosOffset;
			transportIndex = 0;
			}
		}
		
		if (heroEnteringDoor)
		{
			timeSinceEnteringDoor += cachedDeltaTime;
			
			// At more than 3 s every flag returns to its idle state and fadeInHero is set. This
			// also runs for a real exit, which never teleports.
			if (timeSinceEnteringDoor > timeToWait)
			{
			heroInDoorway = false;
			heroEnteringDoor = false;
			heroTransported = false;
			heroControls.immuneFromDamage = false;
			transportIndex = 0;
			timeSinceEnteringDoor = 0;
			heroControls.fadeOutHero = false;
			
			if (animate)
			{
				anim.SetBool("glow", false);
			}
			
			heroControls.fadeInHero = true;			
			}
		}
				
	}
	
	
	public virtual void  OnTriggerEnter2D ( Collider2D other  ){
		
		if (other.CompareTag("hero"))
		{
		
 		heroInDoorway = true;
		
		}
		
	}
	
	public virtual void  OnTriggerExit2D ( Collider2D other  ){
		
		// The transport itself takes the hero out of the doorway; that leaving cancels nothing.
		if (other.CompareTag("hero") && !heroTransported)
		{
		heroInDoorway = false;
		heroEnteringDoor = false;
		timeSinceEnteringDoor = 0;
		}
		
	}



}
