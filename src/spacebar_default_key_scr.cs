/*
 * Shows the spacebar's highlight image while the cursor is over this object and hides the other
 * keys' highlight images, which all live on a keyboard_scr component that the sibling per-key
 * scripts share. OnMouseOver turns the spacebar highlight on and raises a flag. The next Update
 * sees the flag, switches off the long list of other highlights and lowers the flag. Start has to
 * run first, because both other methods read keyboardControls, which it fills in by looking up the
 * scene object named "keyboard".
 */
using UnityEngine;

[System.Serializable]
public class spacebar_default_key_scr : MonoBehaviour {

	/// <summary>
	/// OnMouseOver sets this and Update consumes it, so each hover frame leads to one clearing
	/// pass. Start resets it to false, so a value set in the Inspector does not survive into play.
	/// </summary>
	public bool disableOtherHighlightKeys;
	/// <summary>
	/// Hidden because Start always assigns it at runtime from the scene lookup.
	/// </summary>
	[HideInInspector]
	public keyboard_scr keyboardControls;
	
	public void Start ()
	{
			disableOtherHighlightKeys = false;
			// If no object named "keyboard" exists, Find returns null and this line throws. The
			// reference then stays unset, and Update and OnMouseOver throw as well.
			keyboardControls = (keyboard_scr) GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}
	
	public void Update ()
	{
			if(disableOtherHighlightKeys) {
				// The list leaves out the spacebar's own highlight, so the image turned on by
				// OnMouseOver stays visible.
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
			
				// Lowering the flag limits the clearing pass to once per raise. OnMouseOver raises
				// it again on every frame the cursor stays over the object.
				disableOtherHighlightKeys = false;
			}
	}
	
	public void OnMouseOver ()
	{
		// Nothing in this script turns this image off. Other key scripts do it in their clearing
		// passes; the t script's list, for example, includes the spacebar highlight.
		keyboardControls.spacebarHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
	
}
