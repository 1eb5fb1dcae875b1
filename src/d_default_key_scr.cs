using UnityEngine;

[System.Serializable]
public class d_default_key_scr : MonoBehaviour
{
	/// <summary>
	/// Links OnMouseOver to the next Update. The highlight change is split across the two
	/// callbacks, and this flag carries it between them.
	/// </summary>
	public bool disableOtherHighlightKeys;
	
	[HideInInspector]// this hides the keyboardControls in the editor(you don't need to setup anything in the editor)
	public keyboard_scr keyboardControls; // This is the keyboard_scr parent object(you don't need to setup anything in the editor)
	
	// Use this for initialization
	void Start ()
	{
		// GameObject.Find returns null when no active object named "keyboard" exists, and the
		// GetComponent call below would then throw. The keyboard object must be active when this
		// key starts.
		disableOtherHighlightKeys = false;
// this let the d_default_key access the keyboard_scr script via the keyboardControls variable
		keyboardControls = (keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}
	
	// Update is called once per frame
	void Update ()
	{
		// dHighlightedKey is skipped in this list, between sHighlightedKey and fHighlightedKey.
		// That keeps the hovered key lit while all the others go dark.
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
			keyboardControls.backspaceHighlightedKey.guiTexture.enabled = false;
			keyboardControls.uppercaseHighlightedKey.guiTexture.enabled = false;
			keyboardControls.aHighlightedKey.guiTexture.enabled = false;
			keyboardControls.sHighlightedKey.guiTexture.enabled = false;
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
			// Once cleared, the other highlights stay off until another key's own hover enables
			// its highlight.
			disableOtherHighlightKeys = false;
		}
	}
	// if the mouse hovers over the default key, enable the highlight version of the key
	void OnMouseOver ()
	{
		// Both steps depend on keyboardControls having been set in Start. The own highlight is lit
		// here, and the others are cleared in Update.
		keyboardControls.dHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
}
