/*
 * Hovering over the normal Start button swaps it for the highlighted Start image and returns the
 * Continue, Leaderboards, Controls, Credits and Exit buttons to their normal images. All of the
 * images belong to the master_scr_opening_scene_main_menu component on
 * _GM_opening_scene_main_menu, which is fetched by name again on every line. The arrow variant of
 * the Start button is not changed here.
 */
using System;
using UnityEngine;

[Serializable]
public class start_game_btn_normal_scr : MonoBehaviour
{
	/// <summary>
	/// Called by Unity on each frame the pointer rests on the collider, so these writes repeat
	/// throughout the hover.
	/// </summary>
	public void OnMouseOver()
	{
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnNormal.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnHighlighted.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().continueGameBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().leaderboardsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().controlsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().creditsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().exitGameBtnNormal.guiTexture.enabled = true;
		// Once these five are hidden, Start is the only highlighted button, and
		// start_game_btn_highlighted_scr.OnMouseExit does the reverse swap.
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
