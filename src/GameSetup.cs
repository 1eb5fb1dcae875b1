/*
 * Runs one level's HUD, countdown clock, scoring, lives and end-of-level flow. Start finds the HUD
 * and menu child objects, sizes and places them in pixels from the screen size, hides the menu,
 * and loads score and lives for the active save slot from PlayerPrefs. Each frame, Update reads
 * public flags such as GM_CoinRetrieved, GM_CableRetrieved, powerUpAchieved, GM_HeroHurt,
 * GM_HeroDied and heroCompletedLevel (this class never sets them true), changes score and lives,
 * and runs the blink and fade animations. Completing the level or dying saves the slot and loads
 * another scene once a fade ends. Running out of lives resets the realm keys for gameQuarter and
 * shows the play-again menu.
 */
using UnityEngine;

[System.Serializable]
public class GameSetup : MonoBehaviour
{
	
		public Camera mainCam;
		/// <summary>
		/// Level time in seconds, set in the Inspector. Start rounds it into startTime. Update then
		/// counts it down by frame time once heroReadyToPlay is set, and forces it to 0 once it
		/// reaches timeOut or lower.
		/// </summary>
		public float GM_GamePlaySeconds;
		/// <summary>
		/// Becomes part of the PlayerPrefs key "&lt;slot&gt;-realm-&lt;realmToUnlock&gt;-unlocked",
		/// which is set to 1 when the level is completed. For example, slot "b" with "5" writes
		/// "b-realm-5-unlocked".
		/// </summary>
		public string realmToUnlock;
		/// <summary>
		/// The countdown stops at 0.4 seconds, set in Start, rather than exactly at zero. At or
		/// below this value the clock snaps to 0 and the hero's health is set to 0 once.
		/// </summary>
		[HideInInspector]
		public float timeOut;
		/// <summary>
		/// Copy of Time.deltaTime taken at the top of each Update, so every timer advanced in one
		/// frame uses the same step. Start seeds it with 0.02 until the first frame.
		/// </summary>
		[HideInInspector]
		public float cachedDeltaTime;
		/// <summary>
		/// When true, Main looks up the camera effects component, and losing the last life also
		/// sets that component's gameOver.
		/// </summary>
		public bool specialCamFxRealm;
		[HideInInspector]
		public cam_w_foreground_fx_controls spcFx1camControls;
		/// <summary>
		/// While true, the countdown holds its value. The timeout check still runs, because it sits
		/// in the other branch of the same test.
		/// </summary>
		[HideInInspector]
		public bool stopTheClock;
		/// <summary>
		/// Rounded starting seconds. It is also the value the clock is pinned to once
		/// timeClockStopped is set, and the text shown when the game-over menu opens.
		/// </summary>
		[HideInInspector]
		public int startTime;
		[HideInInspector]
		public bool timeClockStopped;
		/// <summary>
		/// The clock value the display was last built from. The clock text is rebuilt only when
		/// GM_GamePlaySeconds differs from it.
		/// </summary>
		[HideInInspector]
		public float cachedGamePlaySeconds;
		/// <summary>
		/// Rounded whole seconds and their digit string, used only to build the zero-padded
		/// displayTime.
		/// </summary>
		[HideInInspector]
		public int numOfSecondsOnClock;
		[HideInInspector]
		public string timerDigits;
		[HideInInspector]
		public hero_lucas_scr heroControls;
		/// <summary>
		/// Ensures the timeout sets the hero's health to 0 only once, instead of on every frame
		/// after time runs out.
		/// </summary>
		[HideInInspector]
		public bool heroInformedOfTimeout;
		[HideInInspector]
		public float GM_TimeSinceLevelLoad;
		[HideInInspector]
		public string GM_RetrievedItem;
		/// <summary>
		/// One-shot pickup flags. Update applies each one's score and effects, then clears it in
		/// the same frame, so each flag counts once per time it is set.
		/// </summary>
		[HideInInspector]
		public bool GM_CoinRetrieved;
		[HideInInspector]
		public bool GM_HoneyCatRetrieved;
		[HideInInspector]
		public bool GM_CableRetrieved;
		/// <summary>
		/// One-shot flag. It awards powerUpValue, starts the health icon blink and heals the hero
		/// if hurt.
		/// </summary>
		[HideInInspector]
		public bool powerUpAchieved;
		/// <summary>
		/// Cable X-indicator blink. While flashing, exactly one of cableProgBeTransparent and
		/// cableProgBeOpaque is true, and the alpha ramps down or up toward 0 or 1 before the pair
		/// swaps.
		/// </summary>
		[HideInInspector]
		public bool flashCableProgIndicator;
		[HideInInspector]
		public bool cableProgBeTransparent;
		[HideInInspector]
		public bool cableProgBeOpaque;
		[HideInInspector]
		public float timeSinceFlashingProgInd;
		[HideInInspector]
		public float timeToStopFlashingInd;
		/// <summary>
		/// Cables needed in this level, set in the Inspector. The check mark appears only when
		/// numOfCablesAttained equals this number exactly.
		/// </summary>
		public int numOfCables;
		[HideInInspector]
		public int numOfCablesAttained;
		[HideInInspector]
		public bool GM_RealmCablesCollected;
		/// <summary>
		/// Health icon blink after a power-up. It uses the same two-phase transparent/opaque scheme
		/// as the cable indicator.
		/// </summary>
		[HideInInspector]
		public bool flashHealthProgIndicator;
		[HideInInspector]
		public bool healthProgBeTransparent;
		[HideInInspector]
		public bool healthProgBeOpaque;
		[HideInInspector]
		public float timeSinceFlashingHealthInd;
		/// <summary>
		/// Saved per slot under "&lt;slot&gt; - current score". It is shown as six zero-padded
		/// digits.
		/// </summary>
		[HideInInspector]
		public static int GM_HeroScore; // static because HUD gets destroyed when Lucas ends up on the map. this variabls must survive the Application.LoadLevel call
		/// <summary>
		/// Padded score text and the text from the previous frame. The GUIText is rewritten only
		/// when they differ.
		/// </summary>
		[HideInInspector]
		public string heroScoreDisplay;
		[HideInInspector]
		public string cachedScore;
		/// <summary>
		/// Hurt state and its value from the previous frame. Comparing the two detects a change, so
		/// the normal and angry lives icons are swapped once per change rather than every frame.
		/// </summary>
		[HideInInspector]
		public bool GM_HeroHurt;
		[HideInInspector]
		public bool cachedGM_HeroHurt;
		[HideInInspector]
		public bool GM_HeroDied;
		/// <summary>
		/// Set when the last life is lost. While true, Update resets the slot's saved progress on
		/// every frame and advances gameOverTimer, until the menu opens and clears it.
		/// </summary>
		[HideInInspector]
		public bool gameOver;
		/// <summary>
		/// Saved per slot under "&lt;slot&gt; - current lives". The counter shows it as "x NN",
		/// capped at "x 99".
		/// </summary>
		[HideInInspector]
		public static int livesLeft = 3; // static because HUD gets destroyed when Lucas ends up on the map. this variabls must survive the Application.LoadLevel call
		/// <summary>
		/// Start sets the point values: coin 50, power-up 100, honey cat 250, cable 375. powerBoost
		/// is the 15 health added by a power-up when the hero is hurt.
		/// </summary>
		[HideInInspector]
		public int starCoinValue;
		[HideInInspector]
		public int honeyCatValue;
		[HideInInspector]
		public int cableValue;
		[HideInInspector]
		public int powerUpValue;
		[HideInInspector]
		public int powerBoost;
		/// <summary>
		/// Every 100 coins turns into one extra life, and the count restarts at 0.
		/// </summary>
		[HideInInspector]
		public static int starCoinCount; // static because HUD gets destroyed when Lucas ends up on the map. this variabls must survive the Application.LoadLevel call
		[HideInInspector]
		public int GM_EnemiesDetroyedCount;
		/// <summary>
		/// Lives counter text and the text from the previous frame. It is written to the GUIText
		/// only when it changes.
		/// </summary>
		[HideInInspector]
		public string livesLeftCounterDisplay;
		[HideInInspector]
		public string cachedLivesLeftCounter;
		/// <summary>
		/// Ensures a death removes at most one life. Start sets it true, and the first death frame,
		/// or game over, clears it.
		/// </summary>
		[HideInInspector]
		public bool subtractLife;
		/// <summary>
		/// Seconds since game over. At more than 3.5 the score is zeroed, and at more than 5 the
		/// play-again menu opens.
		/// </summary>
		[HideInInspector]
		public float gameOverTimer;
		/// <summary>
		/// Pixel layout values computed from the screen height in Start. They are shared by every
		/// HUD element's position and size.
		/// </summary>
		[HideInInspector]
		public int hudFontSize;
		[HideInInspector]
		public int hudBuffer;
		[HideInInspector]
		public int offset;
		[HideInInspector]
		public int verticalOffset;
		[HideInInspector]
		public int verticalSpacing;
		/// <summary>
		/// Child transforms located by name in Start. Each one carries a GUIText or GUITexture
		/// whose pixel rectangle Start recomputes for the current screen size.
		/// </summary>
		[HideInInspector]
		public Transform score;
		[HideInInspector]
		public string scoreDisplay;
		[HideInInspector]
		public Transform realmTitle;
		/// <summary>
		/// Scratch aspect ratio reused for each element. Its direction differs by element:
		/// width/height for the realm title, height/width for the lives icon.
		/// </summary>
		[HideInInspector]
		public float textureRatio;
		[HideInInspector]
		public Transform timeClock;
		[HideInInspector]
		public Transform timeClockBox;
		[HideInInspector]
		public string displayTime;
		/// <summary>
		/// Ensures the clock color is switched only once, the first time the clock drops below 100
		/// seconds.
		/// </summary>
		[HideInInspector]
		public bool clockWarningColorActive;
		[HideInInspector]
		public Color clockWarningColor;
		[HideInInspector]
		public Color powerUpColor;
		[HideInInspector]
		public Color dfltLittleLucasColor;
		[HideInInspector]
		public Transform livesLeftLittleLucas;
		[HideInInspector]
		public Transform livesLeftMadLittleLucas;
		[HideInInspector]
		public Transform hudCableProg;
		[HideInInspector]
		public Transform hudX;
		[HideInInspector]
		public Transform hudCheck;
		/// <summary>
		/// When true, every HUD element is faded toward transparent. t is the Lerp factor, growing
		/// by deltaTime/fadeTime each frame.
		/// </summary>
		[HideInInspector]
		public bool fadeOutHUD;
		[HideInInspector]
		public GameObject fadeOutScreen;
		[HideInInspector]
		public Color transparent;
		[HideInInspector]
		public Color opaque;
		/// <summary>
		/// Alpha change per second for both blinks. At 3.3, a full fade from 1 to 0 takes about 0.3
		/// seconds.
		/// </summary>
		[HideInInspector]
		public float opacityChangeRate;
		[HideInInspector]
		public float t;
		[HideInInspector]
		public float t2;
		/// <summary>
		/// Fades the menu graphics toward transparent, with t2 growing by deltaTime/menuFadeTime.
		/// </summary>
		[HideInInspector]
		public bool fadeOutMenu;
		[HideInInspector]
		public float fadeTime;
		[HideInInspector]
		public float menuFadeTime;
		/// <summary>
		/// Set once the game-over menu has been shown, so the menu setup block runs only once.
		/// </summary>
		[HideInInspector]
		public bool menuButtonsEnabled;
		[HideInInspector]
		public int menuOffset;
		[HideInInspector]
		public Transform menuBG;
		[HideInInspector]
		public Transform menuBgGraphic;
		[HideInInspector]
		public Transform playAgainButton;
		[HideInInspector]
		public Transform playAgainHighlightedBtn;
		[HideInInspector]
		public bool quitAllowed;
		[HideInInspector]
		public Transform quitDefaultBtn;
		[HideInInspector]
		public Transform quitHighlightedBtn;
		[HideInInspector]
		public Transform saveAndQuitDefaultBtn;
		[HideInInspector]
		public Transform saveAndQuitHighlightedBtn;
		[HideInInspector]
		public Transform gameSavedGraphic;
		/// <summary>
		/// Seconds since death. A value of exactly 0 marks the first death frame, when the death
		/// sound and music pause are triggered.
		/// </summary>
		[HideInInspector]
		public float timeSinceGMHeroDied;
		/// <summary>
		/// Death sequence stages. fadeAndReload waits 5 seconds, then starts the screen fade and
		/// sets loadMapOnDelay. mapLoadTimer then counts 3 more seconds before the map loads.
		/// </summary>
		[HideInInspector]
		public bool fadeAndReload;
		[HideInInspector]
		public bool loadMapOnDelay;
		[HideInInspector]
		public float mapLoadTimer;
		/// <summary>
		/// Level-complete sequence clock: sound at 0, HUD fade after 1 second, screen fade after 2
		/// seconds, then save and load once the fade completes.
		/// </summary>
		[HideInInspector]
		public bool heroCompletedLevel;
		[HideInInspector]
		public float timeSinceLevelComplete;
		/// <summary>
		/// x1 becomes 1 after the level-complete save and scene load. This stops them from
		/// repeating in later frames before the new scene replaces this one.
		/// </summary>
		[HideInInspector]
		public int x1;
		[HideInInspector]
		public int x2;
		/// <summary>
		/// Throttles text updates. Once the clock has run 4–5 seconds, the clock, score and lives
		/// text are refreshed only when intervalUpdateTimer passes updateInterval (0.5 s); before
		/// that they refresh every frame.
		/// </summary>
		[HideInInspector]
		public bool trackingIntervalUpdates;
		[HideInInspector]
		public float intervalUpdateTimer;
		[HideInInspector]
		public float updateInterval;
		[HideInInspector]
		public bool performIntervalUpdates;
		/// <summary>
		/// Chooses which block of seven realm keys game over resets: 1 gives realms 1–7, 2 gives
		/// 8–14, 3 gives 15–21 and 4 gives 22–28. The return realm and honey-cat availability
		/// change to match.
		/// </summary>
		public int gameQuarter;
		/// <summary>
		/// Read from PlayerPrefs "active slot". Only "a", "b", "c" and "temp" match a branch. Any
		/// other value skips every slot-specific read and write.
		/// </summary>
		[HideInInspector]
		public string activeSlot;
		[HideInInspector]
		public bool heroReadyToPlay; // used to postpone timer until Lucas has completed moving
		/// <summary>
		/// Only when true does Start look up the meow AudioSource, which a honey cat pickup plays.
		/// </summary>
		public bool hasHoneyCat;
		[HideInInspector]
		public static bool honeyCat1Collected; // static because HUD gets destroyed when Lucas ends up on the map. this variabls must survive the Application.LoadLevel call
		[HideInInspector]
		public static bool honeyCat2Collected; // static because HUD gets destroyed when Lucas ends up on the map. this variabls must survive the Application.LoadLevel call
		[HideInInspector]
		public static bool honeyCat3Collected; // static because HUD gets destroyed when Lucas ends up on the map. this variabls must survive the Application.LoadLevel call
		[HideInInspector]
		public static bool honeyCat4Collected; // static because HUD gets destroyed when Lucas ends up on the map. this variabls must survive the Application.LoadLevel call
		/// <summary>
		/// Boss battles load current_save_data_scr.nextLevel on completion instead of "map".
		/// Without cables they hide both the X and check indicators.
		/// </summary>
		public bool isBossBattle;
		public bool bossBattleWithCables;
		[HideInInspector]
		public AudioSource realmComplete;
		[HideInInspector]
		public AudioSource honeyCatMeow;
		/// <summary>
		/// When true, the death sound on this object's AudioSource is not played.
		/// </summary>
		[HideInInspector]
		public bool heroRunOver;
		/// <summary>
		/// Constants for the blink code: full opacity, and the 0.9 alpha a blink must pass before
		/// it may stop.
		/// </summary>
		[HideInInspector]
		public float one;
		[HideInInspector]
		public float ninetyPct;
	
