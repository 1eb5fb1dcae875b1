/*
 * Hides a configurable number of child platforms at start and shows them all on the hero's first
 * entry into this trigger. The trigger then disables its own collider so it fires only once.
 */
using UnityEngine;
[System.Serializable]
public class floating_skulls_activator_scr : MonoBehaviour {
	[HideInInspector] public BoxCollider2D activator;
	public int numOfPlatforms;

	[HideInInspector] public int groupIndex;
	[HideInInspector] public bool platformsActivated;
	private GameObject[] platforms;

	public floating_skulls_activator_scr() {
		this.platforms = new GameObject[3];
	}

	// Use this for initialization
	public virtual void Start () {
		activator = (BoxCollider2D)GetComponent(typeof(BoxCollider2D));
		// The array is resized to the inspector count. There must be at least that many children.
		System.Array.Resize(ref platforms, numOfPlatforms);
		for (groupIndex = 0; groupIndex < numOfPlatforms; groupIndex++){
			platforms[groupIndex] = transform.GetChild(groupIndex).gameObject;
			platforms[groupIndex].SetActive(false);
		}
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
		if(!platformsActivated && other.CompareTag("hero")){
			for (groupIndex = 0; groupIndex < numOfPlatforms; groupIndex++){
				platforms[groupIndex].SetActive(true);
			}
			platformsActivated = true;
			activator.enabled = false;
		}
	}
}
