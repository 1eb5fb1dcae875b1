/*
 * Moves a hero token across a world map. Start restores its position from the active save slot.
 * Update turns held direction keys into one-point moves and the enter key into realm entry, and
 * FixedUpdate and Update together handle pausing. Moves are shared with map_controls and
 * map_cam_controls through public fields: this class reads which directions are open and where the
 * neighbouring points are, sets the movedX and updateMapPoint flags, and gives the camera the same
 * target so both glide together. Entering a realm shrinks and hides the hero, marks the realm on
 * realm_progress_scr and starts the scene fade, while pausing stops time with timeScale 0 and uses
 * real-time stamps so one held key does not pause and unpause in quick succession.
 */
using System;

[Serializable]
public class map_hero_controls : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Frame time read once at the top of each Update and used by every timer and movement step in
    /// that frame; the 0.02 set in Start is overwritten before anything reads it.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float cachedDeltaTime;
    
    /// <summary>
    /// Accumulates frame time and is reset to zero each time it passes interval, so the
    /// controls-enable check in Update runs about ten times a second instead of every frame.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float intervalTimer;
    
    /// <summary>
    /// Period of the enable check in seconds, set to 0.1 in Start.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float interval;
    
    /// <summary>
    /// This object's own Transform; its position is what the realm-entry checks compare against the
    /// fixed realm positions, and what Start overwrites from the save.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UnityEngine.Transform hero;
    
    /// <summary>
    /// Used only at the end of the shrink, where its color alpha is set to 0 to hide the hero.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UnityEngine.SpriteRenderer spriteRenderer;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Animator anim;
    
    [UnityEngine.HideInInspector]
    public bool animate;
    
    /// <summary>
    /// Shared map state: this class reads the four direction-available flags and the four
    /// neighbouring points from it, and writes the moved flags, updateMapPoint, realmEntered,
    /// mapPointsIndex and currentMapPoint.
    /// </summary>
    [UnityEngine.HideInInspector]
    public map_controls mapControls;
    
    /// <summary>
    /// Gate for direction input, realm entry and pausing. It starts false, becomes true once about
    /// 1.4 s after the level loads, turns false on pause or realm entry, and comes back one scaled
    /// second after an unpause.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool controlsEnabled;
    
    /// <summary>
    /// Set together with the first enabling, so the load-time check in Update never re-enables
    /// controls after a pause or a realm entry has turned them off.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool controlsStarted;
    
    /// <summary>
    /// Key bindings, the only members visible in the Inspector besides realmsToEnter. They are
    /// polled with Input.GetKey, so they act for as long as they are held, not just on the frame
    /// they go down.
    /// </summary>
    public UnityEngine.KeyCode up;
    
    public UnityEngine.KeyCode down;
    
    public UnityEngine.KeyCode right;
    
    public UnityEngine.KeyCode left;
    
    public UnityEngine.KeyCode enter;
    
    public UnityEngine.KeyCode pause;
    
    /// <summary>
    /// Latched direction flags: the latching code lets at most one be true at a time, and each
    /// stays true until its own key is released, even if other direction keys are pressed
    /// meanwhile.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool upKeyPressed;
    
    [UnityEngine.HideInInspector]
    public bool downKeyPressed;
    
    [UnityEngine.HideInInspector]
    public bool rightKeyPressed;
    
    [UnityEngine.HideInInspector]
    public bool leftKeyPressed;
    
    /// <summary>
    /// Found by name in Start; its pause_menu_scr is fetched again with GetComponent each time
    /// Update sets its pause or unpause flag.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UnityEngine.GameObject pauseMenu;
    
    /// <summary>
    /// True from the FixedUpdate step that pauses until Update unpauses; while true the half-second
    /// real-time guards decide which pause actions may run.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool paused;
    
    /// <summary>
    /// Set on unpause and kept true for half a real second by FixedUpdate; while true, FixedUpdate
    /// refuses a new pause, so the key still held from unpausing cannot pause again at once.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool unpause;
    
    /// <summary>
    /// Stamped with Time.realtimeSinceStartup rather than game time, because Time.timeScale is 0
    /// while paused and scaled clocks stop.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float timeOfPause;
    
    [UnityEngine.HideInInspector]
    public float timeOfUnpause;
    
    /// <summary>
    /// Public request flag: when true, Update unpauses on the next frame even if paused is false,
    /// and then clears it.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool unpauseBtnPressed;
    
    /// <summary>
    /// Marks the one-second wait after an unpause; timeSinceUnpause counts it up and controls come
    /// back when it passes one.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool recentlyUnpaused;
    
    [UnityEngine.HideInInspector]
    public float timeSinceUnpause;
    
    /// <summary>
    /// Becomes true on the first pause and is not reset in this class, so the pause-time garbage
    /// collection runs once per lifetime of this component.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool garbageCollected;
    
    /// <summary>
    /// True while any direction is latched; each direction check in Update requires it to be false
    /// before latching a new key.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool directionalKeyPressed;
    
    [UnityEngine.HideInInspector]
    public float timeSinceDirKeyPressed;
    
    [UnityEngine.HideInInspector]
    public float dirKeyPressInterval;
    
    /// <summary>
    /// Blocks new moves while set. This class only ever sets it to true, so a following move can
    /// start only after this public field is set false again elsewhere.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool heroMakingMove;
    
    /// <summary>
    /// Per-direction move flags; Update checks them in the order up, down, right, left and acts on
    /// only the first one set, which is cleared when its interpolation completes.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool moveUp;
    
    [UnityEngine.HideInInspector]
    public bool moveDown;
    
    [UnityEngine.HideInInspector]
    public bool moveRight;
    
    [UnityEngine.HideInInspector]
    public bool moveLeft;
    
    /// <summary>
    /// Endpoints of the current move; Update lerps the hero from startPos to moveToPos using
    /// completionRate as t.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 startPos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 moveToPos;
    
    /// <summary>
    /// Seconds needed for completionRate to grow from 0 to 1, since each frame adds deltaTime
    /// divided by this value.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float moveTime;
    
    /// <summary>
    /// Interpolation parameter of the running move; reset to 0 when a move finishes so the next one
    /// starts from its startPos.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float completionRate;
    
    /// <summary>
    /// The move loop stops at 1.2, not 1.0. Vector3.Lerp clamps t to 1, so the frames where t lies
    /// between 1 and 1.2 hold the hero exactly on moveToPos before the move is counted as finished.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float complete;
    
    /// <summary>
    /// The map camera's Transform; only its position is read, as the camera's start point when a
    /// move begins.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UnityEngine.Transform mapCam;
    
    /// <summary>
    /// Receives start point, target, completionRate and makingMapMove whenever the hero begins a
    /// move, so the camera travels alongside it.
    /// </summary>
    [UnityEngine.HideInInspector]
    public map_cam_controls mapCamControls;
    
    /// <summary>
    /// Set when a realm is entered; while true, Update shrinks the hero each frame until its x
    /// scale is no longer positive.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool shrinkHero;
    
    /// <summary>
    /// Scale lost per second on every axis, multiplied by frame time before it is subtracted.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 shrinkRate;
    
    /// <summary>
    /// Its enableFadeOut flag is raised on the frame a realm entry begins.
    /// </summary>
    [UnityEngine.HideInInspector]
    public map_scene_fade_scr fadeControls;
    
    /// <summary>
    /// Sized 29 so index 0 holds "map" and indices 1 to 28 line up with realmToEnterIndex and the
    /// realm numbers. Start writes all 29 entries, replacing anything set in the Inspector, so the
    /// serialized array must hold at least 29 elements.
    /// </summary>
    public string[] realmsToEnter = new string[29];
    
    /// <summary>
    /// Set to the realm number of the matched point when enter is pressed; stays 0 until then.
    /// </summary>
    [UnityEngine.HideInInspector]
    public int realmToEnterIndex;
    
    /// <summary>
    /// Fixed world positions of the hospital and the 28 realm points. They place the hero when the
    /// scene loads and, through Vector3 equality with the hero's position, decide which realm the
    /// enter key opens.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 hospitalPos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm1Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm2Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm3Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm4Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm5Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm6Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm7Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm8Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm9Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm10Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm11Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm12Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm13Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm14Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm15Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm16Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm17Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm18Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm19Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm20Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm21Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm22Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm23Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm24Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm25Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm26Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm27Pos;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Vector3 realm28Pos;
    
    /// <summary>
    /// Once set it stays true in this class, which keeps the enter-key block from running again and
    /// so starts the entry sequence only once.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool enteringRealm;
    
    /// <summary>
    /// Receives the realmNActive flag of the entered realm and updateRealmProgress on the frame of
    /// entry.
    /// </summary>
    [UnityEngine.HideInInspector]
    public realm_progress_scr realmProgressControls;
    
    /// <summary>
    /// Save slot name read from PlayerPrefs in Start; it selects which "&lt;slot&gt; - current
    /// realm" key supplies currentRealm.
    /// </summary>
    [UnityEngine.HideInInspector]
    public string activeSlot;
    
    [UnityEngine.HideInInspector]
    public string currentRealm;
    
    /// <summary>
    /// Constant thresholds: half is the real-time guard in seconds around pausing and unpausing,
    /// and one is both the timeScale restored on unpause and the delay before controls return.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float half;
    
    [UnityEngine.HideInInspector]
    public float one;
    
    /// <summary>
    /// Its setPauseVolume and setGamePlayVolume flags are raised when the game pauses and unpauses.
    /// </summary>
    [UnityEngine.HideInInspector]
    public scene_music_controls sceneMusicControls;
    
    /// <summary>
    /// Audio sources found by object name in Start: one plays when a move begins, one on realm
    /// entry, and one on pause and unpause.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UnityEngine.AudioSource mapMove;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.AudioSource enterRealm;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.AudioSource buttonClick;
    
    /// <summary>
    /// Start caches components and scene objects by name, so objects named map, pause_menu,
    /// map-cam, fade, realm-progress, scene_music, map_move, enter_realm and button_click must
    /// exist and be active, or a chained GetComponent call fails.
    /// </summary>
    public virtual void Start()
    {
        // Placeholder frame time; the first Update replaces it before any timer reads it.
        cachedDeltaTime = 0.02f;
        intervalTimer = 0;
        interval = 0.1f;
        hero = (UnityEngine.Transform)this.GetComponent(typeof(UnityEngine.Transform));
        // The object's renderer must be a SpriteRenderer; otherwise the cast yields null and the
        // step that hides the hero after the shrink fails.
        spriteRenderer = this.renderer as UnityEngine.SpriteRenderer;
        anim = (UnityEngine.Animator)this.GetComponent(typeof(UnityEngine.Animator));
        // Fetched before the position restore below, because each restore branch writes
        // mapPointsIndex on it.
        mapControls = (map_controls)UnityEngine.GameObject.Find("map").GetComponent(typeof(map_controls));
        // Controls stay off until Update's load-time check enables them.
        controlsEnabled = false;
        pauseMenu = UnityEngine.GameObject.Find("pause_menu");
        timeSinceUnpause = 0;
        timeSinceDirKeyPressed = 0;
        dirKeyPressInterval = 0.5f;
        // With 0.3 s per unit of t and complete at 1.2, a full move lasts about 0.36 s of game
        // time.
        moveTime = 0.3f;
        completionRate = 0;
        complete = 1.2f;
        mapCam = (UnityEngine.Transform)UnityEngine.GameObject.Find("map-cam").GetComponent(typeof(UnityEngine.Transform));
        mapCamControls = (map_cam_controls)UnityEngine.GameObject.Find("map-cam").GetComponent(typeof(map_cam_controls));
        // From a scale of 1 the hero reaches zero in about a third of a second.
        shrinkRate = new UnityEngine.Vector3(3, 3, 3);
        fadeControls = (map_scene_fade_scr)UnityEngine.GameObject.Find("fade").GetComponent(typeof(map_scene_fade_scr));
        half = 0.5f;
        one = 1;
        
        // Index 0 is the map scene itself; entries 1 to 28 follow the pattern "intro-to-realm-N".
        realmsToEnter[0] = "map";
        realmsToEnter[1] = "intro-to-realm-1";
        realmsToEnter[2] = "intro-to-realm-2";
        realmsToEnter[3] = "intro-to-realm-3";
        realmsToEnter[4] = "intro-to-realm-4";
        realmsToEnter[5] = "intro-to-realm-5";
        realmsToEnter[6] = "intro-to-realm-6";
        realmsToEnter[7] = "intro-to-realm-7";
        realmsToEnter[8] = "intro-to-realm-8";
        realmsToEnter[9] = "intro-to-realm-9";
        realmsToEnter[10] = "intro-to-realm-10";
        realmsToEnter[11] = "intro-to-realm-11";
        realmsToEnter[12] = "intro-to-realm-12";
        realmsToEnter[13] = "intro-to-realm-13";
        realmsToEnter[14] = "intro-to-realm-14";
        realmsToEnter[15] = "intro-to-realm-15";
        realmsToEnter[16] = "intro-to-realm-16";
        realmsToEnter[17] = "intro-to-realm-17";
        realmsToEnter[18] = "intro-to-realm-18";
        realmsToEnter[19] = "intro-to-realm-19";
        realmsToEnter[20] = "intro-to-realm-20";
        realmsToEnter[21] = "intro-to-realm-21";
        realmsToEnter[22] = "intro-to-realm-22";
        realmsToEnter[23] = "intro-to-realm-23";
        realmsToEnter[24] = "intro-to-realm-24";
        realmsToEnter[25] = "intro-to-realm-25";
        realmsToEnter[26] = "intro-to-realm-26";
        realmsToEnter[27] = "intro-to-realm-27";
        realmsToEnter[28] = "intro-to-realm-28";
        
        // Starts at 0 until a realm is matched by the enter key.
        realmToEnterIndex = 0;
        
        // These positions must equal the points map_controls moves the hero to, because entry
        // compares the hero's position against them directly.
        hospitalPos = new UnityEngine.Vector3(-7.85f, -2.67f, 0);
        realm1Pos = new UnityEngine.Vector3(-6.7f, -2.79f, 0);
        realm2Pos = new UnityEngine.Vector3(-3.15f, -1.5f, 0);
        realm3Pos = new UnityEngine.Vector3(-1.57f, 0.26f, 0);
        realm4Pos = new UnityEngine.Vector3(-0.62f, -2.32f, 0);
        realm5Pos = new UnityEngine.Vector3(5.95f, 0.54f, 0);
        realm6Pos = new UnityEngine.Vector3(5.43f, -3.45f, 0);
        realm7Pos = new UnityEngine.Vector3(7.89f, -1.1f, 0);
        realm8Pos = new UnityEngine.Vector3(10.99f, 1.95f, 0);
        realm9Pos = new UnityEngine.Vector3(13.59f, 2.07f, 0);
        realm10Pos = new UnityEngine.Vector3(18.21f, 1.36f, 0);
        realm11Pos = new UnityEngine.Vector3(14.95f, -0.51f, 0);
        realm12Pos = new UnityEngine.Vector3(18.56f, -3.04f, 0);
        realm13Pos = new UnityEngine.Vector3(22.66f, 1.6f, 0);
        realm14Pos = new UnityEngine.Vector3(26.35f, -2.98f, 0);
        realm15Pos = new UnityEngine.Vector3(25.88f, -6.86f, 0);
        realm16Pos = new UnityEngine.Vector3(25.88f, -10.36f, 0);
        realm17Pos = new UnityEngine.Vector3(20.71f, -6.87f, 0);
        realm18Pos = new UnityEngine.Vector3(18.56f, -8.13f, 0);
        realm19Pos = new UnityEngine.Vector3(15.56f, -9.85f, 0);
        realm20Pos = new UnityEngine.Vector3(12.78f, -5.12f, 0);
        realm21Pos = new UnityEngine.Vector3(10.85f, -7.64f, 0);
        realm22Pos = new UnityEngine.Vector3(6.92f, -5.36f, 0);
        realm23Pos = new UnityEngine.Vector3(3.2f, -8.12f, 0);
        realm24Pos = new UnityEngine.Vector3(5.38f, -10.31f, 0);
        realm25Pos = new UnityEngine.Vector3(-0.41f, -10.17f, 0);
        realm26Pos = new UnityEngine.Vector3(-1.97f, -6.82f, 0);
        realm27Pos = new UnityEngine.Vector3(-5.54f, -5.29f, 0);
        realm28Pos = new UnityEngine.Vector3(-7.21f, -10.07f, 0);
        
        // Looked up here though only Update uses it, when a realm is entered.
        realmProgressControls = (realm_progress_scr)UnityEngine.GameObject.Find("realm-progress").GetComponent(typeof(realm_progress_scr));
        // PlayerPrefs.GetString gives an empty string when the key is missing. Any slot other than
        // a, b, c or temp leaves currentRealm null, so the hero keeps its scene position and
        // mapPointsIndex is left as it was.
        activeSlot = UnityEngine.PlayerPrefs.GetString("active slot");
        
        // Each slot keeps its own current realm under the key "<slot> - current realm", so the
        // chain below only chooses which key to read.
        if ((activeSlot == "a"))
        {
            currentRealm = UnityEngine.PlayerPrefs.GetString("a - current realm");
        }
        
        else
        {
            if ((activeSlot == "b"))
            {
                currentRealm = UnityEngine.PlayerPrefs.GetString("b - current realm");
            }
            
            else
            {
                if ((activeSlot == "c"))
                {
                    currentRealm = UnityEngine.PlayerPrefs.GetString("c - current realm");
                }
                
                else
                {
                    if ((activeSlot == "temp"))
                    {
                        currentRealm = UnityEngine.PlayerPrefs.GetString("temp - current realm");
                    }
                }
            }
        }
        
        // Maps the saved realm name to a starting position and a mapPointsIndex for map_controls;
        // the index rises with the realm number, from 0 at the hospital to 210 at realm 28. For
        // example a saved "intro-to-realm-3" puts the hero at (-1.57, 0.26, 0) with index 18, and
        // a name not listed here changes neither.
        if ((currentRealm == "hospital"))
        {
            hero.position = hospitalPos;
            mapControls.mapPointsIndex = 0;
        }
        
        else
        {
            if ((currentRealm == "intro-to-realm-1"))
            {
                hero.position = realm1Pos;
                mapControls.mapPointsIndex = 2;
            }
            
            else
            {
                if ((currentRealm == "intro-to-realm-2"))
                {
                    hero.position = realm2Pos;
                    mapControls.mapPointsIndex = 11;
                }
                
                else
                {
                    if ((currentRealm == "intro-to-realm-3"))
                    {
                        hero.position = realm3Pos;
                        mapControls.mapPointsIndex = 18;
                    }
                    
                    else
                    {
                        if ((currentRealm == "intro-to-realm-4"))
                        {
                            hero.position = realm4Pos;
                            mapControls.mapPointsIndex = 23;
                        }
                        
                        else
                        {
                            if ((currentRealm == "intro-to-realm-5"))
                            {
                                hero.position = realm5Pos;
                                mapControls.mapPointsIndex = 40;
                            }
                            
                            else
                            {
                                if ((currentRealm == "intro-to-realm-6"))
                                {
                                    hero.position = realm6Pos;
                                    mapControls.mapPointsIndex = 47;
                                }
                                
                                else
                                {
                                    if ((currentRealm == "intro-to-realm-7"))
                                    {
                                        hero.position = realm7Pos;
                                        mapControls.mapPointsIndex = 55;
                                    }
                                    
                                    else
                                    {
                                        if ((currentRealm == "intro-to-realm-8"))
                                        {
                                            hero.position = realm8Pos;
                                            mapControls.mapPointsIndex = 64;
                                        }
                                        
                                        else
                                        {
                                            if ((currentRealm == "intro-to-realm-9"))
                                            {
                                                hero.position = realm9Pos;
                                                mapControls.mapPointsIndex = 68;
                                            }
                                            
                                            else
                                            {
                                                if ((currentRealm == "intro-to-realm-10"))
                                                {
                                                    hero.position = realm10Pos;
                                                    mapControls.mapPointsIndex = 74;
                                                }
                                                
                                                else
                                                {
                                                    if ((currentRealm == "intro-to-realm-11"))
                                                    {
                                                        hero.position = realm11Pos;
                                                        mapControls.mapPointsIndex = 82;
                                                    }
                                                    
                                                    else
                                                    {
                                                        if ((currentRealm == "intro-to-realm-12"))
                                                        {
                                                            hero.position = realm12Pos;
                                                            mapControls.mapPointsIndex = 91;
                                                        }
                                                        
                                                        else
                                                        {
                                                            if ((currentRealm == "intro-to-realm-13"))
                                                            {
                                                                hero.position = realm13Pos;
                                                                mapControls.mapPointsIndex = 102;
                                                            }
                                                            
                                                            else
                                                            {
                                                                if ((currentRealm == "intro-to-realm-14"))
                                                                {
                                                                    hero.position = realm14Pos;
                                                                    mapControls.mapPointsIndex = 111;
                                                                }
                                                                
                                                                else
                                                                {
                                                                    if ((currentRealm == "intro-to-realm-15"))
                                                                    {
                                                                        hero.position = realm15Pos;
                                                                        mapControls.mapPointsIndex = 116;
                                                                    }
                                                                    
                                                                    else
                                                                    {
                                                                        if ((currentRealm == "intro-to-realm-16"))
                                                                        {
                                                                            hero.position = realm16Pos;
                                                                            mapControls.mapPointsIndex = 120;
                                                                        }
                                                                        
                                                                        else
                                                                        {
                                                                            if ((currentRealm == "intro-to-realm-17"))
                                                                            {
                                                                                hero.position = realm17Pos;
                                                                                mapControls.mapPointsIndex = 134;
                                                                            }
                                                                            
                                                                            else
                                                                            {
                                                                                if ((currentRealm == "intro-to-realm-18"))
                                                                                {
                                                                                    hero.position = realm18Pos;
                                                                                    mapControls.mapPointsIndex = 140;
                                                                                }
                                                                                
                                                                                else
                                                                                {
                                                                                    if ((currentRealm == "intro-to-realm-19"))
                                                                                    {
                                                                                        hero.position = realm19Pos;
                                                                                        mapControls.mapPointsIndex = 147;
                                                                                    }
                                                                                    
                                                                                    else
                                                                                    {
                                                                                        if ((currentRealm == "intro-to-realm-20"))
                                                                                        {
                                                                                            hero.position = realm20Pos;
                                                                                            mapControls.mapPointsIndex = 154;
                                                                                        }
                                                                                        
                                                                                        else
                                                                                        {
                                                                                            if ((currentRealm == "intro-to-realm-21"))
                                                                                            {
                                                                                                hero.position = realm21Pos;
                                                                                                mapControls.mapPointsIndex = 158;
                                                                                            }
                                                                                            
                                                                                            else
                                                                                            {
                                                                                                if ((currentRealm == "intro-to-realm-22"))
                                                                                                {
                                                                                                    hero.position = realm22Pos;
                                                                                                    mapControls.mapPointsIndex = 166;
                                                                                                }
                                                                                                
                                                                                                else
                                                                                                {
                                                                                                    if ((currentRealm == "intro-to-realm-23"))
                                                                                                    {
                                                                                                        hero.position = realm23Pos;
                                                                                                        mapControls.mapPointsIndex = 175;
                                                                                                    }
                                                                                                    
                                                                                                    else
                                                                                                    {
                                                                                                        if ((currentRealm == "intro-to-realm-24"))
                                                                                                        {
                                                                                                            hero.position = realm24Pos;
                                                                                                            mapControls.mapPointsIndex = 182;
                                                                                                        }
                                                                                                        
                                                                                                        else
                                                                                                        {
                                                                                                            if ((currentRealm == "intro-to-realm-25"))
                                                                                                            {
                                                                                                                hero.position = realm25Pos;
                                                                                                                mapControls.mapPointsIndex = 189;
                                                                                                            }
                                                                                                            
                                                                                                            else
                                                                                                            {
                                                                                                                if ((currentRealm == "intro-to-realm-26"))
                                                                                                                {
                                                                                                                    hero.position = realm26Pos;
                                                                                                                    mapControls.mapPointsIndex = 194;
                                                                                                                }
                                                                                                                
                                                                                                                else
                                                                                                                {
                                                                                                                    if ((currentRealm == "intro-to-realm-27"))
                                                                                                                    {
                                                                                                                        hero.position = realm27Pos;
                                                                                                                        mapControls.mapPointsIndex = 200;
                                                                                                                    }
                                                                                                                    
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if ((currentRealm == "intro-to-realm-28"))
                                                                                                                        {
                                                                                                                            hero.position = realm28Pos;
                                                                                                                            mapControls.mapPointsIndex = 210;
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        // Runs a full garbage collection during Start, while controls are still off.
        System.GC.Collect();
        // Start and target both equal the restored position, so no move is in progress; the camera
        // controls and map_controls receive the same point, so all three begin from where the hero
        // stands.
        startPos = hero.position;
        moveToPos = hero.position;
        mapCamControls.startPos = startPos;
        mapCamControls.moveToPos = moveToPos;
        mapControls.currentMapPoint = hero.position;
        // Audio sources and music controls are found by object name after the position restore;
        // the restore does not depend on them.
        sceneMusicControls = (scene_music_controls)UnityEngine.GameObject.Find("scene_music").GetComponent(typeof(scene_music_controls));
        mapMove = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("map_move").GetComponent(typeof(UnityEngine.AudioSource));
        enterRealm = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("enter_realm").GetComponent(typeof(UnityEngine.AudioSource));
        buttonClick = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("button_click").GetComponent(typeof(UnityEngine.AudioSource));
    }
    
    /// <summary>
    /// Update runs, in order, the controls-enable timer, the shrink, direction latching, move
    /// start, move interpolation, realm entry, the post-unpause delay and the unpause check; later
    /// steps see flags changed by earlier ones in the same frame.
    /// </summary>
    public virtual void Update()
    {
        // Scratch values for the alpha change at the end of the shrink; Color is a struct, so it
        // is copied out, changed and assigned back.
        UnityEngine.Color c;
        float a;
        
        // Time.deltaTime is 0 while timeScale is 0, so every timer and movement below stands still
        // during a pause.
        cachedDeltaTime = UnityEngine.Time.deltaTime;
        intervalTimer = intervalTimer + cachedDeltaTime;
        // Example at 60 fps: the timer passes 0.1 about every seventh frame and is reset, and
        // controls turn on at the first such tick after 1.4 s since level load, so somewhere
        // between 1.4 and 1.5 s.
        if ((intervalTimer > interval))
        {
            // controlsStarted makes this a one-time enable; later re-enabling only happens through
            // the post-unpause delay.
            if ((controlsStarted == false) && (controlsEnabled == false) && (UnityEngine.Time.timeSinceLevelLoad > 1.4f))
            {
                controlsEnabled = true;
                controlsStarted = true;
            }
            
            intervalTimer = 0;
        }
        
        // Shrinks all three axes by 3 units per second. The last step can take x to zero or below,
        // and the else branch then sets alpha to 0 and clears shrinkHero, leaving the hero
        // invisible.
        if ((shrinkHero))
        {
            if ((hero.localScale.x > 0))
            {
                hero.localScale = hero.localScale - shrinkRate * cachedDeltaTime;
            }
            
            else
            {
                a = 0;
                c = spriteRenderer.color;
                c.a = a;
                spriteRenderer.color = c;
                shrinkHero = false;
            }
        }
        
        // Latches at most one direction. A key is accepted only when nothing is latched and the
        // other three flags are clear, and released only when its own key is no longer held.
        // Checks run up, down, right, left, so with up and right both held up is latched; when up
        // is released, its flag is cleared in the up block and the right block latches right in
        // that same frame.
        if ((controlsEnabled))
        {
            if (((directionalKeyPressed == false) && (controlsEnabled) && (UnityEngine.Input.GetKey(up)) && (downKeyPressed == false) && (rightKeyPressed == false) && (leftKeyPressed == false)))
            {
                upKeyPressed = true;
                directionalKeyPressed = true;
            }
            
            else
            {
                // Reached when the up key could not be latched, which includes every frame it is
                // already latched; the flag drops only once the key is up.
                if (((upKeyPressed) && (UnityEngine.Input.GetKey(up) == false)))
                {
                    upKeyPressed = false;
                    directionalKeyPressed = false;
                }
            }
            
            if (((directionalKeyPressed == false) && (controlsEnabled) && (UnityEngine.Input.GetKey(down)) && (upKeyPressed == false) && (rightKeyPressed == false) && (leftKeyPressed == false)))
            {
                downKeyPressed = true;
                directionalKeyPressed = true;
            }
            
            else
            {
                if (((downKeyPressed) && (UnityEngine.Input.GetKey(down) == false)))
                {
                    downKeyPressed = false;
                    directionalKeyPressed = false;
                }
            }
            
            if (((directionalKeyPressed == false) && (controlsEnabled) && (UnityEngine.Input.GetKey(right)) && (upKeyPressed == false) && (downKeyPressed == false) && (leftKeyPressed == false)))
            {
                rightKeyPressed = true;
                directionalKeyPressed = true;
            }
            
            else
            {
                if (((rightKeyPressed) && (UnityEngine.Input.GetKey(right) == false)))
                {
                    rightKeyPressed = false;
                    directionalKeyPressed = false;
                }
            }
            
            if (((directionalKeyPressed == false) && (controlsEnabled) && (UnityEngine.Input.GetKey(left)) && (upKeyPressed == false) && (downKeyPressed == false) && (rightKeyPressed == false)))
            {
                leftKeyPressed = true;
                directionalKeyPressed = true;
            }
            
            else
            {
                if (((leftKeyPressed) && (UnityEngine.Input.GetKey(left) == false)))
                {
                    leftKeyPressed = false;
                    directionalKeyPressed = false;
                }
            }
        }
        
        // A move starts only while no move is running, and only if map_controls marks the latched
        // direction as available; holding the key keeps requesting moves, each starting from
        // wherever the hero stands.
        if ((heroMakingMove == false))
        {
            if (((upKeyPressed) && (mapControls.upAvailable)))
            {
                // Flags the direction on map_controls and copies its upward point as the target;
                // startPos is the current position, so the lerp begins where the hero stands.
                mapControls.movedUp = true;
                startPos = hero.position;
                moveToPos = mapControls.upwardMapPoint;
                moveUp = true;
                // The same five steps repeat for down, right and left with that direction's
                // availability flag, moved flag and target point.
                heroMakingMove = true;
            }
            
            else
            {
                if (((downKeyPressed) && (mapControls.downAvailable)))
                {
                    mapControls.movedDown = true;
                    startPos = hero.position;
                    moveToPos = mapControls.downwardMapPoint;
                    moveDown = true;
                    heroMakingMove = true;
                }
                
                else
                {
                    if (((rightKeyPressed) && (mapControls.rightAvailable)))
                    {
                        mapControls.movedRight = true;
                        startPos = hero.position;
                        moveToPos = mapControls.rightwardMapPoint;
                        moveRight = true;
                        heroMakingMove = true;
                    }
                    
                    else
                    {
                        if (((leftKeyPressed) && (mapControls.leftAvailable)))
                        {
                            mapControls.movedLeft = true;
                            startPos = hero.position;
                            moveToPos = mapControls.leftwardMapPoint;
                            moveLeft = true;
                            heroMakingMove = true;
                        }
                    }
                }
            }
            
            // True here only on the frame a move began, since this sits inside the not-moving
            // branch. It plays the move sound once and starts the camera from its own current
            // position toward the hero's target with its completionRate reset to 0.
            if ((heroMakingMove))
            {
                mapMove.Play();
                mapCamControls.completionRate = 0;
                mapCamControls.makingMapMove = true;
                mapCamControls.startPos = mapCam.position;
                mapCamControls.moveToPos = moveToPos;
            }
        }
        
        // Interpolates the hero toward moveToPos. With moveTime 0.3 at 60 fps each frame adds
        // about 0.056, t reaches 1 after about 18 frames and passes 1.2 after about 22, so a move
        // lasts roughly 0.37 s, with the last few frames holding the hero on moveToPos because
        // Lerp clamps t.
        if ((moveUp))
        {
            if ((completionRate < complete))
            {
                completionRate = completionRate + cachedDeltaTime / moveTime;
                this.transform.position = UnityEngine.Vector3.Lerp(startPos, moveToPos, completionRate);
            }
            
            else
            {
                // On completion completionRate returns to 0 for the next move and updateMapPoint
                // is raised on map_controls; the finishing frame does not move the hero.
                completionRate = 0;
                moveUp = false;
                mapControls.updateMapPoint = true;
            }
        }
        
        else
        {
            // The down, right and left branches are the same apart from which flag they clear; the
            // else chain means only one direction is advanced per frame.
            if ((moveDown))
            {
                if ((completionRate < complete))
                {
                    completionRate = completionRate + cachedDeltaTime / moveTime;
                    this.transform.position = UnityEngine.Vector3.Lerp(startPos, moveToPos, completionRate);
                }
                
                else
                {
                    completionRate = 0;
                    moveDown = false;
                    mapControls.updateMapPoint = true;
                }
            }
            
            else
            {
                if ((moveRight))
                {
                    if ((completionRate < complete))
                    {
                        completionRate = completionRate + cachedDeltaTime / moveTime;
                        this.transform.position = UnityEngine.Vector3.Lerp(startPos, moveToPos, completionRate);
                    }
                    
                    else
                    {
                        completionRate = 0;
                        moveRight = false;
                        mapControls.updateMapPoint = true;
                    }
                }
                
                else
                {
                    if ((moveLeft))
                    {
                        if ((completionRate < complete))
                        {
                            completionRate = completionRate + cachedDeltaTime / moveTime;
                            this.transform.position = UnityEngine.Vector3.Lerp(startPos, moveToPos, completionRate);
                        }
                        
                        else
                        {
                            completionRate = 0;
                            moveLeft = false;
                            mapControls.updateMapPoint = true;
                        }
                    }
                }
            }
        }
        
        // Enter counts only while controls are on and no entry is under way. The hero must stand
        // on one of the realm points, so pressing it mid-move or at the hospital matches no case
        // and does nothing.
        if (((controlsEnabled) && (enteringRealm == false) && (UnityEngine.Input.GetKey(enter))))
        {
            // Each case stores the realm number as realmToEnterIndex, matching its slot in
            // realmsToEnter, and raises that realm's active flag on realm_progress_scr.
            if ((hero.position == realm1Pos))
            {
                realmToEnterIndex = 1;
                realmProgressControls.realm1Active = true;
                enteringRealm = true;
            }
            
            else
            {
                if ((hero.position == realm2Pos))
                {
                    realmToEnterIndex = 2;
                    realmProgressControls.realm2Active = true;
                    enteringRealm = true;
                }
                
                else
                {
                    if ((hero.position == realm3Pos))
                    {
                        realmToEnterIndex = 3;
                        realmProgressControls.realm3Active = true;
                        enteringRealm = true;
                    }
                    
                    else
                    {
                        if ((hero.position == realm4Pos))
                        {
                            realmToEnterIndex = 4;
                            realmProgressControls.realm4Active = true;
                            enteringRealm = true;
                        }
                        
                        else
                        {
                            if ((hero.position == realm5Pos))
                            {
                                realmToEnterIndex = 5;
                                realmProgressControls.realm5Active = true;
                                enteringRealm = true;
                            }
                            
                            else
                            {
                                if ((hero.position == realm6Pos))
                                {
                                    realmToEnterIndex = 6;
                                    realmProgressControls.realm6Active = true;
                                    enteringRealm = true;
                                }
                                
                                else
                                {
                                    if ((hero.position == realm7Pos))
                                    {
                                        realmToEnterIndex = 7;
                                        realmProgressControls.realm7Active = true;
                                        enteringRealm = true;
                                    }
                                    
                                    else
                                    {
                                        if ((hero.position == realm8Pos))
                                        {
                                            realmToEnterIndex = 8;
                                            realmProgressControls.realm8Active = true;
                                            enteringRealm = true;
                                        }
                                        
                                        else
                                        {
                                            if ((hero.position == realm9Pos))
                                            {
                                                realmToEnterIndex = 9;
                                                realmProgressControls.realm9Active = true;
                                                enteringRealm = true;
                                            }
                                            
                                            else
                                            {
                                                if ((hero.position == realm10Pos))
                                                {
                                                    realmToEnterIndex = 10;
                                                    realmProgressControls.realm10Active = true;
                                                    enteringRealm = true;
                                                }
                                                
                                                else
                                                {
                                                    if ((hero.position == realm11Pos))
                                                    {
                                                        realmToEnterIndex = 11;
                                                        realmProgressControls.realm11Active = true;
                                                        enteringRealm = true;
                                                    }
                                                    
                                                    else
                                                    {
                                                        if ((hero.position == realm12Pos))
                                                        {
                                                            realmToEnterIndex = 12;
                                                            realmProgressControls.realm12Active = true;
                                                            enteringRealm = true;
                                                        }
                                                        
                                                        else
                                                        {
                                                            if ((hero.position == realm13Pos))
                                                            {
                                                                realmToEnterIndex = 13;
                                                                realmProgressControls.realm13Active = true;
                                                                enteringRealm = true;
                                                            }
                                                            
                                                            else
                                                            {
                                                                if ((hero.position == realm14Pos))
                                                                {
                                                                    realmToEnterIndex = 14;
                                                                    realmProgressControls.realm14Active = true;
                                                                    enteringRealm = true;
                                                                }
                                                                
                                                                else
                                                                {
                                                                    if ((hero.position == realm15Pos))
                                                                    {
                                                                        realmToEnterIndex = 15;
                                                                        realmProgressControls.realm15Active = true;
                                                                        enteringRealm = true;
                                                                    }
                                                                    
                                                                    else
                                                                    {
                                                                        if ((hero.position == realm16Pos))
                                                                        {
                                                                            realmToEnterIndex = 16;
                                                                            realmProgressControls.realm16Active = true;
                                                                            enteringRealm = true;
                                                                        }
                                                                        
                                                                        else
                                                                        {
                                                                            if ((hero.position == realm17Pos))
                                                                            {
                                                                                realmToEnterIndex = 17;
                                                                                realmProgressControls.realm17Active = true;
                                                                                enteringRealm = true;
                                                                            }
                                                                            
                                                                            else
                                                                            {
                                                                                if ((hero.position == realm18Pos))
                                                                                {
                                                                                    realmToEnterIndex = 18;
                                                                                    realmProgressControls.realm18Active = true;
                                                                                    enteringRealm = true;
                                                                                }
                                                                                
                                                                                else
                                                                                {
                                                                                    if ((hero.position == realm19Pos))
                                                                                    {
                                                                                        realmToEnterIndex = 19;
                                                                                        realmProgressControls.realm19Active = true;
                                                                                        enteringRealm = true;
                                                                                    }
                                                                                    
                                                                                    else
                                                                                    {
                                                                                        if ((hero.position == realm20Pos))
                                                                                        {
                                                                                            realmToEnterIndex = 20;
                                                                                            realmProgressControls.realm20Active = true;
                                                                                            enteringRealm = true;
                                                                                        }
                                                                                        
                                                                                        else
                                                                                        {
                                                                                            if ((hero.position == realm21Pos))
                                                                                            {
                                                                                                realmToEnterIndex = 21;
                                                                                                realmProgressControls.realm21Active = true;
                                                                                                enteringRealm = true;
                                                                                            }
                                                                                            
                                                                                            else
                                                                                            {
                                                                                                if ((hero.position == realm22Pos))
                                                                                                {
                                                                                                    realmToEnterIndex = 22;
                                                                                                    realmProgressControls.realm22Active = true;
                                                                                                    enteringRealm = true;
                                                                                                }
                                                                                                
                                                                                                else
                                                                                                {
                                                                                                    if ((hero.position == realm23Pos))
                                                                                                    {
                                                                                                        realmToEnterIndex = 23;
                                                                                                        realmProgressControls.realm23Active = true;
                                                                                                        enteringRealm = true;
                                                                                                    }
                                                                                                    
                                                                                                    else
                                                                                                    {
                                                                                                        if ((hero.position == realm24Pos))
                                                                                                        {
                                                                                                            realmToEnterIndex = 24;
                                                                                                            realmProgressControls.realm24Active = true;
                                                                                                            enteringRealm = true;
                                                                                                        }
                                                                                                        
                                                                                                        else
                                                                                                        {
                                                                                                            if ((hero.position == realm25Pos))
                                                                                                            {
                                                                                                                realmToEnterIndex = 25;
                                                                                                                realmProgressControls.realm25Active = true;
                                                                                                                enteringRealm = true;
                                                                                                            }
                                                                                                            
                                                                                                            else
                                                                                                            {
                                                                                                                if ((hero.position == realm26Pos))
                                                                                                                {
                                                                                                                    realmToEnterIndex = 26;
                                                                                                                    realmProgressControls.realm26Active = true;
                                                                                                                    enteringRealm = true;
                                                                                                                }
                                                                                                                
                                                                                                                else
                                                                                                                {
                                                                                                                    if ((hero.position == realm27Pos))
                                                                                                                    {
                                                                                                                        realmToEnterIndex = 27;
                                                                                                                        realmProgressControls.realm27Active = true;
                                                                                                                        enteringRealm = true;
                                                                                                                    }
                                                                                                                    
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if ((hero.position == realm28Pos))
                                                                                                                        {
                                                                                                                            realmToEnterIndex = 28;
                                                                                                                            realmProgressControls.realm28Active = true;
                                                                                                                            enteringRealm = true;
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            // Nested in the enter-key block, so it runs on the same frame a realm matched;
            // shrinkHero being false keeps it from firing again while the shrink runs. It turns
            // controls off, starts the shrink and the fade-out, and raises the update flags on
            // realm_progress_scr and map_controls.
            if (((enteringRealm) && (shrinkHero == false)))
            {
                enterRealm.Play();
                realmProgressControls.updateRealmProgress = true;
                controlsEnabled = false;
                shrinkHero = true;
                mapControls.realmEntered = true;
                fadeControls.enableFadeOut = true;
            }
        }
        
        // Counts scaled time after an unpause and brings controls back once it passes one second;
        // at 60 fps that is about 61 frames of play.
        if ((recentlyUnpaused))
        {
            timeSinceUnpause = timeSinceUnpause + cachedDeltaTime;
            if ((timeSinceUnpause > one))
            {
                controlsEnabled = true;
                timeSinceUnpause = 0;
                recentlyUnpaused = false;
            }
        }
        
        // Groups as (paused and pause key held and more than half a real second since pausing) or
        // unpauseBtnPressed. The half-second guard stops the hold that paused the game from
        // unpausing it at once. Unpausing lives in Update because FixedUpdate is not called while
        // timeScale is 0.
        if (((((paused) && (UnityEngine.Input.GetKey(pause)))) && (((UnityEngine.Time.realtimeSinceStartup - timeOfPause) > half)) || (unpauseBtnPressed)))
        {
            recentlyUnpaused = true;
            // Restoring timeScale here lets fixed steps resume, so FixedUpdate can then manage the
            // unpause flag.
            UnityEngine.Time.timeScale = one;
            buttonClick.Play();
            unpause = true;
            // Real-time stamp that FixedUpdate uses to keep unpause set, and new pauses blocked,
            // for half a second.
            timeOfUnpause = UnityEngine.Time.realtimeSinceStartup;
            sceneMusicControls.setGamePlayVolume = true;
            paused = false;
            pauseMenu.GetComponent<pause_menu_scr>().unpause = true;
            // The button request is consumed so it triggers one unpause only.
            if ((unpauseBtnPressed))
            {
                unpauseBtnPressed = false;
            }
        }
        
        // For the first half real second of a pause, raises pause on the pause menu's
        // pause_menu_scr every frame.
        if (((paused) && ((((UnityEngine.Time.realtimeSinceStartup - timeOfPause) < half)))))
        {
            pauseMenu.GetComponent<pause_menu_scr>().pause = true;
        }
    }
    
    /// <summary>
    /// Pausing is polled here on fixed steps. It needs controls on and unpause clear, so it cannot
    /// fire during the half second after an unpause or while controls wait to return.
    /// </summary>
    public virtual void FixedUpdate()
    {
        // The pause key is read with GetKey, so a hold is enough; once paused, this check fails
        // because paused is true.
        if (((paused == false) && (controlsEnabled) && (unpause == false) && (UnityEngine.Input.GetKey(pause))))
        {
            sceneMusicControls.setPauseVolume = true;
            // After the sound, paused is set and gamePaused is set on the game_save_controls of
            // the object named "save", found by name on each pause.
            buttonClick.Play();
            paused = true;
            ((game_save_controls)UnityEngine.GameObject.Find("save").GetComponent(typeof(game_save_controls))).gamePaused = true;
            // Collection runs on the first pause only, because garbageCollected is not cleared in
            // this class.
            if ((garbageCollected == false))
            {
                System.GC.Collect();
                garbageCollected = true;
            }
            
            // Update compares realtimeSinceStartup against this stamp for both half-second pause
            // guards.
            timeOfPause = UnityEngine.Time.realtimeSinceStartup;
            // With timeScale 0, FixedUpdate stops being called and deltaTime becomes 0, so moves,
            // the shrink and the unpause delay freeze until Update unpauses.
            UnityEngine.Time.timeScale = 0;
            controlsEnabled = false;
        }
        
        // During the first half real second after unpausing, each fixed step sets timeScale back
        // to 1 and keeps recentlyUnpaused true; this does not reset timeSinceUnpause.
        if ((unpause))
        {
            if ((((UnityEngine.Time.realtimeSinceStartup - timeOfUnpause) < half)))
            {
                recentlyUnpaused = true;
                UnityEngine.Time.timeScale = one;
            }
        }
        
        // After half a second unpause is cleared, which lets the pause check above run again once
        // controls are back on.
        if (((unpause) && ((((UnityEngine.Time.realtimeSinceStartup - timeOfUnpause) > half)))))
        {
            unpause = false;
        }
    }
    
    public virtual void Main()
    {
    }
}
