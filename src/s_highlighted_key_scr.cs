/*
 * Handles clicks on the highlighted S key of an on-screen keyboard. OnMouseDown only raises
 * keyPressed, and the next Update plays the click sound and appends "S" or "s" to the input text
 * held by the virtual_screen object's virtual_screen_scr. Before appending, Update wraps a full
 * first line, and later lines accept the letter only within the line-count and width limits.
 * OnMouseExit hides keyboard_scr's highlight texture for this key, and Main must run before the
 * first press to fetch the AudioSource that Update plays.
 */
using UnityEngine;

[System.Serializable]
public class s_highlighted_key_scr : MonoBehaviour {
	/// <summary>
	/// Raised by OnMouseDown and cleared inside Update, so each click is acted on in a single
	/// frame.
	/// </summary>
	public bool keyPressed;
	
	[HideInInspector]
	public AudioSource keypressSound;
	
	public void Start (){
		keyPressed = false;
	}
	
	public void Update (){
		if (keyPressed == true){
			keypressSound.Play();
			// Cleared straight after the sound, so a press whose letter is rejected below still
			// counts as handled and is not retried.
			keyPressed = false;
			
			//create new line if virtual screen is at max length
			if (((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines==1){
				// Wrapping applies only on the first line once its measured width reaches
				// maxTextWidth; the count becomes 2, so the letter lands on the new line in this
				// same frame through the third block.
				if (!(((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.GetScreenRect().width < ((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).maxTextWidth)){
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "\n";
					
					//add to number of input lines
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines += 1;
				}
			}
			//end
						
			//add char if on first input line
			if (((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines==1){
				
				//apply shift key if needed
				if(uppercase_default_key_scr.uppercaseEnabled==true){
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "S";
				} else {
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "s";
				}	
				//end
				
				keyPressed = false;
			}
			//end
			
			//add char if not on first input line, not past max num of input lines and sentence fits on screen
			if (((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines!=1 && ((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines<=((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).maxNumOfInputLines){
				// Width is read before the letter is added and checked against a rounded 5%
				// margin: maxTextWidth 200 gives a limit of 210, so width 210 still accepts a
				// letter and 211 does not.
				if (!(((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.GetScreenRect().width > (Mathf.Round(((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).maxTextWidth*1.05f)))){
					
					//apply shift key if needed
					if(uppercase_default_key_scr.uppercaseEnabled==true){
						((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "S";
					} else {
						((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "s";
					}
					//end
					
					keyPressed = false;
				}
			}
			//end
		}
	}
	
	public void OnMouseExit (){
		((keyboard_scr)(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr)))).sHighlightedKey.guiTexture.enabled = false;
	}
	
	public void OnMouseDown (){
		// Only sets the flag; the text change waits for the next Update.
		keyPressed = true;
	}
	
	public void Main (){
		keypressSound = ((AudioSource)(GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource))));
	}
}
