/*
 * Turns a click on the highlighted Enter key into a click sound and the enterPressed flag on
 * virtual_screen_scr, leaving the screen script to act on it.
 */
using UnityEngine;

[System.Serializable]
public class enter_highlighted_key_scr : MonoBehaviour
{
    public bool keyPressed;
    [HideInInspector]
    public AudioSource keypressSound;
    public enter_highlighted_key_scr()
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
            // Only the flag is set here; this key changes no text or line count.
            GameObject.Find("virtual_screen").GetComponent<virtual_screen_scr>().enterPressed = true;
            keyPressed = false;
        }
    }
    virtual public void OnMouseExit()
    {
        // Hides the Enter highlight when the pointer leaves.
        GameObject.Find("keyboard").GetComponent<keyboard_scr>().enterHighlightedKey.guiTexture.enabled = false;
    }
    virtual public void OnMouseDown()
    {
        keyPressed = true;
    }
    /// <summary>
    /// keypressSound comes only from this call, which the engine makes once at load.
    /// </summary>
    virtual public void Main()
    {
        keypressSound = (AudioSource)GameObject.Find("keypress_sound").GetComponent(typeof(AudioSource));
    }
}