	// Use this for initialization
	void Start ()
	{
		// Rounds the Inspector time. For example, 180.6 becomes 181, and the clock then counts
		// down from 181.
		startTime = (int) Mathf.Round(GM_GamePlaySeconds);
		timeClockStopped = false;
		cachedGamePlaySeconds = GM_GamePlaySeconds;
		// displayTime keeps the unrounded Inspector value as text. It stays on the clock until the
		// hero is ready and the first display refresh rebuilds it.
		displayTime = GM_GamePlaySeconds.ToString();
		// The scene must contain an object named "hero_lucas" with a hero_lucas_scr component.
		// Update reads readyToPlay from it and writes health, isBossBattle and
		// realmCablesCollected.
		heroControls = (hero_lucas_scr) GameObject.Find("hero_lucas").GetComponent(typeof(hero_lucas_scr));
		
		GM_GamePlaySeconds = startTime;
		timeOut = 0.4f;
		cachedDeltaTime = 0.02f;
		heroInformedOfTimeout = false;
		GM_TimeSinceLevelLoad = 0;
		timeSinceFlashingProgInd = 0;
		timeToStopFlashingInd = 2.5f;
		numOfCablesAttained = 0;
		GM_HeroHurt = false;
		// Starting both hurt values equal means the first frame does not swap the lives icons.
		cachedGM_HeroHurt = GM_HeroHurt;
		GM_HeroDied = false;
		// The HUD fade compounds: each frame lerps from the current color with a growing t. The
		// HUD therefore nears transparent well before t reaches 1 at about 5 seconds.
		fadeTime = 5;
		menuFadeTime = 0.75f;
		t = 0;
		transparent = new Color(1, 1, 1, 0);
		opaque = new Color(1, 1, 1, 1);
		opacityChangeRate = 3.3f;
		timeSinceGMHeroDied = 0;
		mapLoadTimer = 0;
		
		gameOver = false;
		starCoinValue = 50;
		powerUpValue = 100;
		honeyCatValue = 250;
		cableValue = 375;
		powerBoost = 15;
		GM_EnemiesDetroyedCount = 0;
		// Arms the one-life-per-death guard for this level.
		subtractLife = true;
		gameOverTimer = 0;
		quitAllowed = true;
		timeSinceLevelComplete = 0;
		
		one = 1.0f;
		ninetyPct = 0.9f;
		
		// Integer division happens before the rounding. For example, 1080 / 26 gives 41, so the
		// font is 41 px. hudBuffer is 27, verticalOffset is round(10.8) = 11 and verticalSpacing
		// is 135.
		hudFontSize = (int) Mathf.Round(Screen.height / 26);		// total visible area/number of horizontal lines to fit on the screen
		hudBuffer = (int) Mathf.Round(Screen.height * 0.025f);		// horizontal hud elements buffer
		offset = 2;
		verticalOffset = (int) Mathf.Round(Screen.height * 0.01f);	// vertical hud elements buffer
		verticalSpacing = (int) Mathf.Round(Screen.height / 8);
		
		//##################################################### HUD ELEMENTS ###################################################
		// score:
		score = transform.Find("hud-score");
		scoreDisplay = "000000";
		score.guiText.fontSize = hudFontSize;
		// GUIText pixel offsets count up from the bottom of the screen. A y of Screen.height minus
		// verticalOffset places the score near the top edge, for example 1080 − 11 = 1069.
		Vector2 scoreOffset = score.guiText.pixelOffset;
		scoreOffset.x = offset;
		scoreOffset.y = Mathf.Round(Screen.height - (verticalOffset * 1));
		score.guiText.pixelOffset = scoreOffset;
		
		// realm title:
		realmTitle = transform.Find("hud-realm-title");
		// Keeps the title texture's aspect ratio while its width is set to 8% of the screen width.
		// A 200×100 inset gives a ratio of 2, so on a 1920-wide screen it becomes 154×77.
		Rect titleInset = realmTitle.guiTexture.pixelInset;
		textureRatio = titleInset.width/titleInset.height;
		titleInset.width = Mathf.Round(Screen.width * 0.08f);
		titleInset.height = Mathf.Round(titleInset.width/textureRatio);
		titleInset.x = offset;
		titleInset.y = Mathf.Round(Screen.height - (verticalOffset * 12));
		realmTitle.guiTexture.pixelInset = titleInset;
		
		// timeclock:
		clockWarningColor = new Color(1f, 1f, 0.9f);
		timeClock = transform.Find("hud-time-clock");
		// The clock font is 1.2 times the HUD font. Its offset is 14.2 verticalOffsets below the
		// top, which stacks it under the realm title.
		timeClock.guiText.fontSize = (int) Mathf.Round(hudFontSize * 1.2f);
		Vector2 clockOffset = timeClock.guiText.pixelOffset;
		clockOffset.x = offset * 2;
		clockOffset.y = Mathf.Round(Screen.height - (verticalOffset * 14.2f));
		timeClock.guiText.pixelOffset = clockOffset;
		
		// lives left indicator:
		livesLeftLittleLucas = transform.Find("hud-lives-left-little-lucas");
		Rect lucasInset = livesLeftLittleLucas.guiTexture.pixelInset;
		// The ratio here is height over width, so the height is width times ratio. At 1920 wide,
		// the icon is 48 px wide.
		textureRatio = lucasInset.height/lucasInset.width;
		lucasInset.width = Mathf.Round(Screen.width * 0.025f);
		lucasInset.height = Mathf.Round(lucasInset.width * textureRatio);
		lucasInset.x = offset;
		lucasInset.y = Mathf.Round(Screen.height - (verticalOffset * 30.4f));
		livesLeftLittleLucas.guiTexture.pixelInset = lucasInset;
		// Stores the icon's original tint, so it can be restored after the power-up tint when the
		// health blink ends.
		dfltLittleLucasColor = livesLeftLittleLucas.guiTexture.color;
		powerUpColor = new Color(0.1f, 0.2f, 0.1f);
		
		// lives left counter:
		livesLeftCounterDisplay = "x **";
		livesLeftLittleLucas.guiText.fontSize = (int) Mathf.Round(hudFontSize * 0.85f);
		Vector2 livesOffset = livesLeftLittleLucas.guiText.pixelOffset;
		// Puts the lives counter text to the right of the icon, separated by two buffers, and
		// slightly above the icon's bottom.
		livesOffset.x = lucasInset.x + lucasInset.width + (hudBuffer * 2);
		livesOffset.y = lucasInset.y + offset * 3;
		livesLeftLittleLucas.guiText.pixelOffset = livesOffset;
		
		// mad little lucas:
		livesLeftMadLittleLucas = transform.Find("hud-lives-left-mad-little-lucas");
		Rect madLucasInset = livesLeftMadLittleLucas.guiTexture.pixelInset;
		// The angry icon takes the normal icon's exact rectangle and starts hidden. The two icons
		// swap in place when the hurt state changes.
		madLucasInset.width = lucasInset.width;
		madLucasInset.height = lucasInset.height;
		madLucasInset.x = offset;
		madLucasInset.y = lucasInset.y;
		livesLeftMadLittleLucas.guiTexture.pixelInset = madLucasInset;
		livesLeftMadLittleLucas.guiTexture.enabled = false;
		
		// progress to cable:
		hudCableProg = transform.Find("hud-cable-prog");
		// A fixed height-to-width ratio of 1.16 is used for the cable icon rather than one read
		// from its inset.
		textureRatio = 1.16f;
		Rect cableInset = hudCableProg.guiTexture.pixelInset;
		cableInset.width = Mathf.Round(Screen.width * 0.025f);
		cableInset.height = Mathf.Round(cableInset.width * textureRatio);
		cableInset.x = offset;
		cableInset.y = Mathf.Round(Screen.height - (verticalOffset * 39.65f));
		hudCableProg.guiTexture.pixelInset = cableInset;
		
		// x indicator and check indicator:
		hudX = transform.Find("x-indicator");
		hudCheck = transform.Find("check-indicator");
		Rect xInset = hudX.guiTexture.pixelInset;
		Rect checkInset = hudCheck.guiTexture.pixelInset;
		xInset.width = cableInset.width;
		xInset.height = cableInset.height;
		checkInset.width = cableInset.width;
		checkInset.height = cableInset.height;
		// The X sits half a buffer to the right of the cable icon. The check shares its rectangle,
		// so they swap in place when all cables are collected.
		xInset.x = cableInset.x + cableInset.width + (hudBuffer / 2);
		xInset.y = cableInset.y;
		checkInset.x = xInset.x;
		checkInset.y = xInset.y;
		hudX.guiTexture.pixelInset = xInset;
		hudCheck.guiTexture.pixelInset = checkInset;
		
		// Boss battles without cables hide both indicators. Every other level shows the X and
		// hides the check until numOfCables is reached.
		if (isBossBattle && !bossBattleWithCables)
		{
			hudX.guiTexture.enabled = false;
			hudCheck.guiTexture.enabled = false;
		}
		else
			hudCheck.guiTexture.enabled = false;
		
		//#################################################### MENU ELEMENTS ###################################################
		menuButtonsEnabled = false;
		menuOffset = (int) Mathf.Round(Screen.height * 0.1f);
		
		// MENU BACKGROUND GRAPHIC:
		menuBG = transform.Find("menu_bg");
		textureRatio = 1.42f;
		Rect menuBgInset = menuBG.guiTexture.pixelInset;
		menuBgInset.width = Screen.width;
		menuBgInset.height = Screen.height;
		// The background is exactly screen-sized, so the centering arithmetic gives x and y of 0.
		menuBgInset.x = Screen.width/2 - menuBgInset.width/2;
		menuBgInset.y = Screen.height/2 - menuBgInset.height/2;
		menuBG.guiTexture.pixelInset = menuBgInset;
		menuBG.guiTexture.enabled = false;
		menuBG.gameObject.SetActive(false);
		
		// MENU CONTENT:
		menuBgGraphic = transform.Find("menu_bg_graphic");
		textureRatio = 1.42f;
		Rect menuGraphicInset = menuBgGraphic.guiTexture.pixelInset;
		// The menu graphic height is 80% of the screen, and its width is height × 1.42. On a 1080
		// screen that gives 864 × 1227, centered.
		menuGraphicInset.height = Mathf.Round(Screen.height * 0.8f);
		menuGraphicInset.width = Mathf.Round(menuGraphicInset.height * textureRatio);
		menuGraphicInset.x = Screen.width/2 - menuGraphicInset.width/2;
		menuGraphicInset.y = Screen.height/2 - menuGraphicInset.height/2;
		menuBgGraphic.guiTexture.pixelInset = menuGraphicInset;
		menuBgGraphic.guiTexture.enabled = false;
		menuBgGraphic.gameObject.SetActive(false);
		
		// PLAY AGAIN BUTTON:
		playAgainButton = transform.Find("play_again_button");
		textureRatio = 2.41f;
		Rect playInset = playAgainButton.guiTexture.pixelInset;
		playInset.width = Mathf.Round(Screen.width * 0.1f);
		playInset.height = Mathf.Round(playInset.width/textureRatio);
		playInset.x = Screen.width/2 - playInset.width/2;
		// The play button is centered horizontally and raised by half of menuOffset above the
		// vertical center.
		playInset.y = Screen.height/2 + Mathf.Round(menuOffset/2) - playInset.height/2;
		playAgainButton.guiTexture.pixelInset = playInset;
		
		playAgainButton.guiTexture.enabled = false;
		playAgainButton.gameObject.SetActive(false);
		
		// PLAY AGAIN HIGHLIGHTED BUTTON
		playAgainHighlightedBtn = transform.Find("play_again_highlighted_btn");
		Rect playHighlightInset = playAgainHighlightedBtn.guiTexture.pixelInset;
		playHighlightInset.width = playInset.width;
		playHighlightInset.height = playInset.height;
		playHighlightInset.x = playInset.x;
		playHighlightInset.y = playInset.y;
		playAgainHighlightedBtn.guiTexture.pixelInset = playHighlightInset;
		
		playAgainHighlightedBtn.guiTexture.enabled = false;
		playAgainHighlightedBtn.gameObject.SetActive(false);
		
		// SAVE AND QUIT DEFAULT GRAPHIC:
		saveAndQuitDefaultBtn = transform.Find("save_and_quit_default_btn");
		Rect saveQuitInset = saveAndQuitDefaultBtn.guiTexture.pixelInset;
		saveQuitInset.width = playInset.width;
		saveQuitInset.height = playInset.height;
		saveQuitInset.x = playInset.x;
		// Save-and-quit sits 1.5 button heights below play again, and quit sits 3 heights below
		// it. All three share play's width and x.
		saveQuitInset.y = playInset.y - Mathf.Round(playInset.height * 1.5f);
		saveAndQuitDefaultBtn.guiTexture.pixelInset = saveQuitInset;
		
		saveAndQuitDefaultBtn.guiTexture.enabled = false;
		saveAndQuitDefaultBtn.gameObject.SetActive(false);
		
		// GAME SAVED GRAPHIC:
		gameSavedGraphic = GameObject.Find("save_and_quit_graphic").transform;
		textureRatio = 2.06f;
		Rect savedInset = gameSavedGraphic.guiTexture.pixelInset;
		savedInset.width = Mathf.Round(Screen.width * 0.2f);
		savedInset.height = Mathf.Round(savedInset.width / textureRatio);
		// Places the saved graphic just right of the screen center by three quarters of a button
		// width, slightly below the save-and-quit button.
		savedInset.x = Mathf.Round(Screen.width/2) + Mathf.Round(saveQuitInset.width * 0.75f);
		savedInset.y = saveQuitInset.y - Mathf.Round(hudBuffer * 0.5f);
		gameSavedGraphic.guiTexture.pixelInset = savedInset;
		
		gameSavedGraphic.guiTexture.enabled = false;
		gameSavedGraphic.gameObject.SetActive(false);
		
		// SAVE AND QUIT HIGHLIGHTED GRAPHIC:
		saveAndQuitHighlightedBtn = transform.Find("save_and_quit_highlighted_btn");
		Rect saveQuitHighlightInset = saveAndQuitHighlightedBtn.guiTexture.pixelInset;
		saveQuitHighlightInset.width = saveQuitInset.width;
		saveQuitHighlightInset.height = saveQuitInset.height;
		saveQuitHighlightInset.x = saveQuitInset.x;
		saveQuitHighlightInset.y = saveQuitInset.y;
		saveAndQuitHighlightedBtn.guiTexture.pixelInset = saveQuitHighlightInset;
		
		saveAndQuitHighlightedBtn.guiTexture.enabled = false;
		saveAndQuitHighlightedBtn.gameObject.SetActive(false);
		
		// QUIT DEFAULT BUTTON:
		quitDefaultBtn = transform.Find("quit_default_btn");
		Rect quitInset = quitDefaultBtn.guiTexture.pixelInset;
		quitInset.width = playInset.width;
		quitInset.height = playInset.height;
		quitInset.x = playInset.x;
		quitInset.y = playInset.y - Mathf.Round(playInset.height * 3);
		quitDefaultBtn.guiTexture.pixelInset = quitInset;
		
		quitDefaultBtn.guiTexture.enabled = false;
		quitDefaultBtn.gameObject.SetActive(false);
		
		// QUIT HIGHLIGHTED BUTTON:
		quitHighlightedBtn = transform.Find("quit_highlighted_btn");
		Rect quitHighlightInset = quitHighlightedBtn.guiTexture.pixelInset;
		quitHighlightInset.width = quitInset.width;
		quitHighlightInset.height = quitInset.height;
		quitHighlightInset.x = quitInset.x;
		quitHighlightInset.y = quitInset.y;
		quitHighlightedBtn.guiTexture.pixelInset = quitHighlightInset;
		
		quitHighlightedBtn.guiTexture.enabled = false;
		quitHighlightedBtn.gameObject.SetActive(false);
		
		// getting player save data:
		activeSlot = PlayerPrefs.GetString("active slot");
		if (activeSlot == "a")
		{
			PlayerPrefs.SetString("a - current realm", ((current_save_data_scr)GameObject.Find("current_save_data").GetComponent(typeof(current_save_data_scr))).currentLevel);
			GM_HeroScore = PlayerPrefs.GetInt("a - current score");
			livesLeft = PlayerPrefs.GetInt("a - current lives");
		}
		else if (activeSlot == "b")
		{
			PlayerPrefs.SetString("b - current realm", ((current_save_data_scr)GameObject.Find("current_save_data").GetComponent(typeof(current_save_data_scr))).currentLevel);
			GM_HeroScore = PlayerPrefs.GetInt("b - current score");
			livesLeft = PlayerPrefs.GetInt("b - current lives");
		}
		else if (activeSlot == "c")
		{
			PlayerPrefs.SetString("c - current realm", ((current_save_data_scr)GameObject.Find("current_save_data").GetComponent(typeof(current_save_data_scr))).currentLevel);
			GM_HeroScore = PlayerPrefs.GetInt("c - current score");
			livesLeft = PlayerPrefs.GetInt("c - current lives");
		}
		else if (activeSlot == "temp")
		{
			PlayerPrefs.SetString("temp - current realm", ((current_save_data_scr)GameObject.Find("current_save_data").GetComponent(typeof(current_save_data_scr))).currentLevel);
			GM_HeroScore = PlayerPrefs.GetInt("temp - current score");
			livesLeft = PlayerPrefs.GetInt("temp - current lives");
		}
		
		// Start the text-refresh throttle at 0, with a half-second interval once tracking begins.
		intervalUpdateTimer = 0;
		updateInterval = 0.5f;
		
		realmComplete = (AudioSource) GameObject.Find("realm_complete").GetComponent(typeof(AudioSource));
		if (hasHoneyCat)
			honeyCatMeow = (AudioSource) GameObject.Find("honey_cat_meow").GetComponent(typeof(AudioSource));
		// Passes the boss-battle flag on to the hero component.
		if (isBossBattle)
			heroControls.isBossBattle = true;
	}
	
