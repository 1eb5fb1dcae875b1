/*
 * Shows the highlight overlay for the "p" key while the mouse is over this object and hides the
 * other key overlays on the shared keyboard_scr. The work is split across two callbacks:
 * OnMouseOver sets this key's overlay and a flag, and Update reads the flag, clears the listed
 * overlays, then resets the flag. Both callbacks go through the keyboard_scr reference that Start
 * stores. The "p" overlay itself is not hidden here; the sweep in another key script, such as the
 * one for "q", does that.
 */
using UnityEngine;

public class p_default_key_scr : MonoBehaviour {
	
	/// <summary>
	/// Set by OnMouseOver and consumed by Update. Start resets it, overriding whatever the
	/// inspector held.
	/// </summary>
	public bool disableOtherHighlightKeys;
	
	
	/// <summary>
	/// Not shown in the inspector, since Start fills it in by name lookup.
	/// </summary>
	[HideInInspector]
	public keyboard_scr keyboardControls;
	
	
	void Start(){
		disableOtherHighlightKeys = false;
		
		// Needs a scene object named exactly "keyboard" that carries keyboard_scr. Otherwise Find
		// or the cast yields null, and the first access to keyboardControls throws.
		keyboardControls = (keyboard_scr) GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}
	
	void Update(){
		if(disableOtherHighlightKeys == true){
			// pHighlightedKey is absent from this list, so the overlay turned on in OnMouseOver is
			// not undone here.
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
			keyboardControls.periodHighlightedKey.guiTexture.enabled = false;
			keyboardControls.forwardSlashHighlightedKey.guiTexture.enabled = false;
			keyboardControls.hyphenHighlightedKey.guiTexture.enabled = false;
			keyboardControls.spacebarHighlightedKey.guiTexture.enabled = false;
			
			
			// Reset so the overlays are cleared only in frames that follow a hover callback.
			disableOtherHighlightKeys = false;
		}
	}
	
	/// <summary>
	/// Repeats each frame while hovered, so the sweep in Update also repeats each frame.
	/// </summary>
	void OnMouseOver(){
		keyboardControls.pHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
}
