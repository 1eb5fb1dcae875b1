/*
 * Handles clicks on the highlighted T key. A click sets keyPressed, and the next Update plays the
 * click sound, wraps the first input line of virtual_screen_scr once it reaches maxTextWidth, then
 * appends "T" or "t" depending on the static uppercase_default_key_scr.uppercaseEnabled flag.
 * Later lines accept the letter only within maxNumOfInputLines and a 5% width margin. OnMouseExit
 * hides this key's highlight on keyboard_scr, and Main must fetch keypressSound before a press is
 * handled.
 */
using UnityEngine;

[System.Serializable]
public class t_highlighted_key_scr : MonoBehaviour {
	public bool keyPressed;
	
	[HideInInspector]
	public AudioSource keypressSound;
	
	public void Start (){
		keyPressed = false;
	}
	
	public void Update (){
		if (keyPressed == true){
			// keyPressed is cleared at the end of this branch even if no letter is added, so a
			// rejected press just plays the sound.
			keypressSound.Play();
			
			//create new line if virtual screen is at max length
			if (((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines==1){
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
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "T";
				} else {
					((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "t";
				}	
				//end
				
				keyPressed = false;
			}
			//end
			
			//add char if not on first input line, not past max num of input lines and sentence fits on screen
			if (((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines!=1 && ((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).numOfInputLines<=((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).maxNumOfInputLines){
				// The limit is maxTextWidth times 1.05, rounded, checked before appending:
				// maxTextWidth 200 allows widths up to 210, so a line can finish one letter past
				// it.
				if (!(((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.GetScreenRect().width > (Mathf.Round(((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).maxTextWidth*1.05f)))){
					
					//apply shift key if needed
					if(uppercase_default_key_scr.uppercaseEnabled==true){
						((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "T";
					} else {
						((virtual_screen_scr)(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr)))).virtualScreenInputText.guiText.text += "t";
					}
					//end
					
					keyPressed = false;
				}
			}
			//end
			
			keyPressed = false;
		}
	}
	
	/// <summary>
	/// Disables tHighlightedKey's texture on keyboard_scr; nothing here re-enables it.
	/// </summary>
	public void OnMouseExit (){
		((keyboard_scr)(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr)))).tHighlightedKey.guiTexture.enabled = false;
	}
	
	public void OnMouseDown (){
		keyPressed = true;
	}
	
	public void Main (){
		keypressSound = ((AudioSource)(GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource))));
	}
}
