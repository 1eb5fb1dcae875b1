/*
 * Turns on the period key's highlight overlay when the mouse hovers this object and turns off the
 * other listed overlays on the shared keyboard_scr. OnMouseOver enables the period overlay and
 * raises a flag. Update then disables the other overlays once and lowers the flag. Start must
 * first store the keyboard_scr reference, because both callbacks dereference it. The period
 * overlay itself stays lit until another key script's sweep, such as the one for "q", hides it.
 */
using UnityEngine;

public class period_default_key_scr : MonoBehaviour {
	
	/// <summary>
	/// Signals Update to run its sweep. Start sets it false, so a value entered in the inspector
	/// has no effect.
	/// </summary>
	public bool disableOtherHighlightKeys;
	
	
	/// <summary>
	/// Kept out of the inspector because it is resolved at runtime in Start.
	/// </summary>
	[HideInInspector]
	public keyboard_scr keyboardControls;
	
	
	void Start(){
		disableOtherHighlightKeys = false;
		
		// Looks up the object named "keyboard" by name. A missing object or a missing keyboard_scr
		// leaves this null or throws here, and every later callback would throw on it.
		keyboardControls = (keyboard_scr) GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}
	
	void Update(){
		if(disableOtherHighlightKeys == true){
			// periodHighlightedKey is not in this list, which lets the overlay set in OnMouseOver
			// remain on.
			keyboardControls.cancelHighlightedKey.guiTexture.enabled = false;
			keyboardControls.oneHighlightedKey.guiTexture.enabled = false;
			keyboardControls.twoHighlightedKey.guiTexture.enabled = false;
			keyboardControls.threeHighlightedKey.guiTexture.enabled = false;
			keyboardControls.fourHighlightedKey.guiTexture.enabled = false;
			keyboardControls.fiveHighlightedKey.guiTexture.enabled = false;
			keyboardControls.sixHighlightedKey.guiTexture.enabled = false;
			keyboardControls.sevenHighlightedKey.guiTexture.enabled = false;
			keyboardControls.eightHighlightedKey.guiTexture.enabled = false;
			keyboardControls.nineHighlightedKey.guiTexture.enabled = false;
			keyboardControls.zeroHighlightedKey.guiTexture.enabled = false;
			keyboardControls.underscoreHighlightedKey.guiTexture.enabled = false;
			keyboardControls.tabHighlightedKey.guiTexture.enabled = false;
			keyboardControls.qHighlightedKey.guiTexture.enabled = false;
			keyboardControls.wHighlightedKey.guiTexture.enabled = false;
			keyboardControls.eHighlightedKey.guiTexture.enabled = false;
			keyboardControls.rHighlightedKey.guiTexture.enabled = false;
			keyboardControls.tHighlightedKey.guiTexture.enabled = false;
			keyboardControls.yHighlightedKey.guiTexture.enabled = false;
			keyboardControls.uHighlightedKey.guiTexture.enabled = false;
			keyboardControls.iHighlightedKey.guiTexture.enabled = false;
			keyboardControls.oHighlightedKey.guiTexture.enabled = false;
			keyboardControls.pHighlightedKey.guiTexture.enabled = false;
			keyboardControls.backspaceHighlightedKey.guiTexture.enabled = false;
			keyboardControls.uppercaseHighlightedKey.guiTexture.enabled = false;
			keyboardControls.aHighlightedKey.guiTexture.enabled = false;
			keyboardControls.sHighlightedKey.guiTexture.enabled = false;
			keyboardControls.dHighlightedKey.guiTexture.enabled = false;
			keyboardControls.fHighlightedKey.guiTexture.enabled = false;
			keyboardControls.gHighlightedKey.guiTexture.enabled = false;
			keyboardControls.hHighlightedKey.guiTexture.enabled = false;
			keyboardControls.jHighlightedKey.guiTexture.enabled = false;
			keyboardControls.kHighlightedKey.guiTexture.enabled = false;
			keyboardControls.lHighlightedKey.guiTexture.enabled = false;
			keyboardControls.enterHighlightedKey.guiTexture.enabled = false;
			keyboardControls.deleteHighlightedKey.guiTexture.enabled = false;
			keyboardControls.zHighlightedKey.guiTexture.enabled = false;
			keyboardControls.xHighlightedKey.guiTexture.enabled = false;
			keyboardControls.cHighlightedKey.guiTexture.enabled = false;
			keyboardControls.vHighlightedKey.guiTexture.enabled = false;
			keyboardControls.bHighlightedKey.guiTexture.enabled = false;
			keyboardControls.nHighlightedKey.guiTexture.enabled = false;
			keyboardControls.mHighlightedKey.guiTexture.enabled = false;
			keyboardControls.exclamationHighlightedKey.guiTexture.enabled = false;
			keyboardControls.forwardSlashHighlightedKey.guiTexture.enabled = false;
			keyboardControls.hyphenHighlightedKey.guiTexture.enabled = false;
			keyboardControls.spacebarHighlightedKey.guiTexture.enabled = false;
			
			
			// Clearing the flag limits the sweep to frames after a hover callback.
			disableOtherHighlightKeys = false;
		}
	}
	
	/// <summary>
	/// Unity calls this each frame the pointer is over the object, so the flag is raised again each
	/// frame.
	/// </summary>
	void OnMouseOver(){
		keyboardControls.periodHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
}
