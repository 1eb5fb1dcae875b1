using UnityEngine;
using System;

[Serializable]
public class fade_in_and_out_scr : MonoBehaviour {
	[HideInInspector]
	public Transform blackForeground; // the black rectangle used to fade in and out
	public float displayTime;
	public float fadeInRate;
	public float fadeOutRate;

	// Use this for initialization
	void Start () {
		blackForeground = transform.Find("black_foreground");
		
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
		// Fading in only happens in the first 5 s of the level. The rate is per frame, so fade
		// speed follows frame rate.
		if(blackForeground.guiTexture.color.a > 0  && Time.timeSinceLevelLoad < 5)
		{
			Color fadeColor = blackForeground.guiTexture.color;
			fadeColor.a = fadeColor.a - fadeInRate;
			blackForeground.guiTexture.color = fadeColor;
		}
		
		
		// After displayTime, alpha rises each frame until it reaches 1, then the level is loaded.
		if(Time.timeSinceLevelLoad > displayTime)
		{
			if(blackForeground.guiTexture.color.a < 1.0f)
			{
				Color fadeColor = blackForeground.guiTexture.color;
				fadeColor.a = fadeColor.a + fadeOutRate;
				blackForeground.guiTexture.color = fadeColor;
			}
			else
			{
				Application.LoadLevel("Level-1_Red-Brick-Rd");
			}
		}
	}
}
