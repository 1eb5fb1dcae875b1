/*
 * Enables the rightWall of the opening-scene main-menu master when an "enemy"-tagged collider
 * first enters this trigger; rightWallEnabled then skips later entries.
 */
using UnityEngine;

[System.Serializable]
public class right_wall_trigger_scr : MonoBehaviour
{
	public bool rightWallEnabled;

	public virtual void Start ()
	{
		rightWallEnabled = false;
	}

	public virtual void OnTriggerEnter2D (Collider2D other)
	{
		if(other.CompareTag("enemy") && rightWallEnabled == false)
		{
            ((master_scr_opening_scene_main_menu)GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu))).rightWall.enabled = true;
			rightWallEnabled = true;
		}
	}
	
	public virtual void Main ()
	{
		
	}
}
