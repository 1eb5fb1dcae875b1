/*
 * Enables the carny_elevator_controls of this object's first two children once the hero enters the
 * trigger. The trigger sets a flag and disables its own collider. The next Update sets
 * platformEnabled on both children and clears the flag.
 */
using UnityEngine;
[System.Serializable]
public class elevator_set_activator : MonoBehaviour {
	[HideInInspector] public bool activateGroup;
	[HideInInspector] public bool isActivating;
	[HideInInspector] public BoxCollider2D thisTrigger;
	[HideInInspector] public int groupIndex;
	[HideInInspector] public int numOfPlatforms;
	private GameObject[] platforms;

	public elevator_set_activator() {
		this.platforms = new GameObject[2];
	}

	// Use this for initialization
	public virtual void Start () {
		thisTrigger = (BoxCollider2D)GetComponent(typeof(BoxCollider2D));
		numOfPlatforms = 2;
		// Children are taken in hierarchy order, so this object needs at least two children.
		for (groupIndex = 0; groupIndex < numOfPlatforms; groupIndex++){
			platforms[groupIndex] = transform.GetChild(groupIndex).gameObject;
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The flag is consumed in a single frame. Since the collider is disabled, it is set only
		// once.
		if(activateGroup){
			for (groupIndex = 0; groupIndex < numOfPlatforms; groupIndex++){
				((carny_elevator_controls)platforms[groupIndex].GetComponent(typeof(carny_elevator_controls))).platformEnabled = true;
	        }
			activateGroup = false;
		}
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
		if(!isActivating && other.CompareTag("hero")){
			activateGroup = true;
			isActivating = true;
			thisTrigger.enabled = false;
		}
	}
}
