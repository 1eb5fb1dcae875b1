/*
 * Turns a click on the highlighted 7 key into a typed digit. OnMouseDown raises keyPressed, and
 * the next Update plays the click sound, wraps a full first line of virtual_screen_scr's input
 * text, and appends "7" if the line-count and width limits allow. OnMouseExit hides keyboard_scr's
 * highlight texture for this key, and Main must run first to fetch the AudioSource Update plays.
 */
using UnityEngine;

[System.Serializable]
public class seven_highlighted_key_scr : MonoBehaviour {
	public bool keyPressed;
	
	[HideInInspector]
	public AudioSource keypressSound;
	
	public void Start (){
		keyPressed = false;
	}
	
	public void Update (){
		if (keyPressed == true){
			// The sound plays on every press, even when the limits below reject the digit;
			// keyPressed is cleared at the end either way, so a rejected press is not retried.
			keypressSound.Play();
			
			//create new line if virtual screen is at max length
			if (((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines==1){
				// Only the first line wraps here, moving numOfInputLines from 1 to 2; with the
				// count now 2, the first-line branch is skipped and the third block adds the
				// digit.
				if (!(((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.GetScreenRect().width < ((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).maxTextWidth)){
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "\n";
					
					//add to number of input lines
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines += 1;
				}
			}
			//end
						
			//add char if on first input line
			if (((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines==1){
				((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "7";
				keyPressed = false;
			}
			//end
			
			//add char if not on first input line, not past max num of input lines and sentence fits on screen
			if (((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines!=1 && ((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines<=((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).maxNumOfInputLines){
				// The margin is 3%, rounded: maxTextWidth 200 gives a limit of 206. Width is
				// measured before "7" is appended, so the finished line can end slightly past that
				// limit.
				if (!(((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.GetScreenRect().width > (Mathf.Round(((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).maxTextWidth*1.03f)))){
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "7";
					keyPressed = false;
				}
			}
			//end
			keyPressed = false;
		}
	}
	
	public void OnMouseExit (){
		((keyboard_scr)(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr)))).sevenHighlightedKey.guiTexture.enabled = false;
	}
	
	public void OnMouseDown (){
		// Only flags the press; Update does the typing on the next frame.
		keyPressed = true;
	}
	
	public void Main (){
		keypressSound = ((AudioSource)(GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource))));
	}
}
