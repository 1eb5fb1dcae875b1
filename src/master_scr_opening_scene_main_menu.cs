/*
 * Builds a screen-sized main menu out of GUITexture children, reveals it on demand, and places
 * physics walls at the camera edges. Start runs once: it fits the collider walls to the visible
 * area, then sizes and positions each menu graphic in pixels from the Screen dimensions and hides
 * it. Positions chain from one graphic to the next: the background sets the start button's width,
 * and each lower button takes its Y from the button above it. Update later shows the background
 * and the normal-state buttons a single time, either when an object named main_menu_only appears
 * or while key m is held. The four SetInset helpers do all of the pixel-inset writes.
 */
using UnityEngine;

[System.Serializable]
public class master_scr_opening_scene_main_menu : MonoBehaviour
{
    /// <summary>
    /// Converts screen-edge pixel points into world coordinates for the wall colliders in Start.
    /// </summary>
    public Camera mainCam;
    [HideInInspector]
    public float framesPerSecond;
    [HideInInspector]
    public int index;
    [HideInInspector]
    public BoxCollider2D topWall;
    [HideInInspector]
    public BoxCollider2D leftWall;
    [HideInInspector]
    public BoxCollider2D rightWall;
    [HideInInspector]
    public bool GM_HeroDied;
    [HideInInspector]
    public bool GM_HeroHurt;
    [HideInInspector]
    public int GM_EnemiesDestroyedCount;
    [HideInInspector]
    public int GM_HeroScore;
    [HideInInspector]
    public int fontSize;
    [HideInInspector]
    public int menuBuffer;
    [HideInInspector]
    public int offset;
    /// <summary>
    /// Width-to-height ratio of whichever graphic is being sized at that moment. Start reassigns it
    /// before each of the three graphics that use it, so only its value at that step matters.
    /// </summary>
    [HideInInspector]
    public float textureRatio;
    /// <summary>
    /// Becomes true once an object named main_menu_only is found, and Update then shows the menu.
    /// </summary>
    [HideInInspector]
    public bool displayMainMenu;
    /// <summary>
    /// Guards the reveal in Update so the graphics are switched on only once. Within this class,
    /// only Start sets it back to false.
    /// </summary>
    [HideInInspector]
    public bool mainMenuEnabled;

    [HideInInspector]
    public Transform mainMenuGraphic;
    [HideInInspector]
    public Transform startGameBtnNormal;
    [HideInInspector]
    public Transform startGameBtnNormalWithArrow;
    [HideInInspector]
    public Transform continueGameBtnNormal;
    [HideInInspector]
    public Transform leaderboardsBtnNormal;
    [HideInInspector]
    public Transform controlsBtnNormal;
    [HideInInspector]
    public Transform creditsBtnNormal;
    [HideInInspector]
    public Transform exitGameBtnNormal;
    [HideInInspector]
    public Transform startGameBtnHighlighted;
    [HideInInspector]
    public Transform continueGameBtnHighlighted;
    [HideInInspector]
    public Transform leaderboardsBtnHighlighted;
    [HideInInspector]
    public Transform controlsBtnHighlighted;
    [HideInInspector]
    public Transform creditsBtnHighlighted;
    [HideInInspector]
    public Transform exitGameBtnHighlighted;
    [HideInInspector]
    public Transform mainMenuControlsGraphic;

    /// <summary>
    /// Holding this key also reveals the menu, even when no main_menu_only object exists.
    /// </summary>
    public KeyCode m;
    [HideInInspector]
    public int GM_EnemiesDetroyedCount;

