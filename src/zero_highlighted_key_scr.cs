/*
 * Types 0 into the shared virtual screen when its highlighted key is clicked; there is no case
 * handling. OnMouseDown sets keyPressed, and the next Update plays the click sound, wraps a full
 * first line, appends the digit, and clears the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class zero_highlighted_key_scr : MonoBehaviour
{
	public bool keyPressed;
	[HideInInspector()]
	public AudioSource keypressSound;

	public virtual void Start()
	{
		keyPressed = false;
	}

	public virtual void Update()
	{
		if (keyPressed)
		{
			keypressSound.Play();
			var virtualScreen = GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)) as virtual_screen_scr;
			if (virtualScreen.numOfInputLines == 1)
			{
				// A first line at or past maxTextWidth gets a newline, and the count becomes 2, so
				// the digit is handled by the later branch in this pass.
				if (!(virtualScreen.virtualScreenInputText.guiText.GetScreenRect().width < virtualScreen.maxTextWidth))
				{
					virtualScreen.virtualScreenInputText.guiText.text = virtualScreen.virtualScreenInputText.guiText.text + "\n";
					virtualScreen.numOfInputLines = virtualScreen.numOfInputLines + 1;
				}
			}
			if (virtualScreen.numOfInputLines == 1)
			{
				virtualScreen.virtualScreenInputText.guiText.text = virtualScreen.virtualScreenInputText.guiText.text + "0";
				// Where no room is found, the flag is cleared below and the press is dropped.
				keyPressed = false;
			}
			// Lines after the first, up to maxNumOfInputLines, may run only 3% over here: a
			// maxTextWidth of 200 gives Mathf.Round(206) = 206.
			if (virtualScreen.numOfInputLines != 1 && virtualScreen.numOfInputLines <= virtualScreen.maxNumOfInputLines)
			{
				if (!(virtualScreen.virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round(virtualScreen.maxTextWidth * 1.03f)))
				{
					virtualScreen.virtualScreenInputText.guiText.text = virtualScreen.virtualScreenInputText.guiText.text + "0";
					keyPressed = false;
				}
			}
			keyPressed = false;
		}
	}

	public virtual void OnMouseExit()
	{
		var keyboard = GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr)) as keyboard_scr;
		keyboard.zeroHighlightedKey.guiTexture.enabled = false;
	}

	public virtual void OnMouseDown()
	{
		keyPressed = true;
	}

	public virtual void Main()
	{
		// Update plays this source on each press, so it must be found first.
		keypressSound = GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource)) as AudioSource;
	}
}
