/*
 * Highlights the controls button while the pointer is over its normal graphic: that graphic is
 * hidden and its highlighted version is shown. The normal graphics of the start, continue,
 * leaderboards, credits and exit buttons are re-enabled and their highlights disabled. Every line
 * repeats the name lookup of _GM_opening_scene_main_menu and the GetComponent call, so renaming
 * that object breaks all of them. controls_btn_highlighted_scr reverses the swap on exit.
 */
using System;
using UnityEngine;

[Serializable]
public class controls_btn_normal_scr : MonoBehaviour
{
	/// <summary>
	/// Resetting the other buttons here means that moving from one button straight onto this one
	/// cannot leave two highlights visible. OnMouseOver fires every frame while hovered, so these
	/// writes repeat each frame.
	/// </summary>
	public virtual void OnMouseOver()
	{
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).controlsBtnNormal.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).controlsBtnHighlighted.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).startGameBtnNormal.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).continueGameBtnNormal.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).leaderboardsBtnNormal.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).creditsBtnNormal.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).exitGameBtnNormal.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).startGameBtnHighlighted.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).continueGameBtnHighlighted.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).leaderboardsBtnHighlighted.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).creditsBtnHighlighted.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).exitGameBtnHighlighted.guiTexture.enabled = false;
	}

	/// <summary>
	/// Empty, since this class keeps no fields.
	/// </summary>
	public virtual void Main()
	{
	}
}
