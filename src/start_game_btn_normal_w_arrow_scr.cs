/*
 * Hovering over the Start button's arrow image hides both that image and the plain normal Start
 * image, shows the highlighted Start image and returns the other five main-menu buttons to normal.
 * The images are fields on master_scr_opening_scene_main_menu, reached through the
 * _GM_opening_scene_main_menu object, which each of the thirteen lines looks up by name. It
 * differs from start_game_btn_normal_scr only in also hiding the arrow image.
 */
using System;
using UnityEngine;

[Serializable]
public class start_game_btn_normal_w_arrow_scr : MonoBehaviour
{
	/// <summary>
	/// Runs on each frame while the pointer is over the collider, and since the assignments only
	/// set fixed values, repeating them changes nothing after the first frame.
	/// </summary>
	public void OnMouseOver()
	{
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnNormalWithArrow.guiTexture.enabled = false;
		// The plain normal Start image is hidden too, so neither unhighlighted Start image shows
		// next to the highlighted one.
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnNormal.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnHighlighted.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().continueGameBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().leaderboardsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().controlsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().creditsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().exitGameBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().continueGameBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().leaderboardsBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().controlsBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().creditsBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().exitGameBtnHighlighted.guiTexture.enabled = false;
	}
	
	public virtual void Main()
	{
	}
}
