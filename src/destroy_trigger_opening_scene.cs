using UnityEngine;

//script controls behavior when objects fall onto the area surrounding the platform that Lucas sits on in the opening scene
//if Lucas falls off, he will die
//if an enemy falls off, the boss is signaled to die the first time; otherwise the enemy will be destroyed
public class destroy_trigger_opening_scene : MonoBehaviour {
	//datatypes
	public bool phmDied;

	void Start (){}
	
	void Update (){}
	
	void OnTriggerEnter2D (Collider2D other)  
	{
		//if Lucas falls off, that means he died before being able to stop the ogre
		if (other.tag == "hero") 
		{
			//set appropriate boolean for death
			GameObject.Find ("master_properties").GetComponent<master_properties_scr>().MP_HeroDied = true;
			//destroy Lucas
			Destroy (other.gameObject);
		}
		//when an enemy actually falls off
		if (other.tag == "enemy")
		{
			//make sure that the boss is signaled to die if he hasn't already died
			if (GameObject.Find ("hero_lucas_(opening_scene)") && GameObject.Find ("hero_lucas_(opening_scene)").GetComponent<hero_lucas_opening_scene_scr>().phmDied == false && phmDied == false)
			{
				// The first enemy to fall only marks the boss death on both scripts; it is not
				// destroyed.
				GameObject.Find ("hero_lucas_(opening_scene)").GetComponent<hero_lucas_opening_scene_scr>().phmDied = true;
				// This local flag makes the boss signal fire at most once, even if the hero object
				// is already gone.
				phmDied = true;
			}
			//destroy the enemy
			else
			{
				// Every enemy after the first, or any enemy once the hero object is missing, is
				// destroyed.
				Destroy (other.gameObject);
			}
		}
	}

	void Main (){}
}
