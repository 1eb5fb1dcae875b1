/*
 * Shows the "h" key's highlight on an on-screen keyboard while the pointer is over this object,
 * and clears the other key highlights stored on the scene's keyboard_scr. OnMouseOver enables the
 * own highlight and raises disableOtherHighlightKeys. Update then switches every other listed
 * highlight off and drops the flag. Both methods depend on the keyboardControls reference that
 * Start resolves, so Start is required before either can work.
 */
#pragma warning disable 168
#pragma warning disable 219


[System.Serializable]
public class h_default_key_scr : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Handshake between OnMouseOver, which sets it, and Update, which clears it; any Inspector
	/// value is replaced in Start.
	/// </summary>
	public bool disableOtherHighlightKeys;

	/// <summary>
	/// Kept out of the Inspector because it is found at runtime in Start.
	/// </summary>
	[UnityEngine.HideInInspector]
	public keyboard_scr keyboardControls;

	public h_default_key_scr()
	{
	}

	public virtual void Start()
	{
		disableOtherHighlightKeys = false;
		// A missing "keyboard" object makes Find return null and this line throw. A keyboard
		// object without keyboard_scr leaves the field null for Update and OnMouseOver.
		keyboardControls = (keyboard_scr)(UnityEngine.GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr)));
	}

	public virtual void Update()
	{
		// False on every frame that follows a clear until the pointer hovers again, so idle frames
		// cost only this test.
		if (disableOtherHighlightKeys)
		{
			// Every highlight except hHighlightedKey is hidden. That exclusion is what lets the
			// "h" highlight survive the pass; listing it would undo OnMouseOver straight away.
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
			// Clears the request so the loop above runs once per hover call rather than each
			// frame.
			disableOtherHighlightKeys = false;
		}
	}

	public virtual void OnMouseOver()
	{
		// Unity fires this repeatedly while the pointer is over the object, so the highlight stays
		// enabled during the hover. This class never disables it; the other key scripts' Update
		// methods do, via hHighlightedKey.
		keyboardControls.hHighlightedKey.guiTexture.enabled = true;
		disableOtherHighlightKeys = true;
	}

	public virtual void Main()
	{
	}
}
