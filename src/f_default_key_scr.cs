/*
 * Lights the highlighted "f" key while the pointer is over this object and switches off the other
 * highlighted keys. Hovering enables the f highlight and sets a flag. On the next Update every
 * other highlight texture in the shared keyboard_scr is disabled and the flag is cleared. The
 * keyboard reference that both steps use is filled in by Start.
 */
using UnityEngine;

[System.Serializable]
public class f_default_key_scr: MonoBehaviour {
/// <summary>
/// Set by Start from the "keyboard" object rather than in the Inspector, so it is hidden there.
/// </summary>
[HideInInspector]
public keyboard_scr keyboardControls;
public bool disableOtherHighlightKeys;

public virtual void Start() {
	// Clears any serialized true value so that no sweep runs until the pointer has actually
	// hovered.
	disableOtherHighlightKeys = false;
	// Throws if no active object named "keyboard" is present, because Find then returns null.
	keyboardControls = ((keyboard_scr)(GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))));
}

public virtual void Update() {
	// The flag acts as a one-shot request from OnMouseOver; without it, no textures are touched.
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
		// Reset after the sweep; continued hovering re-raises the flag each frame, so the other
		// keys stay hidden for as long as the pointer remains here.
		disableOtherHighlightKeys = false;
	}
}

/// <summary>
/// Requires a collider on this object. The f highlight is not in the Update list, which keeps the
/// sweep from cancelling the highlight this method just enabled.
/// </summary>
public virtual void OnMouseOver() {
	(keyboardControls.fHighlightedKey.guiTexture).enabled = true;
	disableOtherHighlightKeys = true;
}

public virtual void Main() {
}
}
