/*
 * Clicking the highlighted Start button writes a fresh game into the temp save slot in PlayerPrefs
 * and sets startGame and fadeOut on the opening camera's fade script. buttonEnabled, set by Main,
 * lets one click through and is then cleared, while startingNewGame separately keeps the reset
 * from running twice. Moving the pointer off the button swaps the highlighted Start image back to
 * the normal one. Start caches the loading_graphic object's Transform.
 */
using System;
using UnityEngine;

[Serializable]
public class start_game_btn_highlighted_scr : MonoBehaviour
{
	/// <summary>
	/// Set after the reset runs and never cleared here, so the reset happens at most once per
	/// instance.
	/// </summary>
	[HideInInspector]
	public bool startingNewGame;
	[HideInInspector]
	public Transform loadingGameGraphic;
	[HideInInspector]
	public AudioSource buttonClick;
	[HideInInspector]
	public bool buttonEnabled;

	public virtual void Start()
	{
		loadingGameGraphic = (Transform)(UnityEngine.Object)UnityEngine.GameObject.Find("loading_graphic").GetComponent(typeof(Transform));
	}

	public void OnMouseExit()
	{
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnHighlighted.guiTexture.enabled = false;
		UnityEngine.GameObject.Find("_GM_opening_scene_main_menu").GetComponent<master_scr_opening_scene_main_menu>().startGameBtnNormal.guiTexture.enabled = true;
	}
	
	public void OnMouseDown()
	{
		if (buttonEnabled) {
			buttonClick.Play();
			if (!startingNewGame) {
				// The keys after this one all start with temp, so the reset overwrites only that
				// slot's entries.
				PlayerPrefs.SetString("active slot", "temp");
				// A fresh game starts in the hospital realm with a score of 0 and 3 lives.
				PlayerPrefs.SetString("temp - current realm", "hospital");
				PlayerPrefs.SetInt("temp - current score", 0);
				PlayerPrefs.SetInt("temp - current lives", 3);
				// All 28 realm-unlocked flags go to 0, then the four hc-available flags go to 1.
				PlayerPrefs.SetInt("temp-realm-1-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-2-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-3-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-4-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-5-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-6-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-7-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-8-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-9-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-10-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-11-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-12-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-13-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-14-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-15-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-16-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-17-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-18-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-19-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-20-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-21-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-22-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-23-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-24-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-25-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-26-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-27-unlocked", 0);
				PlayerPrefs.SetInt("temp-realm-28-unlocked", 0);
				PlayerPrefs.SetInt("temp-hc1-available", 1);
				PlayerPrefs.SetInt("temp-hc2-available", 1);
				PlayerPrefs.SetInt("temp-hc3-available", 1);
				PlayerPrefs.SetInt("temp-hc4-available", 1);
				// Save writes the changes to storage right away instead of waiting for the
				// application to quit.
				PlayerPrefs.Save();
				GC.Collect();
				UnityEngine.GameObject.Find("main_camera_opening_scene").GetComponent<opening_scene_fade_in_out_scr>().startGame = true;
				UnityEngine.GameObject.Find("main_camera_opening_scene").GetComponent<opening_scene_fade_in_out_scr>().fadeOut = true;
				startingNewGame = true;
			}
			// Cleared even when the reset was skipped, so further clicks do nothing.
			buttonEnabled = false;
		}
	}
	
	public virtual void Main()
	{
		buttonClick = (AudioSource)(UnityEngine.Object)UnityEngine.GameObject.Find("button_click").GetComponent(typeof(AudioSource));
		buttonEnabled = true;
	}
}
