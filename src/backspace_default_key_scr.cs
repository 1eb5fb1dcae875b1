using UnityEngine;

/// <summary>
/// Each key carries its own copy of this script pattern. The list in Update leaves out only this
/// key's own highlight, so adding a key to the keyboard means adding its line here and in every
/// other key script.
/// </summary>
[System.Serializable]
public class backspace_default_key_scr : MonoBehaviour
{
	/// <summary>
	/// Set by OnMouseOver and cleared by Update, so the other highlights are switched off once per
	/// frame while the pointer stays over this key.
	/// </summary>
	public bool disableOtherHighlightKeys;
	
	[HideInInspector]// this hides the keyboardControls in the editor(you don't need to setup anything in the editor)
	public keyboard_scr keyboardControls; // This is the keyboard_scr parent object(you don't need to setup anything in the editor)
	
	// Use this for initialization
	void Start ()
	{
		// Starting false keeps Update from touching keyboardControls before the lookup below has
		// run.
		disableOtherHighlightKeys = false;
// this let the backspace_default_key access the keyboard_scr script via the keyboardControls variable
		keyboardControls = (keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Runs after OnMouseOver has lit this key. backspaceHighlightedKey is missing from the
		// list below, so the highlight just enabled stays on while every other one is turned off.
		if (disableOtherHighlightKeys == true)
		{
			// This will disable all the highlighted versions of the keys, since only one key can be highlighted at any time
           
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
			// Reset so nothing is cleared again until the next hover. OnMouseOver is raised every
			// frame the pointer is over the collider, so it sets this again.
			disableOtherHighlightKeys = false;
		}
	}
	// if the mouse hovers over the default key, enable the highlight version of the key
	void OnMouseOver ()
	{
		// Unity calls this only on an object with a collider. This key is lit first, and the other
		// keys are cleared in Update.
		keyboardControls.backspaceHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
}
