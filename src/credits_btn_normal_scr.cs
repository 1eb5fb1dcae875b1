/*
 * Hovering over the normal Credits button swaps it for its highlighted image and puts every other
 * main-menu button it touches back to its normal image. All of these images are fields on the
 * master_scr_opening_scene_main_menu component of the _GM_opening_scene_main_menu object, which is
 * looked up again by name on each line. The script keeps no state of its own, so its Main is
 * empty.
 */
using System;
using UnityEngine;

[Serializable]
public class credits_btn_normal_scr : MonoBehaviour
{
	/// <summary>
	/// Unity calls OnMouseOver on every frame the pointer stays over the collider, so these same
	/// assignments repeat each frame.
	/// </summary>
	public void OnMouseOver()
	{
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().creditsBtnNormal.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().creditsBtnHighlighted.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().continueGameBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().leaderboardsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().controlsBtnNormal.guiTexture.enabled = true;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().exitGameBtnNormal.guiTexture.enabled = true;
		// Of the six highlighted images touched here, only the Credits one ends up enabled.
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().continueGameBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().leaderboardsBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().controlsBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().exitGameBtnHighlighted.guiTexture.enabled = false;
	}
	
	/// <summary>
	/// The engine runs Main once at load, before Start.
	/// </summary>
	public virtual void Main()
	{
	}
}
