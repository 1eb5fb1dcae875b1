/*
 * Fades the map scene in from an opaque texture when it starts. Once enableFadeOut is set, it
 * fades the texture back out, fades the scene music and loads the realm chosen by the hero's
 * map_hero_controls. Both fades share one texture and one fadeRate.
 */
using UnityEngine;

[System.Serializable]
public class map_scene_fade_scr : MonoBehaviour
{
	[HideInInspector]
	public GameObject fadeObj;
	[HideInInspector]
	public GUITexture fadeTexture;
	public float fadeRate;
	[HideInInspector]
	public bool enableFadeIn;
	[HideInInspector]
	public bool enableFadeOut;
	
	[HideInInspector]
	public bool fadeInComplete;
	[HideInInspector]
	public bool fadeOutComplete;
	
	[HideInInspector]
	public int x;
	
	[HideInInspector]
	public map_hero_controls heroControls;


	public map_scene_fade_scr() {}

	// Use this for initialization
	public void Start ()
	{
		fadeObj = GameObject.Find("fade_texture");
		fadeTexture = fadeObj.guiTexture;
		Rect inset = fadeTexture.pixelInset;
		inset.width = Screen.width;
		inset.height = Screen.height;
		inset.x = Screen.width / 2 - inset.width / 2;
		inset.y = Screen.height / 2 - inset.height / 2;
		fadeTexture.pixelInset = inset;
		fadeTexture.color = new Color(1,1,1,1);
		
		// Fade-in starts at once. Update stops it as soon as enableFadeOut is set, so the fade-out
		// continues from whatever alpha the fade-in reached.
		enableFadeIn = true;
		
		heroControls = (map_hero_controls)GameObject.Find("hero").GetComponent(typeof(map_hero_controls));
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(enableFadeIn && !fadeInComplete && !enableFadeOut)
		{
			Color color = fadeTexture.color;
			color.a -= fadeRate * Time.deltaTime;
			fadeTexture.color = color;
			// Alpha is clamped to 0 so that a negative value cannot lengthen a later fade-out.
			if(fadeTexture.color.a < 0)
			{
				color = fadeTexture.color;
				color.a = 0;
				fadeTexture.color = color;
				fadeInComplete = true;
			}
		}
		
		if(enableFadeOut)
		{
			// x limits this block to the first fade-out frame, when the scene music is told to
			// fade and the fade object is switched on.
			if(x < 1)
			{
				((scene_music_controls)GameObject.Find("scene_music").GetComponent(typeof(scene_music_controls))).fadeOutMusic = true;
				fadeObj.SetActive(true);
				x++;
			}
			
			if(!fadeOutComplete)
			{
				Color color = fadeTexture.color;
				color.a += fadeRate * Time.deltaTime;
				fadeTexture.color = color;
				if(fadeTexture.color.a > 1)
				{
					Application.LoadLevel(heroControls.realmsToEnter[heroControls.realmToEnterIndex]);
					fadeOutComplete = true;
				}
			}
		}
	}
}
