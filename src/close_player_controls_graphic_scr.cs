/*
 * Clicking this object plays the shared click sound and hides the pause menu's player-controls
 * graphic.
 */
using System;
using UnityEngine;

[Serializable]
public class close_player_controls_graphic_scr : MonoBehaviour
{
	[HideInInspector]
	public AudioSource buttonClick;
	
	public void OnMouseDown()
	{
		buttonClick.Play();
		UnityEngine.GameObject.Find("pause_menu").GetComponent<pause_menu_scr>().playerControlsGraphic.guiTexture.enabled = false;
	}
	
	public virtual void Main()
	{
		// OnMouseDown plays through this reference, so Main must run before any click.
		buttonClick = (AudioSource)(UnityEngine.Object)UnityEngine.GameObject.Find("button_click").GetComponent(typeof(AudioSource));
	}
}
