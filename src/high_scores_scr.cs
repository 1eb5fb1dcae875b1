/*
 * Sizes and places the five leaderboard rows of GUIText labels in screen pixels when the component
 * starts. Start derives a font size, margins and a board rectangle from the screen resolution,
 * then walks the children player1_ID through player5_Score in order. Each ID label is left-aligned
 * to the board's left margin, and each score label is right-aligned to a mirrored margin using its
 * own measured width. Rows 2 to 5 are stacked below the previous row by their own measured text
 * height, so the rows have to be set up in this top-down order.
 */
using System;
using UnityEngine;

[Serializable]
public class high_scores_scr : MonoBehaviour
{
    /// <summary>
    /// Layout metrics in whole pixels, recomputed from the Screen size whenever Start runs, so any
    /// values set in a scene are overwritten.
    /// </summary>
    [HideInInspector]
    public int leaderboardFontSize;

    [HideInInspector]
    public int leaderboardBuffer;

    [HideInInspector]
    public int leaderboardOffset;

    [HideInInspector]
    public int leaderboardHeight;

    [HideInInspector]
    public int leaderboardWidth;

    [HideInInspector]
    public int leaderboardTitleSpace;

    /// <summary>
    /// These hold the last measured text width or height, so after Start they describe the row 5
    /// labels, not row 1.
    /// </summary>
    [HideInInspector]
    public int playerIdWidth;

    [HideInInspector]
    public int playerIdHeight;

    [HideInInspector]
    public int scoreWidth;

    /// <summary>
    /// Child label transforms, looked up by name in Start; each must be a child named exactly as in
    /// the Find calls, or the guiText access that follows throws.
    /// </summary>
    [HideInInspector]
    public Transform player1ID;

    [HideInInspector]
    public Transform player1Score;

    [HideInInspector]
    public Transform player2ID;

    [HideInInspector]
    public Transform player2Score;

    [HideInInspector]
    public Transform player3ID;

    [HideInInspector]
    public Transform player3Score;

    [HideInInspector]
    public Transform player4ID;

    [HideInInspector]
    public Transform player4Score;

    [HideInInspector]
    public Transform player5ID;

    [HideInInspector]
    public Transform player5Score;

