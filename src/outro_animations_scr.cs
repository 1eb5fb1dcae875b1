/*
 * Runs the outro title sequence on this object's Animator in three phases, kept in order by three
 * flags. Three seconds after load it sets lucasSpinOnTitle. It then polls the layer 0 state until
 * title_fade_out is reached. Finally it waits for that state to finish before handing control to
 * the music and the outro manager. Each phase does nothing while the object is inactive or the
 * Animator is disabled, and simply resumes once they are back.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class outro_animations_scr : MonoBehaviour
{
	[HideInInspector]
	public Animator anim;
	[HideInInspector]
	public bool playingTitleAnimation;
	[HideInInspector]
	public bool spiningOnTitleAnimComplete;
	[HideInInspector]
	public bool playingTitleFadeOut;
	[HideInInspector]
	public AnimatorStateInfo animStateInfo;
	[HideInInspector]
	public int titleFadeOutHash;
	[HideInInspector]
	public GameObject _GM;
	
	public outro_animations_scr()
	{
	}
	
	public virtual void Start()
	{
		this.anim = ((Animator)(this.gameObject.GetComponent(typeof(Animator))));
		// A full-path hash, compared against AnimatorStateInfo.nameHash, which holds the full path
		// hash of the current state.
		this.titleFadeOutHash = Animator.StringToHash(("Base Layer." + "title_fade_out"));
		this._GM = GameObject.Find("_gm_game_outro");
	}
	
	public virtual void Update()
	{
		// Once the fade-out state has been seen, this flag stops the spin request from being sent
		// again.
		if (!(this.spiningOnTitleAnimComplete)) 
		{
			if (!((Time.timeSinceLevelLoad <= 3f))) 
			{
				if (!this.playingTitleAnimation) 
				{
					if (((((bool)this.gameObject) && this.gameObject.activeSelf)) && this.anim.enabled) 
					{
						this.anim.SetBool("lucasSpinOnTitle", true);
						this.playingTitleAnimation = true;
					}
				}
			}
		}
		if (this.playingTitleAnimation) 
		{
			if (((((bool)this.gameObject) && this.gameObject.activeSelf)) && this.anim.enabled) 
			{
				this.animStateInfo = this.anim.GetCurrentAnimatorStateInfo(0);
				// Reaching the fade-out state ends phase two; phase three is tested later in this
				// same Update, so it starts on this frame.
				if ((this.animStateInfo.nameHash == this.titleFadeOutHash)) 
				{
					this.playingTitleFadeOut = true;
					this.spiningOnTitleAnimComplete = true;
					this.playingTitleAnimation = false;
				}
			}
		}
		if (this.playingTitleFadeOut) 
		{
			if (((((bool)this.gameObject) && this.gameObject.activeSelf)) && this.anim.enabled) 
			{
				this.animStateInfo = this.anim.GetCurrentAnimatorStateInfo(0);
				if ((this.animStateInfo.nameHash == this.titleFadeOutHash)) 
				{
					// Finishes when normalizedTime reaches the end of the state; it then fades the
					// music, signals the outro manager and destroys this object, so this runs
					// once.
					if (!(this.animStateInfo.normalizedTime < 1f)) 
					{
						this.playingTitleFadeOut = false;
						((scene_music_controls)(GameObject.Find("scene_music").GetComponent(typeof(scene_music_controls)))).fadeOutMusic = true;
						((gm_game_outro_controls)(this._GM.GetComponent(typeof(gm_game_outro_controls)))).animationsComplete = true;
						Object.Destroy(this.gameObject);
					}
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
