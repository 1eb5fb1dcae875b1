/*
 * Plays the scene's music on this object's AudioSource and changes its volume when other code sets
 * flags. Update handles each flag while musicEnabled is true and clears it when done. With
 * fadeMusicInOnStart, playback starts silent and fades in.
 */
using UnityEngine;

[System.Serializable] 
public class scene_music_controls : MonoBehaviour 
{
	[HideInInspector]
	public bool musicEnabled;

	//DELTATIME SMOOTHING
	[HideInInspector] public float cachedDeltaTime;

	//FUNCTIONALITY
	[HideInInspector] public bool stopMusic;
	[HideInInspector] public bool fadeInMusic;
	[HideInInspector] public bool fadeOutMusic;
	[HideInInspector] public bool setPauseVolume;
	[HideInInspector] public bool setGamePlayVolume;
	[HideInInspector] public float volumeFadeRate;
	[HideInInspector] public float currentVolume;
	[HideInInspector] public float pauseVolume;
	[HideInInspector] public float one;

	public bool fadeMusicInOnStart;

	
	// Use this for initialization
	public virtual void Start() 
	{
		//MUSIC
		musicEnabled = true;

		cachedDeltaTime = 0.02f;

		volumeFadeRate = 0.38f;
		currentVolume = 1f;
		pauseVolume = 0.3f;
		one = 1f;

		if(fadeMusicInOnStart)
		{
			currentVolume = 0;
			audio.volume = currentVolume;

			fadeInMusic = true;

			audio.Play();
		}
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if(musicEnabled)
		{
			cachedDeltaTime = Time.deltaTime;

			//STOP MUSIC
			if(stopMusic)
			{
				audio.Stop();
				stopMusic = false;
			}

			//MUSIC FUNCTIONALITY
			//FADE IN MUSIC
			if(fadeInMusic)
			{
				// Fades are linear at 0.38 per second, so going from 0 to full takes about 1 /
				// 0.38 ≈ 2.6 seconds. The last step may go past 1, and the next frame snaps the
				// volume to 1 and ends the fade.
				if(currentVolume < one)
				{
					currentVolume += volumeFadeRate * cachedDeltaTime;
					audio.volume = currentVolume;
				}
				else
				{
					currentVolume = one;
					audio.volume = currentVolume;
					fadeInMusic = false;
				}
			}

			//FADE OUT MUSIC
			if(fadeOutMusic)
			{
				// Fading out never stops playback: it ends at volume 0 with the clip still
				// playing.
				if(currentVolume > 0)
				{
					currentVolume -= volumeFadeRate * cachedDeltaTime;
					audio.volume = currentVolume;
				}
				else
				{
					currentVolume = 0;
					audio.volume = currentVolume;
					fadeOutMusic = false;
				}
			}

			//PAUSE MUSIC
			if(setPauseVolume)
			{
				// Setting the pause or gameplay level does not cancel a running fade, which
				// carries on from the new level on the next frame.
				currentVolume = pauseVolume;
				audio.volume = currentVolume;
				setPauseVolume = false;
			}

			if(setGamePlayVolume)
			{
				currentVolume = one;
				audio.volume = currentVolume;
				setGamePlayVolume = false;
			}
		}
	}
}
