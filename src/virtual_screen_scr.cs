/*
 * Runs a typed prompt dialog on an on-screen panel that walks the player through submitting a
 * saved score. Start sizes and places the panel graphic, the instruction text and the input text
 * from the screen size, hides them, and fills in the prompt strings. Update acts only while
 * isDisplaying is set and the player has typed "ok". It then works as a state machine keyed on the
 * instruction text currently shown, where equality with each prompt string decides which step
 * runs. Input comes from the input text and the enterPressed flag, and validated name, password
 * and score are handed to score_submission_scr through its public fields and request flags.
 */
using UnityEngine;

[System.Serializable]
public class virtual_screen_scr : MonoBehaviour {
	
	//A REFERENCE
	//------ SCORE
	[HideInInspector] public GameObject scoreSubmission;
	/// <summary>
	/// Found in Start through the object named score_submission; it receives playerName, password,
	/// savedScore and either submitNewScore or updateExistingScore once both length checks pass.
	/// </summary>
	[HideInInspector] public score_submission_scr scoreSubmissionControls;
	//VIRTUAL SCREEN SECTION										
	//------ SIZES
	[HideInInspector] public float textureRatio;
	/// <summary>
	/// Width factor for the panel: Start makes the graphic width half the screen height times this
	/// value, and maxTextWidth is derived from the same width.
	/// </summary>
	[HideInInspector] public float keyboardRatio;
	[HideInInspector] public Transform virtualScreenGraphic;
	[HideInInspector] public int virtualScreenFontSize;
	//------ COLOR
	public Color defaultFontColor;
	public Color warningFontColor;
	//------ OFFSET, HEIGHT, WIDTH
 	[HideInInspector] public int buffer;
	[HideInInspector] public int offset;
	[HideInInspector] public int virtualScreenHeight;
	[HideInInspector] public int virtualScreenWidth;
	//------ INSTRUCTION AREA
	[HideInInspector] public Transform virtualScreenInstructionText;
	[HideInInspector] public int virtualScreenInstructionTextWidth;
	[HideInInspector] public int virtualScreenInstructionTextHeight;
	//------ INPUT AREA
	[HideInInspector] public Transform virtualScreenInputText;
	[HideInInspector] public int virtualScreenInputTextWidth;
	[HideInInspector] public int virtualScreenInputTextHeight;
	[HideInInspector] public int numOfInputLines = 1;
	[HideInInspector] public int maxNumOfInputLines = 2;
	// Wrap text
	[HideInInspector] public int maxTextWidth;
	//------ PROMPT MESSAGES
	[HideInInspector] public string submitYourScoreMsg = "Submit your highscore to the online leaderboard. [ok]";
	[HideInInspector] public string noElgibleScoresFoundMsg = "Sorry, you need a saved game with an impressive score.";
	[HideInInspector] public string defaultMsg = "L U C A S";
	[HideInInspector] public string savedOrNewInquiryMsg = "Do you already have a username and password? [y/n]";
	/// <summary>
	/// Update appends the approved slot letters to this string once, and every later comparison
	/// against it uses the extended text.
	/// </summary>
	[HideInInspector] public string whichSaveSlotInquiryMsg = "Which score would you like to submit? ~ Options: ";
	[HideInInspector] public string enterPlayerNameMsg;
	[HideInInspector] public string enterPasswordMsg;
	[HideInInspector] public string createPlayerNameMsg;
	[HideInInspector] public string playerNameLengthMsg;
	[HideInInspector] public string createPasswordMsg;
	[HideInInspector] public string passwordLengthMsg;
	[HideInInspector] public string scoreSubmittedMsg;
	[HideInInspector] public string scoreUpdatedMsg;
	[HideInInspector] public string finishedMsg;
	[HideInInspector] public string unableToSubmitMsg;
	[HideInInspector] public string playerNameTakenMsg;
	[HideInInspector] public string playerNotFoundMsg;
	[HideInInspector] public string incorrectPwdMsg;
	[HideInInspector] public string recentScoreSubmissionMsg;
	/// <summary>
	/// Compared with the instruction text to decide when enter should load a level named by the
	/// typed input.
	/// </summary>
	[HideInInspector] public string realmRequest;
	//------ RESPONSES
	[HideInInspector] public bool enterPressed;
	[HideInInspector] public string playerName;
	[HideInInspector] public string password;
	/// <summary>
	/// Read from the chosen slot's PlayerPrefs key and passed unchanged to the submission
	/// component.
	/// </summary>
	[HideInInspector] public int savedScore;
	[HideInInspector] public bool savedScoreSelected;
	[HideInInspector] public bool createNewPlayerScoreEntry;
	[HideInInspector] public bool updateSavedPlayerScoreEntry;
	//------ VALIDATION
	[HideInInspector] public bool validatePlayerName;
	[HideInInspector] public bool validatePassword;
	// Timers
	[HideInInspector] public float finishedMsgTimer = 0;
	/// <summary>
	/// Shared by the name and password length warnings, the server error messages and the
	/// recent-submission message, and reset to 0 whenever one of them times out.
	/// </summary>
	[HideInInspector] public float warningMessageTimer = 0;
	/// <summary>
	/// Seconds a warning or success message stays up, set to 5 in Start.
	/// </summary>
	[HideInInspector] public int subMsgDisplayTime;
	[HideInInspector] public bool promptingFinished = false;
	/// <summary>
	/// When true, a fixed code typed at the y/n question opens the realm prompt, and enter there
	/// loads the level whose name was typed.
	/// </summary>
	public bool allowDirectRealmEntry = false;
	//------ SCORE
	[HideInInspector] public bool searchForElgibleScore;
	[HideInInspector] public bool hasElgibleHighScore = false;
	[HideInInspector] public string saveSlotOptions;
	/// <summary>
	/// Guards the letter append so the question text grows only once.
	/// </summary>
	[HideInInspector] public bool saveSlotOptionsDetermined = false;
	[HideInInspector] public bool noScoresFound;
	[HideInInspector] public string saveSlotAnswer;
	[HideInInspector] public int slotAScore;
	[HideInInspector] public int slotBScore;
	[HideInInspector] public int slotCScore;
	// --- SCORE APPROVED
	[HideInInspector] public bool slotAScoreApproved;
	[HideInInspector] public bool slotBScoreApproved;
	[HideInInspector] public bool slotCScoreApproved;
	/// <summary>
	/// Slot scores must be strictly greater than this (1000 from Start), so a score of exactly 1000
	/// is not offered.
	/// </summary>
	[HideInInspector] public int minScore;

