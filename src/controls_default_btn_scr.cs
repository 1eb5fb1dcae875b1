using UnityEngine;

[System.Serializable]
public class controls_default_btn_scr : MonoBehaviour {
	[HideInInspector]
	public pause_menu_scr pauseControls;
 public controls_default_btn_scr() {
}
 /// <summary>
 /// Lights this button's highlighted overlay and hides the other three, so at most one pause button
 /// shows as highlighted at a time.
 /// </summary>
 public void OnMouseOver () {
(pauseControls.controlsHighlightedBtn.guiTexture).enabled = true ;
(pauseControls.unpauseHighlightedBtn.guiTexture).enabled = false ;
(pauseControls.saveGameHighlightedBtn.guiTexture).enabled = false ;
(pauseControls.quitGameHighlightedBtn.guiTexture).enabled = false ;
	 }
 /// <summary>
 /// The engine runs Main once at load, so pauseControls is set before the mouse events fire.
 /// </summary>
 public void Main () {
pauseControls  = (pause_menu_scr) (GameObject.@Find ("pause_menu")).GetComponent (typeof(pause_menu_scr));
	 }
}
