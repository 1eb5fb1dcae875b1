/*
 * Types a space when the highlighted spacebar is clicked. OnMouseDown only sets keyPressed; Update
 * then plays the click sound, wraps virtual_screen_scr's input text if the first line has reached
 * maxTextWidth, and appends " " within the line-count and width limits. OnMouseExit hides
 * keyboard_scr's spacebar highlight, and Main must assign keypressSound before the first press.
 */
using UnityEngine;

[System.Serializable]
public class spacebar_highlighted_key_scr : MonoBehaviour {
	public bool keyPressed;
	
	[HideInInspector]
	public AudioSource keypressSound;
	
	public void Start (){
		keyPressed = false;
	}
	
	public void Update (){
		if (keyPressed == true){
			// The flag is cleared at the end of this branch whatever happens below, so one click
			// yields at most one space.
			keypressSound.Play();
			
			//create new line if virtual screen is at max length
			if (((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines==1){
				// The comparison is "not less than", so a first line exactly maxTextWidth wide
				// already wraps before the space is added.
				if (!(((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.GetScreenRect().width < ((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).maxTextWidth)){
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "\n";
					
					//add to number of input lines
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines += 1;
				}
			}
			//end
						
			//add char if on first input line
			if (((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines==1){
				((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += " ";
				keyPressed = false;
			}
			//end
			
			//add char if not on first input line, not past max num of input lines and sentence fits on screen
			if (((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines!=1 && ((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines<=((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).maxNumOfInputLines){
				// Allowed only while numOfInputLines is at most maxNumOfInputLines and the width
				// before appending is within a rounded 3% of maxTextWidth (200 gives 206).
				if (!(((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.GetScreenRect().width > (Mathf.Round(((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).maxTextWidth*1.03f)))){
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += " ";
					keyPressed = false;
				}
			}
			//end
			keyPressed = false;
		}
	}
	
	public void OnMouseExit (){
		((keyboard_scr)(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr)))).spacebarHighlightedKey.guiTexture.enabled = false;
	}
	
	public void OnMouseDown (){
		// Consumed by the next Update, not handled here.
		keyPressed = true;
	}
	
	public void Main (){
		keypressSound = ((AudioSource)(GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource))));
	}
}
