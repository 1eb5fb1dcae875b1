/*
 * Sends a player's score to a remote script and shows the reply on the virtual screen. Another
 * component fills playerName, password and savedScore and raises submitNewScore or
 * updateExistingScore; the next Update posts an insert or update form and clears the flag. Once a
 * request exists, a one-second wait runs, after which the finished reply text is mapped to a
 * message once, guarded by formSent.
 */
using UnityEngine;

[System.Serializable]
public class score_submission_scr : MonoBehaviour
{
	[HideInInspector]
	public virtual_screen_scr virtualScreenControls;
	[HideInInspector]
	public bool submitNewScore; // insert a new row (new player name)
	[HideInInspector]
	public bool updateExistingScore; // update an existing row/score (for existing player names)
	[HideInInspector]
	public bool formSent;
	[HideInInspector]
	public WWWForm form;
	[HideInInspector]
	public string playerName;
	[HideInInspector]
	public string password;
	[HideInInspector]
	public int savedScore;
	[HideInInspector]
	public string server;
	[HideInInspector]
	public WWW www;
	[HideInInspector]
	public bool waitComplete;
	[HideInInspector]
	public bool wait;
	[HideInInspector]
	public float timeSinceWaiting;

	public virtual void Start ()
	{
		virtualScreenControls = (virtual_screen_scr)GameObject.Find("virtual_screen").GetComponent(typeof(virtual_screen_scr));
		formSent = false;
		server = "https://scores.example/submitscore.php";
		timeSinceWaiting = 0;
	}

	public virtual void Update ()
	{
		if(submitNewScore)
		{
			form = new WWWForm();
			form.AddField("entryType", "insert");
			form.AddField("playerName", playerName);
			form.AddField("passwd", password);
			form.AddField("savedScore", savedScore);
			// The request starts here; www stays set afterwards, which keeps the reply check below
			// running every frame.
			www = new WWW(server, form);
			submitNewScore = false;
		}

		if(updateExistingScore)
		{
			form = new WWWForm();
			form.AddField("entryType", "update");
			form.AddField("playerName", playerName);
			form.AddField("passwd", password);
			form.AddField("savedScore", savedScore);
			www = new WWW(server, form);
			updateExistingScore = false;
		}

	// pause for a second
		if(wait)
		{
			timeSinceWaiting += Time.deltaTime;

			// The timer only starts the frame after a request exists, since wait is raised further
			// down; waitComplete stays true afterwards, so later requests get no pause unless it
			// is cleared.
			if(waitComplete == false && timeSinceWaiting > 1)
			{
				timeSinceWaiting = 0;
				waitComplete = true;
			}
		}

		if(www != null)
		{
			wait = true;
			if(waitComplete)
			{
				if(www.isDone && formSent == false)
				{
					// Replies are matched by exact text; any other reply, including an empty one,
					// shows unableToSubmitMsg.
					if(www.text == "Error: That player name is already taken")
                        virtualScreenControls.virtualScreenInstructionText.guiText.text = virtualScreenControls.playerNameTakenMsg;
					else if(www.text == "Error: Player not found")
                        virtualScreenControls.virtualScreenInstructionText.guiText.text = virtualScreenControls.playerNotFoundMsg;
					else if(www.text == "Error: Incorrect password")
                        virtualScreenControls.virtualScreenInstructionText.guiText.text = virtualScreenControls.incorrectPwdMsg;
					else if(www.text == "Error: Unable to submit. Try again later.")
                        virtualScreenControls.virtualScreenInstructionText.guiText.text = virtualScreenControls.unableToSubmitMsg;
					else if(www.text == "player added to the highscores table...")
                        virtualScreenControls.virtualScreenInstructionText.guiText.text = virtualScreenControls.scoreSubmittedMsg;
					else if(www.text == "score recently updated...")
                        virtualScreenControls.virtualScreenInstructionText.guiText.text = virtualScreenControls.recentScoreSubmissionMsg;
					else if(www.text == "Score successfully updated!")
                        virtualScreenControls.virtualScreenInstructionText.guiText.text = virtualScreenControls.scoreUpdatedMsg;
					else
                        virtualScreenControls.virtualScreenInstructionText.guiText.text = virtualScreenControls.unableToSubmitMsg;

					// Blocks further messages, so a later request's reply is not shown until
					// formSent is cleared to false.
					formSent = true;
				}
			}
		}
	}

	public virtual void Main ()
	{
		
	}
}
