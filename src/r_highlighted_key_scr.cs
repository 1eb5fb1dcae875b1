/*
 * Types "R" or "r" into the virtual screen's input text for each click on this key. Clicking sets
 * keyPressed. On the next frame Update plays the key sound, clears the flag, starts a second line
 * if the first has reached maxTextWidth, and adds the letter in the case chosen by
 * uppercase_default_key_scr.uppercaseEnabled.
 */
using UnityEngine;

public class r_highlighted_key_scr : MonoBehaviour
{
    /// <summary>
    /// Only OnMouseDown raises it, and Start resets it, so the flag never carries a serialized
    /// value into play.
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

            // Only the first line is ever wrapped here. Once the count is above 1 this block does
            // nothing, and later lines are limited by width and line count instead.
            if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines == 1)
            {
                if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.GetScreenRect().width >= (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).maxTextWidth)
                {
                    (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += "\n";
                    (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines++;
                }
            }

            // When no wrap happened the count is still 1 and the letter goes on the first line.
            // After a wrap this test fails and the next block handles it.
            if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines == 1)
            {
                if (uppercase_default_key_scr.uppercaseEnabled)
                {
                    (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += "R";
                }
                else
                {
                    (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += "r";
                }

                // The click is consumed in this frame whether or not a character is appended.
                keyPressed = false;
            }

            // Later lines accept the letter while the count is at most maxNumOfInputLines and the
            // width is at most Mathf.Round(maxTextWidth * 1.05). For example, with
            // maxNumOfInputLines 2, a count of 2 accepts and a count of 3 does not.
            if (((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines != 1) && ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).numOfInputLines <= (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).maxNumOfInputLines))
            {
                if ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.GetScreenRect().width <= Mathf.Round((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).maxTextWidth * 1.05f))
                {
                    if (uppercase_default_key_scr.uppercaseEnabled)
                    {
                        (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += "R";
                    }
                    else
                    {
                        (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr).virtualScreenInputText.guiText.text += "r";
                    }

                    keyPressed = false;
                }
            }
        }
    }

    /// <summary>
    /// Clears the highlight by disabling the keyboard's rHighlightedKey texture on pointer exit.
    /// </summary>
    void OnMouseExit()
    {
        (GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr)) as keyboard_scr).rHighlightedKey.guiTexture.enabled = false;
    }

    void OnMouseDown()
    {
        keyPressed = true;
    }

    /// <summary>
    /// keypressSound is set only here, from the keypress_sound object, and is played on every
    /// handled click.
    /// </summary>
    void Main()
    {
        keypressSound = GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource)) as AudioSource;
    }
}
