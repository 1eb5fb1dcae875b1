/*
 * Highlights the R key of an on-screen keyboard while the mouse pointer is over this object's
 * collider, and clears the highlight textures of the other keys. OnMouseOver turns the R highlight
 * on and raises disableOtherHighlightKeys. The next Update that sees the flag disables the other
 * highlights held by the shared keyboard_scr, then lowers the flag. Nothing here turns the R
 * highlight off; sibling scripts such as s_default_key_scr do that in their own Update when the
 * pointer reaches their key.
 */
using UnityEngine;

[System.Serializable]
public class r_default_key_scr : MonoBehaviour
{
	/// <summary>
	/// One-frame request passed from OnMouseOver to Update, so the long clearing pass runs only
	/// after a hover and not on every frame.
	/// </summary>
	public bool disableOtherHighlightKeys;
	/// <summary>
	/// Start overwrites this with the keyboard_scr found in the scene, so no Inspector value is
	/// kept.
	/// </summary>
	[HideInInspector]
	public keyboard_scr keyboardControls;
	
	public r_default_key_scr ()
	{
	}
	
	public virtual void Start ()
	{
		// Drops any serialized true value, so no clearing pass runs before the first hover.
		disableOtherHighlightKeys = false;
		// Needs an active GameObject named "keyboard" that carries keyboard_scr. If
		// GameObject.Find returns null, the GetComponent call throws and keyboardControls stays
		// null, so Update and OnMouseOver would fail later.
		keyboardControls = ((keyboard_scr)(GameObject.Find ("keyboard").GetComponent (typeof(keyboard_scr))));
	}
	
	public virtual void Update ()
	{
		if (disableOtherHighlightKeys) {
			// The list names every highlighted key except rHighlightedKey, so the R highlight set
			// in OnMouseOver survives this pass.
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
			// Lowered so each hover causes exactly one clearing pass.
			disableOtherHighlightKeys = false;
		}
	}
	
	public virtual void OnMouseOver ()
	{
		// Unity calls OnMouseOver on each frame the pointer stays over the collider, so the
		// highlight is set again every frame.
		keyboardControls.rHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}

	public virtual void Main ()
	{
	}
}
