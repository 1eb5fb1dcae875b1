/*
 * Controls the highlighted continue button. Leaving it swaps back to the normal graphic. Clicking
 * it plays the shared click sound, shows the GUITexture on the object named load, and flags that
 * object's load_saved_game_scr as displaying.
 */
using System;
using UnityEngine;

[Serializable]
public class continue_game_btn_highlighted_scr : MonoBehaviour
{
	[HideInInspector]
	public load_saved_game_scr loadSavedGameControls;
	[HideInInspector]
	public AudioSource buttonClick;
	[HideInInspector]
	public bool buttonEnabled;
	
	public virtual void Start()
	{
		// Cached once so OnMouseDown can flag the same load controls whose texture it turns on.
		loadSavedGameControls = ((load_saved_game_scr)(GameObject.Find("load").GetComponent(typeof(load_saved_game_scr))));
	}

	public virtual void OnMouseOver()
	{
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).startGameBtnNormalWithArrow.guiTexture.enabled = false;
	}

	public virtual void OnMouseExit()
	{
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).continueGameBtnHighlighted.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).continueGameBtnNormal.guiTexture.enabled = true;
	}

	public virtual void OnMouseDown()
	{
		// buttonEnabled defaults to false and only Main sets it true, so clicks do nothing until
		// Main has run. Clearing it after a click ignores any later clicks.
		if (buttonEnabled)
		{
			buttonClick.Play();
			((GUITexture)(GameObject.Find("load").GetComponent(typeof(GUITexture)))).enabled = true;
			loadSavedGameControls.isDisplaying = true;
			buttonEnabled = false;
		}
	}

	public virtual void Main()
	{
		buttonClick = ((AudioSource)(GameObject.Find("button_click").GetComponent(typeof(AudioSource))));
		buttonEnabled = true;
	}
}
