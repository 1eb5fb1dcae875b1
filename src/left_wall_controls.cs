/*
 * At Start, sets this object's x to minus the main camera's orthographic half-width (aspect ×
 * size), which is the left view edge when the camera sits at x 0.
 */
using UnityEngine;

[System.Serializable]
public class left_wall_controls : MonoBehaviour
{
	[HideInInspector]public Camera cam;
	[HideInInspector]public Transform leftWall;
	[HideInInspector]public float offset;

	 void  Start ()
	{
		cam = Camera.main;
		leftWall = (Transform)GetComponent(typeof(Transform));
		offset = 0;
		Vector3 tempPos = leftWall.position;
		tempPos.x = (cam.aspect * cam.orthographicSize + offset) * -1;
		leftWall.position = tempPos;
	}
}
