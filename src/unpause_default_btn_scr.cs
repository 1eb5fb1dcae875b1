/*
 * Shows the unpause button's highlight while the mouse is over it and hides the other three
 * pause-menu highlights. pauseControls is assigned only in Main.
 */
using UnityEngine;

[System.Serializable]
public class unpause_default_btn_scr : MonoBehaviour {
	[HideInInspector]
	public pause_menu_scr pauseControls;
 public unpause_default_btn_scr() {
}
 public void OnMouseOver () {
(pauseControls.unpauseHighlightedBtn.guiTexture).enabled = true ;
(pauseControls.controlsHighlightedBtn.guiTexture).enabled = false ;
(pauseControls.saveGameHighlightedBtn.guiTexture).enabled = false ;
(pauseControls.quitGameHighlightedBtn.guiTexture).enabled = false ;
	 }
 public void Main () {
pauseControls  = (pause_menu_scr) (GameObject.@Find ("pause_menu")).GetComponent (typeof(pause_menu_scr));
	 }
}