	/// <summary>
	/// Snapshot of the instruction text that shortens the error-message comparisons.
	/// </summary>
	[HideInInspector] public string instructionTextCache;
	/// <summary>
	/// Update does nothing until this is true, and this class never sets it.
	/// </summary>
	[HideInInspector] public bool isDisplaying = false;
	[HideInInspector] public bool submissionStarted = false;
	
	/// <summary>
	/// Reads the screen size once, so all layout values stay fixed for the lifetime of the
	/// component; the child lookups by name expect those children to exist.
	/// </summary>
	public void Start(){
		scoreSubmission = GameObject.Find ( "score_submission" );
		scoreSubmissionControls = scoreSubmission.GetComponent ( typeof(score_submission_scr) ) as score_submission_scr;
		savedScoreSelected = false;

		//SET SIZE, OFFSET, BUFFER, AND HEIGHT 
		buffer = ( int ) ( Mathf.Round( Screen.height * 0.025f ) );
		offset = ( int ) ( Mathf.Round( Screen.width * 0.05f ) );
	
		//-- WRAP TEXT --
		keyboardRatio = 2.55f;
		// Panel width minus offset on both sides; for 1920x1080 that is round(1080 * 0.5 * 2.55) =
		// 1377, less 192, giving 1185.
		maxTextWidth = ( int ) ( Mathf.Round( Screen.height * 0.5f * keyboardRatio ) - offset * 2 );
		
		// Screen.height / 21 is integer division before Mathf.Round, so 1080 gives 51 and not
		// 51.43.
		virtualScreenFontSize = ( int ) ( Mathf.Round( Screen.height / 21 ) );
		virtualScreenHeight = ( int ) ( Mathf.Round( Screen.height * 0.3f ) );
		// For a 1080-pixel screen the height is 324 and the width round(324 * 3.64) = 1179.
		virtualScreenWidth = ( int ) ( Mathf.Round( virtualScreenHeight * 3.64f ) );
		
		//Prompting Messages
		enterPlayerNameMsg = "Enter your player name and press enter >";
		enterPasswordMsg = "Enter your password and press enter >";
		createPlayerNameMsg = "Create player name and press enter >";
		playerNameLengthMsg = "Name must be 5 to 20 characters long...";
		createPasswordMsg = "Create secure password >";
		passwordLengthMsg = "Password must be 5 to 20 characters long...";
		scoreSubmittedMsg = "Congratulations! Your score was submitted.";
		scoreUpdatedMsg = "Congratulations! Your score was updated.";
		finishedMsg = "Press enter >";
		unableToSubmitMsg = "Error: Sorry, please try again later...";
		playerNameTakenMsg = "Sorry, that name is already taken...";
		playerNotFoundMsg = "Error: Player not found";
		incorrectPwdMsg = "Error: Incorrect password";
		recentScoreSubmissionMsg = "Please wait to submit a new score...";
		realmRequest = "Enter realm title, and press enter...";
		finishedMsgTimer = 0;
		warningMessageTimer = 0;
		subMsgDisplayTime = 5;
		promptingFinished = false;
		
		minScore = 1000;
		searchForElgibleScore = true;
		
		//VIRTUAL SCREEN
		virtualScreenGraphic = transform.Find ( "virtual_screen_graphic" );
		
		// ----------------- VIRTUAL SCREEN GRAPHIC -------------------
		
		//WIDTH
		textureRatio = 3.33f;
		// Rect is a struct returned by a property, so each step copies pixelInset, edits one field
		// and writes the copy back; assigning the field directly on the property would not
		// compile.
		Rect graphicInset = virtualScreenGraphic.guiTexture.pixelInset;
		graphicInset.width = ( Mathf.Round( Screen.height * 0.5f * keyboardRatio ) );
		virtualScreenGraphic.guiTexture.pixelInset = graphicInset;
		
		//HEIGHT
		graphicInset = virtualScreenGraphic.guiTexture.pixelInset;
		// Keeps the texture's aspect ratio: a width of 1377 gives round(1377 / 3.33) = 414.
		graphicInset.height = ( Mathf.Round( virtualScreenGraphic.guiTexture.pixelInset.width / textureRatio ) );
		virtualScreenGraphic.guiTexture.pixelInset = graphicInset;
		
		//CENTER X
		graphicInset = virtualScreenGraphic.guiTexture.pixelInset;
		// Centres horizontally: 1920 / 2 is integer 960, minus 1377 / 2 = 688.5, gives x = 271.5.
		graphicInset.x = ( Screen.width/2 - virtualScreenGraphic.guiTexture.pixelInset.width/2 );
		virtualScreenGraphic.guiTexture.pixelInset = graphicInset;
		
		//CALC Y
		graphicInset = virtualScreenGraphic.guiTexture.pixelInset;
		// Puts the panel near the top with a margin of 8% of its height: 1080 - round(414 * 1.08)
		// = 1080 - 447 = 633.
		graphicInset.y = ( Screen.height - ( Mathf.Round ( virtualScreenGraphic.guiTexture.pixelInset.height * 1.08f ) ) );
		virtualScreenGraphic.guiTexture.pixelInset = graphicInset;
		
		//DISABLE GRAPHIC
		virtualScreenGraphic.guiTexture.enabled = false;
		
	
		//INSTRUCTION TEXT AREA
		virtualScreenInstructionText = transform.Find ( "virtual_screen_instruction_text" );
		
		//FONT SIZE
		virtualScreenInstructionText.guiText.fontSize = virtualScreenFontSize;
		virtualScreenInstructionText.guiText.color = defaultFontColor;
		// defaultMsg is set before measuring so GetScreenRect returns a single line at the chosen
		// font size, and that height becomes the spacing for the input text.
		virtualScreenInstructionText.guiText.text = defaultMsg;
		
		//WIDTH
		virtualScreenInstructionTextWidth = ( int ) virtualScreenInstructionText.guiText.GetScreenRect().width;
		
		//HEIGHT
		virtualScreenInstructionTextHeight = ( int ) virtualScreenInstructionText.guiText.GetScreenRect().height;
		
		//RELATIVE TO VIRTUAL SCREEN GRAPHIC WIDTH, HEIGHT
		Vector2 instructionOffset = virtualScreenInstructionText.guiText.pixelOffset;
		// Indents by half the offset from the panel's left edge: 271.5 + 48 = 319.5.
		instructionOffset.x = ( virtualScreenGraphic.guiTexture.pixelInset.x + Mathf.Round( offset * 0.5f ) );
		virtualScreenInstructionText.guiText.pixelOffset = instructionOffset;
		instructionOffset = virtualScreenInstructionText.guiText.pixelOffset;
		// Top of the panel (633 + 414 = 1047) minus buffer 27 gives y = 1020.
		instructionOffset.y = ( virtualScreenGraphic.guiTexture.pixelInset.y + virtualScreenGraphic.guiTexture.pixelInset.height - Mathf.Round( buffer * 1 ) );
		virtualScreenInstructionText.guiText.pixelOffset = instructionOffset;
		
		//DISABLE TEXT
		virtualScreenInstructionText.guiText.enabled = false;
		
		//INPUT TEXT
		virtualScreenInputText = transform.Find ( "virtual_screen_input_text" );
		
		//FONT SIZE
		virtualScreenInputText.guiText.fontSize = virtualScreenFontSize;
		
		//CLEAR TEXT
		virtualScreenInputText.guiText.text = "";
		
		//WIDTH
		virtualScreenInputTextWidth = maxTextWidth;
		
		//RELATIVE TO VIRTUAL SCREEN INSTRUCTION TEXT WIDTH, HEIGHT
		Vector2 inputOffset = virtualScreenInputText.guiText.pixelOffset;
		// The input line shares the instruction text's x and sits one measured line height below
		// it.
		inputOffset.x = virtualScreenInstructionText.guiText.pixelOffset.x;
		virtualScreenInputText.guiText.pixelOffset = inputOffset;
		inputOffset = virtualScreenInputText.guiText.pixelOffset;
		inputOffset.y = virtualScreenInstructionText.guiText.pixelOffset.y - Mathf.Round( virtualScreenInstructionTextHeight * 1 );
		virtualScreenInputText.guiText.pixelOffset = inputOffset;
		
		//DISABLE TEXT
		virtualScreenInputText.guiText.enabled = false;
		
		
		
		//SET INITIAL TEXT
		virtualScreenInstructionText.guiText.text = submitYourScoreMsg;
		
	}
	
