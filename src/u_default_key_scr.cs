/*
 * Lights up the "U" key of an on-screen keyboard while the pointer rests on this object, and
 * blanks the highlights of the other keys. OnMouseOver enables this key's highlight texture and
 * raises disableOtherHighlightKeys. Update acts on that flag once, disabling the rest of the
 * highlights found on the shared keyboard_scr component, and then lowers it. The reference to that
 * component is set in Start, which has to run before either method.
 */
using System;
using UnityEngine;

[Serializable]
public class u_default_key_scr : MonoBehaviour
{
	public bool disableOtherHighlightKeys;

	[HideInInspector]
	public keyboard_scr keyboardControls;

	/// <summary>
	/// Empty, because Unity creates the component itself; setup waits for Start, when scene objects
	/// can be looked up.
	/// </summary>
	public u_default_key_scr()
	{
	}

	public virtual void Start()
	{
		// Starts false, so Update does nothing until the pointer has been over this key.
		this.disableOtherHighlightKeys = false;
		// Casts the component that is looked up by type on the object named "keyboard". A missing
		// component gives null here, and the first access in Update or OnMouseOver then throws.
		this.keyboardControls = (keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}

	public virtual void Update()
	{
		if (this.disableOtherHighlightKeys)
		{
			this.keyboardControls.cancelHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.oneHighlightedKey.guiTexture.enabled = false;
			// Clears the "2" highlight that key's script left on, among 47 highlights in all. The
			// "U" highlight is skipped, so the one just enabled survives.
			this.keyboardControls.twoHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.threeHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.fourHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.fiveHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.sixHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.sevenHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.eightHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.nineHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.zeroHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.underscoreHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.tabHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.qHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.wHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.eHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.rHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.tHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.yHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.iHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.oHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.pHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.backspaceHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.uppercaseHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.aHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.sHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.dHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.fHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.gHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.hHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.jHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.kHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.lHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.enterHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.deleteHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.zHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.xHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.cHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.vHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.bHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.nHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.mHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.exclamationHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.periodHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.forwardSlashHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.hyphenHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.spacebarHighlightedKey.guiTexture.enabled = false;
			// Reset so the list runs again only after another OnMouseOver call sets the flag.
			this.disableOtherHighlightKeys = false;
		}
	}

	public virtual void OnMouseOver()
	{
		// Runs each frame of the hover, so the other highlights keep being cleared. Once the
		// pointer leaves, the "U" highlight stays on until another key's script turns it off.
		this.keyboardControls.uHighlightedKey.guiTexture.enabled = true;
		this.disableOtherHighlightKeys = true;
	}
}