	// Update is called once per frame
	void Update()
	{
		// all calculations will use Time.deltaTime, which can vary. Track the variable value... scripts running in sequential frames should be informed of each others value change
		cachedDeltaTime = Time.deltaTime;
		
		// Copied every frame so other objects can read the level's elapsed time from here.
		GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
		
		// Until the hero reports readyToPlay, the clock shows displayTime every frame and the
		// countdown below does not run.
		if (!heroReadyToPlay)
		{
			timeClock.guiText.text = displayTime;
			if (heroControls.readyToPlay)
			{
				heroReadyToPlay = true;
			}
		}
		
		if (!trackingIntervalUpdates)
		{
			// The throttle turns on once the clock is between 4 and 5 seconds below startTime. For
			// example, with startTime 180 the clock must be between 175 and 176. A frame jump past
			// that window leaves throttling off.
			if (GM_GamePlaySeconds > startTime - 5.0f && GM_GamePlaySeconds < startTime - 4.0f)
			{
				trackingIntervalUpdates = true;
			}
		}
		
		// While throttling, a refresh is granted when the timer passes 0.5 seconds. The end of
		// Update resets the timer. During death no refresh is granted, so the clock, score and
		// lives text freeze.
		intervalUpdateTimer += cachedDeltaTime;
		if (trackingIntervalUpdates && !GM_HeroDied)
		{
			if (intervalUpdateTimer > updateInterval)
			{
				performIntervalUpdates = true;
			}
		}
		
		if (heroCompletedLevel)
		{
			// Exactly 0 only on the first completed frame, before the timer is advanced, so the
			// completion sound plays once.
			if (timeSinceLevelComplete == 0)
				realmComplete.Play();
			
			timeSinceLevelComplete += cachedDeltaTime;
			if (timeSinceLevelComplete > one)
			{
				fadeOutHUD = true;
			}
			
			if (timeSinceLevelComplete > 2.0f)
			{
				((fade_out_scr)fadeOutScreen.GetComponent(typeof(fade_out_scr))).enableFade = true;
			}
			
			// fade_out_scr.fadeComplete gates the save. Score, lives, current realm and the unlock
			// flag for realmToUnlock are written to the active slot and saved before the scene
			// changes.
			if (((fade_out_scr)fadeOutScreen.GetComponent(typeof(fade_out_scr))).fadeComplete && x1 < 1)
			{
				if (activeSlot == "a")
				{
					PlayerPrefs.SetString("a - current realm", ((current_save_data_scr)GameObject.Find("current_save_data").GetComponent(typeof(current_save_data_scr))).currentLevel);
					PlayerPrefs.SetInt("a - current score", GM_HeroScore);
					PlayerPrefs.SetInt("a - current lives", livesLeft);
					PlayerPrefs.SetInt("a" + "-realm-" + realmToUnlock + "-unlocked", 1);
				}
				else if (activeSlot == "b")
				{
					PlayerPrefs.SetString("b - current realm", ((current_save_data_scr)GameObject.Find("current_save_data").GetComponent(typeof(current_save_data_scr))).currentLevel);
					PlayerPrefs.SetInt("b - current score", GM_HeroScore);
					PlayerPrefs.SetInt("b - current lives", livesLeft);
					PlayerPrefs.SetInt("b" + "-realm-" + realmToUnlock + "-unlocked", 1);
				}
				else if (activeSlot == "c")
				{
					PlayerPrefs.SetString("c - current realm", ((current_save_data_scr)GameObject.Find("current_save_data").GetComponent(typeof(current_save_data_scr))).currentLevel);
					PlayerPrefs.SetInt("c - current score", GM_HeroScore);
					PlayerPrefs.SetInt("c - current lives", livesLeft);
					PlayerPrefs.SetInt("c" + "-realm-" + realmToUnlock + "-unlocked", 1);
				}
				else if (activeSlot == "temp")
				{
					PlayerPrefs.SetString("temp - current realm", ((current_save_data_scr)GameObject.Find("current_save_data").GetComponent(typeof(current_save_data_scr))).currentLevel);
					PlayerPrefs.SetInt("temp - current score", GM_HeroScore);
					PlayerPrefs.SetInt("temp - current lives", livesLeft);
					PlayerPrefs.SetInt("temp" + "-realm-" + realmToUnlock + "-unlocked", 1);
				}
				
				PlayerPrefs.Save();
				
				// Boss battles go to the level named in current_save_data_scr.nextLevel, and all
				// other levels go back to "map".
				if (isBossBattle)
					Application.LoadLevel(((current_save_data_scr)GameObject.Find("current_save_data").GetComponent(typeof(current_save_data_scr))).nextLevel);
				else
					Application.LoadLevel("map");
				x1 = 1;
			}
		}
		
		if (fadeOutHUD)
		{
			// Every HUD GUIText material and GUITexture is faded toward clear white with the same
			// factor t.
			score.guiText.material.color = Color.Lerp(score.guiText.material.color, transparent, t);
			realmTitle.guiTexture.color = Color.Lerp(realmTitle.guiTexture.color, transparent, t);
			timeClock.guiText.material.color = Color.Lerp(timeClock.guiText.material.color, transparent, t);
			livesLeftLittleLucas.guiTexture.color = Color.Lerp(livesLeftLittleLucas.guiTexture.color, transparent, t);
			livesLeftMadLittleLucas.guiTexture.color = Color.Lerp(livesLeftMadLittleLucas.guiTexture.color, transparent, t);
			livesLeftLittleLucas.guiText.material.color = Color.Lerp(livesLeftLittleLucas.guiText.material.color, transparent, t);
			hudCableProg.guiTexture.color = Color.Lerp(hudCableProg.guiTexture.color, transparent, t);
			hudX.guiTexture.color = Color.Lerp(hudX.guiTexture.color, transparent, t);
			hudCheck.guiTexture.color = Color.Lerp(hudCheck.guiTexture.color, transparent, t);
			
			if (t < 1)
				t += cachedDeltaTime/fadeTime;
		}
		
		// Menu fade, using its own factor t2 so it runs independently of the HUD fade.
		if (fadeOutMenu)
		{
			menuBgGraphic.guiTexture.color = Color.Lerp(menuBgGraphic.guiTexture.color, transparent, t2);
			playAgainButton.guiTexture.color = Color.Lerp(playAgainButton.guiTexture.color, transparent, t2);
			quitDefaultBtn.guiTexture.color = Color.Lerp(quitDefaultBtn.guiTexture.color, transparent, t2);
			saveAndQuitDefaultBtn.guiTexture.color = Color.Lerp(saveAndQuitDefaultBtn.guiTexture.color, transparent, t2);
			playAgainHighlightedBtn.guiTexture.color = Color.Lerp(playAgainHighlightedBtn.guiTexture.color, transparent, t2);
			quitHighlightedBtn.guiTexture.color = Color.Lerp(quitHighlightedBtn.guiTexture.color, transparent, t2);
			saveAndQuitHighlightedBtn.guiTexture.color = Color.Lerp(saveAndQuitHighlightedBtn.guiTexture.color, transparent, t2);
						
			if (t2 < 1)
				t2 += cachedDeltaTime/menuFadeTime;
		}
		
		// Runs on every game-over frame until the menu clears gameOver. It relocks the seven
		// realms of the current quarter, makes honey cats from that quarter onward available
		// again, and moves the slot back to that quarter's starting realm.
		if (gameOver)
		{
			if (gameQuarter == 1)
			{
				if (activeSlot == "a")
				{
					PlayerPrefs.SetInt("a" + "-realm-1-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-2-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-3-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-4-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-5-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-6-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-7-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-hc1-available", 1);
					PlayerPrefs.SetInt("a" + "-hc2-available", 1);
					PlayerPrefs.SetInt("a" + "-hc3-available", 1);
					PlayerPrefs.SetInt("a" + "-hc4-available", 1);
					PlayerPrefs.SetString("a" + " - current realm", "hospital");
				}
				else if (activeSlot == "b")
				{
					PlayerPrefs.SetInt("b" + "-realm-1-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-2-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-3-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-4-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-5-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-6-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-7-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-hc1-available", 1);
					PlayerPrefs.SetInt("b" + "-hc2-available", 1);
					PlayerPrefs.SetInt("b" + "-hc3-available", 1);
					PlayerPrefs.SetInt("b" + "-hc4-available", 1);
					PlayerPrefs.SetString("b" + " - current realm", "hospital");
				}
				else if (activeSlot == "c")
				{
					PlayerPrefs.SetInt("c" + "-realm-1-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-2-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-3-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-4-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-5-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-6-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-7-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-hc1-available", 1);
					PlayerPrefs.SetInt("c" + "-hc2-available", 1);
					PlayerPrefs.SetInt("c" + "-hc3-available", 1);
					PlayerPrefs.SetInt("c" + "-hc4-available", 1);
					PlayerPrefs.SetString("c" + " - current realm", "hospital");
				}
				else if (activeSlot == "temp")
				{
					PlayerPrefs.SetInt("temp" + "-realm-1-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-2-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-3-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-4-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-5-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-6-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-7-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-hc1-available", 1);
					PlayerPrefs.SetInt("temp" + "-hc2-available", 1);
					PlayerPrefs.SetInt("temp" + "-hc3-available", 1);
					PlayerPrefs.SetInt("temp" + "-hc4-available", 1);
					PlayerPrefs.SetString("temp" + " - current realm", "hospital");
				}
			}
			else if (gameQuarter == 2)
			{
				if (activeSlot == "a")
				{
					PlayerPrefs.SetInt("a" + "-realm-8-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-9-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-10-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-11-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-12-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-13-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-14-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-hc2-available", 1);
					PlayerPrefs.SetInt("a" + "-hc3-available", 1);
					PlayerPrefs.SetInt("a" + "-hc4-available", 1);
					PlayerPrefs.SetString("a" + " - current realm", "intro-to-realm-7");
				}
				else if (activeSlot == "b")
				{
					PlayerPrefs.SetInt("b" + "-realm-8-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-9-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-10-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-11-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-12-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-13-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-14-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-hc2-available", 1);
					PlayerPrefs.SetInt("b" + "-hc3-available", 1);
					PlayerPrefs.SetInt("b" + "-hc4-available", 1);
					PlayerPrefs.SetString("b" + " - current realm", "intro-to-realm-7");
				}
				else if (activeSlot == "c")
				{
					PlayerPrefs.SetInt("c" + "-realm-8-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-9-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-10-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-11-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-12-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-13-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-14-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-hc2-available", 1);
					PlayerPrefs.SetInt("c" + "-hc3-available", 1);
					PlayerPrefs.SetInt("c" + "-hc4-available", 1);
					PlayerPrefs.SetString("c" + " - current realm", "intro-to-realm-7");
				}
				else if (activeSlot == "temp")
				{
					PlayerPrefs.SetInt("temp" + "-realm-8-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-9-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-10-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-11-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-12-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-13-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-14-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-hc2-available", 1);
					PlayerPrefs.SetInt("temp" + "-hc3-available", 1);
					PlayerPrefs.SetInt("temp" + "-hc4-available", 1);
					PlayerPrefs.SetString("temp" + " - current realm", "intro-to-realm-7");
				}
			}
			else if (gameQuarter == 3)
			{
				if (activeSlot == "a")
				{
					PlayerPrefs.SetInt("a" + "-realm-15-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-16-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-17-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-18-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-19-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-20-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-21-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-hc3-available", 1);
					PlayerPrefs.SetInt("a" + "-hc4-available", 1);
					PlayerPrefs.SetString("a" + " - current realm", "intro-to-realm-14");
				}
				else if (activeSlot == "b")
				{
					PlayerPrefs.SetInt("b" + "-realm-15-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-16-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-17-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-18-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-19-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-20-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-21-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-hc3-available", 1);
					PlayerPrefs.SetInt("b" + "-hc4-available", 1);
					PlayerPrefs.SetString("b" + " - current realm", "intro-to-realm-14");
				}
				else if (activeSlot == "c")
				{
					PlayerPrefs.SetInt("c" + "-realm-15-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-16-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-17-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-18-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-19-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-20-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-21-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-hc3-available", 1);
					PlayerPrefs.SetInt("c" + "-hc4-available", 1);
					PlayerPrefs.SetString("c" + " - current realm", "intro-to-realm-14");
				}
				else if (activeSlot == "temp")
				{
					PlayerPrefs.SetInt("temp" + "-realm-15-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-16-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-17-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-18-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-19-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-20-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-21-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-hc3-available", 1);
					PlayerPrefs.SetInt("temp" + "-hc4-available", 1);
					PlayerPrefs.SetString("temp" + " - current realm", "intro-to-realm-14");
				}
			}
			else if (gameQuarter == 4)
			{
				if (activeSlot == "a")
				{
					PlayerPrefs.SetInt("a" + "-realm-22-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-23-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-24-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-25-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-26-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-27-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-realm-28-unlocked", 0);
					PlayerPrefs.SetInt("a" + "-hc4-available", 1);
					PlayerPrefs.SetString("a" + " - current realm", "intro-to-realm-21");
				}
				else if (activeSlot == "b")
				{
					PlayerPrefs.SetInt("b" + "-realm-22-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-23-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-24-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-25-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-26-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-27-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-realm-28-unlocked", 0);
					PlayerPrefs.SetInt("b" + "-hc4-available", 1);
					PlayerPrefs.SetString("b" + " - current realm", "intro-to-realm-21");
				}
				else if (activeSlot == "c")
				{
					PlayerPrefs.SetInt("c" + "-realm-22-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-23-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-24-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-25-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-26-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-27-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-realm-28-unlocked", 0);
					PlayerPrefs.SetInt("c" + "-hc4-available", 1);
					PlayerPrefs.SetString("c" + " - current realm", "intro-to-realm-21");
				}
				else if (activeSlot == "temp")
				{
					PlayerPrefs.SetInt("temp" + "-realm-22-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-23-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-24-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-25-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-26-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-27-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-realm-28-unlocked", 0);
					PlayerPrefs.SetInt("temp" + "-hc4-available", 1);
					PlayerPrefs.SetString("temp" + " - current realm", "intro-to-realm-21");
				}
			}
			
			// The slot restarts with score 0 and 3 lives in storage. The static livesLeft is set
			// to 0 here and gets 3 added when the menu opens.
			if (activeSlot == "a")
			{
				PlayerPrefs.SetInt("a" + " - current score", 0);
				PlayerPrefs.SetInt("a" + " - current lives", 3);
			}
			else if (activeSlot == "b")
			{
				PlayerPrefs.SetInt("b" + " - current score", 0);
				PlayerPrefs.SetInt("b" + " - current lives", 3);
			}
			else if (activeSlot == "c")
			{
				PlayerPrefs.SetInt("c" + " - current score", 0);
				PlayerPrefs.SetInt("c" + " - current lives", 3);
			}
			else if (activeSlot == "temp")
			{
				PlayerPrefs.SetInt("temp" + " - current score", 0);
				PlayerPrefs.SetInt("temp" + " - current lives", 3);
			}
			
			PlayerPrefs.Save();
			
			livesLeft = 0;
			subtractLife = false;
			gameOverTimer += cachedDeltaTime;
		}
		
		// The score on screen is kept for 3.5 seconds of game over before being cleared.
		if (gameOver && gameOverTimer > 3.5f)
			GM_HeroScore = 0;
		
		if (GM_HeroDied)
		{
			// On the first death frame, the scene music is told to lower its volume if the fade
			// object reports music. This object's own AudioSource plays the death sound unless
			// heroRunOver is set.
			if (timeSinceGMHeroDied == 0)
			{
				if (fadeOutScreen)
				{
					if (((fade_out_scr)fadeOutScreen.GetComponent(typeof(fade_out_scr))).hasMusic)
					{
						((scene_music_controls)GameObject.Find("scene_music").GetComponent(typeof(scene_music_controls))).setPauseVolume = true;
					}
				}
				
				if (!heroRunOver)
					audio.Play();
			}
			timeSinceGMHeroDied += cachedDeltaTime;
		}
		
		// About 3 seconds after the death fade is started, the map scene loads. Counting 5 seconds
		// to the fade, that is roughly 8 seconds after death.
		if (GM_HeroDied && loadMapOnDelay)
		{
			mapLoadTimer += cachedDeltaTime;
			if (mapLoadTimer > 3)
			{
				Application.LoadLevel("map");
				loadMapOnDelay = false;
			}
		}
		
		// A death with lives to spare removes one life, saves lives and score to the slot, and
		// starts the reload and HUD fade. Clearing subtractLife keeps later death frames from
		// removing more lives.
		if (GM_HeroDied && livesLeft > 1 && subtractLife)
		{
			livesLeft--;
			subtractLife = false;

			if (activeSlot == "a")
				if (livesLeft > 0)
				{
					PlayerPrefs.SetInt("a" + " - current lives", livesLeft);
					PlayerPrefs.SetInt("a" + " - current score", GM_HeroScore);
					PlayerPrefs.Save();
				}
				else
					gameOver = true;
			else if (activeSlot == "b")
				if (livesLeft > 0)
				{
					PlayerPrefs.SetInt("b" + " - current lives", livesLeft);
					PlayerPrefs.SetInt("b" + " - current score", GM_HeroScore);
					PlayerPrefs.Save();
				}
				else
					gameOver = true;
			else if (activeSlot == "c")
				if (livesLeft > 0)
				{
					PlayerPrefs.SetInt("c" + " - current lives", livesLeft);
					PlayerPrefs.SetInt("c" + " - current score", GM_HeroScore);
					PlayerPrefs.Save();
				}
				else
					gameOver = true;
			else if (activeSlot == "temp")
				if (livesLeft > 0)
				{
					PlayerPrefs.SetInt("temp" + " - current lives", livesLeft);
					PlayerPrefs.SetInt("temp" + " - current score", GM_HeroScore);
					PlayerPrefs.Save();
				}
				else
					gameOver = true;
				
			fadeAndReload = true;
			
			fadeOutHUD = true;
		}
		
		// Starts the screen fade 5 seconds after death. Setting loadMapOnDelay stops this block
		// from repeating and begins the 3-second map timer.
		if (fadeAndReload && timeSinceGMHeroDied > 5 && !loadMapOnDelay)
		{
			((fade_out_scr)fadeOutScreen.GetComponent(typeof(fade_out_scr))).enableFade = true;
			loadMapOnDelay = true;
		}
		
		// Death on the last life. subtractLife is still true here because the block above needs
		// more than one life. This path ends the game and freezes the clock at startTime.
		if (GM_HeroDied && livesLeft <= 1 && subtractLife)
		{
			gameOver = true;
			timeClockStopped = true;
			
			if (specialCamFxRealm)
				spcFx1camControls.gameOver = true;
		}
		
		if (heroReadyToPlay)
		{
			// The countdown runs only after the hero is ready. Reaching timeOut zeroes the clock
			// and the hero's health, but only if the hero object still exists.
			if (GM_GamePlaySeconds > timeOut)
			{
				if (!stopTheClock)
					GM_GamePlaySeconds -= cachedDeltaTime;
			}
			else
			{
				GM_GamePlaySeconds = 0;
				if (!heroInformedOfTimeout && GameObject.Find("hero_lucas"))
				{
					heroControls.health = 0;
					heroInformedOfTimeout = true;
				}
			}
		}
		
		// Once stopped, the clock is pinned to startTime on every frame.
		if (timeClockStopped)
			GM_GamePlaySeconds = startTime;
		
		if (performIntervalUpdates || !trackingIntervalUpdates)
		{
			if (GM_GamePlaySeconds != cachedGamePlaySeconds)
			{
				// Rounds and left-pads to three digits: 7 becomes "007" and 42 becomes "042". The
				// text is written only while alive. The warning color is set once, the first time
				// the clock drops below 100.
				numOfSecondsOnClock = (int) Mathf.Round(GM_GamePlaySeconds);
				timerDigits = numOfSecondsOnClock.ToString();
				if (timerDigits.Length == 3)
					displayTime = timerDigits;
				else if (timerDigits.Length == 2)
					displayTime = "0" + timerDigits[timerDigits.Length - 2] + timerDigits[timerDigits.Length - 1];
				else if (timerDigits.Length == 1)
					displayTime = "00" + timerDigits[timerDigits.Length - 1];
				
				if (!GM_HeroDied)
					timeClock.guiText.text = displayTime;
				if (!clockWarningColorActive && GM_GamePlaySeconds < 100)
				{
					timeClock.guiText.color = clockWarningColor;
					clockWarningColorActive = true;
				}
			}
			
			// Recorded whenever a refresh was allowed, so the next change compares against the
			// last value displayed.
			cachedGamePlaySeconds = GM_GamePlaySeconds;
		}
		
		
		// Cable X blink. The alpha ramps down at 3.3 per second to 0, then back up to 1, and
		// repeats.
		if (flashCableProgIndicator)
		{
			if (cableProgBeTransparent)
			{
				if (hudX.guiTexture.color.a > 0)
				{
					SetAlpha(hudX.guiTexture, hudX.guiTexture.color.a - opacityChangeRate * cachedDeltaTime);
				}
				else
				{
					SetAlpha(hudX.guiTexture, 0);
					cableProgBeTransparent = false;
					cableProgBeOpaque = true;
				}
			}
			else if (cableProgBeOpaque)
			{
				if (hudX.guiTexture.color.a < one)
				{
					SetAlpha(hudX.guiTexture, hudX.guiTexture.color.a + opacityChangeRate * cachedDeltaTime);
				}
				else
				{
					SetAlpha(hudX.guiTexture, one);
					cableProgBeOpaque = false;
					cableProgBeTransparent = true;
				}
			}
			
			timeSinceFlashingProgInd += cachedDeltaTime;
			// && binds tighter than ||. The blink stops after 2.5 seconds once it is in the opaque
			// phase above 0.9 alpha, or at once on any cable pickup. The X is then left fully
			// opaque.
			if (timeSinceFlashingProgInd > timeToStopFlashingInd && cableProgBeOpaque && hudX.guiTexture.color.a > ninetyPct || GM_CableRetrieved == true) 
			{
				SetAlpha(hudX.guiTexture, one);
				timeSinceFlashingProgInd = 0;
				cableProgBeTransparent = false;
				cableProgBeOpaque = false;
				flashCableProgIndicator = false;
			}
		}
		
		if (GM_CoinRetrieved)
		{
			GM_HeroScore += starCoinValue;
			starCoinCount++;
			GM_CoinRetrieved = false;
		}
		
		if (GM_HoneyCatRetrieved)
		{
			// A honey cat adds 250 points and 9 lives, and writes the new lives count to the
			// slot's key.
			honeyCatMeow.Play();
			GM_HeroScore += honeyCatValue;
			livesLeft += 9;
			
			if (activeSlot == "a")
				PlayerPrefs.SetInt("a" + " - current lives", livesLeft);
			else if (activeSlot == "b")
				PlayerPrefs.SetInt("b" + " - current lives", livesLeft);
			else if (activeSlot == "c")
				PlayerPrefs.SetInt("c" + " - current lives", livesLeft);
			else if (activeSlot == "temp")
				PlayerPrefs.SetInt("temp" + " - current lives", livesLeft);
			
			GM_HoneyCatRetrieved = false;
		}
		
		if (GM_CableRetrieved)
		{
			// On the last required cable, the X is swapped for the check and the hero is told all
			// cables are collected. Earlier cables start the X blink instead. Every cable adds 375
			// points.
			numOfCablesAttained++;
			if (numOfCablesAttained == numOfCables)
			{
				hudX.guiTexture.enabled = false;
				hudCheck.guiTexture.enabled = true;
				GM_RealmCablesCollected = true;
				heroControls.realmCablesCollected = true;
			}
			else
			{
				flashCableProgIndicator = true;
				cableProgBeTransparent = true;
			}
			GM_HeroScore += cableValue;
			GM_CableRetrieved = false;
		}
			
		if (powerUpAchieved)
		{
			// Adds 100 points and starts the health blink. If the hero is hurt, it adds 15 health
			// and swaps the angry icon back to the normal one. The icon is tinted until the blink
			// ends.
			GM_HeroScore += powerUpValue;
			flashHealthProgIndicator = true;
			healthProgBeTransparent = true;
			if (GM_HeroHurt || cachedGM_HeroHurt)
			{
				heroControls.health = heroControls.health + powerBoost;
				livesLeftMadLittleLucas.guiTexture.enabled = false;
				livesLeftLittleLucas.guiTexture.enabled = true;
				GM_HeroHurt = false;
				cachedGM_HeroHurt = false;
			}
			livesLeftLittleLucas.guiTexture.color = powerUpColor;
			powerUpAchieved = false;
		}
		
		// Health icon blink. It pauses while the hero is dead and uses the same ramp rate as the
		// cable blink.
		if (flashHealthProgIndicator && !GM_HeroDied)
		{
			if (healthProgBeTransparent)
			{
				if (livesLeftLittleLucas.guiTexture.color.a > 0)
				{
					SetAlpha(livesLeftLittleLucas.guiTexture, livesLeftLittleLucas.guiTexture.color.a - opacityChangeRate * cachedDeltaTime);
				}
				else
				{
					SetAlpha(livesLeftLittleLucas.guiTexture, 0);
					healthProgBeTransparent = false;
					healthProgBeOpaque = true;
				}
			}
			else if (healthProgBeOpaque)
			{
				if (livesLeftLittleLucas.guiTexture.color.a < one)
				{
					SetAlpha(livesLeftLittleLucas.guiTexture, livesLeftLittleLucas.guiTexture.color.a + opacityChangeRate * cachedDeltaTime);
				}
				else
				{
					SetAlpha(livesLeftLittleLucas.guiTexture, one);
					healthProgBeOpaque = false;
					healthProgBeTransparent = true;
				}
			}
			
			timeSinceFlashingHealthInd += cachedDeltaTime;
			// It stops only in the opaque phase, after 2.5 seconds, with alpha above 0.9. It then
			// restores the icon's original tint, which also resets its alpha.
			if (timeSinceFlashingHealthInd > timeToStopFlashingInd && healthProgBeOpaque) 
			{
				if (livesLeftLittleLucas.guiTexture.color.a > ninetyPct)
				{
					SetAlpha(livesLeftLittleLucas.guiTexture, one);
					livesLeftLittleLucas.guiTexture.color = dfltLittleLucasColor;
					timeSinceFlashingHealthInd = 0;
					healthProgBeTransparent = false;
					healthProgBeOpaque = false;
					flashHealthProgIndicator = false;
				}
			}
		}
		
		// Coins rise by at most one per frame, so the equality check catches exactly 100 coins and
		// converts them to a life.
		if (starCoinCount == 100)
		{
			starCoinCount = 0;
			livesLeft++;
		}
		
		if (performIntervalUpdates || !trackingIntervalUpdates)
		{
			// Left-pads the score to six digits, so 1234 becomes "001234". Six-digit scores stay
			// as they are, and seven or more digits show "999999".
			heroScoreDisplay = GM_HeroScore.ToString();
			if (heroScoreDisplay.Length == 1)
				heroScoreDisplay = "00000" + heroScoreDisplay;
			else if (heroScoreDisplay.Length == 2)
				heroScoreDisplay = "0000" + heroScoreDisplay;
			else if (heroScoreDisplay.Length == 3)
				heroScoreDisplay = "000" + heroScoreDisplay;
			else if (heroScoreDisplay.Length == 4)
				heroScoreDisplay = "00" + heroScoreDisplay;
			else if (heroScoreDisplay.Length == 5)
				heroScoreDisplay = "0" + heroScoreDisplay;
			else if (heroScoreDisplay.Length > 6)
				heroScoreDisplay = "999999";
			
			if (cachedScore != heroScoreDisplay)
				score.guiText.text = heroScoreDisplay;
			
		}
		// Updated on every frame, even when no refresh was allowed, so the comparison always uses
		// the last built text.
		cachedScore = heroScoreDisplay;
		
		if (performIntervalUpdates || !trackingIntervalUpdates)
		{
			// Two-digit counter: 5 lives shows "x 05", 42 shows "x 42", and 100 or more shows "x
			// 99".
			if (livesLeft < 10)
			{
				livesLeftCounterDisplay = livesLeft.ToString();
				livesLeftCounterDisplay = "x 0" + livesLeftCounterDisplay;
			}
			else if (livesLeft < 100)
			{
				livesLeftCounterDisplay = livesLeft.ToString();
				livesLeftCounterDisplay = "x " + livesLeftCounterDisplay;
			}
			else
				livesLeftCounterDisplay = "x 99";
			
			if (livesLeftCounterDisplay != cachedLivesLeftCounter)
				livesLeftLittleLucas.guiText.text = livesLeftCounterDisplay;
		}
		cachedLivesLeftCounter = livesLeftCounterDisplay;
		
		// Swaps between the normal and angry lives icons only on the frame when the hurt state
		// changes.
		if (GM_HeroHurt != cachedGM_HeroHurt)
		{
			if (GM_HeroHurt)
			{
				livesLeftLittleLucas.guiTexture.enabled = false;
				livesLeftMadLittleLucas.guiTexture.enabled = true;
			}
			else
			{
				livesLeftMadLittleLucas.guiTexture.enabled = false;
				livesLeftLittleLucas.guiTexture.enabled = true;
			}
		}
		cachedGM_HeroHurt = GM_HeroHurt;
		
		// After 5 seconds of game over, the hero damage object is hidden if one exists. The menu
		// is then opened once: coins reset, lives rise from 0 to 3, and gameOver clears, which
		// also stops the save-reset block above.
		if (gameOver && gameOverTimer > 5)
		{
			if (GameObject.Find("hero_damage"))
				GameObject.Find("hero_damage").SetActive(false);
				
			if (!playAgainButton.guiTexture.enabled && !menuButtonsEnabled)
			{
				starCoinCount = 0;
				livesLeft += 3;
				gameOver = false;
				timeClock.guiText.text = startTime.ToString();
				
				// Every menu object is activated, but only the default button textures are
				// enabled. The highlighted textures and the saved graphic stay hidden.
				menuBG.gameObject.SetActive(true);
				menuBgGraphic.gameObject.SetActive(true);
				playAgainButton.gameObject.SetActive(true);
				playAgainHighlightedBtn.gameObject.SetActive(true);
				saveAndQuitDefaultBtn.gameObject.SetActive(true);
				saveAndQuitHighlightedBtn.gameObject.SetActive(true);
				gameSavedGraphic.gameObject.SetActive(true);
				quitDefaultBtn.gameObject.SetActive(true);
				quitHighlightedBtn.gameObject.SetActive(true);
				
				menuBG.guiTexture.enabled = true;
				menuBgGraphic.guiTexture.enabled = true;
				playAgainButton.guiTexture.enabled = true;
				quitDefaultBtn.guiTexture.enabled = true;
				saveAndQuitDefaultBtn.guiTexture.enabled = true;
				menuButtonsEnabled = true;
			}
		}
		
		// Closes the throttle window, so the next refresh waits another updateInterval.
		if (performIntervalUpdates)
		{
			intervalUpdateTimer = 0;
			performIntervalUpdates = false;
		}
	}
	
	/// <summary>
	/// Color is a struct, so the texture's color is copied, its alpha changed, and the copy
	/// assigned back. Changing the copy alone would have no effect.
	/// </summary>
	static void SetAlpha(GUITexture texture, float alpha)
	{
		Color color = texture.color;
		color.a = alpha;
		texture.color = color;
	}
	
	/// <summary>
	/// Reloads the scene that is currently loaded, by its build index.
	/// </summary>
	public void ReloadLevel()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Caches the fade_out object used by the death and completion sequences in Update. It also
	/// caches the camera effects component when specialCamFxRealm is set.
	/// </summary>
	void Main ()
	{
		if (specialCamFxRealm)
			spcFx1camControls = (cam_w_foreground_fx_controls) GameObject.Find("MainCamera").GetComponent(typeof(cam_w_foreground_fx_controls));
		
		fadeOutScreen = GameObject.Find("fade_out");
	}
}