	public void Update(){
		if ( isDisplaying ) {
			// The match is exact and case-sensitive; the input is cleared so the next answer
			// starts empty.
			if ( !submissionStarted && virtualScreenInputText.guiText.text == "ok" ) {
				virtualScreenInputText.guiText.text = "";
				submissionStarted = true;
			}
			if ( submissionStarted ) {
				//SEARCH FOR ELGIBLE SCORES
				if ( searchForElgibleScore ) {
					// When none of the three slot keys exist, noScoresFound is set; otherwise each
					// existing key loads its slot, and a missing slot keeps its previous value (0
					// unless set before).
					if ( !PlayerPrefs.HasKey ( "a - current score" )
						&& !PlayerPrefs.HasKey ( "b - current score" ) && !PlayerPrefs.HasKey ( "c - current score" ) ) {
						noScoresFound = true;
					} else {
						if ( PlayerPrefs.HasKey ( "a - current score" ) ) {
							slotAScore = PlayerPrefs.GetInt ( "a - current score" );
						}
						if ( PlayerPrefs.HasKey ( "b - current score" ) ) {
							slotBScore = PlayerPrefs.GetInt ( "b - current score" );
						}
						if ( PlayerPrefs.HasKey ( "c - current score" ) ) {
							slotCScore = PlayerPrefs.GetInt ( "c - current score" );
						}
					}
					// A slot is approved only above minScore, so 1500 passes while 1000 and 0
					// fail.
					if ( slotAScore != 0 && slotAScore > minScore ) slotAScoreApproved = true;
					else slotAScoreApproved = false;
					if ( slotBScore != 0 && slotBScore > minScore ) slotBScoreApproved = true;
					else slotBScoreApproved = false;
					if ( slotCScore != 0 && slotCScore > minScore ) slotCScoreApproved = true;
					else slotCScoreApproved = false;
					// && binds tighter than ||, so this means no scores at all, or all three slots
					// unapproved; no later step in this method reacts to the resulting message, so
					// the flow stops there.
					if ( noScoresFound || !slotAScoreApproved && !slotBScoreApproved && !slotCScoreApproved ) {
						virtualScreenInstructionText.guiText.text = noElgibleScoresFoundMsg;
					} else hasElgibleHighScore = true;
					searchForElgibleScore = false;
				}
				//ASK WHICH SCORE YOU WANT TO SUBMIT
				if ( hasElgibleHighScore ) {
					if ( !saveSlotOptionsDetermined ) {
						saveSlotOptions = "";
						// Builds a comma-separated list of approved letters and adds the comma
						// only when an earlier letter was written, so approved A and C give "A,
						// C".
						if ( slotAScoreApproved ) saveSlotOptions += "A";
						if ( slotBScoreApproved ) {
							if ( slotAScoreApproved ) saveSlotOptions += ", B";
							else saveSlotOptions += "B";
						}
						if ( slotCScoreApproved ) {
							if ( slotAScoreApproved || slotBScoreApproved ) saveSlotOptions += ", C";
							else saveSlotOptions += "C";
						}
						whichSaveSlotInquiryMsg += saveSlotOptions;
						saveSlotOptionsDetermined = true;
					}
					virtualScreenInstructionText.guiText.text = whichSaveSlotInquiryMsg;
					// Cleared so the question is set once; later frames find this step through the
					// text comparison below.
					hasElgibleHighScore = false;
				}
				// Checked every frame while the question is shown: only a single letter of an
				// approved slot, in either case, moves on, and any other input just waits.
				if ( virtualScreenInstructionText.guiText.text == whichSaveSlotInquiryMsg ) {
					saveSlotAnswer = virtualScreenInputText.guiText.text;
					if ( slotAScoreApproved && ( saveSlotAnswer == "a" || saveSlotAnswer == "A" ) ) {
						// The score is read again from PlayerPrefs here instead of reusing
						// slotAScore.
						savedScore = PlayerPrefs.GetInt ( "a - current score" );
						savedScoreSelected = true;
						virtualScreenInstructionText.guiText.text = savedOrNewInquiryMsg;
						virtualScreenInputText.guiText.text = "";
					} else if ( slotBScoreApproved && ( saveSlotAnswer == "b" || saveSlotAnswer == "B" ) ) {
						savedScore = PlayerPrefs.GetInt ( "b - current score" );
						savedScoreSelected = true;
						virtualScreenInstructionText.guiText.text = savedOrNewInquiryMsg;
						virtualScreenInputText.guiText.text = "";
					} else if ( slotCScoreApproved && ( saveSlotAnswer == "c" || saveSlotAnswer == "C" ) ) {
						savedScore = PlayerPrefs.GetInt ( "c - current score" );
						savedScoreSelected = true;
						virtualScreenInstructionText.guiText.text = savedOrNewInquiryMsg;
						virtualScreenInputText.guiText.text = "";
					}
				}
				// Without braces, the else-if chain attaches to the inner if, so all three answers
				// are checked only while the y/n question is shown; "y" leads to logging in as an
				// existing player and "n" to creating one.
				if ( virtualScreenInstructionText.guiText.text == savedOrNewInquiryMsg ) if ( virtualScreenInputText.guiText.text == "y" ) {
					updateSavedPlayerScoreEntry = true;
					createNewPlayerScoreEntry = false;
					virtualScreenInputText.guiText.text = "";
					virtualScreenInstructionText.guiText.text = enterPlayerNameMsg;
				} else if ( virtualScreenInputText.guiText.text == "n" ) {
					createNewPlayerScoreEntry = true;
					updateSavedPlayerScoreEntry = false;
					virtualScreenInputText.guiText.text = "";
					virtualScreenInstructionText.guiText.text = createPlayerNameMsg;
				} else if ( allowDirectRealmEntry && virtualScreenInputText.guiText.text == "REALM_ENTRY_CODE_PLACEHOLDER" ) {
					virtualScreenInputText.guiText.text = "";
					virtualScreenInstructionText.guiText.text = "Enter realm title, and press enter...";
				}
				if ( allowDirectRealmEntry && enterPressed && virtualScreenInstructionText.guiText.text == realmRequest ) {
					enterPressed = false;
					// The typed text is used as the scene name passed to Application.LoadLevel.
					Application.LoadLevel( virtualScreenInputText.guiText.text );
				}
				//CAPTURE USERNAME
				if ( enterPressed ) if ( virtualScreenInstructionText.guiText.text == createPlayerNameMsg || virtualScreenInstructionText.guiText.text == enterPlayerNameMsg ) {
					playerName = virtualScreenInputText.guiText.text;
					validatePlayerName = true;
					enterPressed = false;
				}
				
				if ( validatePlayerName ) {
					// Lengths 5 to 20 inclusive pass, so a 4-character name shows the warning and
					// a 20-character name moves on.
					if ( playerName.Length < 5 || playerName.Length > 20 ) {
						virtualScreenInstructionText.guiText.color = warningFontColor;
						virtualScreenInstructionText.guiText.text = playerNameLengthMsg;
					} else {
						validatePlayerName = false;
						virtualScreenInputText.guiText.text = "";
						// createNewPlayerScoreEntry decides which password prompt follows, and
						// later whether a submit or an update request is sent.
						if ( createNewPlayerScoreEntry ) virtualScreenInstructionText.guiText.text = createPasswordMsg;
						else virtualScreenInstructionText.guiText.text = enterPasswordMsg;
					}
					//SHOW WARNING IF NEEDED
					if ( virtualScreenInstructionText.guiText.text == playerNameLengthMsg ) warningMessageTimer += Time.deltaTime;
					if ( virtualScreenInstructionText.guiText.text == playerNameLengthMsg ) if ( warningMessageTimer >= subMsgDisplayTime ) {
						if ( createNewPlayerScoreEntry ) virtualScreenInstructionText.guiText.text = createPlayerNameMsg;
						else virtualScreenInstructionText.guiText.text = enterPlayerNameMsg;
						virtualScreenInstructionText.guiText.color = defaultFontColor;
						warningMessageTimer = 0;
						validatePlayerName = false;
					}
				}
				//CAPTURE PSSWORD
				if ( virtualScreenInstructionText.guiText.text == createPasswordMsg || virtualScreenInstructionText.guiText.text == enterPasswordMsg ) if ( enterPressed ) {
					password = virtualScreenInputText.guiText.text;
					validatePassword = true;
					enterPressed = false;
				}
				if ( validatePassword ) {
					if ( password.Length < 5 || password.Length > 20 ) {
						virtualScreenInstructionText.guiText.color = warningFontColor;
						virtualScreenInstructionText.guiText.text = passwordLengthMsg;
					} else {
						validatePassword = false;
						virtualScreenInputText.guiText.text = "";
						// Copies the data to score_submission_scr along with one request flag,
						// with formSent set false, and clears the local flag so the hand-off
						// happens once.
						if ( createNewPlayerScoreEntry ) {
							scoreSubmissionControls.formSent = false;
							scoreSubmissionControls.playerName = playerName;
							scoreSubmissionControls.password = password;
							scoreSubmissionControls.savedScore = savedScore;
							scoreSubmissionControls.submitNewScore = true;
							createNewPlayerScoreEntry = false;
						} else if ( updateSavedPlayerScoreEntry ) {
							scoreSubmissionControls.formSent = false;
							scoreSubmissionControls.playerName = playerName;
							scoreSubmissionControls.password = password;
							scoreSubmissionControls.savedScore = savedScore;
							scoreSubmissionControls.updateExistingScore = true;
							updateSavedPlayerScoreEntry = false;
						}
					}
					//SHOW WARNING IF NEEDED
					if ( virtualScreenInstructionText.guiText.text == passwordLengthMsg ) warningMessageTimer += Time.deltaTime;
					if ( virtualScreenInstructionText.guiText.text == passwordLengthMsg ) if ( warningMessageTimer >= subMsgDisplayTime ) {
						// createNewPlayerScoreEntry is cleared only on success, so after the
						// warning the matching password prompt comes back.
						if ( createNewPlayerScoreEntry ) virtualScreenInstructionText.guiText.text = createPasswordMsg;
						else virtualScreenInstructionText.guiText.text = enterPasswordMsg;
						virtualScreenInstructionText.guiText.color = defaultFontColor;
						warningMessageTimer = 0;
						validatePassword = false;
					}
				}
				// The success messages are never set in this class, so this timer only runs once
				// other code shows one of them.
				if ( virtualScreenInstructionText.guiText.text == scoreSubmittedMsg || virtualScreenInstructionText.guiText.text == scoreUpdatedMsg ) finishedMsgTimer += Time.deltaTime;
				// finishedMsgTimer is not reset until enter is pressed on finishedMsg, and
				// promptingFinished stops this line once the flow ends.
				if ( finishedMsgTimer > subMsgDisplayTime && !promptingFinished ) virtualScreenInstructionText.guiText.text = finishedMsg;
				instructionTextCache = virtualScreenInstructionText.guiText.text;
				// These error messages are not set in this class; while one is shown it turns the
				// warning colour and counts time.
				if ( instructionTextCache == playerNameTakenMsg || instructionTextCache == unableToSubmitMsg || instructionTextCache == playerNotFoundMsg || instructionTextCache == incorrectPwdMsg ) {
					warningMessageTimer += Time.deltaTime;
					virtualScreenInstructionText.guiText.color = warningFontColor;
				}
				instructionTextCache = virtualScreenInstructionText.guiText.text;
				// After subMsgDisplayTime the error gives way to defaultMsg and the selection and
				// validation flags are cleared; no step reacts to defaultMsg, so the flow does not
				// resume by itself.
				if ( instructionTextCache == playerNameTakenMsg || instructionTextCache == unableToSubmitMsg || instructionTextCache == playerNotFoundMsg || instructionTextCache == incorrectPwdMsg ) if ( warningMessageTimer > subMsgDisplayTime ) {
					virtualScreenInstructionText.guiText.text = defaultMsg;
					virtualScreenInstructionText.guiText.color = defaultFontColor;
					warningMessageTimer = 0;
					validatePlayerName = false;
					validatePassword = false;
					savedScoreSelected = false;
					enterPressed = false;
				}
				// Same timeout pattern as the error messages, for the recent-submission notice.
				if ( virtualScreenInstructionText.guiText.text == recentScoreSubmissionMsg ) {
					warningMessageTimer += Time.deltaTime;
					virtualScreenInstructionText.guiText.color = warningFontColor;
				}
				if ( virtualScreenInstructionText.guiText.text == recentScoreSubmissionMsg ) if ( warningMessageTimer > subMsgDisplayTime ) {
					virtualScreenInstructionText.guiText.text = defaultMsg;
					virtualScreenInstructionText.guiText.color = defaultFontColor;
					warningMessageTimer = 0;
					validatePlayerName = false;
					validatePassword = false;
					savedScoreSelected = false;
					enterPressed = false;
				}
				//PROMPTING COMPLETE
				if ( enterPressed && virtualScreenInstructionText.guiText.text == finishedMsg ) {
					finishedMsgTimer = 0;
					savedScoreSelected = false;
					validatePlayerName = false;
					validatePassword = false;
					promptingFinished = true;
					virtualScreenInstructionText.guiText.text = defaultMsg;
					GameObject.Find ( "keyboard" ).GetComponent < keyboard_scr >().enterHighlightedKey.guiTexture.enabled = false;
					( GameObject.Find ( "cancel_highlighted_key" ).GetComponent ( typeof ( cancel_highlighted_key_scr ) ) as cancel_highlighted_key_scr ).cancel = true;
					enterPressed = false;
				}
				// Cleared in every frame of the flow, so an enter that no step used is dropped
				// instead of carried into the next prompt.
				enterPressed = false;
			}
		}
	}
}
