/*
 * Shows the credits behind a black overlay that clears over about 1.15 seconds. After 266 seconds
 * since the level loaded, or once startExit is set, it darkens the overlay again and then loads
 * levelToLoad. Start sets the timings and sizes the child black_foreground texture to the screen.
 * Update runs a one-time garbage collection and then moves the overlay's alpha.
 */
using UnityEngine;

[System.Serializable]
public class final_credits_transition_scr : MonoBehaviour
{
	[HideInInspector]
	public Transform blackForeground;
	[HideInInspector]
	public float displayTime;
	[HideInInspector]
	public float fadeInRate;
	[HideInInspector]
	public float fadeOutRate;
	[HideInInspector]
	public bool fadedIn;
	public string levelToLoad;
	
	[HideInInspector]
	public bool startExit;
	
	[HideInInspector]
	public bool garbageCollected;

	public final_credits_transition_scr() {}

	// Use this for initialization
	public void Start ()
	{
		displayTime = 266f;
		fadeInRate = 0.87f;
		fadeOutRate = 0.87f;
		blackForeground = transform.Find("black_foreground");
		Rect inset = blackForeground.guiTexture.pixelInset;
		inset.width = Screen.width;
		inset.height = Screen.height;
		blackForeground.guiTexture.pixelInset = inset;
		blackForeground.guiTexture.color = new Color(1,1,1,1);
		inset = blackForeground.guiTexture.pixelInset;
		inset.x = Screen.width / 2 - inset.width / 2;
		inset.y = Screen.height / 2 - inset.height / 2;
		blackForeground.guiTexture.pixelInset = inset;
		blackForeground.guiTexture.enabled = true;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(!garbageCollected)
		{
			System.GC.Collect();
			garbageCollected = true;
		}
		
		if(!fadedIn)
		{
			if(blackForeground.guiTexture.color.a > 0)
			{
				Color color = blackForeground.guiTexture.color;
				color.a -= fadeInRate * Time.deltaTime;
				blackForeground.guiTexture.color = color;
			}
			else
			{
				// Alpha is not reset to 0 here, so it may stop slightly below zero.
				fadedIn = true;
			}
		}
		// Fade-out ends a fade-in still running, so only fade-out changes alpha from then on.
		if(Time.timeSinceLevelLoad > displayTime || startExit)
		{
			fadedIn = true;
			if(blackForeground.guiTexture.color.a < 1)
			{
				Color color = blackForeground.guiTexture.color;
				color.a += fadeOutRate * Time.deltaTime;
				blackForeground.guiTexture.color = color;
			}
			else
			{
				// Reached once alpha is at least 1; at fadeOutRate 0.87, going from fully clear
				// takes about 1.15 seconds.
				Application.LoadLevel(levelToLoad);
			}
		}
	}
}
