/*
 * Clicking the main menu's controls graphic plays the click sound, hides the graphic and sets
 * buttonEnabled on the highlighted Controls button's script, so that button responds to clicks
 * again.
 */
using System;
using UnityEngine;

[Serializable]
public class main_menu_controls_graphic_scr : MonoBehaviour
{
	[HideInInspector]
	public AudioSource buttonClick;
	
	public void OnMouseDown()
	{
		buttonClick.Play();
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().mainMenuControlsGraphic.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("controls_btn_highlighted").GetComponent<controls_btn_highlighted_scr>().buttonEnabled = true;
	}
	
	public virtual void Main()
	{
		buttonClick = (AudioSource)(UnityEngine.Object)UnityEngine.GameObject.Find("button_click").GetComponent(typeof(AudioSource));
	}
}
