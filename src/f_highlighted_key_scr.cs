using UnityEngine;

[System.Serializable]
public class f_highlighted_key_scr : MonoBehaviour
{
    public bool keyPressed;
    [HideInInspector]
    public AudioSource keypressSound;
    public f_highlighted_key_scr()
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
            // The wrap happens when the width is at or above maxTextWidth, measured before the
            // letter is added.
            if (GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines == 1)
                if (!(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width < GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth))
                {
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "\n";
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines = GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines + 1;
                }
            if (GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines == 1)
            {
                // The case is read at the moment the press is handled, from a static flag on
                // uppercase_default_key_scr.
                if (uppercase_default_key_scr.uppercaseEnabled)
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "F";
                else
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "f";
                keyPressed = false;
            }
            // Lines after the first get 5% slack: maxTextWidth 400 gives Mathf.Round(420) = 420. A
            // wrap in this same frame makes this branch append f to the new line.
            if (GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines != 1 && GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines <= GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxNumOfInputLines)
                if (!(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth * 1.05f)))
                {
                    if (uppercase_default_key_scr.uppercaseEnabled)
                        GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "F";
                    else
                        GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "f";
                    // keyPressed is also cleared below when the append is refused, so the click
                    // sound plays once.
                    keyPressed = false;
                }
            keyPressed = false;
        }
    }
    virtual public void OnMouseExit()
    {
        // Clears this key's highlight when the pointer leaves.
        GameObject.Find("keyboard").GetComponent<keyboard_scr>().fHighlightedKey.guiTexture.enabled = false;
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
