using UnityEngine;

[System.Serializable]
public class exclamation_highlighted_key_scr : MonoBehaviour
{
    public bool keyPressed;
    [HideInInspector]
    public AudioSource keypressSound;
    public exclamation_highlighted_key_scr()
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
                GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "!";
                keyPressed = false;
            }
            // Lines after the first get 3% slack: maxTextWidth 100 gives a cap of Mathf.Round(103)
            // = 103. When numOfInputLines is above maxNumOfInputLines, the click still sounds but
            // no mark is added.
            if (GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines != 1 && GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().numOfInputLines <= GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxNumOfInputLines)
                if (!(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.GetScreenRect().width > Mathf.Round(GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().maxTextWidth * 1.03f)))
                {
                    GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().virtualScreenInputText.guiText.text += "!";
                    // An append clears keyPressed here; a blocked press is cleared below.
                    keyPressed = false;
                }
            keyPressed = false;
        }
    }
    virtual public void OnMouseExit()
    {
        // Hides this key's highlight texture when the pointer leaves.
        GameObject.Find("keyboard").GetComponent<keyboard_scr>().exclamationHighlightedKey.guiTexture.enabled = false;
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
