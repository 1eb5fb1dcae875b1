/*
 * Plays a timed opening cutscene. After a one-second lead-in it enables the Animator and walks
 * through 74 steps, and each step waits a fixed number of seconds, then plays AudioSources and
 * sets Animator bool parameters. Start caches every AudioSource by finding scene objects by name.
 * Update advances one shared timer, and the single active step flag compares that timer against
 * its own delay. Steps can also raise fade flags, which ramp chosen sources down to silence on
 * later frames, apart from the step chain. Every 0.1 seconds Update checks the skip key or the end
 * of the chain and reports completion to the cutscene_setup_controls on the cutscene_master
 * object.
 */
using System;

[System.Serializable]
public class opening_cutscene_controls : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Frame time read once at the top of each Update and used by every timer and fade in that
	/// frame. The 0.02 set in Start is replaced on the first Update.
	/// </summary>
	[UnityEngine.HideInInspector]
	public float cachedDeltaTime;
	/// <summary>
	/// Seconds since the last skip check. Update resets it to 0 each time it passes interval, so
	/// the skip key is polled about ten times a second instead of every frame.
	/// </summary>
	[UnityEngine.HideInInspector]
	public float intervalTimer;
	[UnityEngine.HideInInspector]
	public float interval;
	/// <summary>
	/// The only field left visible in the Inspector, so the skip key is chosen there. Its default
	/// KeyCode value applies if nothing is set.
	/// </summary>
	public UnityEngine.KeyCode skipKey;
	/// <summary>
	/// Set once the skip key is seen, so later key polls no longer match the key half of the skip
	/// condition.
	/// </summary>
	[UnityEngine.HideInInspector]
	public bool sceneSkipped;
	[UnityEngine.HideInInspector]
	public UnityEngine.SpriteRenderer spriteRenderer;
	[UnityEngine.HideInInspector]
	public UnityEngine.Animator anim;
	[UnityEngine.HideInInspector]
	public bool animate;
	/// <summary>
	/// Receives the completion signal. Its sceneCompleted flag is set on skip or when the last step
	/// finishes.
	/// </summary>
	[UnityEngine.HideInInspector]
	public cutscene_setup_controls cutsceneMaster;
	/// <summary>
	/// Seconds since the current step began. Every step resets it to 0 when it fires, so each delay
	/// is measured from the frame the previous step fired and any overshoot past the threshold is
	/// dropped.
	/// </summary>
	[UnityEngine.HideInInspector]
	public float timeSinceAnimStarted;
	[UnityEngine.HideInInspector]
	public bool trackAnimationTime;
	/// <summary>
	/// Set only by the last step, step74. From then on each skip check sets
	/// cutsceneMaster.sceneCompleted again, whether or not the key was pressed.
	/// </summary>
	[UnityEngine.HideInInspector]
	public bool sceneComplete;
	/// <summary>
	/// Step flags for a one-way chain. Only one is true at a time: each step clears its own flag
	/// and sets the next. Update tests them in an else-if chain, so at most one step can fire per
	/// frame even after a long frame. Flags step75 to step80 have no branch in Update, so once
	/// step75 is set the chain does nothing more.
	/// </summary>
	[UnityEngine.HideInInspector]
	public bool step1;
	[UnityEngine.HideInInspector]
	public bool step2;
	[UnityEngine.HideInInspector]
	public bool step3;
	[UnityEngine.HideInInspector]
	public bool step4;
	[UnityEngine.HideInInspector]
	public bool step5;
	[UnityEngine.HideInInspector]
	public bool step6;
	[UnityEngine.HideInInspector]
	public bool step7;
	[UnityEngine.HideInInspector]
	public bool step8;
	[UnityEngine.HideInInspector]
	public bool step9;
	[UnityEngine.HideInInspector]
	public bool step10;
	[UnityEngine.HideInInspector]
	public bool step11;
	[UnityEngine.HideInInspector]
	public bool step12;
	[UnityEngine.HideInInspector]
	public bool step13;
	[UnityEngine.HideInInspector]
	public bool step14;
	[UnityEngine.HideInInspector]
	public bool step15;
	[UnityEngine.HideInInspector]
	public bool step16;
	[UnityEngine.HideInInspector]
	public bool step17;
	[UnityEngine.HideInInspector]
	public bool step18;
	[UnityEngine.HideInInspector]
	public bool step19;
	[UnityEngine.HideInInspector]
	public bool step20;
	[UnityEngine.HideInInspector]
	public bool step21;
	[UnityEngine.HideInInspector]
	public bool step22;
	[UnityEngine.HideInInspector]
	public bool step23;
	[UnityEngine.HideInInspector]
	public bool step24;
	[UnityEngine.HideInInspector]
	public bool step25;
	[UnityEngine.HideInInspector]
	public bool step26;
	[UnityEngine.HideInInspector]
	public bool step27;
	[UnityEngine.HideInInspector]
	public bool step28;
	[UnityEngine.HideInInspector]
	public bool step29;
	[UnityEngine.HideInInspector]
	public bool step30;
	[UnityEngine.HideInInspector]
	public bool step31;
	[UnityEngine.HideInInspector]
	public bool step32;
	[UnityEngine.HideInInspector]
	public bool step33;
	[UnityEngine.HideInInspector]
	public bool step34;
	[UnityEngine.HideInInspector]
	public bool step35;
	[UnityEngine.HideInInspector]
	public bool step36;
	[UnityEngine.HideInInspector]
	public bool step37;
	[UnityEngine.HideInInspector]
	public bool step38;
	[UnityEngine.HideInInspector]
	public bool step39;
	[UnityEngine.HideInInspector]
	public bool step40;
	[UnityEngine.HideInInspector]
	public bool step41;
	[UnityEngine.HideInInspector]
	public bool step42;
	[UnityEngine.HideInInspector]
	public bool step43;
	[UnityEngine.HideInInspector]
	public bool step44;
	[UnityEngine.HideInInspector]
	public bool step45;
	[UnityEngine.HideInInspector]
	public bool step46;
	[UnityEngine.HideInInspector]
	public bool step47;
	[UnityEngine.HideInInspector]
	public bool step48;
	[UnityEngine.HideInInspector]
	public bool step49;
	[UnityEngine.HideInInspector]
	public bool step50;
	[UnityEngine.HideInInspector]
	public bool step51;
	[UnityEngine.HideInInspector]
	public bool step52;
	[UnityEngine.HideInInspector]
	public bool step53;
	[UnityEngine.HideInInspector]
	public bool step54;
	[UnityEngine.HideInInspector]
	public bool step55;
	[UnityEngine.HideInInspector]
	public bool step56;
	[UnityEngine.HideInInspector]
	public bool step57;
	[UnityEngine.HideInInspector]
	public bool step58;
	[UnityEngine.HideInInspector]
	public bool step59;
	[UnityEngine.HideInInspector]
	public bool step60;
	[UnityEngine.HideInInspector]
	public bool step61;
	[UnityEngine.HideInInspector]
	public bool step62;
	[UnityEngine.HideInInspector]
	public bool step63;
	[UnityEngine.HideInInspector]
	public bool step64;
	[UnityEngine.HideInInspector]
	public bool step65;
	[UnityEngine.HideInInspector]
	public bool step66;
	[UnityEngine.HideInInspector]
	public bool step67;
	[UnityEngine.HideInInspector]
	public bool step68;
	[UnityEngine.HideInInspector]
	public bool step69;
	[UnityEngine.HideInInspector]
	public bool step70;
	[UnityEngine.HideInInspector]
	public bool step71;
	[UnityEngine.HideInInspector]
	public bool step72;
	[UnityEngine.HideInInspector]
	public bool step73;
	[UnityEngine.HideInInspector]
	public bool step74;
	[UnityEngine.HideInInspector]
	public bool step75;
	[UnityEngine.HideInInspector]
	public bool step76;
	[UnityEngine.HideInInspector]
	public bool step77;
	[UnityEngine.HideInInspector]
	public bool step78;
	[UnityEngine.HideInInspector]
	public bool step79;
	[UnityEngine.HideInInspector]
	public bool step80;
	/// <summary>
	/// Counts the lead-in before the cutscene starts. It stays at 0 until the first Update adds a
	/// frame time, which is what lets the garbage collection in Update run exactly once.
	/// </summary>
	[UnityEngine.HideInInspector]
	public float timeSinceStart;
	[UnityEngine.HideInInspector]
	public float timeToStartCutscene;
	/// <summary>
	/// Gate for the whole step chain and the skip check. It is set together with step1 once the
	/// lead-in has passed, and nothing here clears it.
	/// </summary>
	[UnityEngine.HideInInspector]
	public bool playCutscene;
	/// <summary>
	/// Keeps the lead-in block from running again after it has started the cutscene.
	/// </summary>
	[UnityEngine.HideInInspector]
	public bool cutsceneStarted;
	/// <summary>
	/// Volume drop per second used by the fades. At 2.5, a source at full volume 1.0 reaches 0 in
	/// 0.4 s, and one at 0.4 reaches 0 in 0.16 s.
	/// </summary>
	[UnityEngine.HideInInspector]
	public float volumeFadeRate;
	/// <summary>
	/// Three reduced volume levels that steps assign to sources. loweredVolume1 (0.4) is used most,
	/// for both the starting levels and the later dips.
	/// </summary>
	[UnityEngine.HideInInspector]
	public float loweredVolume1;
	[UnityEngine.HideInInspector]
	public float loweredVolume2;
	[UnityEngine.HideInInspector]
	public float loweredVolume3;
	[UnityEngine.HideInInspector]
	public float fullVolume;
	/// <summary>
	/// Target and floor for every fade. A fade ends once the volume is no longer above this value.
	/// </summary>
	[UnityEngine.HideInInspector]
	public float mute;
	/// <summary>
	/// Extra factor used only by the funny_noise1 fade, which therefore falls at 5.0 per second
	/// instead of 2.5.
	/// </summary>
	[UnityEngine.HideInInspector]
	public float two;
	/// <summary>
	/// Fade requests raised by steps and handled at the end of Update. Each one clears itself once
	/// its source is silent and stopped, so a later step can raise it again.
	/// </summary>
	[UnityEngine.HideInInspector]
	public bool fadeRoadNoiseFar;
	[UnityEngine.HideInInspector]
	public bool fadeRoadNoiseClose;
	[UnityEngine.HideInInspector]
	public bool fadeSniffle;
	[UnityEngine.HideInInspector]
	public bool fadeFunnyNoise;
	/// <summary>
	/// Each AudioSource below is one clip of the cutscene. All of them are filled in by Start from
	/// scene objects with the same names.
	/// </summary>
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource roadNoise;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource aaah1;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource yaa_yaa;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource heavy_breathing;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource road_noise_close;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource aaah2;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource i_told_you;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource but_doc;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource thats_not_my;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource sorry_doc;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource now;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource mam_would;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource i_said_no_shot;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource right_now;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource im_on_my;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource doc_if;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource i_said_im;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource aaah3;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource aaah4;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource aaah5;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource hoo_hoo;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource delivery_noise;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource that_ahole;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource cry1;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource cry2;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource sniffle;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource funny_noise1;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource lucas_listen;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource the_world;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource this_is_your;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource before_you_go;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource milk;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource here;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource suckling;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource there;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource good_take;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource alright_im;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource magic_aah;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource dialing;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource caller_id;
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource phone_pickup;
	/// <summary>
	/// Sets the timing and volume constants and caches components. Update uses anim, cutsceneMaster
	/// and every AudioSource without null checks, so each named object must exist in the scene with
	/// the needed component. GameObject.Find returns null for a missing or inactive object, and the
	/// chained GetComponent call then throws.
	/// </summary>
	public virtual void  Start ()
	{
		cachedDeltaTime = 0.02f;
		intervalTimer = 0;
		interval = 0.1f;
		// Relies on the legacy renderer shortcut property. The as-cast leaves spriteRenderer null
		// if the renderer is not a SpriteRenderer, and nothing else in this class reads it.
		spriteRenderer = renderer as UnityEngine.SpriteRenderer;
		// The Animator is disabled here so nothing animates during the one-second lead-in. Update
		// enables it in the same frame that step1 becomes active.
		anim = ((UnityEngine.Animator)GetComponent("Animator"));
        anim.enabled = false;
		animate = false;
		// Looked up by object name and component type name. The lookup fails with an exception if
		// cutscene_master is absent.
		cutsceneMaster = ((cutscene_setup_controls)UnityEngine.GameObject.Find("cutscene_master").GetComponent("cutscene_setup_controls"));
		timeSinceAnimStarted = 0;
		timeSinceStart = 0;
		// The lead-in length in seconds. The cutscene begins on the first frame where
		// timeSinceStart exceeds it.
		timeToStartCutscene = 1.0f;
		loweredVolume1 = 0.4f;
		loweredVolume2 = 0.1f;
		loweredVolume3 = 0.6f;
		fullVolume = 1.0f;
		volumeFadeRate = 2.5f;
		mute = 0;
		two = 2.0f;
		// One lookup per clip, each finding the GameObject with the same name as the field. The
		// order of these lines does not matter, because no clip plays before Update.
		roadNoise = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("road_noise").GetComponent("AudioSource"));
		aaah1 = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("aaah1").GetComponent("AudioSource"));
		yaa_yaa = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("yaa_yaa").GetComponent("AudioSource"));
		heavy_breathing = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("heavy_breathing").GetComponent("AudioSource"));
		road_noise_close = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("road_noise_close").GetComponent("AudioSource"));
		aaah2 = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("aaah2").GetComponent("AudioSource"));
		i_told_you = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("i_told_you").GetComponent("AudioSource"));
		but_doc = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("but_doc").GetComponent("AudioSource"));
		thats_not_my = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("thats_not_my").GetComponent("AudioSource"));
		sorry_doc = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("sorry_doc").GetComponent("AudioSource"));
		now = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("now").GetComponent("AudioSource"));
		mam_would = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("mam_would").GetComponent("AudioSource"));
		i_said_no_shot = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("i_said_no_shot").GetComponent("AudioSource"));
		right_now = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("right_now").GetComponent("AudioSource"));
		im_on_my = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("im_on_my").GetComponent("AudioSource"));
		doc_if = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("doc_if").GetComponent("AudioSource"));
		i_said_im = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("i_said_im").GetComponent("AudioSource"));
		aaah3 = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("aaah3").GetComponent("AudioSource"));
		aaah4 = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("aaah4").GetComponent("AudioSource"));
		aaah5 = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("aaah5").GetComponent("AudioSource"));
		hoo_hoo = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("hoo_hoo").GetComponent("AudioSource"));
		delivery_noise = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("delivery_noise").GetComponent("AudioSource"));
		that_ahole = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("that_ahole").GetComponent("AudioSource"));
		cry1 = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("cry1").GetComponent("AudioSource"));
		cry2 = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("cry2").GetComponent("AudioSource"));
		sniffle = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("sniffle").GetComponent("AudioSource"));
		funny_noise1 = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("funny_noise1").GetComponent("AudioSource"));
		lucas_listen = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("lucas_listen").GetComponent("AudioSource"));
		the_world = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("the_world").GetComponent("AudioSource"));
		this_is_your = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("this_is_your").GetComponent("AudioSource"));
		before_you_go = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("before_you_go").GetComponent("AudioSource"));
		milk = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("milk").GetComponent("AudioSource"));
		here = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("here").GetComponent("AudioSource"));
		suckling = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("suckling").GetComponent("AudioSource"));
		there = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("there").GetComponent("AudioSource"));
		good_take = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("good_take").GetComponent("AudioSource"));
		alright_im = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("alright_im").GetComponent("AudioSource"));
		magic_aah = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("magic_aah").GetComponent("AudioSource"));
		dialing = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("dialing").GetComponent("AudioSource"));
		caller_id = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("caller_id").GetComponent("AudioSource"));
		phone_pickup = ((UnityEngine.AudioSource)UnityEngine.GameObject.Find("phone_pickup").GetComponent("AudioSource"));
	}
	
	/// <summary>
	/// Runs four stages in order each frame: the lead-in, the skip and completion check, at most
	/// one step of the chain, and then the four fades. The fades sit outside the playCutscene gate,
	/// so a fade raised by any step keeps running on later frames until its source is stopped.
	/// </summary>
	public virtual void  Update ()
	{
		// Reading deltaTime once keeps the lead-in, step timer, skip interval and fades on the
		// same frame time.
		cachedDeltaTime = UnityEngine.Time.deltaTime;
		intervalTimer += cachedDeltaTime;


if (cutsceneStarted == false) {
	// True only on the first Update, before any frame time has been added. A full garbage
	// collection runs then, while the Animator is still disabled, so its pause falls inside the
	// lead-in.
	if (timeSinceStart == 0) {
		System.GC.Collect();
	}
	timeSinceStart += cachedDeltaTime;

	// With timeToStartCutscene at 1.0 and 0.02 s frames, this fires on about the 51st frame, once
	// the sum passes 1.0. The flags set here start the step timer and the chain in the same frame,
	// and step1's timer gets its first frame time immediately below.
	if (timeSinceStart > timeToStartCutscene) {
                anim.enabled = true;
		animate = true;
		trackAnimationTime = true;
		playCutscene = true;
		step1 = true;
		cutsceneStarted = true;
	}
}

		if (playCutscene == true) {
			// The check runs once per 0.1 s interval. Because intervalTimer is reset right after,
			// a single long frame still yields only one check.
			if (intervalTimer > interval) {
				// && binds tighter than ||, so this reads (not yet skipped and key held) or
				// sceneComplete. Holding the key sets the master flag once and marks sceneSkipped.
				// After the chain ends, sceneComplete makes the same assignments on every check.
				// The step chain itself keeps running after a skip, because nothing here clears
				// playCutscene or the step flags.
				if ((sceneSkipped == false) && UnityEngine.Input.GetKey(skipKey) || (sceneComplete == true)) {
					cutsceneMaster.sceneCompleted = true;
					sceneSkipped = true;
				}
				intervalTimer = 0;
			}
			// trackAnimationTime is set in the lead-in block and never cleared here, so the step
			// timer runs from step1 until the component stops updating.
			if (trackAnimationTime == true) {
				timeSinceAnimStarted += cachedDeltaTime;
			}

			//	  **STEP_1**
			
			if (step1 == true) {
				// The step pattern: once the timer passes this step's delay, play or adjust
				// sounds, set Animator bools, reset the timer, then hand off to the next flag. The
				// delays across all 74 steps add up to about 224.4 s, plus the 1.0 s lead-in and
				// up to one frame of overshoot per step.
				if (timeSinceAnimStarted > 4.0f) {
					// Starts a fade on roadNoise before any step has played it. The fade still
					// runs until the volume reaches mute, then stops the source and clears the
					// flag.
					fadeRoadNoiseFar = true;
					aaah1.Play();
					anim.SetBool("momScream", true);
					timeSinceAnimStarted = 0;
					step1 = false;
					step2 = true;
				}
			//step 2
			} else if (step2 == true) {
				// aaah1 keeps playing from step1, and only its volume drops here. Step3 stops it.
				if (timeSinceAnimStarted > 5.0f) {
					aaah1.volume = loweredVolume1;
					anim.SetBool("emptyWindow", true);
					timeSinceAnimStarted = 0;
					step2 = false;
					step3 = true;
				}
			//step 3
			} else if (step3 == true) {
				// The Stop comes first so the two clips do not overlap. Animator bools stay set
				// until a later step changes them, so each SetBool(true) here stays in force
				// across later steps.
				if (timeSinceAnimStarted > 3.3f) {
					aaah1.Stop();
					yaa_yaa.Play();
					anim.SetBool("birthingStage1", true);
					timeSinceAnimStarted = 0;
					step3 = false;
					step4 = true;
				}
			//step 4
			} else if (step4 == true) {
				// Lowers yaa_yaa while it keeps playing. Step7 stops it and step8 restarts it with
				// this lowered volume still set.
				if (timeSinceAnimStarted > 4.5f) {
					yaa_yaa.volume = loweredVolume2;
					anim.SetBool("phoneOnWall", true);
					timeSinceAnimStarted = 0;
					step4 = false;
					step5 = true;
				}
			//step 5
			} else if (step5 == true) {
				if (timeSinceAnimStarted > 0.7f) {
					phone_pickup.Play();
					anim.SetBool("nursePicksUpPhone", true);
					timeSinceAnimStarted = 0;
					step5 = false;
					step6 = true;
				}
			//step 6
			} else if (step6 == true) {
				if (timeSinceAnimStarted > 2.0f) {
					dialing.Play();
					anim.SetBool("nurseDialingDoc", true);
					timeSinceAnimStarted = 0;
					step6 = false;
					step7 = true;
				}
			//step 7
			} else if (step7 == true) {
				// roadNoise's volume is set before Play because the step1 fade left it at mute.
				// Without this line the restart would be silent.
				if (timeSinceAnimStarted > 2.0f) {
					dialing.Stop();
					yaa_yaa.Stop();
					roadNoise.volume = fullVolume;
					roadNoise.Play();
					anim.SetBool("nurseDialingDoc", false);
					anim.SetBool("docDrivingBy", true);
					timeSinceAnimStarted = 0;
					step7 = false;
					step8 = true;
				}
			//step 8
			} else if (step8 == true) {
				// Raises the far-noise fade on the full-volume roadNoise started in step7. At 2.5
				// per second it is silent in 0.4 s, well inside this step's 2.7 s wait.
				// nurseDialingDoc is set back to true after step7 cleared it.
				if (timeSinceAnimStarted > 2.7f) {
					fadeRoadNoiseFar = true;
					yaa_yaa.Play();
					dialing.Play();
					anim.SetBool("docDrivingBy", false);
					anim.SetBool("nurseDialingDoc", true);
					timeSinceAnimStarted = 0;
					step8 = false;
					step9 = true;
				}
			//step 9
			} else if (step9 == true) {
				if (timeSinceAnimStarted > 2.7f) {
					yaa_yaa.Stop();
					dialing.Stop();
					heavy_breathing.Play();
					anim.SetBool("waitingForDocPickUp", true);
					timeSinceAnimStarted = 0;
					step9 = false;
					step10 = true;
				}
			//step 10
			} else if (step10 == true) {
				if (timeSinceAnimStarted > 2.0f) {
					heavy_breathing.Stop();
					// road_noise_close has not played before this point. It starts at the lowered
					// level, and step13 later restarts it at full volume.
					road_noise_close.volume = loweredVolume1;
					road_noise_close.Play();
					anim.SetBool("docUnknownCall", true);
					timeSinceAnimStarted = 0;
					step10 = false;
					step11 = true;
				}
			//step 11
			} else if (step11 == true) {
				if (timeSinceAnimStarted > 1.5f) {
					caller_id.Play();
					anim.SetBool("waitingForDocPickUp", false);
					anim.SetBool("docCallerId", true);
					timeSinceAnimStarted = 0;
					step11 = false;
					step12 = true;
				}
			//step 12
			} else if (step12 == true) {
				// Fades road_noise_close from 0.4 to silence in about 0.16 s and then stops it.
				// Step13 must therefore set the volume again before playing the source.
				if (timeSinceAnimStarted > 2.8f) {
					fadeRoadNoiseClose = true;
					heavy_breathing.Play();
					anim.SetBool("docUnknownCall", false);
					anim.SetBool("docCallerId", false);
					anim.SetBool("waitingForDocPickUp", true);
					timeSinceAnimStarted = 0;
					step12 = false;
					step13 = true;
				}
			//step 13
			} else if (step13 == true) {
				if (timeSinceAnimStarted > 3.0f) {
					heavy_breathing.Stop();
					// Resets the volume after step12's fade left it at mute, then restarts the
					// source. The fade is long finished, 3.0 s after it began, so it does not pull
					// the new volume down.
					road_noise_close.volume = fullVolume;
					road_noise_close.Play();
					anim.SetBool("docDrivingCloseUp", true);
					timeSinceAnimStarted = 0;
					step13 = false;
					step14 = true;
				}
			//step 14
			} else if (step14 == true) {
				// Drops the running road_noise_close under the dialogue line without stopping it.
				// Step15 then fades it out.
				if (timeSinceAnimStarted > 3.5f) {
					road_noise_close.volume = loweredVolume1;
					i_told_you.Play();
					anim.SetBool("docDrivingTalking", true);
					timeSinceAnimStarted = 0;
					step14 = false;
					step15 = true;
				}
			//step 15
			} else if (step15 == true) {
				if (timeSinceAnimStarted > 3.3f) {
					fadeRoadNoiseClose = true;
					but_doc.Play();
					anim.SetBool("docDrivingTalking", false);
					anim.SetBool("nurseTalkingToDoc", true);
					timeSinceAnimStarted = 0;
					step15 = false;
					step16 = true;
				}
			//step 16
			} else if (step16 == true) {
				// Steps 16 to 24 alternate between two patterns. Steps that start one speaker's
				// line restore road_noise_close to 0.4 and replay it. Steps that start the other
				// speaker's line raise fadeRoadNoiseClose. Each restore comes at least 1.4 s after
				// the previous fade began, and a fade from 0.4 takes about 0.16 s, so a restore
				// never meets a fade still running.
				if (timeSinceAnimStarted > 2.4f) {
					road_noise_close.volume = loweredVolume1;
					road_noise_close.Play();
					thats_not_my.Play();
					anim.SetBool("nurseTalkingToDoc", false);
					anim.SetBool("docDrivingTalking", true);
					timeSinceAnimStarted = 0;
					step16 = false;
					step17 = true;
				}
			//step 17
			} else if (step17 == true) {
				if (timeSinceAnimStarted > 2.9f) {
					fadeRoadNoiseClose = true;
					sorry_doc.Play();
					anim.SetBool("docDrivingTalking", false);
					anim.SetBool("nurseTalkingToDoc", true);
					timeSinceAnimStarted = 0;
					step17 = false;
					step18 = true;
				}
			// step 18
			} else if (step18 == true) {
				// Another restore of road_noise_close at the lowered level, after step17's fade
				// has stopped it.
				if (timeSinceAnimStarted > 4.0f) {
					road_noise_close.volume = loweredVolume1;
					road_noise_close.Play();
					now.Play();
					anim.SetBool("nurseTalkingToDoc", false);
					anim.SetBool("docDrivingTalking", true);
					timeSinceAnimStarted = 0;
					step18 = false;
					step19 = true;
				}
			//step 19
			} else if (step19 == true) {
				if (timeSinceAnimStarted > 1.5f) {
					fadeRoadNoiseClose = true;
					aaah2.Play();
					anim.SetBool("docDrivingTalking", false);
					anim.SetBool("nurseListensToDoc", true);
					timeSinceAnimStarted = 0;
					step19 = false;
					step20 = true;
				}
			//step 20
			} else if (step20 == true) {
				// aaah2 started in step19 keeps playing at a reduced level under the next dialogue
				// line.
				if (timeSinceAnimStarted > 3.8f) {
					aaah2.volume = loweredVolume1;
					mam_would.Play();
					anim.SetBool("birthingStage2", true);
					timeSinceAnimStarted = 0;
					step20 = false;
					step21 = true;
				}
			//step 21
			} else if (step21 == true) {
				// Sets momYelling here, and step22 clears both momYelling and birthingStage2
				// together.
				if (timeSinceAnimStarted > 4.1f) {
					i_said_no_shot.Play();
					anim.SetBool("nurseListensToDoc", false);
					anim.SetBool("momYelling", true);
					timeSinceAnimStarted = 0;
					step21 = false;
					step22 = true;
				}
			//step 22
			} else if (step22 == true) {
				if (timeSinceAnimStarted > 1.9f) {
					right_now.Play();
					anim.SetBool("birthingStage2", false);
					anim.SetBool("momYelling", false);
					anim.SetBool("docDrivingTalking", false);
					anim.SetBool("nurseTalkingToDoc", true);
					timeSinceAnimStarted = 0;
					step22 = false;
					step23 = true;
				}
			//step 23
			} else if (step23 == true) {
				if (timeSinceAnimStarted > 1.4f) {
					road_noise_close.volume = loweredVolume1;
					road_noise_close.Play();
					im_on_my.Play();
					anim.SetBool("nurseTalkingToDoc", false);
					anim.SetBool("docDrivingTalking", true);
					timeSinceAnimStarted = 0;
					step23 = false;
					step24 = true;
				}
			//step 24
			} else if (step24 == true) {
				if (timeSinceAnimStarted > 2.1f) {
					fadeRoadNoiseClose = true;
					doc_if.Play();
					anim.SetBool("docDrivingTalking", false);
					anim.SetBool("nurseTalkingToDoc", true);
					timeSinceAnimStarted = 0;
					step24 = false;
					step25 = true;
				}
			//step 25
			} else if (step25 == true) {
				if (timeSinceAnimStarted > 4.3f) {
					i_said_im.Play();
					anim.SetBool("nurseTalkingToDoc", false);
					anim.SetBool("nurseListensToDoc", true);
					timeSinceAnimStarted = 0;
					step25 = false;
					step26 = true;
				}
			//step 26
			} else if (step26 == true) {
				// aaah3's volume is set before Play, so the clip starts quiet instead of at
				// whatever level the source held before.
				if (timeSinceAnimStarted > 3.0f) {
					aaah3.volume = loweredVolume1;
					aaah3.Play();
					anim.SetBool("emptyWindow", false);
					anim.SetBool("nurseShockFace", true);
					timeSinceAnimStarted = 0;
					step26 = false;
					step27 = true;
				}
			//step 27
			} else if (step27 == true) {
				if (timeSinceAnimStarted > 3.3f) {
					anim.SetBool("momScream", false);
					anim.SetBool("birdFliesToWindow", true);
					timeSinceAnimStarted = 0;
					step27 = false;
					step28 = true;
				}
			//step 28
			} else if (step28 == true) {
				// momScream was cleared in step27 and is set again here. These bool pairs toggle
				// the Animator state across steps.
				if (timeSinceAnimStarted > 3.6f) {
					aaah4.Play();
					anim.SetBool("birdFliesToWindow", false);
					anim.SetBool("momScream", true);
					timeSinceAnimStarted = 0;
					step28 = false;
					step29 = true;
				}
			//step 29
			} else if (step29 == true) {
				// aaah4 stays at the low loweredVolume2 level, and nothing later in the chain
				// stops it.
				if (timeSinceAnimStarted > 2.7f) {
					aaah4.volume = loweredVolume2;
					anim.SetBool("birdPaceRight", true);
					timeSinceAnimStarted = 0;
					step29 = false;
					step30 = true;
				}
			//step 30
			} else if (step30 == true) {
				if (timeSinceAnimStarted > 0.5f) {
					anim.SetBool("birdLookInWindow", true);
					timeSinceAnimStarted = 0;
					step30 = false;
					step31 = true;
				}
			//step 31
			} else if (step31 == true) {
				if (timeSinceAnimStarted > 3.3f) {
					aaah5.Play();
					anim.SetBool("birthingStage3", true);
					timeSinceAnimStarted = 0;
					step31 = false;
					step32 = true;
				}
			//step 32
			} else if (step32 == true) {
				if (timeSinceAnimStarted > 3.3f) {
					hoo_hoo.Play();
					anim.SetBool("birdLookInWindow", false);
					anim.SetBool("momSweating", true);
					timeSinceAnimStarted = 0;
					step32 = false;
					step33 = true;
				}
			//step 33
			} else if (step33 == true) {
				if (timeSinceAnimStarted > 3.3f) {
					hoo_hoo.volume = loweredVolume1;
					anim.SetBool("birthingStage3", false);
					anim.SetBool("birdLookInWindow", true);
					timeSinceAnimStarted = 0;
					step33 = false;
					step34 = true;
				}
			//step 34
			} else if (step34 == true) {
				if (timeSinceAnimStarted > 1.0f) {
					anim.SetBool("momSweating", false);
					anim.SetBool("birdTiltsHead", true);
					timeSinceAnimStarted = 0;
					step34 = false;
					step35 = true;
				}
			//step 35
			} else if (step35 == true) {
				// aaah5 is played a second time here, which restarts it from the beginning. Step36
				// stops it after 1.5 s.
				if (timeSinceAnimStarted > 3.3f) {
					hoo_hoo.Stop();
					aaah5.Play();
					anim.SetBool("birthingStage3", true);
					timeSinceAnimStarted = 0;
					step35 = false;
					step36 = true;
				}
			//step 36
			} else if (step36 == true) {
				if (timeSinceAnimStarted > 1.5f) {
					aaah5.Stop();
					delivery_noise.Play();
					anim.SetBool("birthingStage3", false);
					anim.SetBool("birthingStage4", true);
					timeSinceAnimStarted = 0;
					step36 = false;
					step37 = true;
				}
			//step 37
			} else if (step37 == true) {
				// Only 0.6 s after the delivery step. Steps 37 to 40 are short (0.6, 2.7, 0.7 and
				// 0.2 s), so their Animator bools are set in quick succession.
				if (timeSinceAnimStarted > 0.6f) {
					cry1.Play();
					anim.SetBool("birdShot", true);
					timeSinceAnimStarted = 0;
					step37 = false;
					step38 = true;
				}
			//step 38
			} else if (step38 == true) {
				if (timeSinceAnimStarted > 2.7f) {
					// roadNoise is restored from mute, where the step8 fade left it, to 0.4 before
					// replaying. Step42 fades it out again in about 0.16 s.
					roadNoise.volume = loweredVolume1;
					roadNoise.Play();
					anim.SetBool("hunterSmokingBarrel", true);
					timeSinceAnimStarted = 0;
					step38 = false;
					step39 = true;
				}
			//step 39
			} else if (step39 == true) {
				if (timeSinceAnimStarted > 0.7f) {
					anim.SetBool("hunterLowerBarrel", true);
					timeSinceAnimStarted = 0;
					step39 = false;
					step40 = true;
				}
			//step 40
			} else if (step40 == true) {
				if (timeSinceAnimStarted > 0.2f) {
					anim.SetBool("hunterShocked", true);
					timeSinceAnimStarted = 0;
					step40 = false;
					step41 = true;
				}
			//step 41
			} else if (step41 == true) {
				if (timeSinceAnimStarted > 2.0f) {
					that_ahole.Play();
					anim.SetBool("hunterSumbitch", true);
					timeSinceAnimStarted = 0;
					step41 = false;
					step42 = true;
				}
			//step 42
			} else if (step42 == true) {
				// The last use of the far-noise fade. roadNoise is not played again after this.
				if (timeSinceAnimStarted > 3.3f) {
					fadeRoadNoiseFar = true;
					cry2.Play();
					anim.SetBool("nurseHoldsLegs", true);
					timeSinceAnimStarted = 0;
					step42 = false;
					step43 = true;
				}
			//step 43
			} else if (step43 == true) {
				if (timeSinceAnimStarted > 2.5f) {
					anim.SetBool("nursePosNeedle", true);
					timeSinceAnimStarted = 0;
					step43 = false;
					step44 = true;
				}
			//step 44
			} else if (step44 == true) {
				if (timeSinceAnimStarted > 0.5f) {
					anim.SetBool("nurseDrawBlood", true);
					timeSinceAnimStarted = 0;
					step44 = false;
					step45 = true;
				}
			//step 45
			} else if (step45 == true) {
				// cry2 keeps playing at loweredVolume2 under the following steps until step48
				// stops it.
				if (timeSinceAnimStarted > 1.0f) {
					cry2.volume = loweredVolume2;
					anim.SetBool("dnaCollection", true);
					timeSinceAnimStarted = 0;
					step45 = false;
					step46 = true;
				}
			//step 46
			} else if (step46 == true) {
				if (timeSinceAnimStarted > 2.2f) {
					anim.SetBool("collectionInProgress", true);
					timeSinceAnimStarted = 0;
					step46 = false;
					step47 = true;
				}
			//step 47
			} else if (step47 == true) {
				if (timeSinceAnimStarted > 1.5f) {
					anim.SetBool("ownershipConfirmed", true);
					timeSinceAnimStarted = 0;
					step47 = false;
					step48 = true;
				}
			//step 48
			} else if (step48 == true) {
				if (timeSinceAnimStarted > 3.0f) {
					cry2.Stop();
					sniffle.Play();
					anim.SetBool("tearyCloseup", true);
					timeSinceAnimStarted = 0;
					step48 = false;
					step49 = true;
				}
			//step 49
			} else if (step49 == true) {
				// sniffle is stepped down twice while it plays: to 0.6 here, then to 0.4 in
				// step50. Step51 fades it from there.
				if (timeSinceAnimStarted > 2.5f) {
					sniffle.volume = loweredVolume3;
					anim.SetBool("momSmilesDown", true);
					timeSinceAnimStarted = 0;
					step49 = false;
					step50 = true;
				}
			//step 50
			} else if (step50 == true) {
				if (timeSinceAnimStarted > 2.5f) {
					sniffle.volume = loweredVolume1;
					anim.SetBool("rockedByMom", true);
					timeSinceAnimStarted = 0;
					step50 = false;
					step51 = true;
				}
			//step 51
			} else if (step51 == true) {
				// The sniffle fade starts in the same frame that funny_noise1 starts at 0.4. The
				// fades and the step chain work on different sources, so they do not interfere.
				if (timeSinceAnimStarted > 3.8f) {
					fadeSniffle = true;
					funny_noise1.volume = loweredVolume1;
					funny_noise1.Play();
					anim.SetBool("lucasStopsCrying", true);
					timeSinceAnimStarted = 0;
					step51 = false;
					step52 = true;
				}
			//step 52
			} else if (step52 == true) {
				// funny_noise1 is raised to full volume, then lowered to 0.4 again in step53. The
				// step54 fade therefore starts from 0.4.
				if (timeSinceAnimStarted > 4.0f) {
					funny_noise1.volume = fullVolume;
					anim.SetBool("momFunnyNoises", true);
					timeSinceAnimStarted = 0;
					step52 = false;
					step53 = true;
				}
			//step 53
			} else if (step53 == true) {
				if (timeSinceAnimStarted > 3.7f) {
					funny_noise1.volume = loweredVolume1;
					anim.SetBool("lucasListensWBlink", true);
					timeSinceAnimStarted = 0;
					step53 = false;
					step54 = true;
				}
			//step 54
			} else if (step54 == true) {
				// The funny_noise1 fade uses the doubled rate, so from 0.4 it reaches silence in
				// about 0.08 s, just before the next line plays.
				if (timeSinceAnimStarted > 3.8f) {
					fadeFunnyNoise = true;
					lucas_listen.Play();
					anim.SetBool("momFunnyNoises", false);
					anim.SetBool("momTalksSerious", true);
					timeSinceAnimStarted = 0;
					step54 = false;
					step55 = true;
				}
			//step 55
			} else if (step55 == true) {
				if (timeSinceAnimStarted > 2.2f) {
					the_world.Play();
					anim.SetBool("momTalksSerious", false);
					anim.SetBool("lucasListensWBlink", false);
					anim.SetBool("lucasListensWoBlink", true);
					timeSinceAnimStarted = 0;
					step55 = false;
					step56 = true;
				}
			//step 56
			} else if (step56 == true) {
				if (timeSinceAnimStarted > 5.0f) {
					anim.SetBool("lucasListensWBlink", true);
					timeSinceAnimStarted = 0;
					step56 = false;
					step57 = true;
				}
			//step 57
			} else if (step57 == true) {
				// The longest wait in the chain, 25 s. Within the 224.4 s total it covers the span
				// from about 147.9 s to 172.9 s of step time.
				if (timeSinceAnimStarted > 25.0f) {
					anim.SetBool("lucasListensWBlink", false);
					anim.SetBool("lucasListensWoBlink", false);
					anim.SetBool("lucasShakesYes", true);
					timeSinceAnimStarted = 0;
					step57 = false;
					step58 = true;
				}
			//step 58
			} else if (step58 == true) {
				if (timeSinceAnimStarted > 2.0f) {
					this_is_your.Play();
					anim.SetBool("lucasShakesYes", false);
					anim.SetBool("momTalksSerious", true);
					timeSinceAnimStarted = 0;
					step58 = false;
					step59 = true;
				}
			//step 59
			} else if (step59 == true) {
				if (timeSinceAnimStarted > 3.7f) {
					anim.SetBool("momTalksSerious", false);
					anim.SetBool("momAsksQuestion", true);
					timeSinceAnimStarted = 0;
					step59 = false;
					step60 = true;
				}
			//step 60
			} else if (step60 == true) {
				if (timeSinceAnimStarted > 1.0f) {
					anim.SetBool("lucasShakesNo", true);
					timeSinceAnimStarted = 0;
					step60 = false;
					step61 = true;
				}
			//step 61
			} else if (step61 == true) {
				if (timeSinceAnimStarted > 2.5f) {
					before_you_go.Play();
					anim.SetBool("lucasListens", true);
					timeSinceAnimStarted = 0;
					step61 = false;
					step62 = true;
				}
			//step 62
			} else if (step62 == true) {
				if (timeSinceAnimStarted > 4.7f) {
					milk.Play();
					anim.SetBool("momAsksQuestion", false);
					anim.SetBool("lucasConfused", true);
					timeSinceAnimStarted = 0;
					step62 = false;
					step63 = true;
				}
			//step 63
			} else if (step63 == true) {
				if (timeSinceAnimStarted > 4.1f) {
					anim.SetBool("lucasBlush", true);
					timeSinceAnimStarted = 0;
					step63 = false;
					step64 = true;
				}
			//step 64
			} else if (step64 == true) {
				if (timeSinceAnimStarted > 1.5f) {
					anim.SetBool("milkBreast", true);
					timeSinceAnimStarted = 0;
					step64 = false;
					step65 = true;
				}
			//step 65
			} else if (step65 == true) {
				if (timeSinceAnimStarted > 0.4f) {
					here.Play();
					anim.SetBool("feedPrepared", true);
					timeSinceAnimStarted = 0;
					step65 = false;
					step66 = true;
				}
			//step 66
			} else if (step66 == true) {
				if (timeSinceAnimStarted > 0.9f) {
					anim.SetBool("readyToFeed", true);
					timeSinceAnimStarted = 0;
					step66 = false;
					step67 = true;
				}
			//step 67
			} else if (step67 == true) {
				if (timeSinceAnimStarted > 1.7f) {
					// suckling plays while the next step waits 5.0 s, and nothing in this class
					// stops it.
					suckling.Play();
					anim.SetBool("breastfeed", true);
					timeSinceAnimStarted = 0;
					step67 = false;
					step68 = true;
				}
			//step 68
			} else if (step68 == true) {
				if (timeSinceAnimStarted > 5.0f) {
					there.Play();
					anim.SetBool("satisfied", true);
					timeSinceAnimStarted = 0;
					step68 = false;
					step69 = true;
				}
			//step 69
			} else if (step69 == true) {
				if (timeSinceAnimStarted > 4.0f) {
					anim.SetBool("momTalksSerious", true);
					timeSinceAnimStarted = 0;
					step69 = false;
					step70 = true;
				}
			//step 70
			} else if (step70 == true) {
				if (timeSinceAnimStarted > 3.3f) {
					anim.SetBool("lucasHearsNews", true);
					timeSinceAnimStarted = 0;
					step70 = false;
					step71 = true;
				}
			//step 71
			} else if (step71 == true) {
				if (timeSinceAnimStarted > 7.1f) {
					anim.SetBool("shakesYesSide", true);
					timeSinceAnimStarted = 0;
					step71 = false;
					step72 = true;
				}
			//step 72
			} else if (step72 == true) {
				// Here the Animator bool is set before the sound plays. Both happen in the same
				// frame, so the order makes no difference.
				if (timeSinceAnimStarted > 1.8f) {
					anim.SetBool("handsLucasThings", true);
					good_take.Play();
					timeSinceAnimStarted = 0;
					step72 = false;
					step73 = true;
				}
			//step 73
			} else if (step73 == true) {
				// Two clips start in the same frame and play together.
				if (timeSinceAnimStarted > 3.3f) {
					anim.SetBool("lucasGrabsThings", true);
					magic_aah.Play();
					alright_im.Play();
					timeSinceAnimStarted = 0;
					step73 = false;
					step74 = true;
				}
			//step 74
			} else if (step74 == true) {
				// The last step only waits 4.5 s, then sets sceneComplete and hands off to step75,
				// which has no branch. The master is told at the next 0.1 s skip check.
				if (timeSinceAnimStarted > 4.5f) {
					timeSinceAnimStarted = 0;
					step74 = false;
					step75 = true;
					sceneComplete = true;
				}
			}
		}
		
		// Fade pattern shared by all four blocks: while the volume is above mute, lower it by rate
		// times frame time. Once it is not, clamp it to mute, stop the source and clear the
		// request. With 0.02 s frames, roadNoise at 1.0 loses 0.05 per frame, so it takes about 20
		// frames to reach 0, then one more frame to stop.
		if ((fadeRoadNoiseFar == true)) {
			if (roadNoise.volume > mute) {
				roadNoise.volume -= volumeFadeRate * cachedDeltaTime;
			} else {
				// The clamp sets the volume to exactly mute. Later steps that replay this source
				// therefore have to set a volume first.
				roadNoise.volume = mute;
				roadNoise.Stop();
				fadeRoadNoiseFar = false;
			}
		}
		// Same fade for road_noise_close. Every fade of it starts from 0.4 except any started
		// while it is at full volume, and from 0.4 it ends in about 0.16 s.
		if ((fadeRoadNoiseClose == true)) {
			if (road_noise_close.volume > mute) {
				road_noise_close.volume -= volumeFadeRate * cachedDeltaTime;
			} else {
				road_noise_close.volume = mute;
				road_noise_close.Stop();
				fadeRoadNoiseClose = false;
			}
		}
		// Same fade for sniffle, which starts it from the 0.4 level step50 set and ends in about
		// 0.16 s.
		if ((fadeSniffle == true)) {
			if (sniffle.volume > mute) {
				sniffle.volume -= volumeFadeRate * cachedDeltaTime;
			} else {
				sniffle.volume = mute;
				sniffle.Stop();
				fadeSniffle = false;
			}
		}
		if ((fadeFunnyNoise == true)) {
			if (funny_noise1.volume > mute) {
				// Same fade as the others, but multiplied by two: 2.5 times 2 gives 5.0 per
				// second. From 0.4 at 0.02 s frames that is 0.1 per frame, so about four frames to
				// reach 0.
				funny_noise1.volume -= volumeFadeRate*cachedDeltaTime*two;
			} else {
				funny_noise1.volume = mute;
				funny_noise1.Stop();
				fadeFunnyNoise = false;
			}
		}
	}
	
	public virtual void  Main ()
	{
	}
}
