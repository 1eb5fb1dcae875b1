/*
 * Turns a mouse press on this key into an 'a' or 'A' typed on the shared virtual screen input.
 * OnMouseDown only raises keyPressed. Update then plays the keypress sound, wraps the input to a
 * second line when the first has reached maxTextWidth, and appends the letter while the width and
 * line limits allow. uppercase_default_key_scr.uppercaseEnabled, a static flag, sets the case. The
 * text and line count live on the virtual_screen_scr found by name.
 */
using UnityEngine;

[System.Serializable]
public class a_highlighted_key_scr : MonoBehaviour
{
	/// <summary>
	/// Set on mouse down and consumed in Update; it is cleared on the next frame even when typing
	/// is blocked, so the sound plays once per press.
	/// </summary>
	public bool keyPressed;
	
	/// <summary>
	/// Main fills this from the keypress_sound object. Update calls Play on it, so it must be set
	/// before a press is handled.
	/// </summary>
	[HideInInspector]
	public AudioSource keypressSound;
	
	/// <summary>
	/// keypressSound is set in Main, which the engine runs at load, before Start.
	/// </summary>
	public virtual void Start()
	{
		keyPressed = false;
	}
	
	public virtual void Update()
	{
		if ( keyPressed )
		{
			keypressSound.Play();
			keyPressed = false;
			// Only a single-line input is wrapped here, so this key moves input from one line to
			// two and never adds a further break.
			if ( (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines == 1 )
			{
				// Wraps once the rendered width is not below maxTextWidth. With maxTextWidth 300
				// and width 300, a newline is added and numOfInputLines becomes 2. The first-line
				// block is then skipped, and the later-line block adds the letter on the new line
				// in the same frame.
				if ( !((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.GetScreenRect().width < (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).maxTextWidth) )
				{
					(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text + "\n";
					(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines = ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines + 1);
				}
			}
			if ( (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines == 1 )
			{
				if ( uppercase_default_key_scr.uppercaseEnabled )  (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text + "A"; else  (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text + "a";
				keyPressed = false;
			}
			// Lines past the first take letters only while numOfInputLines is within
			// maxNumOfInputLines.
			if ( (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines != 1 && (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines <= (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).maxNumOfInputLines )
			{
				// The 5% margin is rounded: maxTextWidth 300 gives 315. A letter is added while
				// the text's screen rect is at most 315 wide and dropped when it is wider.
				if ( !((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).maxTextWidth * 1.05f)) )
				{
					if ( uppercase_default_key_scr.uppercaseEnabled )  (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text + "A"; else  (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text + "a";
					keyPressed = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the keyboard's a-key highlight when the pointer leaves this key's collider.
	/// </summary>
	public virtual void OnMouseExit()
	{
		(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))  as  keyboard_scr).aHighlightedKey.guiTexture.enabled = false;
	}
	
	public virtual void OnMouseDown()
	{
		keyPressed = true;
	}
	
	public virtual void Main()
	{
		keypressSound = (GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource))  as  AudioSource);
	}
	
}
