using System;
using UnityEngine;

/// <summary>
/// Per-key hover script for the o key. Hovering lights the o highlight, and a later Update switches
/// off every other highlight listed below, so only one key shows lit.
/// </summary>
[Serializable]
public class o_default_key_scr : MonoBehaviour
{
	/// <summary>
	/// Set by OnMouseOver and cleared by Update, so the sweep runs once per hover signal rather
	/// than every frame.
	/// </summary>
	public bool disableOtherHighlightKeys;
	[HideInInspector]
	public keyboard_scr keyboardControls;
	
	public void Start()
	{
		// Any value set in the Inspector is overwritten here, so no sweep runs before the first
		// hover.
		disableOtherHighlightKeys = false;
		// Needs an active object named exactly "keyboard" that carries keyboard_scr. If none
		// exists, Find returns null and this line throws, leaving keyboardControls unset for
		// Update.
		keyboardControls = (keyboard_scr)((GameObject)GameObject.Find("keyboard")).GetComponent(typeof(keyboard_scr));
	}
	
	public void Update()
	{
		// The o highlight is left out of this list on purpose. Switching it off here would undo
		// the hover that set the flag and make the key flicker.
		if (disableOtherHighlightKeys)
		{
			((GUITexture)keyboardControls.cancelHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.oneHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.twoHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.threeHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.fourHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.fiveHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.sixHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.sevenHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.eightHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.nineHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.zeroHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.underscoreHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.tabHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.qHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.wHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.eHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.rHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.tHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.yHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.uHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.iHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.pHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.backspaceHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.uppercaseHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.aHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.sHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.dHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.fHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.gHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.hHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.jHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.kHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.lHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.enterHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.deleteHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.zHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.xHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.cHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.vHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.bHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.nHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.mHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.exclamationHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.periodHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.forwardSlashHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.hyphenHighlightedKey.guiTexture).enabled = false;
			((GUITexture)keyboardControls.spacebarHighlightedKey.guiTexture).enabled = false;
			// If this reset is removed, the sweep repeats every frame. It would then also switch
			// off a key the pointer has since moved to.
			disableOtherHighlightKeys = false;
		}
	}
	
	/// <summary>
	/// Unity calls this every frame while the pointer stays over this key. The flag is set again
	/// each time, and this script never turns its own highlight off.
	/// </summary>
	public void OnMouseOver()
	{
		((GUITexture)keyboardControls.oHighlightedKey.guiTexture).enabled = true;
		disableOtherHighlightKeys = true;
	}
	
	public void Main()
	{
	}
}
