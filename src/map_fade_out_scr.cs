/*
 * Fades a full-screen texture from clear to opaque once enableFade is set, then loads the realm
 * that the hero's map_hero_controls points at. Start hides the texture and finds those controls,
 * which Update reads when the fade ends.
 */
using UnityEngine;

[System.Serializable]
public class map_fade_out_scr : MonoBehaviour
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
	
	[HideInInspector]
	public map_hero_controls heroControls;

	public map_fade_out_scr() {}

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
		
		// The fade object stays inactive until the first fade frame switches it on.
		fadeObj.SetActive(false);
		heroControls = (map_hero_controls)GameObject.Find("hero").GetComponent(typeof(map_hero_controls));
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(enableFade)
		{
			if(x < 1)
			{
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
					// The index is read when alpha passes 1, so a change to realmToEnterIndex
					// during the fade selects the later realm.
					Application.LoadLevel(heroControls.realmsToEnter[heroControls.realmToEnterIndex]);
					fadeComplete = true;
				}
			}
		}
	}
}
