/*
 * On the hero's first entry, sets activated on the assigned tortuga object's controls, then
 * deactivates this trigger object.
 */
using UnityEngine;
[System.Serializable]
public class tortuga_activation_scr : MonoBehaviour {
	[HideInInspector] public tortuga_controls tortugaControls;
	[HideInInspector] public bool tortugaActivated;
	public GameObject tortuga;
	// Use this for initialization
	public virtual void Start () {
		tortugaControls = (tortuga_controls)tortuga.GetComponent(typeof(tortuga_controls));
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
		if(!tortugaActivated && other.CompareTag("hero")){
			tortugaControls.activated = true;
			tortugaActivated = true;
			gameObject.SetActive(false);
		}
	}
}
