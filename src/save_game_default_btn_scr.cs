/*
 * Shows the save button's highlight while the mouse is over it and hides the other three
 * pause-menu highlights. pauseControls is assigned only in Main.
 */
using UnityEngine;

[System.Serializable]
public class save_game_default_btn_scr : MonoBehaviour {
	[HideInInspector]
	public pause_menu_scr pauseControls;
 public save_game_default_btn_scr() {
}
 public void OnMouseOver () {
pauseControls .saveGameHighlightedBtn.guiTexture.enabled = true ;
pauseControls .unpauseHighlightedBtn.guiTexture.enabled = false ;
pauseControls .controlsHighlightedBtn.guiTexture.enabled = false ;
pauseControls .quitGameHighlightedBtn.guiTexture.enabled = false ;
	 }
 public void Main () {
pauseControls  = (pause_menu_scr) (GameObject.@Find ("pause_menu")).GetComponent (typeof(pause_menu_scr));
	 }
}
