/*
 * Highlights the forward-slash key while the pointer is over this object and hides every other
 * key's highlight. OnMouseOver enables the slash texture and flags a sweep. The following Update
 * disables each other highlight texture on the shared keyboard_scr and clears the flag. Start has
 * to run first, because both methods use the keyboard reference it obtains.
 */
using UnityEngine;

[System.Serializable]
public class forward_slash_default_key_scr: MonoBehaviour {
/// <summary>
/// Assigned in Start from the "keyboard" object, so it is not exposed for editing.
/// </summary>
[HideInInspector]
public keyboard_scr keyboardControls;
public bool disableOtherHighlightKeys;

public virtual void Start() {
	// Serialized public state could arrive as true; clearing it avoids an unrequested sweep at
	// scene start.
	disableOtherHighlightKeys = false;
	// If no active object is named "keyboard", Find yields null and this line throws, leaving
	// keyboardControls unset.
	keyboardControls = ((keyboard_scr)(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))));
}

public virtual void Update() {
	// Without the flag, Update skips all work; the flag is raised only by OnMouseOver.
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
		(keyboardControls.exclamationHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.periodHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.hyphenHighlightedKey.guiTexture).enabled = false;
		(keyboardControls.spacebarHighlightedKey.guiTexture).enabled = false;
		// Each hover event produces one sweep. Unity repeats OnMouseOver each frame the pointer
		// remains on the collider, so the other highlights are re-hidden on every such frame.
		disableOtherHighlightKeys = false;
	}
}

/// <summary>
/// Works only on an object with a collider. The forward-slash highlight is omitted from the Update
/// list, so the sweep does not undo it, and no code in this script disables it afterwards.
/// </summary>
public virtual void OnMouseOver() {
	(keyboardControls.forwardSlashHighlightedKey.guiTexture).enabled = true;
	disableOtherHighlightKeys = true;
}

public virtual void Main() {
}
}
