/*
 * Fades the same full-screen black_foreground overlay as the opening-scene fader, but both rates
 * are fixed at 0.87 alpha per second in Start, so a full fade takes about 1.15 seconds. Finishing
 * the fade-out here only sets fadeOutComplete. opening_scene_main_menu is loaded only if
 * loadNextScene is already true at that moment.
 */
using UnityEngine;

[System.Serializable]
public class fade_to_opening_scene : MonoBehaviour
{
	[HideInInspector]public Transform blackForeground;
	public bool fadeIn;
	[HideInInspector]public bool fadeOut;
	[HideInInspector]public float fadeInRate;
	[HideInInspector]public float fadeOutRate;
	[HideInInspector]public bool fadeOutComplete;
	[HideInInspector]public bool loadNextScene;
	[HideInInspector]public bool levelLoaded;

	 void  Start ()
	{
		// Overwrites any value set before Start.
		fadeInRate = 0.87f;
		fadeOutRate = fadeInRate;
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
		// Screen.width/2 is integer division, so an odd width such as 1025 gives x = 512 - 512.5 =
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
			// Fades until alpha reaches 0 or 5 seconds pass after level load; at 0.87 per second
			// the alpha reaches 0 first, after about 1.15 seconds.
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
				// loadNextScene is left untouched here, so the load below happens only if other
				// code set it before the fade ended.
				fadeOutComplete = true;
			}
		}
		//Load main menu
		if (fadeOutComplete && !levelLoaded)
		{
			// levelLoaded becomes true even when nothing loads, so if loadNextScene is false when
			// the fade finishes, this component never loads the scene.
			if (loadNextScene)
				Application.LoadLevel("opening_scene_main_menu");
			levelLoaded = true;
			loadNextScene = false;
		}
	}
}
