/*
 * Keeps the 0 key visibly highlighted while hovered and all other listed keyboard highlights off.
 * OnMouseOver enables zeroHighlightedKey and raises disableOtherHighlightKeys. Update then
 * disables the GUITexture of each other highlight named on keyboard_scr and lowers the flag again.
 * Nothing here hides the 0 highlight, and keyboard_scr must be on an object named keyboard when
 * Start runs.
 */
using UnityEngine;

[System.Serializable]
public class zero_default_key_scr : MonoBehaviour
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
		// True after any frame with the pointer over this key, since OnMouseOver sets it on each
		// such frame; otherwise Update does nothing.
		if ( disableOtherHighlightKeys )
		{
			// zeroHighlightedKey is the one highlight missing from this list, while
			// zHighlightedKey is included. Hovering 0 therefore turns off a highlight that the z
			// key left on.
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
			// Cleared after the sweep. If the pointer is still on the key, OnMouseOver raises the
			// flag again and the sweep repeats on the next frame.
			disableOtherHighlightKeys = false;
		}
	}
	
	/// <summary>
	/// Runs each frame the pointer rests on this key's collider. Update consumes the flag it
	/// raises.
	/// </summary>
	public virtual void OnMouseOver()
	{
		keyboardControls.zeroHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}
	
	/// <summary>
	/// Empty; the engine runs it once at load.
	/// </summary>
	public virtual void Main()
	{
	}
	
}
