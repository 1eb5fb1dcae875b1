/*
 * Handles one on-screen key that types e or E into the shared virtual screen text. A mouse press
 * only sets keyPressed. The next Update plays the click sound, wraps the first input line when it
 * is already full, and appends the letter, taking its case from the static uppercase flag. The
 * line count, the width limits and the text itself all live on the virtual_screen object's
 * virtual_screen_scr, which each key script edits in place.
 */
using UnityEngine;

[System.Serializable]
public class e_highlighted_key_scr : MonoBehaviour
{
    /// <summary>
    /// Set by OnMouseDown and cleared on every path through Update, so one click produces at most
    /// one character.
    /// </summary>
    public bool keyPressed;
    [HideInInspector]
    public AudioSource keypressSound;
    public e_highlighted_key_scr()
    {

    }
    virtual public void Start()
    {
        keyPressed = false;
    }
    virtual public void Update()
    {
        if (keyPressed)
        {
            keypressSound.Play();
            if (GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines == 1)
                if (!(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width < GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth))
                {
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "\n";
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines = GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines + 1;
                }
            if (GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines == 1)
            {
                if (uppercase_default_key_scr.uppercaseEnabled)
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "E";
                else
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "e";
                keyPressed = false;
            }
            // This runs in the same frame as a wrap, so the letter lands on the new line. Later
            // lines get 5% slack: with maxTextWidth 200 the limit is Mathf.Round(210) = 210. Past
            // maxNumOfInputLines nothing is added, though the sound has still played.
            if (GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines != 1 && GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines <= GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxNumOfInputLines)
                if (!(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth * 1.05f)))
                {
                    if (uppercase_default_key_scr.uppercaseEnabled)
                        GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "E";
                    else
                        GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "e";
                    // keyPressed is also cleared after these checks, so a press refused at the
                    // width or line limit is dropped rather than replayed every frame.
                    keyPressed = false;
                }
            keyPressed = false;
        }
    }
    virtual public void OnMouseExit()
    {
        // Hides this key's own highlight texture, which keyboard_scr holds, once the pointer
        // leaves the key.
        GameObject.Find("keyboard").GetComponent<keyboard_scr>().eHighlightedKey.guiTexture.enabled = false;
    }
    virtual public void OnMouseDown()
    {
        keyPressed = true;
    }
    /// <summary>
    /// The engine runs Main once at load, so keypressSound is set before the first press.
    /// </summary>
    virtual public void Main()
    {
        keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
    }
}
