/*
 * Hovering over the normal Exit button hides it, shows the highlighted Exit image and resets the
 * other five main-menu buttons to their normal images. Every image is a field on the
 * master_scr_opening_scene_main_menu component of the _GM_opening_scene_main_menu object, which is
 * found again by name for each assignment. Nothing is stored on this script, which is why Main is
 * empty.
 */
using System;
using UnityEngine;

[Serializable]
public class exit_game_btn_normal_scr : MonoBehaviour
{
	/// <summary>
	/// Runs on every frame the pointer stays over the collider, so the same flags are written again
	/// and again while hovering.
	/// </summary>
	public void OnMouseOver()
	{
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().exitGameBtnNormal.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().exitGameBtnHighlighted.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().continueGameBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().leaderboardsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().controlsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().creditsBtnNormal.guiTexture.enabled = true;
		// Switching off the other highlighted images leaves Exit as the only highlighted button of
		// the six.
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().continueGameBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().leaderboardsBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().controlsBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().creditsBtnHighlighted.guiTexture.enabled = false;
	}
	
	public virtual void Main()
	{
	}
}
