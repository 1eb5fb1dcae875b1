/*
 * Zooms the camera in on the title by shrinking its orthographic size at zoomRate per second until
 * it reaches zoomLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class title_zoom_scr : MonoBehaviour
{
	[HideInInspector]
	public bool zoomInOnTitle;
	
	public float zoomLevel;

	public float zoomRate;

	public virtual void Start ()
	{
		zoomInOnTitle = true;
	}

	public virtual void Update ()
	{
		if ( zoomInOnTitle && (camera.orthographicSize > zoomLevel) ) {
			camera.orthographicSize -= zoomRate * Time.deltaTime;
		}
	}

	public virtual void Main ()
	{
	}
}
