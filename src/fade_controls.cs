/*
 * Fades a full-screen texture from opaque to clear when the scene starts. Once enableFadeOut is
 * set, it fades the texture back to opaque and loads nextScene. Start finds and sizes the texture,
 * and Update moves its alpha each frame by fadeRate times the frame time.
 */
using UnityEngine;

[System.Serializable]
public class fade_controls : MonoBehaviour
{
	[HideInInspector]
	public GameObject fadeObj;
	[HideInInspector]
	public GUITexture fadeTexture;
	public float fadeRate;
	[HideInInspector]
	public bool fadedIn;
	[HideInInspector]
	public bool enableFadeOut;
	
	[HideInInspector]
	public bool fadeComplete;
	
	[HideInInspector]
	public int x;
	
	[HideInInspector]
	public float one;
	public string nextScene;

	public fade_controls() {}

	// Use this for initialization
	public void Start ()
	{
		x = 0;
		one = 1f;
		fadeObj = GameObject.Find("fade_texture");
		fadeTexture = fadeObj.guiTexture;
		Rect inset = fadeTexture.pixelInset;
		inset.width = Screen.width;
		inset.height = Screen.height;
		// Screen.width is divided as an integer, so a width of 1025 gives 512 - 512.5 = -0.5.
		inset.x = Screen.width / 2 - inset.width / 2;
		inset.y = Screen.height / 2 - inset.height / 2;
		fadeTexture.pixelInset = inset;
		fadeTexture.color = new Color(1,1,1,1);
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(!fadedIn)
		{
			if(fadeTexture.color.a > 0)
			{
				Color color = fadeTexture.color;
				// With fadeRate 2 the fade-in takes about half a second at any frame rate.
				color.a -= fadeRate * Time.deltaTime;
				fadeTexture.color = color;
			}
			else
			{
				Color color = fadeTexture.color;
				color.a = 0;
				fadeTexture.color = color;
				fadedIn = true;
			}
		}
		
		if(enableFadeOut)
		{
			if(x < 1)
			{
				fadeObj.SetActive(true);
				// x counts activations, so the fade object is switched on only in the first
				// fade-out frame.
				x++;
			}
			
			if(!fadeComplete)
			{
				Color color = fadeTexture.color;
				color.a += fadeRate * Time.deltaTime;
				fadeTexture.color = color;
				if(fadeTexture.color.a > 1)
				{
					color = fadeTexture.color;
					color.a = one;
					fadeTexture.color = color;
					Application.LoadLevel(nextScene);
					// Setting fadeComplete keeps the load from being requested again on later
					// frames.
					fadeComplete = true;
				}
			}
		}
	}
}
