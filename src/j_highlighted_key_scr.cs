/*
 * Types j, or J while uppercase_default_key_scr.uppercaseEnabled holds, into the shared virtual
 * screen on a click. OnMouseDown only sets keyPressed. The next Update plays the key sound, moves
 * input to a second line once the first reaches maxTextWidth, and appends the letter within the
 * line-count and width limits. The virtual_screen_scr on the object named "virtual_screen" owns
 * the text, count and limits for all keys. OnMouseExit switches off this key's highlight on the
 * keyboard.
 */
using UnityEngine;

[System.Serializable]
public class j_highlighted_key_scr : MonoBehaviour
{
    /// <summary>
    /// A pending click. Each handled Update clears it, whether or not the letter fit.
    /// </summary>
    public bool keyPressed = new bool();
    [HideInInspector]
    public AudioSource keypressSound;
    /* GUI CONFIGURATION */
    public j_highlighted_key_scr()
    {
    }
    /* GUI FUNCTIONS */
    public virtual void Start()
    {
        keyPressed = false;
    }
    public virtual void Update()
    {
        if (keyPressed)
        {
            // Once line one is at least maxTextWidth wide, a newline is added and the count
            // becomes 2, so the one-line branch below is skipped for this press.
            keypressSound.Play();
            /* VIRT SCREEN AUTO LINE JUMPING */
            if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines == 1)
                if (!(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.GetScreenRect().width < ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).maxTextWidth))
                {
                    ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text += "\n";
                    ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines = ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines + 1;
                }
            /* VIRT SCREEN PAGE END */
            if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines == 1)
            {
                // Case comes from the static flag read right now, so a toggle between click and
                // Update is honoured.
                if (uppercase_default_key_scr.uppercaseEnabled)
                    ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text += "J";
                else
                    ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text += "j";
                keyPressed = false;
            }
            // Past the first line, the letter is appended only while numOfInputLines is at most
            // maxNumOfInputLines and the width is no greater than Mathf.Round(maxTextWidth *
            // 1.05). For example, a maxTextWidth of 180 gives 189.
            if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines != 1)
                if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines <= ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).maxNumOfInputLines)
                    if (!(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).maxTextWidth * 1.05f)))
                    {
                        if (uppercase_default_key_scr.uppercaseEnabled)
                            ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text += "J";
                        else
                            ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text += "j";
                        keyPressed = false;
                    }
            // Reached on every handled press, so a press that fails these limits is dropped rather
            // than kept for the next frame.
            keyPressed = false;
        }
    }
    /* GUI MOUSE FUNCTIONS */
    public virtual void OnMouseExit()
    {
        ((keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))).jHighlightedKey.guiTexture.enabled = false;
    }
    public virtual void OnMouseDown()
    {
        keyPressed = true;
    }
    public virtual void Main()
    {
        // This is the only assignment of keypressSound, so Main must have run before Update
        // handles a click.
        keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
    }
}
