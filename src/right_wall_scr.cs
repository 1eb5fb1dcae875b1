/*
 * Holds a screen position and an inspector-set wall width; Start does nothing.
 */
using UnityEngine;

[System.Serializable]
public class right_wall_scr : MonoBehaviour {

	[HideInInspector]
	public Vector3 screenPos;
	public int wallWidth;

	void Start(){
	}
}
