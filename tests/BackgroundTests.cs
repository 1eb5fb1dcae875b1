/*
 * Each test starts a scene through Run with the saved values it lists. It drives the scene with Do
 * commands that advance seconds or frames, hold and release keys, or dump the saved values. It
 * then asserts on components fetched by path with Get, so each check holds for the moment the
 * preceding commands end. A test that covers two scenes opens two runs in turn, and the first is
 * disposed by its using block before the second starts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Backgrounds, titles, fades and the slot reset tool, in the scenes that show them: realm 1's
// parallax layers and fade-in, the opening cutscene's window flash, stars and fade-in, the intro's
// spinning title and zoom, the end's picture, and the tool's scene slot_reset.
public class BackgroundTests
{
    /// <summary>
    /// The parallax checks take the difference of these readings from before and after walking.
    /// </summary>
    static float X(GameObject layer) { return layer.transform.position.x; }

    [Fact]
    public void TheLayersFollowTheHeroAtTheirRatesTheWindowFlashesAndTheStarsTwinkle()
    {
        using (var run = new Run("Level-1_Red-Brick-Rd", "string active slot=a", "int a - current score=0", "int a - current lives=3"))
        {
            var far = run.Get<parallax_controls>("MainCamera");
            var near = run.Get<parallax_w_offset_scr>("MainCamera");
            run.Do("seconds 1.5");
            // The section objects are captured here because background_0 may name a different
            // section after wrapping; the last check compares the captured one with whichever
            // section holds that name then.
            GameObject farSection = far.background_0, nearSection = near.background_0;
            float far0 = X(farSection), near0 = X(nearSection);
            run.Do("hold RightArrow", "seconds 1.5", "release RightArrow");
            float farShift = X(farSection) - far0, nearShift = X(nearSection) - near0;
            Assert.InRange(farShift, -0.5f, -0.15f);
            // The near layer must move 1.5 to 2.5 times as far as the far one: for a far shift of
            // -0.3 the near shift must lie between -0.45 and -0.75.
            Assert.InRange(nearShift / farShift, 1.5f, 2.5f);
            // Walking back, they shift the other way, and the section out of sight goes round to the left.
            run.Do("hold LeftArrow", "seconds 1", "release LeftArrow");
            Assert.True(X(farSection) > far0 + farShift + 0.1f);
            // After the wrap, the section now named background_0 sits 20 units left of the
            // captured one, to three decimals: a captured section at 0.2 puts it at -19.8.
            Assert.Equal(X(farSection) - 20f, X(far.background_0), 3);
        }
        using (var run = new Run("opening-cutscene"))
        {
            var flash = run.Get<SpriteRenderer>("window_flash");
            run.Do("seconds 0.7");
            float high = flash.color.b;
            Assert.InRange(high, 0.75f, 0.8f);
            run.Do("seconds 0.7");
            Assert.True(flash.color.b < high - 0.2f);
            foreach (string star in new[] { "twinkle_star_1", "twinkle_star_2" })
            {
                var shown = new HashSet<string>();
                var sprite = run.Get<SpriteRenderer>(star);
                // Sixty frames, sampled every second frame, must show exactly four distinct
                // sprites; they are told apart by name, since the blank sprites a scene list
                // creates carry nothing else.
                for (int i = 0; i < 30; i++) { run.Do("frames 2"); shown.Add(sprite.sprite.name); }
                Assert.Equal(4, shown.Count);
            }
        }
    }

    [Fact]
    public void TheTitleSpinsTheCameraZoomsInOnItAndThePictureTurnsHappy()
    {
        using (var run = new Run("intro"))
        {
            var cam = run.Get<Camera>("main_camera_game_intro");
            run.Do("frames 2");
            Assert.Equal(330f, run.Get<Transform>("title").eulerAngles.z, 2);
            run.Do("seconds 2");
            Assert.InRange(cam.orthographicSize, 3.9f, 4.1f);
            run.Do("seconds 2.2");
            Assert.InRange(cam.orthographicSize, 2.95f, 3f);
        }
        using (var run = new Run("the_end"))
        {
            var anim = run.Get<Animator>("lucas_w_nuns");
            run.Do("seconds 3.9");
            Assert.False(anim.GetBool("happy"));
            run.Do("seconds 0.2");
            // The happy flag must switch between 3.9 and 4.1 seconds into the scene.
            Assert.True(anim.GetBool("happy"));
        }
    }

    [Fact]
    public void RealmOneAndTheOpeningCutsceneFadeInFromBlack()
    {
        // Each row names a scene, the path of its black cover under the camera, and how long its
        // fade takes after the first frame.
        foreach (var (scene, cover, seconds) in new[] { ("Level-1_Red-Brick-Rd", "MainCamera/black_foreground", "1.1"),
            ("opening-cutscene", "main_camera_opening_cutscene/black_foreground_optimized", "0.9") })
            using (var run = new Run(scene, "string active slot=a"))
            {
                var texture = run.Get<GUITexture>(cover);
                run.Do("frames 1");
                Assert.True(texture.enabled && texture.color.a > 0.9f);
                run.Do("seconds " + seconds);
                Assert.True(texture.color.a <= 0);
            }
    }

    [Fact]
    public void TheSlotResetToolResetsTheTickedSlot()
    {
        using (var run = new Run("slot_reset", "string active slot=a", "string a - current realm=map", "int a - current score=875",
            "int a - current lives=1", "int a-intro-to-realm-1=1", "int b - current score=300"))
        {
            string prefs = run.Do("frames 1", "prefs");
            // Slot a returns to its defaults, including an intro flag that was never saved, while
            // slot b keeps its score. Carriage returns are stripped and each line must end in a
            // newline, so that for example score=0 is not matched inside score=00.
            foreach (string line in new[] { "string active slot=temp", "string a - current realm=hospital", "int a - current score=0",
                "int a - current lives=3", "int a-intro-to-realm-1=0", "int a-intro-to-realm-28=0", "int b - current score=300" })
                Assert.Contains(line + "\n", prefs.Replace("\r", ""));
        }
    }
}
