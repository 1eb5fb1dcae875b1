/*
 * Turns a click on the highlighted 3 key into a typed "3" on the virtual screen. OnMouseDown only
 * raises keyPressed. The next Update plays the key sound, wraps the first line once it is full,
 * and appends the digit, looking up virtual_screen_scr afresh for each read.
 */
using UnityEngine;

[System.Serializable]
public class three_highlighted_key_scr : MonoBehaviour
{
	public virtual void  Start (){
		keyPressed = false;
		
	}
	
	/// <summary>
	/// Raised by OnMouseDown and read by Update, so a click is acted on in the next frame and then
	/// dropped.
	/// </summary>
	public bool keyPressed;
	
	[HideInInspector]
	public AudioSource keypressSound;
	
	public virtual void  Update (){
		if (keyPressed) {
			keypressSound.Play ();

			// Only the first line wraps here: once its rendered width reaches maxTextWidth, a
			// newline is added and numOfInputLines goes from 1 to 2 before the digit is placed.
			if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines==1)
			{
				if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width>=GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth)
				{				
					GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text+="\n";
					GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines++;
				}
			}


			if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines==1)
			{
				GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text  += "3";
				// keyPressed is also cleared once the click has been handled.
				keyPressed = false;
			}
			
			// This block and the one above exclude each other because numOfInputLines does not
			// change between them, so a press adds at most one digit. Later lines take the digit
			// while the count is within maxNumOfInputLines and the width is at most maxTextWidth
			// times 1.03, rounded; with 200 that limit is 206. Past either limit the press only
			// plays the sound.
			if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines!=1 && GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines<=GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxNumOfInputLines)
			{			
				if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width<=Mathf.Round(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth*1.03f))
				{
					GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text  += "3";
					keyPressed = false;
				}
			}
			keyPressed = false;
			
		}
	}
	
	public virtual void  OnMouseExit (){
		GameObject.Find("keyboard").GetComponent<keyboard_scr>().threeHighlightedKey.guiTexture.enabled = false;
		
	}
	
	public virtual void  OnMouseDown (){
		keyPressed = true;
		
	}
	
	public virtual void  Main (){
	keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));

	}
	
	public three_highlighted_key_scr (){
	}

}
