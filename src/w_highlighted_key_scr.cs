/*
 * Adds "w" or "W" to the virtual screen's input text for a click on the highlighted w key, the
 * case coming from the static uppercaseEnabled. The click raises keyPressed. The next Update
 * clears it, plays the key sound, wraps the first line once full and appends one letter under
 * virtual_screen_scr's width and line-count limits.
 */
using UnityEngine;

[System.Serializable]
public class w_highlighted_key_scr : MonoBehaviour
{
	public virtual void  Start (){
		keyPressed = false;
		
	}
	
	/// <summary>
	/// OnMouseDown sets it and Update clears it straight away, so repeated frames never type the
	/// letter twice.
	/// </summary>
	public bool keyPressed;
	
	[HideInInspector]
	public AudioSource keypressSound;
	
	public virtual void  Update (){
		if (keyPressed) {
			keypressSound.Play ();
			keyPressed = false;


			//			DESPATCH NEW LINE
			if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines==1)
			{
				// Only the first line wraps here: at a width of maxTextWidth or more, a newline is
				// appended and numOfInputLines becomes 2, which sends the letter to the next
				// block.
				if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width>=GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth)
				{				
					GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text+="\n";
					GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines++;
				}
			}
			
			if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines==1)
			{

				if(uppercase_default_key_scr.uppercaseEnabled)
				{
					GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text+="W";
				}
				else
				{
					GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text+="w";
				}
				// keyPressed is cleared on every press, whether or not a letter is appended.
				keyPressed = false;
			}
			
			// Excludes the first-line block since numOfInputLines is unchanged in between. The
			// width limit is maxTextWidth times 1.05, rounded: 200 gives 210.
			if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines!=1 && GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines<=GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxNumOfInputLines)
			{			
				if(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width<=Mathf.Round(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth*1.05f))
				{
					if(uppercase_default_key_scr.uppercaseEnabled)
					{
						GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text+="W";
					}
					else
					{
						GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text+="w";
					}
					keyPressed = false;
					
				}
			}
			
		}
	}
	
	/// <summary>
	/// Hides this key's highlight texture on the keyboard once the pointer leaves the key.
	/// </summary>
	public virtual void  OnMouseExit (){
		GameObject.Find("keyboard").GetComponent<keyboard_scr>().wHighlightedKey.guiTexture.enabled = false;
		
	}
	
	public virtual void  OnMouseDown (){
		keyPressed = true;
		
	}
	
	public virtual void  Main (){
	keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));

	}
	public w_highlighted_key_scr (){
	}
}
