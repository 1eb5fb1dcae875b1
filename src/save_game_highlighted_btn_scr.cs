/*
 * Handles the highlighted save button. Moving the mouse off it hides the highlight. A click opens
 * the save prompt, or plays clickDeny if saveControls reports that a save was already performed.
 */
using UnityEngine;

[System.Serializable]
public class save_game_highlighted_btn_scr : MonoBehaviour {
	[HideInInspector]
	public game_save_controls saveControls;
	[HideInInspector]
	public AudioSource buttonClick;
	[HideInInspector]
	public AudioSource clickDeny;
 public save_game_highlighted_btn_scr() {
}
 public void OnMouseExit () {
(((pause_menu_scr) (GameObject.@Find ("pause_menu")).GetComponent (typeof(pause_menu_scr))).saveGameHighlightedBtn.guiTexture).enabled = false ;
	 }
 public void OnMouseDown () {
 GameObject   saveLightbox ;
 if ( ! saveControls .savePerformed ){
buttonClick .Play ();
saveLightbox  = (GameObject.@Find ("save"));
   ((GUITexture) saveLightbox.GetComponent (typeof(GUITexture))). enabled = true ;
saveControls .isDisplayingSavePrompt = true ;
}
else {
clickDeny .Play ();
}
	 }
 public void Main () {
saveControls  = (game_save_controls) (GameObject.@Find ("save")).GetComponent (typeof(game_save_controls));
buttonClick  = (AudioSource) (GameObject.@Find ("button_click")).GetComponent (typeof(AudioSource));
clickDeny  = (AudioSource) (GameObject.@Find ("click_deny")).GetComponent (typeof(AudioSource));
	 }
}
