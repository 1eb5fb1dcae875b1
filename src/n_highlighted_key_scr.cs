/*
 * Makes a clickable key that types "N" or "n" into the virtual screen. A mouse click only sets
 * keyPressed. The next Update plays the shared keypress sound, takes the case from the static
 * uppercase_default_key_scr.uppercaseEnabled and appends the letter to virtualScreenInputText on
 * virtual_screen_scr, fetching that component by object name on every access. The first line wraps
 * once its measured width reaches maxTextWidth; later lines, up to maxNumOfInputLines, take
 * letters while the width is at most 5% over it. Leaving the key with the mouse hides
 * nHighlightedKey's texture on keyboard_scr.
 */
using UnityEngine;
using System;

[Serializable]
public class n_highlighted_key_scr : MonoBehaviour
{
	/// <summary>
	/// Public and serialized, so Start resets it; OnMouseDown sets it and Update clears it after
	/// one handling.
	/// </summary>
	public bool keyPressed;
	[HideInInspector] public AudioSource keypressSound;
	
	public virtual void Start()
	{
		keyPressed = false;
	}
	
	public virtual void Update()
	{
		// The flag is cleared once the press is handled. A press that cannot be placed
		// is dropped.
		if (keyPressed)
		{
			keypressSound.Play();
			
			// Only the single-line state can wrap, so a line break is inserted at most once per
			// press, and only here.
			if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines == 1)
			{
				if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
                        virtualScreenInputText.guiText.GetScreenRect().width >= ((virtual_screen_scr)GameObject.Find("virtual_screen").
						GetComponent(typeof(virtual_screen_scr))).maxTextWidth)
				{
					((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
						virtualScreenInputText.guiText.text += "\n";
					((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
						numOfInputLines = ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
						numOfInputLines + 1;
				}
				
				if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
						numOfInputLines == 1)
				{
					if (uppercase_default_key_scr.uppercaseEnabled)
					{
						((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
							virtualScreenInputText.guiText.text += "N";
					}
											
					else
					{
						((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
							virtualScreenInputText.guiText.text += "n";
					}	
            
            		keyPressed = false;
				}
			}
		
			if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
					numOfInputLines != 1 && ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
					numOfInputLines <= ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
					maxNumOfInputLines)
			{
				// Example: maxTextWidth 120 gives Mathf.Round(126) = 126, so a width of 126 still
				// accepts the letter and 127 drops it.
				if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
                        virtualScreenInputText.guiText.GetScreenRect().width <= Mathf.Round(((virtual_screen_scr)GameObject.Find("virtual_screen").
						GetComponent(typeof(virtual_screen_scr))).maxTextWidth * 1.05f))
					{
						if (uppercase_default_key_scr.uppercaseEnabled)
						{
							((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
								virtualScreenInputText.guiText.text += "N";
						}
					
						else
						{
							((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
								virtualScreenInputText.guiText.text += "n";
						}
					
						keyPressed = false;
					}
			}
			
			keyPressed = false;
		}
	}
	
	public virtual void OnMouseExit()
	{
        ((keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))).
            nHighlightedKey.guiTexture.enabled = false;
	}
	
	/// <summary>
	/// Unity calls this on a click over the key's collider or GUI element; it only queues the press
	/// for Update.
	/// </summary>
	public virtual void OnMouseDown()
	{
		keyPressed = true;
	}
	
	public virtual void Main()
	{
		keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
	}
}
