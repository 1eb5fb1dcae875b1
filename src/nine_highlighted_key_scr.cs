/*
 * Types the digit 9 into the virtual screen's input text when this key object is clicked, with no
 * case to choose. OnMouseDown sets keyPressed, and the next Update plays the keypress sound and
 * appends "9" to the GUIText held by virtual_screen_scr. A first line whose width has reached
 * maxTextWidth is ended with a line break, and numOfInputLines is incremented. On lines after the
 * first, up to maxNumOfInputLines, the digit is added while the width is within 3% of
 * maxTextWidth. OnMouseExit hides the keyboard's nineHighlightedKey texture.
 */
using UnityEngine;
using System;

[Serializable]
public class nine_highlighted_key_scr : MonoBehaviour
{
	public bool keyPressed;
	[HideInInspector] public AudioSource keypressSound;
	
	public virtual void Start()
	{
		keyPressed = false;
	}
	
	public virtual void Update()
	{
		// The flag is cleared once the press has been handled. A press that cannot be placed
		// is dropped.
		if (keyPressed)
		{
			keypressSound.Play();
			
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
				
				// Re-checked after the possible wrap; a count of 2 sends the digit to the
				// multi-line branch below.
				if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
						numOfInputLines == 1)
				{
					((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
						virtualScreenInputText.guiText.text += "9";
            
            		keyPressed = false;
				}
			}
		
			if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
					numOfInputLines != 1 && ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
					numOfInputLines <= ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
					maxNumOfInputLines)
			{
				// The margin here is 3%: maxTextWidth 200 gives Mathf.Round(206) = 206, so a width
				// of 206 still accepts the digit.
				if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
                        virtualScreenInputText.guiText.GetScreenRect().width <= Mathf.Round(((virtual_screen_scr)GameObject.Find("virtual_screen").
						GetComponent(typeof(virtual_screen_scr))).maxTextWidth * 1.03f))
					{
						((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).
							virtualScreenInputText.guiText.text += "9";
					
						keyPressed = false;
					}
			}
			
			keyPressed = false;
		}
	}
	
	/// <summary>
	/// Only the highlight texture is hidden; keyPressed is untouched, so a click already registered
	/// is still typed.
	/// </summary>
	public virtual void OnMouseExit()
	{
        ((keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))).
            nineHighlightedKey.guiTexture.enabled = false;
	}
	
	public virtual void OnMouseDown()
	{
		keyPressed = true;
	}
	
	public virtual void Main()
	{
		keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
	}
}
