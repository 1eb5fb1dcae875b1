/*
 * Closes the on-screen keyboard and name-entry screen when the Cancel key is clicked, and brings
 * the leaderboard view back. OnMouseDown only sets the cancel flag. On the next frame, Update
 * plays the button_click sound, sets the gameplay volume flag on scene_music_controls, hides the
 * keyboard and the virtual screen, and resets the virtual screen's input and prompt state. It then
 * shows the leaderboard graphic, its buttons and the five high-score rows again. The keyboard,
 * virtual screen, leaderboards and high-score objects are found by name once in Start and reused
 * afterwards, so they must exist when Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class cancel_highlighted_key_scr : MonoBehaviour
{
    /// <summary>
    /// Set by OnMouseDown and cleared as the last step of Update's reset, so a single click runs
    /// the reset once.
    /// </summary>
    [HideInInspector]
    public bool cancel;

    /// <summary>
    /// This field and the next three are assigned in Start by scene name, which replaces anything
    /// set in the Inspector. If a named object is missing, Find leaves the field null and Update
    /// fails on its GetComponent call.
    /// </summary>
    [HideInInspector]
    public GameObject virtualKeyboard;

    [HideInInspector]
    public GameObject virtualScreen;

    [HideInInspector]
    public GameObject leaderboards;

    [HideInInspector]
    public GameObject highScores;

    [HideInInspector]
    public AudioSource keypressSound;

    /// <summary>
    /// Must run before any click is handled, because Update and OnMouseExit rely on the references
    /// cached here.
    /// </summary>
    public virtual void Start()
    {
        // No cancel is pending at scene start.
        cancel = false;
        virtualKeyboard = GameObject.Find("keyboard");
        virtualScreen = GameObject.Find("virtual_screen");
        leaderboards = GameObject.Find("leaderboards");
        highScores = GameObject.Find("high_scores");
    }

    /// <summary>
    /// Does the whole cancel in one frame after the click. First it hides the keyboard graphic and
    /// every default key texture that keyboard_scr exposes, from the number row through the
    /// letters, punctuation and spacebar, so no key of the on-screen keyboard stays drawn.
    /// </summary>
    public virtual void Update()
    {
        // The virtual screen is hidden and emptied, and numOfInputLines goes back to 1. The letter
        // keys only wrap while the count is 1, so a higher count would treat the next entry as a
        // second line. The instruction text and its color return to defaultMsg and
        // defaultFontColor. promptingFinished, savedScoreSelected, validatePlayerName and
        // validatePassword are all cleared, so the next time the screen opens it starts from its
        // default prompt.
        if (cancel)
        {
            ((AudioSource)GameObject.Find("button_click").GetComponent(typeof(AudioSource))).Play();
            ((scene_music_controls)GameObject.Find("scene_music").GetComponent(typeof(scene_music_controls))).setGamePlayVolume = true;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).keyboardGraphic.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).cancelDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).oneDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).twoDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).threeDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).fourDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).fiveDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).sixDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).sevenDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).eightDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).nineDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).zeroDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).underscoreDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).tabDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).qDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).wDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).eDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).rDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).tDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).yDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).uDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).iDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).oDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).pDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).backspaceDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).uppercaseDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).aDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).sDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).dDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).fDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).gDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).hDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).jDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).kDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).lDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).enterDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).deleteDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).zDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).xDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).cDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).vDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).bDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).nDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).mDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).exclamationDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).periodDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).forwardSlashDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).hyphenDefaultKey.guiTexture.enabled = false;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).spacebarDefaultKey.guiTexture.enabled = false;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).virtualScreenGraphic.guiTexture.enabled = false;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).virtualScreenInstructionText.guiText.enabled = false;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.enabled = false;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text = string.Empty;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).isDisplaying = true;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).numOfInputLines = 1;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).virtualScreenInstructionText.guiText.text = ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).defaultMsg;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).virtualScreenInstructionText.guiText.color = ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).defaultFontColor;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).promptingFinished = false;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).savedScoreSelected = false;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).validatePlayerName = false;
            ((virtual_screen_scr)virtualScreen.GetComponent(typeof(virtual_screen_scr))).validatePassword = false;
            // uppercaseEnabled is static and read by every letter key script, so clearing it makes
            // the next entry start in lowercase. After this the leaderboard graphic, its Main Menu
            // and Submit Score buttons, and all five player ID and score texts are shown again.
            // The Cancel key's own highlighted texture is hidden along with the rest of the
            // keyboard, and submit_score_highlighted_btn_scr.buttonEnabled is set to true.
            uppercase_default_key_scr.uppercaseEnabled = false;
            ((leaderboards_scr)leaderboards.GetComponent(typeof(leaderboards_scr))).leaderboardsGraphic.guiTexture.enabled = true;
            ((leaderboards_scr)leaderboards.GetComponent(typeof(leaderboards_scr))).mainMenuDefaultBtn.guiTexture.enabled = true;
            ((leaderboards_scr)leaderboards.GetComponent(typeof(leaderboards_scr))).submitScoreDefaultBtn.guiTexture.enabled = true;
            ((high_scores_scr)highScores.GetComponent(typeof(high_scores_scr))).player1ID.guiText.enabled = true;
            ((high_scores_scr)highScores.GetComponent(typeof(high_scores_scr))).player2ID.guiText.enabled = true;
            ((high_scores_scr)highScores.GetComponent(typeof(high_scores_scr))).player3ID.guiText.enabled = true;
            ((high_scores_scr)highScores.GetComponent(typeof(high_scores_scr))).player4ID.guiText.enabled = true;
            ((high_scores_scr)highScores.GetComponent(typeof(high_scores_scr))).player5ID.guiText.enabled = true;
            ((high_scores_scr)highScores.GetComponent(typeof(high_scores_scr))).player1Score.guiText.enabled = true;
            ((high_scores_scr)highScores.GetComponent(typeof(high_scores_scr))).player2Score.guiText.enabled = true;
            ((high_scores_scr)highScores.GetComponent(typeof(high_scores_scr))).player3Score.guiText.enabled = true;
            ((high_scores_scr)highScores.GetComponent(typeof(high_scores_scr))).player4Score.guiText.enabled = true;
            ((high_scores_scr)highScores.GetComponent(typeof(high_scores_scr))).player5Score.guiText.enabled = true;
            ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).cancelHighlightedKey.guiTexture.enabled = false;
            ((submit_score_highlighted_btn_scr)GameObject.Find("submit_score_highlighted_btn").GetComponent(typeof(submit_score_highlighted_btn_scr))).buttonEnabled = true;
            // Cleared only after every change above, so the reset runs once per click and a later
            // click must set the flag again.
            cancel = false;
        }
    }

    /// <summary>
    /// Hides the Cancel key's highlighted texture through the keyboard reference cached in Start.
    /// </summary>
    public virtual void OnMouseExit()
    {
        ((keyboard_scr)virtualKeyboard.GetComponent(typeof(keyboard_scr))).cancelHighlightedKey.guiTexture.enabled = false;
    }

    public virtual void OnMouseDown()
    {
        // Only records the click; Update carries out the cancel.
        cancel = true;
    }

    public cancel_highlighted_key_scr()
    {
    }

    public virtual void Main()
    {
        // GameObject.Find returns null if no object named keypress_sound exists, and this lookup
        // then throws.
        keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
    }
}
