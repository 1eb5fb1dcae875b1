/*
 * Fades a full-screen texture from clear to opaque once enableFade is set, and can tell the scene
 * music to fade out as well. It loads no scene; it only sets fadeComplete once alpha passes 1.
 */
using UnityEngine;

[System.Serializable]
public class fade_out_scr : MonoBehaviour
{
	[HideInInspector]
	public GameObject fadeObj;
	[HideInInspector]
	public GUITexture fadeTexture;
	public float fadeRate;
	[HideInInspector]
	public bool enableFade;
	
	[HideInInspector]
	public bool fadeComplete;
	
	[HideInInspector]
	public int x;
	
	public bool hasMusic = false;
	
	[HideInInspector]
	public GameObject sceneMusic;

	public fade_out_scr() {}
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
		fadeTexture.color = new Color(1,1,1,0);
		
		// The texture starts hidden and is shown only when the fade begins.
		fadeObj.SetActive(false);
		sceneMusic = GameObject.Find("scene_music");
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(enableFade)
		{
			if(x < 1)
			{
				if(hasMusic)
				{
					// Runs once, on the first fade frame; with hasMusic set, sceneMusic must have
					// been found in Start, or this dereferences null.
					sceneMusic.GetComponent<scene_music_controls>().fadeOutMusic = true;
				}
				fadeObj.SetActive(true);
				x++;
			}
			
			if(!fadeComplete)
			{
				Color color = fadeTexture.color;
				color.a += fadeRate * Time.deltaTime;
				fadeTexture.color = color;
				if(fadeTexture.color.a > 1)
				{
					fadeComplete = true;
				}
			}
		}
	}
}
