/*
 * The high-scores scene is driven through the pointer alone: each button and keyboard key has a
 * default and a highlighted object, and Open and Press point at the default, wait a frame for the
 * highlight to show, then point at the highlight and click it. Type and Submit build on Press to
 * walk the virtual screen's dialog, and the tests read its instruction and input lines back. The
 * tests that need a scores server start one with StartServer and keep it running across several
 * Open runs inside one using block, so a player registered in one run is already known in the
 * next.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class HighScoresTests
{
    // The scores server stand-in on a free loopback port, with SCORES_SERVER pointing at it.
    static ScoresServer StartServer()
    {
        // Binding to port 0 lets the system pick a free loopback port; the listener is stopped
        // straight away so ScoresServer can bind that same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        // The variable is process-wide and is set before any Open in the using block, so each
        // scene opened there already has it.
        Environment.SetEnvironmentVariable("SCORES_SERVER", "http://127.0.0.1:" + port);
        return new ScoresServer(port);
    }

    static Run Open(params string[] prefs)
    {
        // Each pref is a typed line such as "int b - current score=1500", which is how the tests
        // give each slot its score.
        var run = new Run("scene_high_scores", prefs);
        // After a second the submit-score button is pressed, which hides the leaderboard and
        // brings up the keyboard and the input line.
        run.Do("seconds 1", "point leaderboards/submit_score_default_btn", "frames 1", "point leaderboards/submit_score_highlighted_btn", "click");
        return run;
    }

    // Clicks the on-screen letter keys, one a character.
    static void Type(Run run, string keys)
    {
        // Each character becomes a key name, so "ok" presses o then k; digits and the space go
        // through Press with names such as seven and spacebar.
        foreach (char c in keys) Press(run, c.ToString());
    }

    // The pointer lights the key over its default object, then clicks its highlight.
    static void Press(Run run, string key) { run.Do("point keyboard/" + key + "_default_key", "frames 1", "point keyboard/" + key + "_highlighted_key", "click"); }

    /// <summary>
    /// The instruction line carries the dialog's prompts and replies, and the input line the text
    /// typed so far.
    /// </summary>
    static string Instruction(Run run) { return run.Get<GUIText>("virtual_screen/virtual_screen_instruction_text").text; }
    static string Input(Run run) { return run.Get<GUIText>("virtual_screen/virtual_screen_input_text").text; }
    /// <summary>
    /// A GUITexture counts as shown when it is enabled; its game object is not checked.
    /// </summary>
    static bool Shown(Run run, string path) { return run.Get<GUITexture>(path).enabled; }

    // ok, the slot, then y or n with a name and a password, each closed by enter.
    static void Submit(Run run, string slot, string yesNo, string name, string password)
    {
        // Only the name and the password are followed by enter: Submit(run, "a", "y", "harry",
        // "secret") types "okayharry", presses enter, then types "secret" and presses enter.
        Type(run, "ok" + slot + yesNo + name);
        Press(run, "enter");
        Type(run, password);
        Press(run, "enter");
        // Two seconds leave room for the server's reply to reach the instruction line.
        run.Do("seconds 2");
    }

    [Fact]
    public void LeaderboardLaysOutAndMainMenuLoadsTheMenu()
    {
        using (var run = new Run("scene_high_scores"))
        {
            run.Do("seconds 1");
            // The layout is pinned to exact pixel rectangles and offsets, so moving any of these
            // graphics breaks the test.
            Assert.Equal(new Rect(241.5f, 36, 797, 648), run.Get<GUITexture>("leaderboards/leaderboards_graphic").pixelInset);
            Assert.Equal(new Rect(1072, 330, 166, 60), run.Get<GUITexture>("leaderboards/main_menu_default_btn").pixelInset);
            Assert.Equal(new Rect(1072, 270, 166, 60), run.Get<GUITexture>("leaderboards/submit_score_highlighted_btn").pixelInset);
            Assert.Equal(new Vector2(305, 545), run.Get<GUIText>("high_scores/player1_ID").pixelOffset);
            Assert.Equal(new Vector2(305, 441), run.Get<GUIText>("high_scores/player5_ID").pixelOffset);
            Assert.Equal(new Vector2(960, 441), run.Get<GUIText>("high_scores/player5_Score").pixelOffset);

            run.Do("point leaderboards/main_menu_default_btn", "frames 1");
            Assert.True(Shown(run, "leaderboards/main_menu_highlighted_btn"));
            run.Do("point leaderboards/main_menu_highlighted_btn", "click", "seconds 1");
            // Printed holds what the run has logged, including the scene loads.
            Assert.Contains("loaded scene main_menu_only_scene", run.Printed);
        }
    }

    [Fact]
    public void KeyboardLightsOneKeyAndEditsTheInputLine()
    {
        using (var run = Open())
        {
            Assert.True(Shown(run, "keyboard/keyboard_graphic"));
            Assert.True(Shown(run, "keyboard/spacebar_default_key"));
            Assert.False(Shown(run, "leaderboards/leaderboards_graphic"));
            Assert.True(run.Get<GUIText>("virtual_screen/virtual_screen_input_text").enabled);

            run.Do("point keyboard/a_default_key", "frames 1");
            Assert.True(Shown(run, "keyboard/a_highlighted_key"));
            run.Do("point keyboard/b_default_key", "frames 1");
            Assert.True(Shown(run, "keyboard/b_highlighted_key"));
            Assert.False(Shown(run, "keyboard/a_highlighted_key"));

            Type(run, "a");
            Press(run, "uppercase");
            Type(run, "b");
            Press(run, "seven");
            Press(run, "spacebar");
            Press(run, "uppercase");
            Type(run, "c");
            Press(run, "backspace");
            // Traced: a gives "a", uppercase then b gives "B", seven adds "7" and spacebar a
            // space; the c typed after the second uppercase is taken off by backspace, leaving
            // "aB7 ".
            Assert.Equal("aB7 ", Input(run));
            Press(run, "delete");
            // Delete empties the whole line, not one character.
            Assert.Equal("", Input(run));

            // 34 px font, 20.4 px a character: the 40th character starts the second line.
            Type(run, new string('x', 41));
            // The result is 42 characters long: 39 x, the inserted newline, then two x.
            Assert.Equal(new string('x', 39) + "\nxx", Input(run));
            Assert.Equal(2, run.Get<virtual_screen_scr>("virtual_screen").numOfInputLines);
            Press(run, "backspace");
            Press(run, "backspace");
            Press(run, "backspace");
            // Three backspaces remove the two x of the second line and then the newline itself,
            // and the line count falls back from 2 to 1.
            Assert.Equal(new string('x', 39), Input(run));
            Assert.Equal(1, run.Get<virtual_screen_scr>("virtual_screen").numOfInputLines);
        }
    }

    [Fact]
    public void AKeyRefusedAtTheEndOfTheInputIsNotTypedOnceRoomIsFreed()
    {
        using (var run = Open())
        {
            // The second line takes 41 characters, 5% past the width of the first.
            Type(run, new string('x', 80));
            string full = new string('x', 39) + "\n" + new string('x', 41);
            // 39 x, a newline and 41 x take all 80 characters typed.
            Assert.Equal(full, Input(run));
            Type(run, "a");
            run.Do("frames 2");
            // The a pressed while the input is full leaves the line unchanged.
            Assert.Equal(full, Input(run));
            Press(run, "backspace");
            run.Do("frames 2");
            // After backspace makes room, the refused a still does not appear: only the last x is
            // gone.
            Assert.Equal(full.Substring(0, full.Length - 1), Input(run));
        }
    }

    [Fact]
    public void OnlyAScoreAbove1000CanBeSubmitted()
    {
        // Slot a at exactly 1000 and slot c at 0 leave no slot to offer, so a score has to be
        // above 1000.
        using (var run = Open("int a - current score=1000", "int c - current score=0"))
        {
            Type(run, "ok");
            run.Do("frames 1");
            Assert.Equal("Sorry, you need a saved game with an impressive score.", Instruction(run));
        }
        using (var run = Open("int a - current score=1001", "int c - current score=2000"))
        {
            Type(run, "ok");
            run.Do("frames 1");
            // At 1001 and 2000 both slots are offered; slot b, with no score in the prefs, is not.
            Assert.Equal("Which score would you like to submit? ~ Options: A, C", Instruction(run));
        }
    }

    [Fact]
    public void NewPlayerIsSubmittedOnceWithValidNameAndPassword()
    {
        using (StartServer())
        {
            using (var run = Open("int b - current score=1500"))
            {
                // ok, slot b, n for a new player, then the name abc, which at 3 characters is too
                // short.
                Type(run, "okbnabc");
                Press(run, "enter");
                run.Do("frames 1");
                Assert.Equal("Name must be 5 to 20 characters long...", Instruction(run));
                run.Do("seconds 5");
                Assert.Equal("Create player name and press enter >", Instruction(run));
                // Delete clears the refused abc before the new name is typed; the password abcd,
                // at 4 characters, is refused the same way.
                Press(run, "delete");
                Type(run, "harry");
                Press(run, "enter");
                Type(run, "abcd");
                Press(run, "enter");
                run.Do("frames 1");
                Assert.Equal("Password must be 5 to 20 characters long...", Instruction(run));
                run.Do("seconds 5");
                Press(run, "delete");
                Type(run, "secret");
                Press(run, "enter");
                run.Do("seconds 2");
                Assert.Equal("Congratulations! Your score was submitted.", Instruction(run));
                run.Do("seconds 5");
                Assert.Equal("Press enter >", Instruction(run));
                // Enter at the last prompt closes the keyboard and brings the leaderboard back.
                Press(run, "enter");
                run.Do("frames 2");
                Assert.False(Shown(run, "keyboard/keyboard_graphic"));
                Assert.True(Shown(run, "leaderboards/leaderboards_graphic"));
            }
            using (var run = Open("int b - current score=1600"))
            {
                // The server still knows harry from the run above, so registering him again as a
                // new player is refused.
                Submit(run, "b", "n", "harry", "other");
                Assert.Equal("Sorry, that name is already taken...", Instruction(run));
            }
        }
    }

    [Fact]
    public void KnownPlayerUpdatesOnlyWithTheRightPassword()
    {
        using (StartServer())
        {
            // The rows run in order against one server that starts empty: y for harry finds no
            // player, n registers him with secret, y with a wrong password is refused, and y with
            // secret then updates his score.
            foreach (var (yesNo, name, password, shown) in new[] {
                ("y", "harry", "secret", "Error: Player not found"),
                ("n", "harry", "secret", "Congratulations! Your score was submitted."),
                ("y", "harry", "wrong", "Error: Incorrect password"),
                ("y", "harry", "secret", "Congratulations! Your score was updated.") })
                using (var run = Open("int a - current score=5000"))
                {
                    Submit(run, "a", yesNo, name, password);
                    Assert.Equal(shown, Instruction(run));
                }
        }
    }

    [Fact]
    public void CancelHidesTheKeyboardAndShowsTheLeaderboard()
    {
        using (var run = Open())
        {
            Type(run, "abc");
            // Cancel takes away the keyboard, its keys and highlights and the input line, empties
            // the typed text and restores the leaderboard, its scores and a working submit button.
            Press(run, "cancel");
            Assert.False(Shown(run, "keyboard/keyboard_graphic"));
            Assert.False(Shown(run, "keyboard/a_default_key"));
            Assert.False(Shown(run, "keyboard/cancel_highlighted_key"));
            Assert.False(run.Get<GUIText>("virtual_screen/virtual_screen_input_text").enabled);
            Assert.Equal("", Input(run));
            Assert.True(Shown(run, "leaderboards/leaderboards_graphic"));
            Assert.True(Shown(run, "leaderboards/submit_score_default_btn"));
            Assert.True(run.Get<GUIText>("high_scores/player3_Score").enabled);
            Assert.True(run.Get<submit_score_highlighted_btn_scr>("leaderboards/submit_score_highlighted_btn").buttonEnabled);
        }
    }
}
