/*
 * Handles the highlighted quit button. Moving the mouse off it hides the highlight. A click plays
 * the click sound, sets c on the quit component of quit_game, and tells the hero to unpause.
 */
using UnityEngine;

[System.Serializable]
public class quit_game_highlighted_btn_scr : MonoBehaviour {
 public bool isMap= false ;
	[HideInInspector]
	public AudioSource buttonClick;
 public quit_game_highlighted_btn_scr() {
}
 public void OnMouseExit () {
(((pause_menu_scr) (GameObject.@Find ("pause_menu")).GetComponent (typeof(pause_menu_scr))).quitGameHighlightedBtn.guiTexture).enabled = false ;
	 }
 public void OnMouseDown () {
buttonClick .Play ();
 quit  quitGameControls = (quit) (GameObject.@Find ("quit_game")).GetComponent (typeof(quit));
quitGameControls .c = true ;
 // Outside the map, the click resets score, star coins and lives to 0, 0 and 3 and unpauses
 // hero_lucas. On the map, it uses map_hero_controls on the hero object instead.
 if ( ! isMap ){
GameSetup .@GM_HeroScore = 0;
GameSetup .starCoinCount = 0;
GameSetup .livesLeft = 3;
 hero_lucas_scr heroControls = (hero_lucas_scr) (GameObject.@Find ("hero_lucas")).GetComponent (typeof(hero_lucas_scr));
heroControls .unpauseBtnPressed = true ;
}
else {
 map_hero_controls heroControls = (map_hero_controls) (GameObject.@Find ("hero")).GetComponent (typeof(map_hero_controls));
heroControls .unpauseBtnPressed = true ;
}
	 }
 public void Main () {
buttonClick  = (AudioSource) (GameObject.@Find ("button_click")).GetComponent (typeof(AudioSource));
	 }
}
