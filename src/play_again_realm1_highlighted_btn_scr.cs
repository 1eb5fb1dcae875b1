/*
 * Handles the highlighted play-again button. Leaving hides the highlight. The first click plays
 * the click sound, raises GameSetup's HUD and menu fade flags, starts the fade_out fade, and loads
 * the map scene one second later.
 */
using UnityEngine;

[System.Serializable]
public class play_again_realm1_highlighted_btn_scr : MonoBehaviour
{
  [HideInInspector] public GameObject _GM;
  [HideInInspector] public AudioSource buttonClick;
  [HideInInspector] public bool playAgainMenuEnabled;

  void Awake ()
  {
    buttonClick = (AudioSource)GameObject.Find("button_click").GetComponent(typeof(AudioSource));
    playAgainMenuEnabled = true;
  }

  void Start ()
  {
    _GM = GameObject.Find ("_GM");
  }
    
  void OnMouseExit ()
  {
      ((GameSetup)_GM.GetComponent(typeof(GameSetup))).playAgainHighlightedBtn.guiTexture.enabled = false;
  }
    
  void OnMouseDown ()
  {
    if (playAgainMenuEnabled)
      {
          buttonClick.Play ();

          ((GameSetup)_GM.GetComponent(typeof(GameSetup))).fadeOutHUD = true;
          ((GameSetup)_GM.GetComponent(typeof(GameSetup))).fadeOutMenu = true;
  
          ((fade_out_scr)GameObject.Find("fade_out").GetComponent(typeof(fade_out_scr))).enableFade = true;

          Invoke("PlayAgain", 1);

          // Cleared so that clicks during the one-second delay cannot queue another load or replay
          // the sound.
          playAgainMenuEnabled = false;
      }
    }
    
  void PlayAgain ()
  {
    Application.LoadLevel("map");
  }
}
