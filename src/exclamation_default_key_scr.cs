/*
 * Shows a highlighted exclamation key while the pointer rests on this object and hides the other
 * keys' highlight images. OnMouseOver turns on the exclamation highlight and raises a flag. The
 * next Update sees the flag, disables every other highlight texture held by the shared
 * keyboard_scr, and lowers the flag. Start must run first, because both methods reach the textures
 * through the keyboard reference it looks up.
 */
using UnityEngine;

[System.Serializable]
public class exclamation_default_key_scr: MonoBehaviour {
/// <summary>
/// Hidden from the Inspector because Start overwrites it at runtime with the component found on the
/// "keyboard" object.
/// </summary>
[HideInInspector]
public keyboard_scr keyboardControls;
public bool disableOtherHighlightKeys;

public virtual void Start() {
	// The field is public and serialized, so a value saved in the scene could be true; resetting
	// it here stops a sweep from running before any hover.
	disableOtherHighlightKeys = false;
	// If no active object named "keyboard" exists, Find returns null and the GetComponent call
	// throws.
	keyboardControls = ((keyboard_scr)(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))));
}

public virtual void Update() {
	// While the flag is down, Update does nothing. Only OnMouseOver raises it.
	if (disableOtherHighlightKeys) {
		(keyboardControls.cancelHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.oneHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.twoHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.threeHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.fourHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.fiveHighlightedKey.guiTexture).enabled = false;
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
		(keyboardControls.periodHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.forwardSlashHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.hyphenHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.spacebarHighlightedKey.guiTexture).enabled = false;
		// Lowering the flag gives one sweep per hover event. Unity calls OnMouseOver every frame
		// the pointer stays on the collider, so the sweep repeats on each such frame.
		disableOtherHighlightKeys = false;
	}
}

/// <summary>
/// Unity calls this only on an object with a collider. The exclamation highlight is absent from the
/// Update list, so nothing in this script turns it off when the pointer leaves.
/// </summary>
public virtual void OnMouseOver() {
	(keyboardControls.exclamationHighlightedKey.guiTexture).enabled = true;
	disableOtherHighlightKeys = true;
}

public virtual void Main() {
}
}
