/*
 * Hovering over the normal Leaderboards button replaces it with the highlighted Leaderboards image
 * and sets the other five main-menu buttons back to normal. The images are fields of
 * master_scr_opening_scene_main_menu on the _GM_opening_scene_main_menu object, which is looked up
 * by name again for each of the twelve assignments. The script holds no fields, so Main has
 * nothing to do.
 */
using System;
using UnityEngine;

[Serializable]
public class leaderboards_btn_normal_scr : MonoBehaviour
{
	/// <summary>
	/// Unity calls this on each frame while the pointer is over the collider, so the assignments
	/// repeat for as long as the hover lasts.
	/// </summary>
	public void OnMouseOver()
	{
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().leaderboardsBtnNormal.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().leaderboardsBtnHighlighted.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().continueGameBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().controlsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().creditsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().exitGameBtnNormal.guiTexture.enabled = true;
		// With these five highlighted images off, Leaderboards is the only one of the six shown as
		// highlighted.
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().continueGameBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().controlsBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().creditsBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().exitGameBtnHighlighted.guiTexture.enabled = false;
	}
	
	public virtual void Main()
	{
	}
}
