/*
 * On the hero's first entry, sets activateTunnel on the escape_portal_controls of the object named
 * escape_tunnel.
 */
using UnityEngine;
[System.Serializable]
public class tunnel_activator_scr : MonoBehaviour {
	[HideInInspector] public escape_portal_controls tunnelControls;
	[HideInInspector] public bool tunnelActivated;

	// Use this for initialization
	public virtual void Start () {
		tunnelControls = (escape_portal_controls)(GameObject.Find("escape_tunnel")).GetComponent(typeof(escape_portal_controls));
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
		// The trigger stays active, but tunnelActivated makes later entries do nothing.
		if(!tunnelActivated && other.CompareTag("hero")){
			tunnelControls.activateTunnel = true;
			tunnelActivated = true;
		}
	}
}
