/*
 * Types 'b' or 'B' into the virtual screen input on a click. OnMouseDown raises keyPressed. Update
 * plays the shared keypress sound, wraps a full first line by appending a newline, then appends
 * the letter where the width and line limits allow. uppercase_default_key_scr.uppercaseEnabled
 * picks the case. numOfInputLines, maxNumOfInputLines, maxTextWidth and the input GUIText are read
 * from the virtual_screen_scr on the object named virtual_screen, which must exist or the lookups
 * throw.
 */
using UnityEngine;

[System.Serializable]
public class b_highlighted_key_scr : MonoBehaviour
{
	/// <summary>
	/// Cleared in Update even when no letter is added, so a blocked press is dropped.
	/// </summary>
	public bool keyPressed;
	
	/// <summary>
	/// Set by Main from the keypress_sound object. Update plays it on every handled press,
	/// including presses that add no letter.
	/// </summary>
	[HideInInspector]
	public AudioSource keypressSound;
	
	public virtual void Start()
	{
		keyPressed = false;
	}
	
	public virtual void Update()
	{
		if ( keyPressed )
		{
			keypressSound.Play();
			// A break is added only from one line: when the width is at or past maxTextWidth, a
			// newline is appended and numOfInputLines goes from 1 to 2.
			if ( (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines == 1 )
			{
				if ( !((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.GetScreenRect().width < (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).maxTextWidth) )
				{
					(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text + "\n";
					(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines = ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines + 1);
				}
			}
			// Re-checked after the wrap, so a wrapped press skips this branch and its letter goes
			// on the new line through the next block instead.
			if ( (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines == 1 )
			{
				if ( uppercase_default_key_scr.uppercaseEnabled )  (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text + "B"; else  (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text + "b";
				keyPressed = false;
			}
			if ( (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines != 1 && (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines <= (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).maxNumOfInputLines )
			{
				// Allows 5% over maxTextWidth after rounding, e.g. maxTextWidth 300 gives 315.
				// Once the text rect is wider than that, presses only play the sound.
				if ( !((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).maxTextWidth * 1.05f)) )
				{
					if ( uppercase_default_key_scr.uppercaseEnabled )  (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text + "B"; else  (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text + "b";
					keyPressed = false;
				}
			}
			keyPressed = false;
		}
	}
	
	/// <summary>
	/// Hides the b-key highlight on the keyboard when the pointer leaves this collider.
	/// </summary>
	public virtual void OnMouseExit()
	{
		(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))  as  keyboard_scr).bHighlightedKey.guiTexture.enabled = false;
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
