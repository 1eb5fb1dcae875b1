/*
 * On the hero's first entry into this trigger, it finds the object named exit_wall and deactivates
 * it, once.
 */
using UnityEngine;
[System.Serializable]
public class cycle_exit_activator_scr : MonoBehaviour {
	[HideInInspector] public bool exitWallDeactivated;
	public virtual void OnTriggerEnter2D (Collider2D other) {
		if(!exitWallDeactivated && other.CompareTag("hero")){
			GameObject.Find("exit_wall").SetActive(false);
			exitWallDeactivated = true;
		}
	}
}
