/*
 * Highlighted main-menu button: leaving it hides the highlight, and clicking it plays a click and
 * asks the side-menu camera's fade_out_to_main_menu_scr to fade out and load the main menu.
 */
using System;
using UnityEngine;

[Serializable]
public class main_menu_highlighted_btn_scr : MonoBehaviour
{
    [HideInInspector]
    public GameObject cam;
    [HideInInspector]
    public fade_out_to_main_menu_scr fadeControls;
    [HideInInspector]
    public AudioSource buttonClick;
    [HideInInspector]
    public bool buttonEnabled;

    public virtual void Start()
    {
        // Start has to run before any click, since OnMouseDown uses fadeControls and buttonClick.
        this.cam = GameObject.Find("main_camera_side_menu_scene");
        this.fadeControls = (fade_out_to_main_menu_scr)this.cam.GetComponent(typeof(fade_out_to_main_menu_scr));
        this.buttonClick = (AudioSource)GameObject.Find("button_click").GetComponent(typeof(AudioSource));
        this.buttonEnabled = true;
    }

    public virtual void OnMouseExit()
    {
        ((leaderboards_scr)GameObject.Find("leaderboards").GetComponent(typeof(leaderboards_scr))).mainMenuHighlightedBtn.guiTexture.enabled = false;
    }

    public virtual void OnMouseDown()
    {
        // Clicks are ignored while a fade-in runs; after one accepted click buttonEnabled stays
        // false, so repeat clicks do nothing.
        if (!this.buttonEnabled || this.fadeControls.fadeIn)
            return;
        this.buttonClick.Play();
        this.fadeControls.loadMainMenu = true;
        this.fadeControls.fadeOut = true;
        this.buttonEnabled = false;
    }

    public virtual void Main()
    {
    }
}
