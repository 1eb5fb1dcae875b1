/*
 * Flips the shared uppercaseEnabled flag, which the letter keys read to pick the case, when the
 * highlighted uppercase key is clicked. OnMouseDown sets keyPressed and Update plays the key sound
 * and toggles.
 */
using UnityEngine;

[System.Serializable]
public class uppercase_highlighted_key_scr : MonoBehaviour
{
	public virtual void  Start (){
		keyPressed = false;
		
	}
	
	public bool keyPressed;
	
	[HideInInspector]
	public AudioSource keypressSound;
	
	public virtual void  Update (){
		if (keyPressed) {
			keypressSound.Play ();

			// The two branches amount to negation: each click reverses the case used by later
			// letters.
			if (uppercase_default_key_scr.uppercaseEnabled)
			{
			uppercase_default_key_scr.uppercaseEnabled = false;			
			}else if(!uppercase_default_key_scr.uppercaseEnabled)			
			{
			uppercase_default_key_scr.uppercaseEnabled = true;
			}

			keyPressed = false;	
		}	
	}
	
	public virtual void  OnMouseExit (){
		GameObject.Find("keyboard").GetComponent<keyboard_scr>().uppercaseHighlightedKey.guiTexture.enabled = false;
		
	}
	
	public virtual void  OnMouseDown (){
		keyPressed = true;
		
	}


	public virtual void  Main (){
	keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
	}
	
	public uppercase_highlighted_key_scr (){
	}

}
