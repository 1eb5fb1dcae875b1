/*
 * On the hero's first entry, sets activated on the assigned mosey object's controls, then disables
 * this trigger object.
 */
using UnityEngine;
[System.Serializable]
public class mosey_activator_controls : MonoBehaviour {
	[HideInInspector] public mosey_controls moseyControls;
	[HideInInspector] public bool moseyActivated;
	public GameObject mosey;
	// Use this for initialization
	public virtual void Start () {
		moseyControls = (mosey_controls)mosey.GetComponent(typeof(mosey_controls));
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
		if(!moseyActivated && other.CompareTag("hero")){
			moseyControls.activated = true;
			moseyActivated = true;
			gameObject.SetActive(false);
		}
	}
}
