/*
 * Highlights the "5" key under the pointer and hides the highlights of the remaining keys.
 * OnMouseOver enables the five texture and sets a flag. Update reacts to the flag by disabling
 * each other highlight texture on the shared keyboard_scr, then clears the flag. Both methods
 * depend on the keyboard reference that Start finds.
 */
using UnityEngine;

[System.Serializable]
public class five_default_key_scr: MonoBehaviour {
/// <summary>
/// Looked up by Start at runtime, so it is kept out of the Inspector.
/// </summary>
[HideInInspector]
public keyboard_scr keyboardControls;
public bool disableOtherHighlightKeys;

public virtual void Start() {
	// A saved true value would hide all the other highlights on the first frame; resetting the
	// flag here prevents that.
	disableOtherHighlightKeys = false;
	// Fails with an exception when the scene has no active object named "keyboard", since Find
	// returns null.
	keyboardControls = ((keyboard_scr)(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))));
}

public virtual void Update() {
	// False on most frames; it is true only after OnMouseOver has run since the last sweep.
	if (disableOtherHighlightKeys) {
		(keyboardControls.cancelHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.oneHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.twoHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.threeHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.fourHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.sixHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.sevenHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.eightHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.nineHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.zeroHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.underscoreHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.tabHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.qHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.wHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.eHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.rHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.tHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.yHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.uHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.iHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.oHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.pHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.backspaceHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.uppercaseHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.aHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.sHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.dHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.fHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.gHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.hHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.jHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.kHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.lHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.enterHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.deleteHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.zHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.xHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.cHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.vHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.bHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.nHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.mHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.exclamationHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.periodHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.forwardSlashHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.hyphenHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.spacebarHighlightedKey.guiTexture).enabled = false;
		// Clearing the flag limits the work to one pass per hover event. While the pointer stays
		// over the collider, OnMouseOver sets the flag again every frame.
		disableOtherHighlightKeys = false;
	}
}

/// <summary>
/// Called by Unity only for objects with a collider. fiveHighlightedKey is missing from the Update
/// list, so the sweep leaves this key lit, and this script never turns it off.
/// </summary>
public virtual void OnMouseOver() {
	(keyboardControls.fiveHighlightedKey.guiTexture).enabled = true;
	disableOtherHighlightKeys = true;
}

public virtual void Main() {
}
}
