/*
 * While the pointer hovers, shows the save-and-quit highlighted texture and hides the quit and
 * play-again ones on the GameSetup found on _GM.
 */
using UnityEngine;

[System.Serializable]
public class save_and_quit_default_btn_scr : MonoBehaviour
{
    void OnMouseOver ()
    {
        ((GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup))).saveAndQuitHighlightedBtn.guiTexture.enabled = true;
        ((GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup))).quitHighlightedBtn.guiTexture.enabled = false;
        ((GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup))).playAgainHighlightedBtn.guiTexture.enabled = false;
    }
}
