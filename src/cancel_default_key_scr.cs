using UnityEngine;

[System.Serializable]
public class cancel_default_key_scr : MonoBehaviour
{
	/// <summary>
	/// Per-key flag. Other key scripts keep their own flags and lists and do not read this one.
	/// </summary>
	public bool disableOtherHighlightKeys;
	
	[HideInInspector]// this hides the keyboardControls in the editor(you don't need to setup anything in the editor)
	public keyboard_scr keyboardControls; // This is the keyboard_scr parent object(you don't need to setup anything in the editor)
	
	// Use this for initialization
	void Start ()
	{
		// A false start means no highlight is touched until this key has been hovered at least
		// once.
		disableOtherHighlightKeys = false;
// this let the cancel_default_key access the keyboard_scr script via the keyboardControls variable
		keyboardControls = (keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This list starts at oneHighlightedKey because cancelHighlightedKey is this key's own
		// highlight. It must stay out so the hover highlight is not switched straight back off.
		if (disableOtherHighlightKeys == true)
		{
			// This will disable all the highlighted versions of the keys, since only one key can be highlighted at any time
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
			keyboardControls.periodHighlightedKey.guiTexture.enabled = false;
			keyboardControls.forwardSlashHighlightedKey.guiTexture.enabled = false;
			keyboardControls.hyphenHighlightedKey.guiTexture.enabled = false;
			keyboardControls.spacebarHighlightedKey.guiTexture.enabled = false;
			// Lowering the flag makes the clearing pass run once per hover frame rather than every
			// frame.
			disableOtherHighlightKeys = false;
		}
	}
	// if the mouse hovers over the default key, enable the highlight version of the key
	void OnMouseOver ()
	{
		// Turning on this highlight does not turn off the others by itself. That happens in the
		// next Update, because of the flag set below.
		keyboardControls.cancelHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
}
