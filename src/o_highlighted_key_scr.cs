/*
 * Types "O" or "o" into the virtual screen's input text when this key is clicked. OnMouseDown only
 * raises keyPressed. The next Update plays the key sound, breaks the first line once it is wide
 * enough, then appends the letter in the case given by the static
 * uppercase_default_key_scr.uppercaseEnabled. Each access looks up virtual_screen_scr again, so
 * later checks see the line count changed by earlier steps.
 */
using UnityEngine;

public class o_highlighted_key_scr : MonoBehaviour
{
    /// <summary>
    /// Set by a click and handled by the next Update, which clears it right after playing the
    /// sound, so a click types at most one character.
    /// </summary>
    public bool keyPressed;
    [HideInInspector]
    public AudioSource keypressSound;

    void Start()
    {
        keyPressed = false;
    }

    void Update()
    {
        if (keyPressed == true)
        {
            keypressSound.Play();
            keyPressed = false;

            // Wrap check: when the first line has reached maxTextWidth, a newline is added and the
            // count goes to 2. The block below is then skipped, and the letter goes through the
            // later-line branch in this same frame.
            if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines == 1)
            {
                if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.GetScreenRect().width >= (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).maxTextWidth)
                {
                    (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += "\n";
                    (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines++;
                }
            }

            if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines == 1)
            {
                if (uppercase_default_key_scr.uppercaseEnabled)
                {
                    (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += "O";
                }
                else
                {
                    (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += "o";
                }

                // Cleared when the click is handled, so each click plays the sound once.
                keyPressed = false;
            }

            // On later lines the letter is added only while the count is at most
            // maxNumOfInputLines and the width is within maxTextWidth plus 5 percent, rounded.
            // With maxTextWidth 200 the limit is Mathf.Round(210) = 210. Past either limit the
            // click only plays the sound.
            if (((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines != 1) && ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines <= (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).maxNumOfInputLines))
            {
                if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.GetScreenRect().width <= Mathf.Round((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).maxTextWidth * 1.05f))
                {
                    if (uppercase_default_key_scr.uppercaseEnabled)
                    {
                        (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += "O";
                    }
                    else
                    {
                        (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += "o";
                    }

                    keyPressed = false;
                }
            }
        }
    }

    /// <summary>
    /// Hides the keyboard's oHighlightedKey texture once the pointer leaves this key.
    /// </summary>
    void OnMouseExit()
    {
        (GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr)) as keyboard_scr).oHighlightedKey.guiTexture.enabled = false;
    }

    void OnMouseDown()
    {
        keyPressed = true;
    }

    /// <summary>
    /// Fills keypressSound from the keypress_sound object; Update plays it on every handled click,
    /// so this must have run first.
    /// </summary>
    void Main()
    {
        keypressSound = GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource)) as AudioSource;
    }
}
