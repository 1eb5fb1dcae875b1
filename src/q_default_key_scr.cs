/*
 * Enables the "q" key's highlight overlay while the pointer is over this object and disables the
 * other listed overlays on the shared keyboard_scr. OnMouseOver lights "q" and raises a flag. The
 * following Update sees the flag, hides the listed overlays, and clears the flag. Both methods
 * rely on the reference Start stores, so Start has to run first. This script never hides the "q"
 * overlay; the sweep in another key script, such as the one for "p", does.
 */
using UnityEngine;

public class q_default_key_scr : MonoBehaviour {
	
	/// <summary>
	/// Set on hover and consumed by Update. Start overwrites it with false, so an inspector setting
	/// is ignored.
	/// </summary>
	public bool disableOtherHighlightKeys;
	
	
	/// <summary>
	/// Hidden in the inspector because it is found at runtime rather than assigned.
	/// </summary>
	[HideInInspector]
	public keyboard_scr keyboardControls;
	
	
	void Start(){
		disableOtherHighlightKeys = false;
		
		// Relies on an object named "keyboard" with a keyboard_scr component. If either is
		// missing, this line throws or leaves the field null, and Update or OnMouseOver then
		// throws.
		keyboardControls = (keyboard_scr) GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}
	
	void Update(){
		if(disableOtherHighlightKeys == true){
			// qHighlightedKey is skipped in this list, so the overlay enabled in OnMouseOver is
			// kept.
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
			keyboardControls.periodHighlightedKey.guiTexture.enabled = false;
			keyboardControls.forwardSlashHighlightedKey.guiTexture.enabled = false;
			keyboardControls.hyphenHighlightedKey.guiTexture.enabled = false;
			keyboardControls.spacebarHighlightedKey.guiTexture.enabled = false;
			
			
			// Cleared so the overlays are swept only in frames that follow a hover callback.
			disableOtherHighlightKeys = false;
		}
	}
	
	/// <summary>
	/// Called every frame the pointer stays over the object, which keeps re-raising the flag for
	/// the whole hover.
	/// </summary>
	void OnMouseOver(){
		keyboardControls.qHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
}
