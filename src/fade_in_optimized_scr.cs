using UnityEngine;
using System;

[Serializable]
public class fade_in_optimized_scr : MonoBehaviour {
	[HideInInspector]
	public Transform blackForeground; // the black rectangle used to fade in and out
	[HideInInspector]
	public bool fadeIn;
	public float fadeInRate;

	// Use this for initialization
	void Start () {
		fadeIn = true;
		
		blackForeground = transform.Find("black_foreground_optimized");
		
		Rect inset = blackForeground.guiTexture.pixelInset;
		inset.width = Screen.width;
		inset.height = Screen.height;
		blackForeground.guiTexture.pixelInset = inset;
		blackForeground.guiTexture.color = new Color(1,1,1,1);
		inset.x = Screen.width / 2 - inset.width / 2; 
		inset.y = Screen.height / 2 - inset.height / 2; 
		blackForeground.guiTexture.pixelInset = inset;
		blackForeground.guiTexture.enabled = true; //the rectangle is living in a strange world where the mainCamera does not see it. If it needs to be visible, the camera won't see it. This is a way around that. Completely. Remember this, because SharpDevelop and MonoDevelop are both wrong about it.
	}
	
	// Update is called once per frame
	void Update () {
		if(fadeIn)
		{
			if(blackForeground.guiTexture.color.a > 0) 
			{
				Color fadeColor = blackForeground.guiTexture.color;
				fadeColor.a = fadeColor.a - fadeInRate;
				blackForeground.guiTexture.color = fadeColor;
			}
		}
	}
}
