/*
 * While the pointer hovers, shows the quit highlighted texture and hides the play-again and
 * save-and-quit ones on _GM's GameSetup; Start and Update have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class quit_default_btn_scr : MonoBehaviour
{
  void Start ()
  {

  }

  void Update ()
  {

  }

  void OnMouseOver ()
  {
      ((GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup))).quitHighlightedBtn.guiTexture.enabled = true;
      ((GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup))).playAgainHighlightedBtn.guiTexture.enabled = false;
      ((GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup))).saveAndQuitHighlightedBtn.guiTexture.enabled = false;
  }
}
