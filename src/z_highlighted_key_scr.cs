/*
 * Types Z or z into the shared virtual screen when its highlighted key is clicked. A click only
 * sets keyPressed, and the following Update handles it: it plays the click sound, wraps the first
 * line when it reaches its width limit, appends the letter in the case given by the static
 * uppercase flag, and clears keyPressed.
 */
using System;
using UnityEngine;

[Serializable]
public class z_highlighted_key_scr : MonoBehaviour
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
			// Wrapping happens only while the text is on one line: reaching maxTextWidth adds a
			// newline and raises the count to 2. That steers this same press into the later branch
			// instead of the single-line one.
			if (virtualScreen.numOfInputLines == 1)
			{
				if (!(virtualScreen.virtualScreenInputText.guiText.GetScreenRect().width < virtualScreen.maxTextWidth))
				{
					virtualScreen.virtualScreenInputText.guiText.text = virtualScreen.virtualScreenInputText.guiText.text + "\n";
					virtualScreen.numOfInputLines = virtualScreen.numOfInputLines + 1;
				}
			}
			if (virtualScreen.numOfInputLines == 1)
			{
				if (uppercase_default_key_scr.uppercaseEnabled)
				{
					virtualScreen.virtualScreenInputText.guiText.text = virtualScreen.virtualScreenInputText.guiText.text + "Z";
				}
				else
				{
					virtualScreen.virtualScreenInputText.guiText.text = virtualScreen.virtualScreenInputText.guiText.text + "z";
				}
				// Clearing the flag ends the press. Where nothing is appended it is cleared
				// below, so the press is dropped.
				keyPressed = false;
			}
			// Later lines, up to maxNumOfInputLines, get a 5% margin: a maxTextWidth of 100 gives
			// Mathf.Round(105) = 105. Beyond that, the press adds nothing.
			if (virtualScreen.numOfInputLines != 1 && virtualScreen.numOfInputLines <= virtualScreen.maxNumOfInputLines)
			{
				if (!(virtualScreen.virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round(virtualScreen.maxTextWidth * 1.05f)))
				{
					if (uppercase_default_key_scr.uppercaseEnabled)
					{
						virtualScreen.virtualScreenInputText.guiText.text = virtualScreen.virtualScreenInputText.guiText.text + "Z";
					}
					else
					{
						virtualScreen.virtualScreenInputText.guiText.text = virtualScreen.virtualScreenInputText.guiText.text + "z";
					}
					keyPressed = false;
				}
			}
			keyPressed = false;
		}
	}

	public virtual void OnMouseExit()
	{
		// Hides the Z highlight when the pointer leaves the key.
		var keyboard = GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr)) as keyboard_scr;
		keyboard.zHighlightedKey.guiTexture.enabled = false;
	}

	public virtual void OnMouseDown()
	{
		keyPressed = true;
	}

	public virtual void Main()
	{
		// Update needs keypressSound set, because it calls Play() on each press.
		keypressSound = GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource)) as AudioSource;
	}
}
