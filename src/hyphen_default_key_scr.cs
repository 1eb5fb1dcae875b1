/*
 * Turns on the hyphen key's highlight of an on-screen keyboard while the pointer rests on this
 * object, and turns off the other highlights kept by the keyboard_scr in the scene. The handover
 * works through a flag: OnMouseOver enables the highlight and sets it, then Update disables the
 * listed highlights and clears it. keyboardControls, found once in Start, is used by both, so
 * Start has to precede any hover.
 */
#pragma warning disable 168
#pragma warning disable 219


[System.Serializable]
public class hyphen_default_key_scr : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Carries one hover event from OnMouseOver into the next Update; Start resets it to false
	/// regardless of the Inspector.
	/// </summary>
	public bool disableOtherHighlightKeys;

	/// <summary>
	/// Hidden because Start resolves it by name in the scene.
	/// </summary>
	[UnityEngine.HideInInspector]
	public keyboard_scr keyboardControls;

	public hyphen_default_key_scr()
	{
	}

	public virtual void Start()
	{
		disableOtherHighlightKeys = false;
		// Find yields null and this call throws if no active "keyboard" object exists. A found
		// object lacking keyboard_scr leaves null here, and later member access fails.
		keyboardControls = (keyboard_scr)(UnityEngine.GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr)));
	}

	public virtual void Update()
	{
		// Nothing happens unless a hover has set the flag since the last clear.
		if (disableOtherHighlightKeys)
		{
			// hyphenHighlightedKey is the one highlight missing from this list, which keeps the
			// hovered key lit. Putting it in would cancel the highlight OnMouseOver enabled.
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
			keyboardControls.spacebarHighlightedKey.guiTexture.enabled = false;
			// Dropping the flag confines the clear to one pass per hover call.
			disableOtherHighlightKeys = false;
		}
	}

	public virtual void OnMouseOver()
	{
		// Unity calls this every frame the pointer stays over the object. The highlight is never
		// switched off here; the other key scripts' Update lists include hyphenHighlightedKey and
		// do that.
		keyboardControls.hyphenHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}

	public virtual void Main()
	{
	}
}
