using UnityEngine;
using System;

[Serializable]
public class fade_out_to_main_menu_scr : MonoBehaviour {
	[HideInInspector]
	public Transform blackForeground; // the black rectangle used to fade in and out
	public bool fadeIn;
	[HideInInspector]
	public bool fadeOut;
	[HideInInspector]
	public float fadeInRate;
	[HideInInspector]
	public float fadeOutRate;
	[HideInInspector]
	public bool fadeOutComplete;
	[HideInInspector]
	public bool loadMainMenu; // Switch this to false to prevent loading the main menu after the fade has completed. e.g. Going straggiht into a cutscene.
	[HideInInspector]
	public bool levelLoaded;

	// Use this for initialization
	void Start () {
		// At 1.4 per second, a full fade takes about 0.7 s. These values replace anything set in
		// the Inspector.
		fadeInRate = 1.4f;
		fadeOutRate = 1.4f;
		
		blackForeground = transform.Find("black_foreground");
		
		Rect inset = blackForeground.guiTexture.pixelInset;
		inset.width = Screen.width;
		inset.height = Screen.height;
		blackForeground.guiTexture.pixelInset = inset;
		// Starts opaque only when a fade in is wanted, so a scene without one begins clear.
		if(fadeIn) blackForeground.guiTexture.color = new Color(1,1,1,1);
		else blackForeground.guiTexture.color = new Color(1,1,1,0);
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
				fadeColor.a = fadeColor.a - fadeInRate * Time.deltaTime;
				blackForeground.guiTexture.color = fadeColor;
			}
			else fadeIn = false;
		}
		if(fadeOut)
		{
			// During fade out, the overlay's z is set to 10 on every frame.
			blackForeground.position = new Vector3(blackForeground.position.x,blackForeground.position.y, 10);
			
			if(blackForeground.guiTexture.color.a < 1f)
			{
				Color fadeColor = blackForeground.guiTexture.color;
				fadeColor.a = fadeColor.a + fadeOutRate * Time.deltaTime;
				blackForeground.guiTexture.color = fadeColor;
			}
			else
			{
				fadeOut = false;
				fadeOutComplete = true;
			}
		}
		// This runs only once. levelLoaded blocks any repeat, and loadMainMenu is cleared whether
		// or not the menu was loaded.
		if(fadeOutComplete && levelLoaded == false)
		{
			if(loadMainMenu) Application.LoadLevel("main_menu_only_scene");
			levelLoaded = true;
			loadMainMenu = false;
		}
	}
}
