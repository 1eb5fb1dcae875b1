/*
 * Handles the highlighted unpause button. Moving the mouse off it hides the highlight, and a click
 * plays buttonClick and sets unpauseBtnPressed on the hero's controls.
 */
using UnityEngine;

[System.Serializable]
public class unpause_highlighted_btn_scr : MonoBehaviour {
 public bool isMap= false ;
	[HideInInspector]
	public AudioSource buttonClick;
 public unpause_highlighted_btn_scr() {
}
 public void OnMouseExit () {
(((pause_menu_scr) (GameObject.@Find ("pause_menu")).GetComponent (typeof(pause_menu_scr))).unpauseHighlightedBtn.guiTexture).enabled = false ;
	 }
 public void OnMouseDown () {
buttonClick .Play ();
// isMap chooses the hero: hero_lucas with hero_lucas_scr outside the map, or hero with
// map_hero_controls on it.
if ( ! isMap ){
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
