/*
 * Ends the opening scene by requesting fades. After 4.75 seconds since the level loaded, it fades
 * both the music and the camera; pressing key m first starts only the camera fade.
 * loadingNextScene makes sure only one of the two requests is ever sent. Start must find the
 * camera before Update uses it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class gm_opening_scene_controls : MonoBehaviour
{
	[HideInInspector]
	public bool loadingNextScene;
	/// <summary>
	/// KeyCode defaults to None, so this key is taken from the serialized value.
	/// </summary>
	public KeyCode m;
	public GameObject cam;
	
	public gm_opening_scene_controls()
	{
	}
	
	public virtual void Start()
	{
		cam = GameObject.Find("main_camera_game_intro");
	}
	
	public virtual void Update()
	{
		if (!((Time.timeSinceLevelLoad <= 4.75f))) 
		{
			if (!(this.loadingNextScene)) 
			{
				((scene_music_controls)(GameObject.Find("scene_music").GetComponent(typeof(scene_music_controls)))).fadeOutMusic = true;
				((fade_out_to_opening_scene_scr)(this.cam.GetComponent(typeof(fade_out_to_opening_scene_scr)))).fadeOut = true;
				this.loadingNextScene = true;
			}
		}
		if (Input.GetKey(this.m)) 
		{
			if (!(this.loadingNextScene)) 
			{
				((fade_out_to_opening_scene_scr)(this.cam.GetComponent(typeof(fade_out_to_opening_scene_scr)))).fadeOut = true;
				this.loadingNextScene = true;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
