using UnityEngine;

//script that controls behavior for colliders placed around the main area of the game. If the hero enters the area, he will be destroyed; pick-up items, keys and gameplay objects that enter it are deactivated. This script is mostly used to trigger an event (hero death) when the hero falls into the abyss
public class destroy_trigger_controls : MonoBehaviour {
	
	//broad game manager
	[HideInInspector]
	public GameObject _GM;

	//hero-related variable
	[HideInInspector]
	public GameObject hero;

	[HideInInspector]
	public hero_lucas_scr heroControls;

	//boolean variables
	//tells if Lucas had already died before reaching this area
	[HideInInspector]
	public bool heroAlreadyDied;
	
	//audio variables
	[HideInInspector]
	public AudioSource heroFall;
	
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.CompareTag ("hero")) 
		{
			//if Lucas already died, take note of it
			if (_GM.GetComponent<GameSetup>().GM_HeroDied)
			{
				// A later entry after the death has already been counted only records it, so the
				// hero is not destroyed twice and the fall sound is not replayed.
				heroAlreadyDied = true;
			}
			//if Lucas didn't die from a fall into liquid, play the fall sfx
			else
			{
				if (!heroControls.heroFallenIntoLiquid)
				{
					// The fall sound plays only for a dry fall; a fall into liquid keeps it
					// silent.
					heroFall.Play ();
				}
				//set global hero death boolean to true
				_GM.GetComponent<GameSetup>().GM_HeroDied = true;
			}
		
			//stop the sfx if Lucas fell into the liquid			
			if (heroControls.heroFallenIntoLiquid)
			{
				// This runs on every hero entry, so a liquid fall silences the sound even when an
				// earlier entry had started it.
				heroFall.Stop ();
			}
			
			//behavior when the hero retrieves his final item
			//disable his controls and destroy him after a delay
			if (heroControls.itemRetrieved)
			{
				heroControls.controlsEnabled = false;

				if (!heroAlreadyDied)
				{
					// After the final item is retrieved, the hero is removed two seconds later
					// instead of at once, with controls already off.
					Destroy (other.gameObject, 2f);
				}
			}
			//destroy the character otherwise
			else
			{
				if (!heroAlreadyDied)
				{
					Destroy (other.gameObject);
				}
			}
		}
		
		//deactivate the object if it is a pick-up item, key or gameplay object
		if (other.CompareTag ("enemy") || other.CompareTag ("gameplay_object") || other.CompareTag ("pick_up_item") || other.CompareTag ("key"))
		{
			//enemies are left as they are
			if (other.CompareTag ("enemy"))
			{
				// Enemies are excluded here so that only items, keys and gameplay objects get
				// deactivated.
				return;
			}
			
			other.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// The engine runs Main once at load, so these lookups are done before OnTriggerEnter2D uses
	/// _GM, heroControls or heroFall.
	/// </summary>
	void Main ()
	{
		_GM = GameObject.Find ("_GM");
		hero = GameObject.Find ("hero_lucas");
		heroControls = hero.GetComponent<hero_lucas_scr>();
		heroFall = GameObject.Find ("hero_fall").GetComponent<AudioSource>();
	}
}
