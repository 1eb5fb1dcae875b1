/*
 * Appends the digit 4 to the virtual screen's input text when this key is clicked. OnMouseDown
 * only raises keyPressed; the next Update plays the click sound, breaks the first line once it
 * reaches maxTextWidth, then adds the digit if the line and width limits allow. The text, line
 * count and limits live on the virtual_screen_scr of the object named "virtual_screen", which the
 * other key scripts share. OnMouseExit hides this key's highlight on the keyboard object.
 */
using UnityEngine;

[System.Serializable]
public class four_highlighted_key_scr : MonoBehaviour
{
    /// <summary>
    /// Pending click. Every handled frame clears it, so a press that the limits reject is dropped,
    /// not retried.
    /// </summary>
    public bool keyPressed = new bool();
    [HideInInspector]
    public AudioSource keypressSound;
    /* GUI CONFIGURATION */
    public four_highlighted_key_scr()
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
            // If line one's width is at or above maxTextWidth, a newline is appended and the count
            // becomes 2. The check below then decides the digit instead of the one-line branch.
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
                ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text += "4";
                keyPressed = false;
            }
            // Past line one, the digit is kept only while numOfInputLines is within
            // maxNumOfInputLines and the width is at most Mathf.Round(maxTextWidth * 1.03). For
            // example, a maxTextWidth of 200 gives a bound of 206.
            if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines != 1)
                if (((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).numOfInputLines <= ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).maxNumOfInputLines)
                    if (!(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round(((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).maxTextWidth * 1.03f)))
                    {
                        ((virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr))).virtualScreenInputText.guiText.text += "4";
                        keyPressed = false;
                    }
            keyPressed = false;
        }
    }
    /* GUI MOUSE FUNCTIONS */
    public virtual void OnMouseExit()
    {
        ((keyboard_scr)GameObject.Find("keyboard").GetComponent(typeof(keyboard_scr))).fourHighlightedKey.guiTexture.enabled = false;
    }
    public virtual void OnMouseDown()
    {
        keyPressed = true;
    }
    public virtual void Main()
    {
        // Start leaves this unset, so Main must run before Update handles a press.
        keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
    }
}