    // Use this for initialization
    public void Start ()
    {
        framesPerSecond = 10;
        
        // The top wall is 1 world unit tall and as wide as the world x of a point two screen
        // widths to the right of the left edge.
        topWall.size = new Vector2 (mainCam.ScreenToWorldPoint (new Vector3 (Screen.width * 2, 0, 0)).x, 1);
        // Centring the wall half a unit above the top screen edge puts its lower face exactly on
        // that edge.
        topWall.center = new Vector2 (0, mainCam.ScreenToWorldPoint (new Vector3 (0, Screen.height, 0)).y + 0.5f);

        leftWall.size = new Vector2 (1, mainCam.ScreenToWorldPoint (new Vector3 (0, Screen.height * 2, 0)).y);
        // Centred half a unit left of the left edge, so the wall's right face lines up with the
        // screen border; the right wall mirrors this. Both side walls start disabled, while the
        // top wall stays active.
        leftWall.center = new Vector2 (mainCam.ScreenToWorldPoint(new Vector3 (0, 0, 0)).x - 0.5f, 0);
        leftWall.enabled = false;

        rightWall.size = new Vector2 (1, mainCam.ScreenToWorldPoint (new Vector3 (0, Screen.height * 2, 0)).y);
        rightWall.center = new Vector2 (mainCam.ScreenToWorldPoint(new Vector3 (Screen.width, 0, 0)).x + 0.5f, 0);
        rightWall.enabled = false;
        
        GM_HeroDied = false;
        GM_EnemiesDestroyedCount = 0;
        GM_HeroScore = 0;

        // The integer division happens before rounding, so a 1080-pixel screen gives 54, and a
        // 1090-pixel screen also gives 54.
        fontSize = (int)Mathf.Round (Screen.height / 20);
        // Vertical step unit for the button stack. At 1080 it is round(30.24) = 30, so the buttons
        // sit 90 pixels apart.
        menuBuffer = (int)Mathf.Round (Screen.height * 0.028f);
        // Horizontal shift unit. At 1920 it is 48, so the buttons move 4 × 48 = 192 pixels left of
        // centre.
        offset = (int)Mathf.Round (Screen.width * 0.025f);
        displayMainMenu = false;
        mainMenuEnabled = false;

        //------ MAIN MENU GRAPHIC 
        mainMenuGraphic = transform.Find("main_menu_graphic");
        // transform.Find returns null for a missing child, so each child named in Start must exist
        // under this object before Start runs.
        textureRatio = 1.42f;
        // The background is sized first because the start button's width comes from it. At 1080
        // high it becomes 864 tall and round(864 × 1.42) = 1227 wide.
        SetInsetHeight (mainMenuGraphic, Mathf.Round (Screen.height * 0.8f)); //<----- adjust
        SetInsetWidth (mainMenuGraphic, Mathf.Round (mainMenuGraphic.guiTexture.pixelInset.height * textureRatio));
        // Screen.width / 2 is integer division. At 1920 × 1080 the inset lands at x = 960 − 613.5
        // = 346.5 and y = 540 − 432 = 108, which centres it.
        SetInsetX (mainMenuGraphic, Screen.width / 2 - mainMenuGraphic.guiTexture.pixelInset.width / 2);
        SetInsetY (mainMenuGraphic, Screen.height / 2 - mainMenuGraphic.guiTexture.pixelInset.height / 2);
        mainMenuGraphic.guiTexture.enabled = false;

        //------- START GAME BTN NORMAL ---
        startGameBtnNormal = transform.Find ("start_game_btn_normal");
        textureRatio = 7.26f;
        // The button width is the background width divided by 1.68, and the height then follows
        // from the button's own ratio. For example, 1227 / 1.68 rounds to 730, and 730 / 7.26
        // rounds to 101.
        SetInsetWidth (startGameBtnNormal, Mathf.Round (mainMenuGraphic.guiTexture.pixelInset.width / 1.68f)); //<----- adjust
        SetInsetHeight (startGameBtnNormal, Mathf.Round (startGameBtnNormal.guiTexture.pixelInset.width / textureRatio));
        // The button is centred, then pulled left by four offsets: 960 − 365 − 192 = 403.
        SetInsetX (startGameBtnNormal, Screen.width / 2 - startGameBtnNormal.guiTexture.pixelInset.width / 2 - Mathf.Round (offset * 4));
        // The button is raised above centre by 3.25 buffers. With a buffer of 30, the 97.5 rounds
        // to the even number 98 under Mathf.Round, so y = 540 − 50.5 + 98 = 587.5.
        SetInsetY (startGameBtnNormal, Screen.height / 2 - startGameBtnNormal.guiTexture.pixelInset.height / 2 + Mathf.Round (menuBuffer * 3.25f));
        startGameBtnNormal.guiTexture.enabled = false;

        //------- START GAME BTN NORMAL WITH ARROW---
        startGameBtnNormalWithArrow = transform.Find ("start_game_btn_normal_w_arrow");
        // The arrow variant copies the start button's finished rect, so it must come after that
        // button is fully placed.
        SetInsetWidth (startGameBtnNormalWithArrow, startGameBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (startGameBtnNormalWithArrow, startGameBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (startGameBtnNormalWithArrow, startGameBtnNormal.guiTexture.pixelInset.x);
        SetInsetY (startGameBtnNormalWithArrow, startGameBtnNormal.guiTexture.pixelInset.y);
        startGameBtnNormalWithArrow.guiTexture.enabled = false;

        //------- START GAME BTN HIGHLIGHTED ---
        startGameBtnHighlighted = transform.Find ("start_game_btn_highlighted");
        SetInsetWidth (startGameBtnHighlighted, startGameBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (startGameBtnHighlighted, startGameBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (startGameBtnHighlighted, startGameBtnNormal.guiTexture.pixelInset.x);
        SetInsetY (startGameBtnHighlighted, startGameBtnNormal.guiTexture.pixelInset.y);
        startGameBtnHighlighted.guiTexture.enabled = false;

        //------- CONTINUE BTN NORMAL ---
        continueGameBtnNormal = transform.Find ("continue_game_btn_normal");
        SetInsetWidth (continueGameBtnNormal, startGameBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (continueGameBtnNormal, startGameBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (continueGameBtnNormal, startGameBtnNormal.guiTexture.pixelInset.x);
        // Each button below sits three buffers lower than the one before. With a buffer of 30, the
        // y values run 587.5, 497.5, 407.5, 317.5, 227.5 and 137.5 from start to exit.
        SetInsetY (continueGameBtnNormal, startGameBtnNormal.guiTexture.pixelInset.y - Mathf.Round (menuBuffer * 3));
        continueGameBtnNormal.guiTexture.enabled = false;

        //------- CONTINUE BTN HIGHLIGHTED---
        continueGameBtnHighlighted = transform.Find ("continue_game_btn_highlighted");
        // Each highlighted variant copies the rect of its own normal button, so the two overlap
        // exactly.
        SetInsetWidth (continueGameBtnHighlighted, continueGameBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (continueGameBtnHighlighted, continueGameBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (continueGameBtnHighlighted, continueGameBtnNormal.guiTexture.pixelInset.x);
        SetInsetY (continueGameBtnHighlighted, continueGameBtnNormal.guiTexture.pixelInset.y);
        continueGameBtnHighlighted.guiTexture.enabled = false;

        //------- LEADERBOARDS BTN NORMAL ---
        leaderboardsBtnNormal = transform.Find ("leaderboards_btn_normal");
        SetInsetWidth (leaderboardsBtnNormal, startGameBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (leaderboardsBtnNormal, startGameBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (leaderboardsBtnNormal, startGameBtnNormal.guiTexture.pixelInset.x);
        // This Y comes from the continue button rather than the start button, so reordering these
        // blocks shifts the whole stack.
        SetInsetY (leaderboardsBtnNormal, continueGameBtnNormal.guiTexture.pixelInset.y - Mathf.Round (menuBuffer * 3));
        leaderboardsBtnNormal.guiTexture.enabled = false;

        //------- LEADERBOARDS BTN HIGHLIGHTED---
        leaderboardsBtnHighlighted = transform.Find ("leaderboards_btn_highlighted");
        SetInsetWidth (leaderboardsBtnHighlighted, leaderboardsBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (leaderboardsBtnHighlighted, leaderboardsBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (leaderboardsBtnHighlighted, leaderboardsBtnNormal.guiTexture.pixelInset.x);
        SetInsetY (leaderboardsBtnHighlighted, leaderboardsBtnNormal.guiTexture.pixelInset.y);
        leaderboardsBtnHighlighted.guiTexture.enabled = false;

        //------- CONTROLS BTN NORMAL ---
        controlsBtnNormal = transform.Find ("controls_btn_normal");
        SetInsetWidth (controlsBtnNormal, startGameBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (controlsBtnNormal, startGameBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (controlsBtnNormal, startGameBtnNormal.guiTexture.pixelInset.x);
        SetInsetY (controlsBtnNormal, leaderboardsBtnNormal.guiTexture.pixelInset.y - Mathf.Round (menuBuffer * 3));
        controlsBtnNormal.guiTexture.enabled = false;

        //------- CONTROLS BTN HIGLIGHTED---
        controlsBtnHighlighted = transform.Find("controls_btn_highlighted");
        SetInsetWidth (controlsBtnHighlighted, controlsBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (controlsBtnHighlighted, controlsBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (controlsBtnHighlighted, controlsBtnNormal.guiTexture.pixelInset.x);
        SetInsetY (controlsBtnHighlighted, controlsBtnNormal.guiTexture.pixelInset.y);
        controlsBtnHighlighted.guiTexture.enabled = false;

        //------- CREDITS BTN NORMAL ---
        creditsBtnNormal = transform.Find ("credits_btn_normal");
        SetInsetWidth (creditsBtnNormal, startGameBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (creditsBtnNormal, startGameBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (creditsBtnNormal, startGameBtnNormal.guiTexture.pixelInset.x);
        SetInsetY (creditsBtnNormal, controlsBtnNormal.guiTexture.pixelInset.y - Mathf.Round (menuBuffer * 3));
        creditsBtnNormal.guiTexture.enabled = false;

        //------- CREDITS BTN HIGHLIGHTED---
        creditsBtnHighlighted = transform.Find ("credits_btn_highlighted");
        SetInsetWidth (creditsBtnHighlighted, creditsBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (creditsBtnHighlighted, creditsBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (creditsBtnHighlighted, creditsBtnNormal.guiTexture.pixelInset.x);
        SetInsetY (creditsBtnHighlighted, creditsBtnNormal.guiTexture.pixelInset.y);
        creditsBtnHighlighted.guiTexture.enabled = false;

        //------- EXIT BTN NORMAL ---
        exitGameBtnNormal = transform.Find ("exit_game_btn_normal");
        SetInsetWidth (exitGameBtnNormal, startGameBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (exitGameBtnNormal, startGameBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (exitGameBtnNormal, startGameBtnNormal.guiTexture.pixelInset.x);
        SetInsetY (exitGameBtnNormal, creditsBtnNormal.guiTexture.pixelInset.y - Mathf.Round (menuBuffer * 3));
        exitGameBtnNormal.guiTexture.enabled = false;

        //------- EXIT BTN HIGHLIGHTED---
        exitGameBtnHighlighted = transform.Find ("exit_game_btn_highlighted");
        SetInsetWidth (exitGameBtnHighlighted, exitGameBtnNormal.guiTexture.pixelInset.width);
        SetInsetHeight (exitGameBtnHighlighted, exitGameBtnNormal.guiTexture.pixelInset.height);
        SetInsetX (exitGameBtnHighlighted, exitGameBtnNormal.guiTexture.pixelInset.x);
        SetInsetY (exitGameBtnHighlighted, exitGameBtnNormal.guiTexture.pixelInset.y);
        exitGameBtnHighlighted.guiTexture.enabled = false;

        //------ CONTROLS GRAPHIC
        mainMenuControlsGraphic = transform.Find ("main_menu_controls_graphic");
        textureRatio = 1.593f;
        // The controls graphic is sized from the screen height alone, independent of the
        // background. At 1080 it becomes 972 tall and round(972 × 1.593) = 1548 wide, and it is
        // centred the same way.
        SetInsetHeight (mainMenuControlsGraphic, Mathf.Round (Screen.height * 0.9f)); //<----- adjust
        SetInsetWidth (mainMenuControlsGraphic, Mathf.Round (mainMenuControlsGraphic.guiTexture.pixelInset.height * textureRatio));
        SetInsetX (mainMenuControlsGraphic, Screen.width / 2 - mainMenuControlsGraphic.guiTexture.pixelInset.width / 2);
        SetInsetY (mainMenuControlsGraphic, Screen.height / 2 - mainMenuControlsGraphic.guiTexture.pixelInset.height / 2);
        // Left hidden here, and Update does not switch it on.
        mainMenuControlsGraphic.guiTexture.enabled = false;
    }

    // Update is called once per frame
    public void Update ()
    {
        // Nothing in this class clears displayMainMenu, so the name lookup stops after the first
        // hit.
        if (!displayMainMenu)
        {
            // GameObject.Find returns null when no object has that name, and the implicit bool
            // conversion treats null as false.
            if (GameObject.Find ("main_menu_only"))
                displayMainMenu = true;
        }

        // && binds tighter than ||, so this reads as (displayMainMenu or key m held) and the menu
        // not yet shown.
        if (displayMainMenu && !mainMenuEnabled || Input.GetKey (m) && !mainMenuEnabled)
        {
            // Only the background and the normal-state buttons turn on; the highlighted variants
            // and the controls graphic stay as Start left them.
            mainMenuGraphic.guiTexture.enabled = true;
            startGameBtnNormal.guiTexture.enabled = true;
            startGameBtnNormalWithArrow.guiTexture.enabled = true;
            continueGameBtnNormal.guiTexture.enabled = true;
            leaderboardsBtnNormal.guiTexture.enabled = true;
            controlsBtnNormal.guiTexture.enabled = true;
            creditsBtnNormal.guiTexture.enabled = true;
            exitGameBtnNormal.guiTexture.enabled = true;

            // Setting this flag stops the block from running again on later frames.
            mainMenuEnabled = true;
        }
    }

    public void ReloadLevel ()
    {
        // Loads the current scene again by its build index.
        Application.LoadLevel (Application.loadedLevel);
    }

    private static void SetInsetX (Transform target, float value)
    {
        // pixelInset returns a Rect, which is a struct, so editing the local copy has no effect
        // until it is assigned back. The other three helpers follow the same read-modify-write
        // pattern.
        Rect inset = target.guiTexture.pixelInset;
        inset.x = value;
        target.guiTexture.pixelInset = inset;
    }

    private static void SetInsetY (Transform target, float value)
    {
        Rect inset = target.guiTexture.pixelInset;
        inset.y = value;
        target.guiTexture.pixelInset = inset;
    }

    private static void SetInsetWidth (Transform target, float value)
    {
        Rect inset = target.guiTexture.pixelInset;
        inset.width = value;
        target.guiTexture.pixelInset = inset;
    }

    private static void SetInsetHeight (Transform target, float value)
    {
        Rect inset = target.guiTexture.pixelInset;
        inset.height = value;
        target.guiTexture.pixelInset = inset;
    }
}
