/*
 * Spins the object about the negative z axis at 900 degrees per second (-10 × 90), scaled by frame
 * time.
 */
using UnityEngine;

//script rotates the main title continuously.
public class title_spin_scr : MonoBehaviour {
	
	//datatypes
	[HideInInspector]
	public Vector3 rightRotation;

	[HideInInspector]
	public float rateOfRotation;
	
	void Start ()
	{
		rightRotation = new Vector3 (0, 0, -10);
		rateOfRotation = 90;
	}
	
	void Update ()
	{
		transform.Rotate (rightRotation * rateOfRotation * Time.deltaTime);
	}

}
