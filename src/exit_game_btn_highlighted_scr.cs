/*
 * On the highlighted Exit button, moving the pointer away swaps back to the normal Exit image, and
 * a click plays the shared click sound and quits the application.
 */
using System;
using UnityEngine;

[Serializable]
public class exit_game_btn_highlighted_scr : MonoBehaviour
{
	[HideInInspector]
	public AudioSource buttonClick;
	[HideInInspector]
	public bool buttonEnabled;
	
	/// <summary>
	/// Hides only the Start button's arrow image and leaves the Exit images alone.
	/// </summary>
	public void OnMouseOver()
	{
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnNormalWithArrow.guiTexture.enabled = false;
	}
	
	public void OnMouseExit()
	{
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().exitGameBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().exitGameBtnNormal.guiTexture.enabled = true;
	}
	
	public void OnMouseDown()
	{
		// Main must set buttonEnabled first, and it is cleared after one click so repeat clicks do
		// nothing.
		if (buttonEnabled) {
			buttonClick.Play();
			Application.Quit();
			buttonEnabled = false;
		}
	}
	
	public virtual void Main()
	{
		buttonClick = (AudioSource)(UnityEngine.Object)UnityEngine.GameObject.Find("button_click").GetComponent(typeof(AudioSource));
		buttonEnabled = true;
	}
}
