using UnityEngine;

[System.Serializable]
public class five_highlighted_key_scr : MonoBehaviour
{
    public bool keyPressed;
    [HideInInspector]
    public AudioSource keypressSound;
    public five_highlighted_key_scr()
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
            // After the wrap numOfInputLines is 2, so the line-1 branch below is skipped and the
            // later-line branch takes the digit.
            if (GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines == 1)
                if (!(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width < GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth))
                {
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "\n";
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines = GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines + 1;
                }
            if (GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines == 1)
            {
                GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "5";
                keyPressed = false;
            }
            // The width cap for later lines is Mathf.Round(maxTextWidth * 1.03f); for maxTextWidth
            // 200 that is 206.
            if (GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines != 1 && GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines <= GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxNumOfInputLines)
                if (!(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth * 1.03f)))
                {
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "5";
                    // When the limit blocks the digit, keyPressed is still cleared below so the
                    // sound plays only once.
                    keyPressed = false;
                }
            keyPressed = false;
        }
    }
    virtual public void OnMouseExit()
    {
        // Hides this key's highlight once the pointer leaves.
        GameObject.Find("keyboard").GetComponent<keyboard_scr>().fiveHighlightedKey.guiTexture.enabled = false;
    }
    virtual public void OnMouseDown()
    {
        keyPressed = true;
    }
    /// <summary>
    /// Finds the AudioSource on the object named keypress_sound. Update calls Play on it, so this
    /// must run before any press is handled.
    /// </summary>
    virtual public void Main()
    {
        keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
    }
}
