/*
 * Lights the j key's highlight while the cursor hovers this object's collider, and clears the
 * other key highlights kept by keyboard_scr. OnMouseOver enables the j texture and sets
 * disableOtherHighlightKeys. Update then disables 47 other highlight textures and resets the flag,
 * so the sweep runs only after a hover. keyboardControls, found in Start, is shared by both
 * callbacks.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class j_default_key_scr : MonoBehaviour
{
    /// <summary>
    /// Acts as a handoff from OnMouseOver to Update. While it is false, Update does nothing.
    /// </summary>
    public bool disableOtherHighlightKeys;

    [HideInInspector]
    public keyboard_scr keyboardControls;

    public virtual void Start()
    {
        disableOtherHighlightKeys = false;
        // This depends on an active scene object named "keyboard" carrying keyboard_scr. Without
        // it, Find or the later field accesses throw.
        keyboardControls = (keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
    }

    public virtual void Update()
    {
        if (disableOtherHighlightKeys)
        {
            // jHighlightedKey is skipped here, with h followed directly by k, so this key's own
            // highlight survives the sweep. The list has to match keyboard_scr's keys for the
            // other highlights to clear.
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
            // Resetting here means a single hover frame costs one sweep. Continued hovering
            // triggers one sweep per OnMouseOver call.
            disableOtherHighlightKeys = false;
        }
    }

    public virtual void OnMouseOver()
    {
        // Enabling is unconditional, so the highlight is set again on every hover frame, even if
        // it is already on. This script never switches it off.
        keyboardControls.jHighlightedKey.guiTexture.enabled = true;
        disableOtherHighlightKeys = true;
    }
    /// <summary>
    /// Empty, because Unity constructs the component and all setup is done in Start.
    /// </summary>
    public j_default_key_scr()
    {
    }
}
