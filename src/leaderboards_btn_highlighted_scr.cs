/*
 * On the highlighted Leaderboards button, moving the pointer away restores the normal image, and a
 * click plays the click sound and sets loadLeaderboards and fadeOut on the opening camera's
 * opening_scene_fade_in_out_scr.
 */
using System;
using UnityEngine;

[Serializable]
public class leaderboards_btn_highlighted_scr : MonoBehaviour
{
	[HideInInspector]
	public AudioSource buttonClick;
	[HideInInspector]
	public bool buttonEnabled;
	
	public void OnMouseOver()
	{
		// Only the Start button's arrow image is hidden on hover.
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnNormalWithArrow.guiTexture.enabled = false;
	}
	
	public void OnMouseExit()
	{
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().leaderboardsBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().leaderboardsBtnNormal.guiTexture.enabled = true;
	}
	
	public void OnMouseDown()
	{
		if (buttonEnabled) {
			buttonClick.Play();
			UnityEngine.GameObject.Find("main_camera_opening_scene").GetComponent<opening_scene_fade_in_out_scr>().loadLeaderboards = true;
			UnityEngine.GameObject.Find("main_camera_opening_scene").GetComponent<opening_scene_fade_in_out_scr>().fadeOut = true;
			// Cleared after one click, so the fade flags are set at most once until something sets
			// buttonEnabled to true again.
			buttonEnabled = false;
		}
	}
	
	public virtual void Main()
	{
		buttonClick = (AudioSource)(UnityEngine.Object)UnityEngine.GameObject.Find("button_click").GetComponent(typeof(AudioSource));
		buttonEnabled = true;
	}
}
