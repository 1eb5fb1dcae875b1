/*
 * Highlights the continue button while the pointer is over its normal graphic: that graphic is
 * hidden and the highlighted one is shown. Every other main-menu button named here is reset to its
 * normal graphic, with its highlight hidden. Each assignment finds the object named
 * _GM_opening_scene_main_menu again and reads its master_scr_opening_scene_main_menu fields. That
 * object and component must exist, or the lookup throws. continue_game_btn_highlighted_scr undoes
 * the first two assignments in its OnMouseExit.
 */
using System;
using UnityEngine;

[Serializable]
public class continue_game_btn_normal_scr : MonoBehaviour
{
	/// <summary>
	/// Showing each other normal graphic and hiding each other highlighted one leaves continue as
	/// the only highlighted entry, whatever state the menu was in before. This runs every frame the
	/// pointer stays over the object, so the same values are written again each frame.
	/// </summary>
	public virtual void OnMouseOver()
	{
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).continueGameBtnNormal.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).continueGameBtnHighlighted.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).startGameBtnNormal.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).leaderboardsBtnNormal.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).controlsBtnNormal.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).creditsBtnNormal.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).exitGameBtnNormal.guiTexture.enabled = true;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).startGameBtnHighlighted.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).leaderboardsBtnHighlighted.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).controlsBtnHighlighted.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).creditsBtnHighlighted.guiTexture.enabled = false;
		((master_scr_opening_scene_main_menu)(GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu)))).exitGameBtnHighlighted.guiTexture.enabled = false;
	}

	/// <summary>
	/// Empty, since this class holds no state of its own.
	/// </summary>
	public virtual void Main()
	{
	}
}
