/*
 * Covers the screen with the GUITexture child black_foreground and fades it. Start sizes and
 * centres it, and makes it opaque when fadeIn is set or transparent otherwise. Update lowers its
 * alpha while fadeIn is set and raises it once fadeOut is set elsewhere. When it is fully opaque,
 * the fade-out flags a scene change, and the last block loads opening_scene_main_menu exactly
 * once.
 */
using UnityEngine;

[System.Serializable]
public class fade_out_to_opening_scene_scr : MonoBehaviour
{
	[HideInInspector]public Transform blackForeground;
	public bool fadeIn;
	[HideInInspector]public bool fadeOut;
	public float fadeInRate;
	public float fadeOutRate;
	[HideInInspector]public bool fadeOutComplete;
	[HideInInspector]public bool loadNextScene;
	[HideInInspector]public bool levelLoaded;

	 void  Start ()
	{
		blackForeground = transform.Find("black_foreground");

		//Resize foreground background to fit screen
		Rect tempInset = blackForeground.guiTexture.pixelInset;
		tempInset.width = Screen.width;
		blackForeground.guiTexture.pixelInset = tempInset;
		tempInset = blackForeground.guiTexture.pixelInset;
		tempInset.height = Screen.height;
		blackForeground.guiTexture.pixelInset = tempInset;
		if (fadeIn){blackForeground.guiTexture.color = new Color(1,1,1,1);}
		else {blackForeground.guiTexture.color = new Color(1,1,1,0);}
		// Screen.width/2 is integer division, so a 1025-pixel-wide screen gives x = 512 - 512.5 =
		// -0.5; even widths give 0.
		float tempX = Screen.width/2 - blackForeground.guiTexture.pixelInset.width/2;
		tempInset = blackForeground.guiTexture.pixelInset;
		tempInset.x = tempX;
		blackForeground.guiTexture.pixelInset = tempInset;
		float tempY = Screen.height/2 - blackForeground.guiTexture.pixelInset.height/2;
		tempInset = blackForeground.guiTexture.pixelInset;
		tempInset.y = tempY;
		blackForeground.guiTexture.pixelInset = tempInset;
		blackForeground.guiTexture.enabled = true;
	}

	 void  Update ()
	{
		//Fade in level
		if (fadeIn == true)
		{
			// Fades at fadeInRate alpha per second until alpha reaches 0 or 5 seconds pass after
			// level load, whichever comes first; the last step can leave alpha slightly below 0.
			if (!(blackForeground.guiTexture.color.a <= 0) && !(Time.timeSinceLevelLoad >= 5))
			{
				float tempTransparency = blackForeground.guiTexture.color.a - fadeInRate * Time.deltaTime;
				Color tempColor = blackForeground.guiTexture.color;
				tempColor.a = tempTransparency;
				blackForeground.guiTexture.color = tempColor;
			}
		}

		//Fade out level
		if (fadeOut)
		{
			Vector3 tempPos = blackForeground.position;
			tempPos.z = 10;
			blackForeground.position = tempPos;
			// Alpha can overshoot 1 on the last step; the next frame then takes the else branch
			// and requests the scene change.
			if (!(blackForeground.guiTexture.color.a >= 1.0f))
			{
				float tempTransparency = blackForeground.guiTexture.color.a + fadeOutRate * Time.deltaTime;
				Color tempColor = blackForeground.guiTexture.color;
				tempColor.a = tempTransparency;
				blackForeground.guiTexture.color = tempColor;
			}
			else {
			//Transition to next scene
				fadeOut = false;
				fadeOutComplete = true;
				loadNextScene = true;
			}
		}
		//Load main menu
		if (fadeOutComplete && !levelLoaded)
		{
			// levelLoaded is set whether or not a load was requested, so this block runs at most
			// once per instance.
			if (loadNextScene)
				Application.LoadLevel("opening_scene_main_menu");
			levelLoaded = true;
			loadNextScene = false;
		}
	}
}
