/*
 * Lights the z key's highlight while the pointer is over it and turns off the keyboard's other
 * highlights. OnMouseOver shows zHighlightedKey and raises disableOtherHighlightKeys. Update, when
 * that flag is set, disables the GUITexture of each other highlight listed on keyboard_scr, then
 * lowers the flag. This script never turns z's own highlight off.
 */
using UnityEngine;

[System.Serializable]
public class z_default_key_scr : MonoBehaviour
{
	public bool disableOtherHighlightKeys;
	
	[HideInInspector]
	public keyboard_scr keyboardControls;
	
	public virtual void Start()
	{
		disableOtherHighlightKeys = false;
		keyboardControls = (GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))  as  keyboard_scr);
	}
	
	public virtual void Update()
	{
		// OnMouseOver sets the flag every frame the pointer stays on the key. The other highlights
		// are therefore switched off again on each following Update for as long as the hover
		// lasts.
		if ( disableOtherHighlightKeys )
		{
			// The list leaves out zHighlightedKey, so the highlight just turned on by OnMouseOver
			// stays on.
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
			// Lowered after the sweep, so each hover frame causes one sweep. Once the pointer
			// leaves, nothing sets the flag and the sweeps stop.
			disableOtherHighlightKeys = false;
		}
	}
	
	/// <summary>
	/// Unity calls this each frame the pointer is over the collider. It needs keyboardControls to
	/// have been set in Start.
	/// </summary>
	public virtual void OnMouseOver()
	{
		keyboardControls.zHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
	
	/// <summary>
	/// Empty; the engine runs it once at load.
	/// </summary>
	public virtual void Main()
	{
	}
	
}
