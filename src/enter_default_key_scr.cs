/*
 * Highlights the enter key while the pointer is over this object and, on the following Update,
 * hides the highlights of the other keys. It does this through the keyboard_scr found on the scene
 * object named "keyboard". OnMouseOver enables enterHighlightedKey's GUITexture and sets
 * disableOtherHighlightKeys. Update performs one clearing pass and then resets the flag. Start
 * must first assign keyboardControls, which both methods read.
 */
using UnityEngine;
using System;

	[Serializable]
	public class enter_default_key_scr : MonoBehaviour
	{
		/// <summary>
		/// Set by OnMouseOver and consumed by Update, so that the clearing pass happens only after
		/// a hover.
		/// </summary>
		public bool disableOtherHighlightKeys;
		[HideInInspector]
		public keyboard_scr keyboardControls;

		public virtual void  Start()
		{
			// Overrides any true value serialized from the inspector, which would otherwise
			// trigger a clearing pass before the first hover.
			disableOtherHighlightKeys = false;
			// Depends on an active object named "keyboard" carrying keyboard_scr; without it, Find
			// returns null and GetComponent throws here.
			keyboardControls = (keyboard_scr) GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
		}

		public virtual void  Update()
		{
			if(disableOtherHighlightKeys == true)
			{
				// enterHighlightedKey is omitted from this block, so the enter highlight lit by
				// OnMouseOver remains while highlights such as delete, e and eight are hidden.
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
				// With the flag cleared, Update does nothing on later frames until another hover
				// sets it again.
				disableOtherHighlightKeys = false;
			}
		}
		
		public virtual void  OnMouseOver()
		{
			// The enter highlight is left on after the pointer leaves; the Update of a sibling
			// script such as e_default_key_scr turns it off when that key is hovered.
			keyboardControls.enterHighlightedKey.guiTexture.enabled = true;
			disableOtherHighlightKeys = true;
		}
	}
