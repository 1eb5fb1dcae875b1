/*
 * Shows the E key's highlight while the pointer is over this object and, on the next Update, hides
 * the highlights of the other keys. Those highlights come from the keyboard_scr on the scene
 * object named "keyboard". OnMouseOver turns on eHighlightedKey's GUITexture and sets
 * disableOtherHighlightKeys. Update acts on that flag once and resets it. Start assigns
 * keyboardControls, which both later methods depend on.
 */
using UnityEngine;
using System;

	[Serializable]
	public class e_default_key_scr : MonoBehaviour
	{
		/// <summary>
		/// Carries a single request from OnMouseOver to Update; it is true only between a hover
		/// frame and the Update that handles it.
		/// </summary>
		public bool disableOtherHighlightKeys;
		[HideInInspector]
		public keyboard_scr keyboardControls;

		public virtual void  Start()
		{
			// A public serialized bool could arrive as true from the inspector; forcing it false
			// keeps Update from hiding highlights before any hover.
			disableOtherHighlightKeys = false;
			// If no active object is named "keyboard", Find yields null and this line throws,
			// leaving keyboardControls unset for OnMouseOver.
			keyboardControls = (keyboard_scr) GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
		}

		public virtual void  Update()
		{
			if(disableOtherHighlightKeys == true)
			{
				// The list skips eHighlightedKey, so hiding the others never undoes the highlight
				// this script turned on; it does include deleteHighlightedKey, eightHighlightedKey
				// and enterHighlightedKey.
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
				// Resetting here means the long list runs once per request instead of every frame;
				// continued hovering sets the flag again.
				disableOtherHighlightKeys = false;
			}
		}
		
		public virtual void  OnMouseOver()
		{
			// This highlight stays lit after the pointer leaves, until another key script's
			// Update, such as delete_default_key_scr's, disables it.
			keyboardControls.eHighlightedKey.guiTexture.enabled = true;
			disableOtherHighlightKeys = true;
		}
	}
