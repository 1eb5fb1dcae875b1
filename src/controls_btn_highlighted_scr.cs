/*
 * Controls the highlighted controls button. Leaving it restores the normal graphic. A click plays
 * the shared click sound and shows the master menu's mainMenuControlsGraphic texture.
 */
using System;
using UnityEngine;

[Serializable]
public class controls_btn_highlighted_scr : MonoBehaviour
{
	[HideInInspector]
	public AudioSource buttonClick;
	[HideInInspector]
	public bool buttonEnabled;

	public virtual void OnMouseOver()
	{
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).startGameBtnNormalWithArrow.guiTexture.enabled = false;
	}

	public virtual void OnMouseExit()
	{
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).controlsBtnHighlighted.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).controlsBtnNormal.guiTexture.enabled = true;
	}

	public virtual void OnMouseDown()
	{
		// Main is the only place that sets buttonEnabled true and assigns buttonClick. Before Main
		// runs, the bool's default of false blocks clicks. After the first accepted click, the
		// flag is cleared so further clicks are ignored.
		if (buttonEnabled)
		{
			buttonClick.Play();
			((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).mainMenuControlsGraphic.guiTexture.enabled = true;
			buttonEnabled = false;
		}
	}

	public virtual void Main()
	{
		buttonClick = ((AudioSource)(GameObject.Find("button_click").GetComponent(typeof(AudioSource))));
		buttonEnabled = true;
	}
}
