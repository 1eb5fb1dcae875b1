/*
 * Leaves play once something sets c to true. It fades the screen and, a second later, loads the
 * outro scene. In a level (isMap false) it stops the clock, fades the HUD and menu, and disables,
 * hides and lowers the hero; on the map it only disables the map hero's controls. Start chooses
 * references by isMap, so isMap must be set before then.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class quit : MonoBehaviour
{
	[HideInInspector]
	public GameObject _GM;
	[HideInInspector]
	public GameObject hero;
	[HideInInspector]
	public map_hero_controls heroControls;
	[HideInInspector]
	public bool c;
	[HideInInspector]
	public float secondsUntilQuit;
	public bool isMap;
	
	public quit()
	{
	}
	
	public virtual void Start()
	{
		if ((!this.isMap)) 
		{
			this._GM = GameObject.Find("_GM");
			this.hero = GameObject.Find("hero_lucas");
		}
		else
		{
			this.heroControls = ((map_hero_controls)(GameObject.Find("hero").GetComponent(typeof(map_hero_controls))));
		}
		this.c = false;
		this.secondsUntilQuit = 1f;
	}
	
	public virtual void Update()
	{
		if (this.c) 
		{
			if ((!this.isMap)) 
			{
				((GameSetup)(this._GM.GetComponent(typeof(GameSetup)))).timeClockStopped = true;
				((GameSetup)(this._GM.GetComponent(typeof(GameSetup)))).fadeOutHUD = true;
				// The menu fade is requested only while the menu background texture is shown.
				if (((GameSetup)(this._GM.GetComponent(typeof(GameSetup)))).menuBG.guiTexture.enabled) 
				{
					((GameSetup)(this._GM.GetComponent(typeof(GameSetup)))).fadeOutMenu = true;
				}
				if (this.hero) 
				{
					((hero_lucas_scr)(this.hero.GetComponent(typeof(hero_lucas_scr)))).controlsEnabled = false;
					this.hero.renderer.enabled = false;
					// position is a struct copy, so the lowered y takes effect only when the copy
					// is assigned back.
					var y = (this.hero.transform.position.y - 25);
					var dt_11_9_ = this.hero.transform.position;

					dt_11_9_.y = y;
					this.hero.transform.position = dt_11_9_;
				}
			}
			else
			{
				this.heroControls.controlsEnabled = false;
			}
			((fade_out_scr)(GameObject.Find("fade_out").GetComponent(typeof(fade_out_scr)))).enableFade = true;
			// Invokes QuitGame by name after secondsUntilQuit, one second, which gives the fade
			// time to play; clearing c ensures it is scheduled once per request.
			this.Invoke("QuitGame", this.secondsUntilQuit);
			this.c = false;
		}
	}
	
	public virtual void QuitGame()
	{
		Application.LoadLevel("scene_game_outro");
	}
	
	public virtual void Main()
	{
	}
}
