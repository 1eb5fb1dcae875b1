using UnityEngine;

[System.Serializable]
public class eight_highlighted_key_scr : MonoBehaviour
{
    public bool keyPressed;
    [HideInInspector]
    public AudioSource keypressSound;
    public eight_highlighted_key_scr()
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
                GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "8";
                keyPressed = false;
            }
            // Later lines allow 3% slack: with maxTextWidth 300 the cap is Mathf.Round(309) = 309.
            // After a wrap this block runs in the same frame, so 8 starts the new line.
            if (GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines != 1 && GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines <= GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxNumOfInputLines)
                if (!(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth * 1.03f)))
                {
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "8";
                    // If the width or line limit blocks the append, keyPressed is cleared below.
                    keyPressed = false;
                }
            keyPressed = false;
        }
    }
    virtual public void OnMouseExit()
    {
        // Turns off this key's highlight when the pointer leaves it.
        GameObject.Find("keyboard").GetComponent<keyboard_scr>().eightHighlightedKey.guiTexture.enabled = false;
    }
    virtual public void OnMouseDown()
    {
        keyPressed = true;
    }
    /// <summary>
    /// keypressSound is assigned only here; the engine runs Main once at load.
    /// </summary>
    virtual public void Main()
    {
        keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
    }
}
