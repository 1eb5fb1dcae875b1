/*
 * Handles the highlighted quit button. Leaving hides the highlight. The first click plays the
 * click sound, resets GameSetup's static score and star coins to 0 and lives to 3, and sets c on
 * the quit_game object's quit component; later clicks are ignored.
 */
using UnityEngine;

[System.Serializable]
public class quit_highlighted_btn_scr : MonoBehaviour
{
    [HideInInspector] public GameObject _GM;
    [HideInInspector] public AudioSource buttonClick;
    [HideInInspector] public bool playAgainMenuEnabled;

    void Awake ()
    {
        _GM = GameObject.Find("_GM");
        buttonClick = (AudioSource)GameObject.Find("button_click").GetComponent(typeof(AudioSource));
        playAgainMenuEnabled = true;
    }

    void OnMouseExit ()
    {
        ((GameSetup)_GM.GetComponent(typeof(GameSetup))).quitHighlightedBtn.guiTexture.enabled = false;
    }
    
    void OnMouseDown ()
    {
    if (playAgainMenuEnabled)
    {
        buttonClick.Play ();

        GameSetup.GM_HeroScore = 0;
        GameSetup.starCoinCount = 0;
        GameSetup.livesLeft = 3;
        
        ((quit)GameObject.Find("quit_game").GetComponent(typeof(quit))).c = true;

        playAgainMenuEnabled = false;
    }
    }
}
