/*
 * Handles the highlighted Controls button of the pause menu. Moving the mouse off it hides the
 * highlight, and clicking it plays buttonClick and shows playerControlsGraphic.
 */
using UnityEngine;

[System.Serializable]
public class controls_highlighted_btn_scr : MonoBehaviour {
	[HideInInspector]
	public AudioSource buttonClick;
 public controls_highlighted_btn_scr() {
}
 public void OnMouseExit () {
(((pause_menu_scr) (GameObject.@Find ("pause_menu")).GetComponent (typeof(pause_menu_scr))).controlsHighlightedBtn.guiTexture).enabled = false ;
	 }
 /// <summary>
 /// buttonClick is assigned only in Main, so Main must have run before a click.
 /// </summary>
 public void OnMouseDown () {
buttonClick .Play ();
(((pause_menu_scr) (GameObject.@Find ("pause_menu")).GetComponent (typeof(pause_menu_scr))).playerControlsGraphic.guiTexture).enabled = true ;
	 }
 public void Main () {
buttonClick  = (AudioSource) (GameObject.@Find ("button_click")).GetComponent (typeof(AudioSource));
	 }
}
