/*
 * Keeps the underscore key of an on-screen keyboard highlighted while the pointer is over this
 * object, and turns off every other listed key highlight. Hovering runs OnMouseOver, which enables
 * the underscore highlight and sets a flag read only by this instance's Update. Update then
 * disables the remaining highlight textures on the keyboard_scr component and clears the flag.
 * Both methods depend on Start having cached that component.
 */
using System;
using UnityEngine;

[Serializable]
public class underscore_default_key_scr : MonoBehaviour
{
	/// <summary>
	/// Per-instance, so each key script tracks its own pending clear; it is true from an
	/// OnMouseOver call until the next Update.
	/// </summary>
	public bool disableOtherHighlightKeys;

	[HideInInspector]
	public keyboard_scr keyboardControls;

	public underscore_default_key_scr()
	{
	}

	/// <summary>
	/// Caches the lookup so that Update and OnMouseOver need no scene search, and resets the flag.
	/// </summary>
	public virtual void Start()
	{
		this.disableOtherHighlightKeys = false;
		// Needs an object named "keyboard" that carries keyboard_scr. Without the object, Find
		// returns null and this line throws.
		this.keyboardControls = (keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}

	public virtual void Update()
	{
		// Nothing happens on frames after the pointer has left, since no OnMouseOver call has set
		// the flag.
		if (this.disableOtherHighlightKeys)
		{
			// Turns off 47 textures in all. underscoreHighlightedKey is left out, so hovering here
			// never switches off the underscore highlight itself. For example, when the pointer
			// moves from "U" to "_", this list includes the U highlight and clears it.
			this.keyboardControls.cancelHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.oneHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.twoHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.threeHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.fourHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.fiveHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.sixHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.sevenHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.eightHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.nineHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.zeroHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.tabHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.qHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.wHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.eHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.rHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.tHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.yHighlightedKey.guiTexture.enabled = false;
			this.keyboardControls.uHighlightedKey.guiTexture.enabled = false;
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
			this.disableOtherHighlightKeys = false;
		}
	}

	public virtual void OnMouseOver()
	{
		// Unity calls this only for objects with a collider, once each frame of the hover.
		// Enabling an already enabled texture again changes nothing.
		this.keyboardControls.underscoreHighlightedKey.guiTexture.enabled = true;
		this.disableOtherHighlightKeys = true;
	}
}
