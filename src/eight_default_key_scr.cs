/*
 * Turns on the eight key's highlight when the pointer is over this object and clears the remaining
 * key highlights on the next Update. It relies on the keyboard_scr attached to the scene object
 * named "keyboard". OnMouseOver lights eightHighlightedKey's GUITexture and raises
 * disableOtherHighlightKeys. Update consumes that flag once by hiding the other highlights and
 * lowering it. Start must fill keyboardControls first.
 */
using UnityEngine;
using System;

	[Serializable]
	public class eight_default_key_scr : MonoBehaviour
	{
		/// <summary>
		/// A handoff flag that OnMouseOver raises and Update lowers after it has disabled the other
		/// keys' textures.
		/// </summary>
		public bool disableOtherHighlightKeys;
		[HideInInspector]
		public keyboard_scr keyboardControls;

		public virtual void  Start()
		{
			// Because the field is public, an inspector value of true would otherwise cause a hide
			// pass on the first frame with no hover.
			disableOtherHighlightKeys = false;
			// The lookup is by object name, so renaming the "keyboard" object makes Find return
			// null and this GetComponent call throw.
			keyboardControls = (keyboard_scr) GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
		}

		public virtual void  Update()
		{
			if(disableOtherHighlightKeys == true)
			{
				// eightHighlightedKey is the one key absent here, so the highlight set in
				// OnMouseOver survives while any other lit key, such as enter or delete, is
				// switched off.
				keyboardControls.cancelHighlightedKey.guiTexture.enabled = false;
				keyboardControls.oneHighlightedKey.guiTexture.enabled = false;
				keyboardControls.twoHighlightedKey.guiTexture.enabled = false;
				keyboardControls.threeHighlightedKey.guiTexture.enabled = false;
				keyboardControls.fourHighlightedKey.guiTexture.enabled = false;
				keyboardControls.fiveHighlightedKey.guiTexture.enabled = false;
				keyboardControls.sixHighlightedKey.guiTexture.enabled = false;
				keyboardControls.sevenHighlightedKey.guiTexture.enabled = false;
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
				keyboardControls.hyphenHighlightedKey.guiTexture.enabled = false;
				keyboardControls.spacebarHighlightedKey.guiTexture.enabled = false;
				// Lowering the flag makes the pass run once; Unity calls OnMouseOver on every
				// frame the pointer remains over the object, which raises it again.
				disableOtherHighlightKeys = false;
			}
		}
		
		public virtual void  OnMouseOver()
		{
			// No code in this class hides this highlight later; e.g. enter_default_key_scr's
			// Update disables it after the enter key is hovered.
			keyboardControls.eightHighlightedKey.guiTexture.enabled = true;
			disableOtherHighlightKeys = true;
		}
	}
