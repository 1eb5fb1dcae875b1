/*
 * Makes the on-screen Delete key clear the whole virtual screen input. OnMouseDown sets
 * keyPressed, Update plays the key sound and resets the text, and OnMouseExit hides the key's
 * highlighted texture.
 */
using System;
using UnityEngine;

[Serializable]
public class delete_highlighted_key_scr : MonoBehaviour
{
    public bool keyPressed;

    [HideInInspector]
    public AudioSource keypressSound;

    public virtual void Start()
    {
        keyPressed = false;
    }

    public virtual void Update()
    {
        if (keyPressed)
        {
            // Emptying the text and setting numOfInputLines to 1 together put the letter keys back
            // into their first-line mode.
            keypressSound.Play();
            ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text = string.Empty;
            ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines = 1;
            keyPressed = false;
        }
    }

    public virtual void OnMouseExit()
    {
        ((keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))).deleteHighlightedKey.guiTexture.enabled = false;
    }

    public virtual void OnMouseDown()
    {
        keyPressed = true;
    }

    public delete_highlighted_key_scr()
    {
    }

    public virtual void Main()
    {
        keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
    }
}
