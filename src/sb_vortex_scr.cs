/// <summary>
/// Fades a vortex sprite's alpha in two stages, starting once the hero reports ready to play. After
/// half a second since level load, the alpha drops slowly toward 0.65. Once the skull boss stops
/// being idle, a faster fade takes over and runs every frame. The object deactivates itself once
/// level time passes 3.75 seconds and the alpha has gone below zero. Start needs objects named
/// "skull_boss_default" and "hero_lucas" to exist, or its GetComponent calls throw.
/// </summary>
[System.Serializable]
public class sb_vortex_scr : UnityEngine.MonoBehaviour
{
	[UnityEngine.HideInInspector]
	public float cachedDeltaTime;
	[UnityEngine.HideInInspector]
	public UnityEngine.SpriteRenderer spriteRenderer;
	[UnityEngine.HideInInspector]
	public UnityEngine.GameObject skullBoss;
	[UnityEngine.HideInInspector]
	public skull_boss_controls skullBossControls;
	[UnityEngine.HideInInspector]
	public bool slowFade;
	[UnityEngine.HideInInspector]
	public float desiredOpacity;
	[UnityEngine.HideInInspector]
	public float currentOpacity;
	[UnityEngine.HideInInspector]
	public bool fadeVortex;
	[UnityEngine.HideInInspector]
	public float timeSinceStart;
	[UnityEngine.HideInInspector]
	public float timeToEnd;
	[UnityEngine.HideInInspector]
	public float slowFadeOutRate;
	[UnityEngine.HideInInspector]
	public float fadeOutRate;
	[UnityEngine.HideInInspector]
	public float half;
	[UnityEngine.HideInInspector]
	public bool heroReadyToPlay;
	[UnityEngine.HideInInspector]
	public hero_lucas_scr heroControls;
	
	public sb_vortex_scr ()
	{
	}

	public virtual void Start ()
	{
		this.cachedDeltaTime = 0.02f;
		this.spriteRenderer = ((UnityEngine.SpriteRenderer)(this.gameObject.GetComponent(typeof(UnityEngine.SpriteRenderer))));
		this.skullBoss = UnityEngine.GameObject.Find("skull_boss_default");
		this.skullBossControls = ((skull_boss_controls)(this.skullBoss.GetComponent(typeof(skull_boss_controls))));
		this.desiredOpacity = 0.65f;
		// The fade starts from whatever alpha the sprite is given in the scene.
		this.currentOpacity = this.spriteRenderer.color.a;
		this.timeSinceStart = 0;
		this.timeToEnd = 3.75f;
		this.slowFadeOutRate = 0.25f;
		this.fadeOutRate = 0.6f;
		this.half = 0.5f;
		this.heroControls = ((hero_lucas_scr)(UnityEngine.GameObject.Find("hero_lucas").GetComponent(typeof(hero_lucas_scr))));
	}

	public virtual void Update ()
	{
		// This latches: once set, it stays true even if the hero's flag later clears.
		if (!this.heroReadyToPlay && this.heroControls.readyToPlay)this.heroReadyToPlay = true;
		if (this.heroReadyToPlay)
		{
			this.cachedDeltaTime = UnityEngine.Time.deltaTime;
			this.currentOpacity = this.spriteRenderer.color.a;
			this.timeSinceStart = UnityEngine.Time.timeSinceLevelLoad;
			// This latches too, so the slow fade stays enabled after level time passes 0.5
			// seconds.
			if (!this.slowFade && !(this.timeSinceStart <= this.half))this.slowFade = true;
			float slowAlpha;
			UnityEngine.Color slowColor;
			float fadeAlpha;
			UnityEngine.Color fadeColor;
			// At 0.25 per second, going from alpha 1.0 to 0.65 takes about 1.4 seconds. The last
			// step can land slightly below 0.65.
			if (this.slowFade && !this.fadeVortex && !(this.currentOpacity <= this.desiredOpacity))
			{
				slowAlpha = this.spriteRenderer.color.a - this.slowFadeOutRate * this.cachedDeltaTime;
				slowColor = this.spriteRenderer.color;
				float slowAlphaTemp;
				slowColor.a = slowAlphaTemp = slowAlpha;
				UnityEngine.Color slowColorTemp;
				this.spriteRenderer.color = slowColorTemp = slowColor;
			}
			// The fast fade latches on the first frame the boss is not idle, and it cancels the
			// slow fade above.
			if (!this.fadeVortex && !this.skullBossControls.idle)this.fadeVortex = true;
			if (this.fadeVortex)
			{
				fadeAlpha = this.spriteRenderer.color.a - this.fadeOutRate * this.cachedDeltaTime;
				fadeColor = this.spriteRenderer.color;
				float fadeAlphaTemp;
				fadeColor.a = fadeAlphaTemp = fadeAlpha;
				UnityEngine.Color fadeColorTemp;
				this.spriteRenderer.color = fadeColorTemp = fadeColor;
				// currentOpacity was read before this frame's subtraction. So deactivation happens
				// at the earliest one frame after the alpha goes negative, and only after 3.75
				// seconds.
				if (!(this.timeSinceStart <= this.timeToEnd) && !(this.currentOpacity >= 0)) this.gameObject.SetActive(false);
			}
		}
	}

}
