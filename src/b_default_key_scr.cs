/*
 * Shows the highlight texture for the B key on the on-screen keyboard while the cursor is over
 * this object, and hides the other key highlights that keyboard_scr holds. OnMouseOver turns the B
 * highlight on and raises disableOtherHighlightKeys. The next Update sees the flag, switches off
 * every highlight in its list and lowers the flag again. The B highlight is never turned off here;
 * another key's script, such as a_default_key_scr, clears it when the cursor moves onto that key.
 */
using UnityEngine;

public class b_default_key_scr : MonoBehaviour 
{
    /// <summary>
    /// Handshake between OnMouseOver and Update: true means a hide pass is pending. It is public,
    /// so it shows in the Inspector, but Start resets it to false whatever was set there.
    /// </summary>
    public bool disableOtherHighlightKeys;
    /// <summary>
    /// Shared keyboard_scr that owns all the highlight objects. Start fills it in from the scene
    /// object named keyboard, and both OnMouseOver and Update dereference it, so that object must
    /// exist with a keyboard_scr on it.
    /// </summary>
    [HideInInspector] public keyboard_scr keyboardControls;

	// Use this for initialization
	void Start () 
    {
        disableOtherHighlightKeys = false;
        keyboardControls = (keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr));
	}
	
	// Update is called once per frame
	void Update () 
    {
        //Disable the other highlighted keys
        if (disableOtherHighlightKeys == true)
        {
            // The list covers every highlight except bHighlightedKey, and it includes
            // aHighlightedKey, so moving from A to B clears A here.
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
            keyboardControls.nHighlightedKey.guiTexture.enabled = false; 
            keyboardControls.mHighlightedKey.guiTexture.enabled = false;
            keyboardControls.exclamationHighlightedKey.guiTexture.enabled = false;
            keyboardControls.periodHighlightedKey.guiTexture.enabled = false;
            keyboardControls.forwardSlashHighlightedKey.guiTexture.enabled = false;
            keyboardControls.hyphenHighlightedKey.guiTexture.enabled = false;
            keyboardControls.spacebarHighlightedKey.guiTexture.enabled = false;

            // Clearing the flag makes this a single pass. While the cursor stays on the key,
            // OnMouseOver raises the flag again each frame, so the hide pass repeats for as long
            // as the hover lasts.
            disableOtherHighlightKeys = false;
        }     
	}

    /// <summary>
    /// Runs on each frame the mouse is over this object. It only lights B and leaves hiding the
    /// rest to the next Update.
    /// </summary>
    void OnMouseOver()
    {
        keyboardControls.bHighlightedKey.guiTexture.enabled = true;
        disableOtherHighlightKeys = true;
    }
}
