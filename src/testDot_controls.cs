/*
 * Each frame, finds the object named "MainCamera" and sets its leftWallVisible to whether this
 * object's renderer is visible.
 */
using UnityEngine;

[System.Serializable]
public class testDot_controls : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if(this.renderer.isVisible)
		{
			((main_camera_controls)GameObject.Find("MainCamera").GetComponent(typeof(main_camera_controls))).leftWallVisible = true;
		}
		else
			((main_camera_controls)GameObject.Find("MainCamera").GetComponent(typeof(main_camera_controls))).leftWallVisible = false;
	}
	
	public virtual void Main ()
	{
		
	}
}