    public void Start()
    {
        // Screen.height / 27 is integer division before rounding, so the font size is truncated:
        // 1080 pixels high gives 40, and 1100 gives 40 rather than 41.
        this.leaderboardFontSize = (int)Mathf.Round(Screen.height / 27);
        // At 1920x1080 these give a buffer of 27, an inner offset of 96 (5% of the width) and a
        // board height of 972.
        this.leaderboardBuffer = (int)Mathf.Round(Screen.height * 0.025f);
        this.leaderboardOffset = (int)Mathf.Round(Screen.width * 0.05f);
        this.leaderboardHeight = (int)Mathf.Round(Screen.height * 0.9f);
        // The board width follows the board height rather than the screen width, keeping a fixed
        // 1.23 ratio: 972 gives 1196, with a title band of 194.
        this.leaderboardWidth = (int)Mathf.Round(leaderboardHeight * 1.23f);
        this.leaderboardTitleSpace = (int)Mathf.Round(leaderboardHeight * 0.2f);

        this.player1ID = base.transform.Find("player1_ID");
        this.player1ID.guiText.fontSize = this.leaderboardFontSize;
        // The font size is set before GetScreenRect so the measured width reflects the new size.
        this.playerIdWidth = (int)this.player1ID.guiText.GetScreenRect().width;
        Vector2 offset = this.player1ID.guiText.pixelOffset;
        // Left edge of the centred board plus the inner margin; (Screen.width - leaderboardWidth)
        // / 2 is integer division, so at 1920 wide (1920 - 1196) / 2 = 362, plus 96 gives x = 458.
        offset.x = Mathf.Round((Screen.width - this.leaderboardWidth) / 2) + Mathf.Round(leaderboardOffset);
        // Top of the centred board minus the title band and half a buffer: 1080 - (1080 - 972) / 2
        // = 1026, then 1026 - (194 + 14) = 818, because Mathf.Round(13.5) returns the even 14;
        // later rows get smaller y values.
        offset.y = Mathf.Round(Screen.height - (Screen.height - this.leaderboardHeight) / 2) - (leaderboardTitleSpace + Mathf.Round(leaderboardBuffer * 0.5f));
        this.player1ID.guiText.pixelOffset = offset;

        this.player1Score = base.transform.Find("player1_Score");
        this.player1Score.guiText.fontSize = this.leaderboardFontSize;
        this.scoreWidth = (int)this.player1Score.guiText.GetScreenRect().width;
        offset = this.player1Score.guiText.pixelOffset;
        // The score's x mirrors the ID margin from the right side by also subtracting the label's
        // own width, so every score ends at the same column whatever its length: at 1920 wide, a
        // 100 pixel score gets x = 1920 - (362 + 100 + 96) = 1362.
        offset.x = Screen.width - (Mathf.Round((Screen.width - this.leaderboardWidth) / 2) + Mathf.Round(this.scoreWidth + this.leaderboardOffset));
        // Shares row 1's y so the ID and the score sit on one line.
        offset.y = this.player1ID.guiText.pixelOffset.y;
        this.player1Score.guiText.pixelOffset = offset;

        this.player2ID = base.transform.Find("player2_ID");
        this.player2ID.guiText.fontSize = this.leaderboardFontSize;
        this.playerIdWidth = (int)this.player2ID.guiText.GetScreenRect().width;
        // This row's own label height becomes the step below the previous row, so a taller label
        // pushes its row and every later row further down.
        this.playerIdHeight = (int)this.player2ID.guiText.GetScreenRect().height;
        offset = this.player2ID.guiText.pixelOffset;
        offset.x = this.player1ID.guiText.pixelOffset.x;
        // Row 2 copies row 1's x and drops by the measured height, for example 818 - 40 = 778 for
        // a 40 pixel high label.
        offset.y = this.player1ID.guiText.pixelOffset.y - playerIdHeight;
        this.player2ID.guiText.pixelOffset = offset;

        this.player2Score = base.transform.Find("player2_Score");
        this.player2Score.guiText.fontSize = this.leaderboardFontSize;
        this.scoreWidth = (int)this.player2Score.guiText.GetScreenRect().width;
        offset = this.player2Score.guiText.pixelOffset;
        offset.x = Screen.width - (Mathf.Round((Screen.width - this.leaderboardWidth) / 2) + Mathf.Round(this.scoreWidth + this.leaderboardOffset));
        offset.y = this.player2ID.guiText.pixelOffset.y;
        this.player2Score.guiText.pixelOffset = offset;

        this.player3ID = base.transform.Find("player3_ID");
        this.player3ID.guiText.fontSize = this.leaderboardFontSize;
        this.playerIdWidth = (int)this.player3ID.guiText.GetScreenRect().width;
        this.playerIdHeight = (int)this.player3ID.guiText.GetScreenRect().height;
        offset = this.player3ID.guiText.pixelOffset;
        // Each later row copies the row above it, so a change to row 1's offset carries down
        // through rows 2 to 5.
        offset.x = this.player2ID.guiText.pixelOffset.x;
        offset.y = this.player2ID.guiText.pixelOffset.y - playerIdHeight;
        this.player3ID.guiText.pixelOffset = offset;

        this.player3Score = base.transform.Find("player3_Score");
        this.player3Score.guiText.fontSize = this.leaderboardFontSize;
        this.scoreWidth = (int)this.player3Score.guiText.GetScreenRect().width;
        offset = this.player3Score.guiText.pixelOffset;
        offset.x = Screen.width - (Mathf.Round((Screen.width - this.leaderboardWidth) / 2) + Mathf.Round(this.scoreWidth + this.leaderboardOffset));
        offset.y = this.player3ID.guiText.pixelOffset.y;
        this.player3Score.guiText.pixelOffset = offset;

        this.player4ID = base.transform.Find("player4_ID");
        this.player4ID.guiText.fontSize = this.leaderboardFontSize;
        this.playerIdWidth = (int)this.player4ID.guiText.GetScreenRect().width;
        this.playerIdHeight = (int)this.player4ID.guiText.GetScreenRect().height;
        offset = this.player4ID.guiText.pixelOffset;
        offset.x = this.player3ID.guiText.pixelOffset.x;
        offset.y = this.player3ID.guiText.pixelOffset.y - playerIdHeight;
        this.player4ID.guiText.pixelOffset = offset;

        this.player4Score = base.transform.Find("player4_Score");
        this.player4Score.guiText.fontSize = this.leaderboardFontSize;
        this.scoreWidth = (int)this.player4Score.guiText.GetScreenRect().width;
        offset = this.player4Score.guiText.pixelOffset;
        offset.x = Screen.width - (Mathf.Round((Screen.width - this.leaderboardWidth) / 2) + Mathf.Round(this.scoreWidth + this.leaderboardOffset));
        offset.y = this.player4ID.guiText.pixelOffset.y;
        this.player4Score.guiText.pixelOffset = offset;

        this.player5ID = base.transform.Find("player5_ID");
        this.player5ID.guiText.fontSize = this.leaderboardFontSize;
        this.playerIdWidth = (int)this.player5ID.guiText.GetScreenRect().width;
        this.playerIdHeight = (int)this.player5ID.guiText.GetScreenRect().height;
        offset = this.player5ID.guiText.pixelOffset;
        offset.x = this.player4ID.guiText.pixelOffset.x;
        offset.y = this.player4ID.guiText.pixelOffset.y - playerIdHeight;
        this.player5ID.guiText.pixelOffset = offset;

        this.player5Score = base.transform.Find("player5_Score");
        this.player5Score.guiText.fontSize = this.leaderboardFontSize;
        this.scoreWidth = (int)this.player5Score.guiText.GetScreenRect().width;
        offset = this.player5Score.guiText.pixelOffset;
        offset.x = Screen.width - (Mathf.Round((Screen.width - this.leaderboardWidth) / 2) + Mathf.Round(this.scoreWidth + this.leaderboardOffset));
        offset.y = this.player5ID.guiText.pixelOffset.y;
        this.player5Score.guiText.pixelOffset = offset;
    }
}
