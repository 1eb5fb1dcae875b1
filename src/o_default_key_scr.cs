/*
 * Highlights the o key while the pointer is over this object and turns off every other key's
 * highlight. OnMouseOver enables the o highlight and raises disableOtherHighlightKeys. On the next
 * Update, the highlight GUITexture of each of the 47 other keys on the keyboard_scr located in
 * Start is disabled and the flag is lowered. Nothing happens in Update until a hover raises the
 * flag.
 */
using System;
using UnityEngine;

[Serializable]
public class o_default_key_scr : MonoBehaviour
{
	/// <summary>
	/// A one-shot request from OnMouseOver to Update that is cleared after each pass. Start sets it
	/// to false, discarding any Inspector value.
	/// </summary>
	public bool disableOtherHighlightKeys;
	[HideInInspector]
	public keyboard_scr keyboardControls;
	
	public void Start()
	{
		disableOtherHighlightKeys = false;
		// Depends on an object named "keyboard" holding a keyboard_scr. Without one, Find returns
		// null and Start throws here.
		keyboardControls = (keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}
	
	public void Update()
	{
		if (disableOtherHighlightKeys)
		{
            // Lists all keys except o, so after OnMouseOver the o highlight is the only one this
            // pass leaves on.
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
			// Lowered after the textures are hidden so the pass does not repeat without a new
			// hover.
			disableOtherHighlightKeys = false;
		}
	}
	
	/// <summary>
	/// Unity calls this each frame the pointer is over this object. The o highlight is turned on
	/// here and this class never disables it.
	/// </summary>
	public void OnMouseOver()
	{
        keyboardControls.oHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
	
	public void Main()
	{
	}
}
