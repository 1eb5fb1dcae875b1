/*
 * Gathers the first numOfSpawns children at start and, whenever respawnGroup is set elsewhere,
 * flags each one's tck_controls to spawn, then clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class group_respawn_scr : MonoBehaviour {

	[HideInInspector]
	public bool respawnGroup;
	[HideInInspector]
	public int groupIndex;
	public int numOfSpawns;
	private GameObject[] spawns = new GameObject[3];

	void Start(){
		// Resizing first lets numOfSpawns exceed three; the object needs at least that many
		// children.
		System.Array.Resize(ref spawns, numOfSpawns);
		for(groupIndex = 0; groupIndex < numOfSpawns; groupIndex++){
			spawns[groupIndex] = transform.GetChild (groupIndex).gameObject;
		}
	}

	void Update(){
		if(respawnGroup){
			//after group is respawned, respawn all children members of the group
			for(groupIndex = 0; groupIndex < numOfSpawns; groupIndex++) (spawns[groupIndex].GetComponent (typeof(tck_controls)) as tck_controls).spawn = true;
			respawnGroup = false;
		}
	}
}
