/*
 * Types "." into the virtual screen's input text when this key is clicked, with no case handling.
 * The click sets keyPressed, and the next Update plays the key sound, wraps a full first line,
 * then appends the period. The same line-count limit applies as for the letter keys, with a
 * tighter width margin.
 */
using UnityEngine;

public class period_highlighted_key_scr : MonoBehaviour
{
    /// <summary>
    /// Cleared on every path through Update, so each click is processed in one frame only.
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

            if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines == 1)
            {
                // Width is measured before the period is added. The first line can therefore end
                // up slightly wider than maxTextWidth before a later click wraps it.
                if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.GetScreenRect().width >= (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).maxTextWidth)
                {
                    (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += "\n";
                    (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines++;
                }
            }

            if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines == 1)
            {
                (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += ".";
                // Cleared once the press has been handled, whether or not "." is appended.
                keyPressed = false;
            }

            // After a wrap the count is 2 in this same frame, so this branch adds the period on
            // the new line. It stops once the count exceeds maxNumOfInputLines or the width passes
            // Mathf.Round(maxTextWidth * 1.03), for example 103 for maxTextWidth 100.
            if (((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines != 1) && ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines <= (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).maxNumOfInputLines))
            {
                if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.GetScreenRect().width <= Mathf.Round((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).maxTextWidth * 1.03f))
                {
                    (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += ".";
                    keyPressed = false;
                }
            }

            keyPressed = false;
        }
    }

    /// <summary>
    /// Hides the keyboard's periodHighlightedKey texture as the pointer leaves this key.
    /// </summary>
    void OnMouseExit()
    {
        (GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr)) as keyboard_scr).periodHighlightedKey.guiTexture.enabled = false;
    }

    void OnMouseDown()
    {
        keyPressed = true;
    }

    /// <summary>
    /// Only place keypressSound is assigned; Update plays it on each handled click.
    /// </summary>
    void Main()
    {
        keypressSound = GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource)) as AudioSource;
    }
}
