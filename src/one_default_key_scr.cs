/*
 * Lights the "1" key's highlight overlay while the pointer rests on this object and switches off
 * the other key overlays held by the shared keyboard_scr. OnMouseOver turns its own overlay on and
 * raises a flag. The next Update sees the flag, disables each overlay it names, and lowers the
 * flag. The overlay lit here is never switched off by this script; the Update of another key
 * script, such as the one for "p", clears it.
 */
using UnityEngine;

public class one_default_key_scr : MonoBehaviour {

	/// <summary>
	/// Hand-off from OnMouseOver to Update. It is public, but Start forces it to false, so any
	/// inspector value is discarded.
	/// </summary>
	public bool disableOtherHighlightKeys;


	/// <summary>
	/// Hidden in the inspector because Start looks it up at runtime.
	/// </summary>
	[HideInInspector]
	public keyboard_scr keyboardControls;
	
	
	void Start(){
		disableOtherHighlightKeys = false;

		// If no object named "keyboard" exists, Find returns null and this line throws. If the
		// object has no keyboard_scr, the cast yields null and later accesses throw.
		keyboardControls = (keyboard_scr) GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}

	void Update(){
		if(disableOtherHighlightKeys == true){
			// oneHighlightedKey is left out of this sweep, so the overlay lit by OnMouseOver stays
			// visible.
			keyboardControls.cancelHighlightedKey.guiTexture.enabled = false;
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
			keyboardControls.periodHighlightedKey.guiTexture.enabled = false;
			keyboardControls.forwardSlashHighlightedKey.guiTexture.enabled = false;
			keyboardControls.hyphenHighlightedKey.guiTexture.enabled = false;
			keyboardControls.spacebarHighlightedKey.guiTexture.enabled = false;


			// Lowering the flag makes the sweep run once per hover callback, not on every later
			// frame.
			disableOtherHighlightKeys = false;
		}
	}

	/// <summary>
	/// Unity sends this every frame the pointer stays over the object, so the flag and the sweep
	/// repeat for the whole hover.
	/// </summary>
	void OnMouseOver(){
		keyboardControls.oneHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
}
