/*
 * Handles the on-screen D key: a click stored by OnMouseDown is turned, in the next Update, into a
 * D or d appended to the virtual screen's input text. Update first plays the key sound, then wraps
 * to a second line when the first line has reached maxTextWidth, and then adds the letter. Case
 * follows the static uppercase_default_key_scr.uppercaseEnabled flag. Line count, width limits and
 * input text are all read from virtual_screen_scr, which is found by the name virtual_screen at
 * every use. OnMouseExit hides the D key's highlighted texture on keyboard_scr.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class d_highlighted_key_scr : MonoBehaviour
{
    public bool keyPressed;

    [HideInInspector]
    public AudioSource keypressSound;

    public virtual void Start()
    {
        // No click is pending until OnMouseDown sets the flag.
        keyPressed = false;
    }

    public virtual void Update()
    {
        // The three checks below run in order on the same click. The first may change
        // numOfInputLines, and the other two read the changed value.
        if (keyPressed)
        {
            keypressSound.Play();
            // Only on line one: once the input's screen width is at or above maxTextWidth, a
            // newline is added and the count becomes 2. Nothing in this script raises it past 2.
            if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines == 1)
            {
                if (!(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.GetScreenRect().width < ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).maxTextWidth))
                {
                    ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text = RuntimeServices.op_Addition(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text, "\n");
                    ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines = ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines + 1;
                }
            }
            // A count of 1 here means the wrap above did not fire, so the letter lands on the
            // first line.
            if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines == 1)
            {
                // The uppercase flag is static state shared by all key scripts; the cancel key
                // resets it to false.
                if (uppercase_default_key_scr.uppercaseEnabled)
                {
                    ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text = RuntimeServices.op_Addition(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text, "D");
                }
                else
                {
                    ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text = RuntimeServices.op_Addition(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text, "d");
                }
                keyPressed = false;
            }
            // Covers every line after the first as long as the count stays within
            // maxNumOfInputLines. A click that has just wrapped from 1 to 2 also reaches this
            // block and gets its letter here, subject to the width test, so the wrap and the
            // letter happen together in one frame.
            if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines != 1 && ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines <= ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).maxNumOfInputLines)
            {
                // Later lines allow 5% over maxTextWidth, rounded; with a width of 200 the limit
                // is 210. Past that limit the click is dropped and no letter is appended.
                if (!(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).maxTextWidth * 1.05f)))
                {
                    if (uppercase_default_key_scr.uppercaseEnabled)
                    {
                        ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text = RuntimeServices.op_Addition(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text, "D");
                    }
                    else
                    {
                        ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text = RuntimeServices.op_Addition(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text, "d");
                    }
                    keyPressed = false;
                }
            }
            // Always cleared, whether or not a letter was appended, so one click adds at most one
            // D.
            keyPressed = false;
        }
    }

    /// <summary>
    /// Moving off the key hides the D highlighted texture held by keyboard_scr.
    /// </summary>
    public virtual void OnMouseExit()
    {
        ((keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))).dHighlightedKey.guiTexture.enabled = false;
    }

    public virtual void OnMouseDown()
    {
        // Records the click only; Update appends the letter and clears the flag.
        keyPressed = true;
    }

    public d_highlighted_key_scr()
    {
    }

    /// <summary>
    /// The engine runs Main once at load, before Start; it sets keypressSound for Update's Play.
    /// </summary>
    public virtual void Main()
    {
        // Find returns null when keypress_sound is absent, and this lookup then throws.
        keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
    }
}
