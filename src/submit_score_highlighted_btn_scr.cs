/*
 * Opens the score-entry virtual keyboard from the leaderboard's highlighted submit button. Start
 * caches the scene objects by name. A click is accepted only when the button is enabled and the
 * fade controls are not fading in. It then plays the click sound, marks the virtual screen as
 * displaying and raises enableVirtualKeyboard. The next Update sees that flag, hides the
 * leaderboard and high-score display, and shows the virtual screen and the keyboard. It then
 * lowers the flag, so the swap runs once per click. Leaving the button hides only its highlighted
 * texture.
 */
using System;
using UnityEngine;

[Serializable]
public class submit_score_highlighted_btn_scr : MonoBehaviour
{
	/// <summary>
	/// OnMouseDown sets this flag and the end of Update's block clears it, which hands the screen
	/// swap from the click to the next frame.
	/// </summary>
	[HideInInspector]
	public bool enableVirtualKeyboard;
	[HideInInspector]
	public keyboard_scr virtualKeyboardControls;
	[HideInInspector]
	public GameObject leaderboards;
	[HideInInspector]
	public GameObject highScores;
	[HideInInspector]
	public GameObject virtualScreen;
	[HideInInspector]
	public GameObject virtualKeyboard;
	/// <summary>
	/// While its fadeIn flag is true, OnMouseDown ignores clicks.
	/// </summary>
	[HideInInspector]
	public fade_out_to_main_menu_scr fadeControls;
	[HideInInspector]
	public AudioSource buttonClick;
	/// <summary>
	/// Cleared after the first accepted click. In this class only Start sets it back to true.
	/// </summary>
	[HideInInspector]
	public bool buttonEnabled;
	
	public virtual void Start()
	{
		// Starts false so Update changes nothing before a click.
		enableVirtualKeyboard = false;
		// Every lookup here goes by object name. If a named object is missing, Find gives null and
		// the later member accesses throw.
		virtualKeyboardControls = ((keyboard_scr)(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))));
		leaderboards = GameObject.Find("leaderboards");
		highScores = GameObject.Find("high_scores");
		virtualScreen = GameObject.Find("virtual_screen");
		virtualKeyboard = GameObject.Find("keyboard");
		fadeControls = ((fade_out_to_main_menu_scr)(GameObject.Find("main_camera_side_menu_scene").GetComponent(typeof(fade_out_to_main_menu_scr))));
		buttonClick = ((AudioSource)(GameObject.Find("button_click").GetComponent(typeof(AudioSource))));
		buttonEnabled = true;
	}

	public virtual void Update()
	{
		// Hides the leaderboard graphic, both submit buttons and all five player ID and score
		// rows. Then shows the virtual screen with its input text emptied and numOfInputLines
		// reset to 1, so each entry starts blank.
		if (enableVirtualKeyboard)
		{
			((scene_music_controls)(GameObject.Find("scene_music").GetComponent(typeof(scene_music_controls)))).setPauseVolume = true;
			((leaderboards_scr)(leaderboards.GetComponent(typeof(leaderboards_scr)))).leaderboardsGraphic.guiTexture.enabled = false;
			((leaderboards_scr)(leaderboards.GetComponent(typeof(leaderboards_scr)))).mainMenuDefaultBtn.guiTexture.enabled = false;
			((leaderboards_scr)(leaderboards.GetComponent(typeof(leaderboards_scr)))).submitScoreDefaultBtn.guiTexture.enabled = false;
			((leaderboards_scr)(leaderboards.GetComponent(typeof(leaderboards_scr)))).submitScoreHighlightedBtn.guiTexture.enabled = false;
			((high_scores_scr)(highScores.GetComponent(typeof(high_scores_scr)))).player1ID.guiText.enabled = false;
			((high_scores_scr)(highScores.GetComponent(typeof(high_scores_scr)))).player2ID.guiText.enabled = false;
			((high_scores_scr)(highScores.GetComponent(typeof(high_scores_scr)))).player3ID.guiText.enabled = false;
			((high_scores_scr)(highScores.GetComponent(typeof(high_scores_scr)))).player4ID.guiText.enabled = false;
			((high_scores_scr)(highScores.GetComponent(typeof(high_scores_scr)))).player5ID.guiText.enabled = false;
			((high_scores_scr)(highScores.GetComponent(typeof(high_scores_scr)))).player1Score.guiText.enabled = false;
			((high_scores_scr)(highScores.GetComponent(typeof(high_scores_scr)))).player2Score.guiText.enabled = false;
			((high_scores_scr)(highScores.GetComponent(typeof(high_scores_scr)))).player3Score.guiText.enabled = false;
			((high_scores_scr)(highScores.GetComponent(typeof(high_scores_scr)))).player4Score.guiText.enabled = false;
			((high_scores_scr)(highScores.GetComponent(typeof(high_scores_scr)))).player5Score.guiText.enabled = false;
			((virtual_screen_scr)(virtualScreen.GetComponent(typeof(virtual_screen_scr)))).virtualScreenGraphic.guiTexture.enabled = true;
			((virtual_screen_scr)(virtualScreen.GetComponent(typeof(virtual_screen_scr)))).virtualScreenInstructionText.guiText.enabled = true;
			((virtual_screen_scr)(virtualScreen.GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.enabled = true;
			((virtual_screen_scr)(virtualScreen.GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text = string.Empty;
			((virtual_screen_scr)(virtualScreen.GetComponent(typeof(virtual_screen_scr)))).numOfInputLines = 1;
			// This is a static field, so the reset applies to the shared uppercase state for every
			// uppercase_default_key_scr instance.
			uppercase_default_key_scr.uppercaseEnabled = false;
			// The keyboard graphic and each default key texture are enabled. No other key textures
			// are touched here.
			virtualKeyboardControls.keyboardGraphic.guiTexture.enabled = true;
			virtualKeyboardControls.cancelDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.oneDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.twoDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.threeDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.fourDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.fiveDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.sixDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.sevenDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.eightDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.nineDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.zeroDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.underscoreDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.tabDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.qDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.wDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.eDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.rDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.tDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.yDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.uDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.iDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.oDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.pDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.backspaceDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.uppercaseDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.aDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.sDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.dDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.fDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.gDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.hDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.jDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.kDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.lDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.enterDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.deleteDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.zDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.xDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.cDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.vDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.bDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.nDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.mDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.exclamationDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.periodDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.forwardSlashDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.hyphenDefaultKey.guiTexture.enabled = true;
			virtualKeyboardControls.spacebarDefaultKey.guiTexture.enabled = true;
			// Lowering the flag makes this block run once per click instead of every frame.
			enableVirtualKeyboard = false;
		}
	}

	/// <summary>
	/// Only the highlighted texture is hidden. The default submit texture's visibility is left as
	/// it was.
	/// </summary>
	public virtual void OnMouseExit()
	{
		((leaderboards_scr)(leaderboards.GetComponent(typeof(leaderboards_scr)))).submitScoreHighlightedBtn.guiTexture.enabled = false;
	}

	public virtual void OnMouseDown()
	{
		// Both conditions must hold: the button is still enabled, and the fade controls report no
		// fade-in in progress.
		if (buttonEnabled && !fadeControls.fadeIn)
		{
			buttonClick.Play();
			// The visible swap waits for Update, which acts on this flag in the following frame.
			enableVirtualKeyboard = true;
			((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).isDisplaying = true;
			buttonEnabled = false;
		}
	}

	/// <summary>
	/// Empty, because Start does all of the setup.
	/// </summary>
	public virtual void Main()
	{
	}
}
