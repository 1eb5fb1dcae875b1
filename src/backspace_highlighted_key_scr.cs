/*
 * Removes the last character of the virtual screen input on each click of this key, and lowers
 * numOfInputLines once the removed character was the last newline. OnMouseDown raises keyPressed.
 * Update plays the keypress sound, trims one character and clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class backspace_highlighted_key_scr : MonoBehaviour
{
	public bool keyPressed;
	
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
			// The length check keeps Substring from getting a negative length, so a click on empty
			// single-line input only plays the sound.
			if ( (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines == 1 && ( ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text.Length) >= 1 ) )
			{
				(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text.Substring(0, ((((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text.Length) - 1)));
				keyPressed = false;
			}
			// On a multi-line input the trailing character, newline or letter, is removed with no
			// length check. The first block was skipped because numOfInputLines is not 1.
			if ( (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines > 1 )
			{
				(GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text = (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text.Substring(0, ((((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text.Length) - 1)));
				keyPressed = false;
			}
			// Runs after the trim, so the same click that deletes the newline also drops the
			// count. For example, ab plus a newline plus c at 2 lines becomes ab plus a newline
			// and stays at 2, then becomes ab and goes back to 1.
			if ( (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines > 1 && (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).virtualScreenInputText.guiText.text.IndexOf("\n") ==  -1  )  (GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines = ((GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))  as  virtual_screen_scr).numOfInputLines - 1);
			keyPressed = false;
		}
	}
	
	public virtual void OnMouseExit()
	{
		(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))  as  keyboard_scr).backspaceHighlightedKey.guiTexture.enabled = false;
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
