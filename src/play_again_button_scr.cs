/*
 * While the pointer hovers, shows the play-again highlighted texture and hides the quit and
 * save-and-quit ones on the GameSetup found on _GM.
 */
using UnityEngine;

[System.Serializable]
public class play_again_button_scr : MonoBehaviour
{
    void OnMouseOver ()
    {
        ((GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup))).playAgainHighlightedBtn.guiTexture.enabled = true;
        ((GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup))).quitHighlightedBtn.guiTexture.enabled = false;
        ((GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup))).saveAndQuitHighlightedBtn.guiTexture.enabled = false;
    }
}
