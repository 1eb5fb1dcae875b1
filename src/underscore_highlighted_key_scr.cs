/*
 * Appends "_" to the virtual screen's input text when the highlighted underscore key is clicked.
 * The click sets keyPressed, and the next Update clears it, plays the key sound, wraps a full
 * first line and adds the underscore. Line count, width limits and the text all come from
 * virtual_screen_scr.
 */
using UnityEngine;

[System.Serializable]
public class underscore_highlighted_key_scr : MonoBehaviour
{
	public virtual void  Start (){
		keyPressed = false;
		
	}
	
	/// <summary>
	/// Written by OnMouseDown and reset at the start of Update's handling, so a click is processed
	/// once.
	/// </summary>
	public bool keyPressed;
	
	[HideInInspector]
	public AudioSource keypressSound;
	
	public virtual void  Update (){
		if (keyPressed) {
			keypressSound.Play ();
			keyPressed = false;

			if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines==1)
			{
				// First-line wrap: a width at or above maxTextWidth adds a newline and raises
				// numOfInputLines to 2 before the character is placed.
				if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width>=GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth)
				{				
					GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text+="\n";
					GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines++;
				}
			}
			
			if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines==1)
			{
				GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text  += "_";
				keyPressed = false;
			}
			
			// Line count is unchanged since the check above, so only one of the two appends runs
			// per press. Later lines accept "_" up to maxTextWidth times 1.03 rounded (250 gives
			// 258) and only while the count is within maxNumOfInputLines.
			if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines!=1 && GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines<=GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxNumOfInputLines)
			{			
				if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width<=Mathf.Round(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth*1.03f))
				{
					GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text  += "_";
					// keyPressed is cleared once per press, whether or not a character is appended.
					keyPressed = false;
				}
			}
			
		}
	}
	
	public virtual void  OnMouseExit (){
		GameObject.Find("keyboard").GetComponent<keyboard_scr>().underscoreHighlightedKey.guiTexture.enabled = false;
		
	}
	
	public virtual void  OnMouseDown (){
		keyPressed = true;
		
	}
	
	public virtual void  Main (){
	keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));

	}
	
	public underscore_highlighted_key_scr (){
	}

}
