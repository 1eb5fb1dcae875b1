/*
 * Controls the highlighted credits button. A click plays the click sound and raises loadCredits.
 * From then on, every Update sets loadCredits and fadeOut on the opening_scene_fade_in_out_scr of
 * main_camera_opening_scene. Leaving the button restores its normal graphic.
 */
using System;
using UnityEngine;

[Serializable]
public class credits_btn_highlighted_scr : MonoBehaviour
{
	/// <summary>
	/// Public and not hidden, so it shows in the inspector. Nothing in this class clears it.
	/// </summary>
	public bool loadCredits;
	[HideInInspector]
	public AudioSource buttonClick;
	[HideInInspector]
	public bool buttonEnabled;
	
	public virtual void Update()
	{
		// Once loadCredits is true, both flags on the camera's fade script are written again every
		// frame. Each write also repeats the name lookup.
		if (loadCredits)
		{
			((opening_scene_fade_in_out_scr)(GameObject.Find("main_camera_opening_scene").GetComponent(typeof(opening_scene_fade_in_out_scr)))).loadCredits = true;
			((opening_scene_fade_in_out_scr)(GameObject.Find("main_camera_opening_scene").GetComponent(typeof(opening_scene_fade_in_out_scr)))).fadeOut = true;
		}
	}

	public virtual void OnMouseOver()
	{
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).startGameBtnNormalWithArrow.guiTexture.enabled = false;
	}

	public virtual void OnMouseExit()
	{
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).creditsBtnHighlighted.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).creditsBtnNormal.guiTexture.enabled = true;
	}

	public virtual void OnMouseDown()
	{
		// buttonEnabled stays false until Main runs, so earlier clicks are ignored. It is cleared
		// after the first accepted click.
		if (buttonEnabled)
		{
			buttonClick.Play();
			loadCredits = true;
			buttonEnabled = false;
		}
	}

	public virtual void Main()
	{
		buttonClick = ((AudioSource)(GameObject.Find("button_click").GetComponent(typeof(AudioSource))));
		buttonEnabled = true;
	}
}
