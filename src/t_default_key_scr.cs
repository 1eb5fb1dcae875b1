/*
 * Highlights the T key while the mouse hovers over this object and hides the highlights of the
 * other keys held by the shared keyboard_scr component. Hovering turns on the T highlight and sets
 * a flag. The next Update answers the flag with one pass that disables the other highlight images,
 * then clears the flag. The keyboard reference comes from Start, so Start must run before the
 * hover and update handlers can work.
 */
using UnityEngine;

[System.Serializable]
public class t_default_key_scr : MonoBehaviour {

	/// <summary>
	/// This is a one-shot request from OnMouseOver to Update. It goes true on hover and false again
	/// after one clearing pass.
	/// </summary>
	public bool disableOtherHighlightKeys;
	/// <summary>
	/// Never edited by hand, because Start overwrites it from the scene.
	/// </summary>
	[HideInInspector]
	public keyboard_scr keyboardControls;
	
	public void Start ()
	{
			disableOtherHighlightKeys = false;
			// Requires a scene object named "keyboard" carrying keyboard_scr. Without it, Find
			// yields null and this call throws.
			keyboardControls = (keyboard_scr) GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}
	
	public void Update ()
	{
			if(disableOtherHighlightKeys) {
				// Every image switched off here belongs to some other key, so the T highlight that
				// OnMouseOver just enabled survives the pass.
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
				// The letter row jumps from r to y, which leaves out this script's own T
				// highlight.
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
				// Unlike the spacebar script, this list includes the spacebar highlight, so moving
				// from the spacebar to T clears it.
				keyboardControls.spacebarHighlightedKey.guiTexture.enabled = false;
			
				// Cleared so the pass does not repeat every frame once the cursor has left.
				disableOtherHighlightKeys = false;
			}
	}
	
	public void OnMouseOver ()
	{
		// Unity calls this on each frame the cursor is over this object's collider, so the flag is
		// raised again for as long as the hover lasts.
		keyboardControls.tHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
	
}
