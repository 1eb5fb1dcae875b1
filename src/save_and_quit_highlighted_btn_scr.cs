/*
 * Saves the current level into the active PlayerPrefs slot and then quits. A click counts only
 * after Main has armed playAgainMenuEnabled; it plays two sounds and raises saveAndQuit. On the
 * next Update, slots "a", "b" and "c" store the level read from the "current_save_data" object, a
 * score of 0 and 3 lives. They then show the saved graphic and start a timer that raises quitGame
 * after 2.5 seconds. Slot "temp" instead opens the save prompt on the "save" object. Leaving the
 * button hides its highlighted texture.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Save and quit highlighted button controller
/// </summary>
[Serializable]
public class save_and_quit_highlighted_btn_scr : MonoBehaviour
{
	[HideInInspector]
	public bool saveAndQuit;
	[HideInInspector]
	public bool quitGame;
	[HideInInspector]
	public bool startQuitTimer;
	[HideInInspector]
	public float quitTimer;
	[HideInInspector]
	public string savedLevel;
	[HideInInspector]
	public int savedScore;
	[HideInInspector]
	public int savedLivesLeft;
	[HideInInspector]
	public GameObject _GM;
	[HideInInspector]
	public GameObject gameSavedGraphic;
	[HideInInspector]
	public string activeSlot;
	[HideInInspector]
	public AudioSource buttonClick;
	[HideInInspector]
	public AudioSource saveGame;
	/// <summary>
	/// Set true only by Main and cleared by the click it allows, so one click is accepted per
	/// arming.
	/// </summary>
	[HideInInspector]
	public bool playAgainMenuEnabled;

	public save_and_quit_highlighted_btn_scr()
	{
	}

	// Use this for initialization
	public virtual void  Start()
	{
		saveAndQuit = false;
		quitGame = false;
		startQuitTimer = false;
		quitTimer = 0;
		savedLevel = "";
		savedScore = 0;
		savedLivesLeft = 3;
		_GM = GameObject.Find("_GM");
		gameSavedGraphic = GameObject.Find("save_and_quit_graphic");
		buttonClick = (AudioSource) GameObject.Find("button_click").GetComponent(typeof(AudioSource));
		saveGame = (AudioSource) GameObject.Find("save_game").GetComponent(typeof(AudioSource));
	}

	// Update is called once per frame
	public virtual void  Update()
	{
		// Once quitGame is set, the flag on the "quit_game" object's quit component is set again
		// every frame; nothing here clears quitGame.
		if (quitGame)
			((quit) GameObject.Find("quit_game").GetComponent(typeof(quit))).c = true;

		// Counts real frame time, but only after a lettered slot was saved; at 60 fps the 2.5
		// second limit is passed after about 150 frames.
		if (startQuitTimer)
			quitTimer += Time.deltaTime;

		if (quitTimer > 2.5f)
			quitGame = true;

		if (saveAndQuit)
		{
			savedLevel = ((current_save_data_scr) GameObject.Find("current_save_data").GetComponent(typeof(current_save_data_scr))).currentLevel;
			// Score and lives are always written as 0 and 3, whatever the run's values were.
			savedScore = 0;
			savedLivesLeft = 3;
			// Any slot value other than "a", "b", "c" or "temp" matches no branch, so nothing is
			// saved or shown, yet the request is still cleared.
			activeSlot = PlayerPrefs.GetString("active slot");
			
			if (activeSlot == "a")
			{
				// Keys are the slot letter followed by " - current realm", " - current score" or "
				// - current lives".
				PlayerPrefs.SetString("a - current realm", savedLevel);
				PlayerPrefs.SetInt("a - current score", savedScore);
				PlayerPrefs.SetInt("a - current lives", savedLivesLeft);
				PlayerPrefs.Save();
				gameSavedGraphic.guiTexture.enabled = true;
				((saving_and_quitting_graphic_scr) gameSavedGraphic.GetComponent(typeof(saving_and_quitting_graphic_scr))).displayGameSavedGraphic = true;
				startQuitTimer = true;
			}
			else if (activeSlot == "b")
			{
				PlayerPrefs.SetString("b - current realm", savedLevel);
				PlayerPrefs.SetInt("b - current score", savedScore);
				PlayerPrefs.SetInt("b - current lives", savedLivesLeft);
				PlayerPrefs.Save();
				gameSavedGraphic.guiTexture.enabled = true;
				((saving_and_quitting_graphic_scr) gameSavedGraphic.GetComponent(typeof(saving_and_quitting_graphic_scr))).displayGameSavedGraphic = true;
				startQuitTimer = true;
			}
			else if (activeSlot == "c")
			{
				PlayerPrefs.SetString("c - current realm", savedLevel);
				PlayerPrefs.SetInt("c - current score", savedScore);
				PlayerPrefs.SetInt("c - current lives", savedLivesLeft);
				PlayerPrefs.Save();
				gameSavedGraphic.guiTexture.enabled = true;
				((saving_and_quitting_graphic_scr) gameSavedGraphic.GetComponent(typeof(saving_and_quitting_graphic_scr))).displayGameSavedGraphic = true;
				startQuitTimer = true;
			}
			else if (activeSlot == "temp")
			{
				// This path writes no PlayerPrefs and never starts the quit timer; the work is
				// left to game_save_controls on the "save" object.
				GameObject.Find("save").GetComponent<GUITexture>().enabled = true;
				((game_save_controls) GameObject.Find("save").GetComponent(typeof(game_save_controls))).isDisplayingSavePrompt = true;
				((game_save_controls) GameObject.Find("save").GetComponent(typeof(game_save_controls))).saveAndQuit = true;
			}
			
			// Cleared so the save runs in a single frame rather than on every Update.
			saveAndQuit = false;
		}
	}

	public virtual void  OnMouseExit()
    {
        // Reaches the highlighted texture through the GameSetup component on the "_GM" object
        // found in Start.
        _GM.GetComponent<GameSetup>().saveAndQuitHighlightedBtn.guiTexture.enabled = false;
	}

	public virtual void  OnMouseDown()
	{
		if (playAgainMenuEnabled)
		{
			buttonClick.Play();
			saveGame.Play();
			saveAndQuit = true;
			playAgainMenuEnabled = false;
		}
	}

	public virtual void  Main()
	{
		playAgainMenuEnabled = true;
	}
}
