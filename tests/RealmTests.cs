/*
 * Plays Level-1_Red-Brick-Rd from slot a and checks movement, the clock, score and lives, items,
 * damage and each way the scene ends. Results come from PlayerPrefs, through the prefs command and
 * the 'loaded scene' lines that Run.Do returns. Start writes slot a's prefs and also sets
 * GameSetup's static totals, because several tests read those statics directly. The hero gains
 * control between 1.0 and 1.5 s, so tests wait 1.2 s before their first key. Routes are written as
 * hold times from the start, not as positions.
 */
using UnityEngine;
using Xunit;

// Playing realm 1: the hero, the level manager, the items, damage and the exit.
public class RealmTests
{
    const string Realm = "Level-1_Red-Brick-Rd";

    // A saved game in slot a, as the map hands it to a realm.
    static Run Start(params string[] more)
    {
        // These statics are set before the scene starts, so each test begins from 0 score, 3 lives
        // and 0 coins, whatever an earlier test left in them.
        GameSetup.GM_HeroScore = 0;
        GameSetup.livesLeft = 3;
        GameSetup.starCoinCount = 0;
        var prefs = new System.Collections.Generic.List<string> { "string active slot=a", "int a - current score=0", "int a - current lives=3" };
        prefs.AddRange(more);
        return new Run(Realm, prefs.ToArray());
    }

    [Fact]
    public void TheLevelHandsControlToTheHeroAfterItsTitleAndTheClockCostsALifeAtZero()
    {
        using (var run = Start())
        {
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            // At 1 s the title is still up: controls are off and the clock reads 120. By 1.5 s
            // control is on, and 10.4 s later the clock shows 109, so it counts down about one a
            // second.
            run.Do("seconds 1");
            Assert.False(hero.controlsEnabled);
            Assert.Contains("text=\"120\"", run.Do("show _GM/hud-time-clock"));
            run.Do("seconds 0.5");
            Assert.True(hero.controlsEnabled);
            Assert.Contains("text=\"109\"", run.Do("seconds 10.4", "show _GM/hud-time-clock"));
            // Another 110 s runs the clock out. Health drops to 0 and livesLeft goes from 3 to 2,
            // and the map loads within the next 9 s.
            run.Do("seconds 110");
            Assert.Equal(0, hero.health);
            Assert.Equal(2, GameSetup.livesLeft);
            Assert.Contains("loaded scene map", run.Do("seconds 9"));
        }
    }

    [Fact]
    public void TheHeroWalksRunsJumpsOntoTheLedgeCrouchesAndFires()
    {
        using (var run = Start())
        {
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            Transform t = hero.transform;
            // walked is taken as x + 6, with the hero starting at -6. Half a second of walking
            // covers 2 to 3.5 units, while half a second with LeftShift adds more than 3.3.
            run.Do("seconds 1.2", "hold RightArrow", "seconds 0.5");
            float walked = t.position.x + 6f;
            Assert.InRange(walked, 2f, 3.5f);
            run.Do("hold LeftShift", "seconds 0.5", "release LeftShift");
            Assert.True(t.position.x + 6f - walked > 3.3f);
            run.Do("seconds 1");
            // Right is still held, yet x stays at 2.6, so the hero is held at the ledge's foot.
            // The short jump then puts him on top at -1.25, past x 3.
            Assert.Equal(2.6f, t.position.x, 1);
            run.Do("hold Space", "seconds 0.1", "release Space", "seconds 0.3", "release RightArrow", "seconds 1");
            Assert.Equal(-1.25f, t.position.y, 1);
            Assert.True(t.position.x > 3f && hero.grounded);
            // DownArrow toggles crouching. The first tap crouches him facing right and swaps coll
            // for crouchColl, and the second tap stands him up.
            run.Do("hold DownArrow", "frames 2", "release DownArrow", "seconds 0.2");
            Assert.True(hero.isCrouchingRight && hero.crouchColl.enabled && !hero.coll.enabled);
            run.Do("hold DownArrow", "frames 2", "release DownArrow", "seconds 0.2");
            Assert.False(hero.isCrouching);
            // Holding F for 0.7 s sends a sphere out of the pool. Ten frames later it has moved
            // more than 1 unit right.
            run.Do("hold F", "seconds 0.7", "release F");
            Transform sphere = run.Get<Transform>("danger_sphere_projectile_pool/danger_sphere_projectile(Clone)");
            Assert.True(sphere.gameObject.activeSelf);
            float x = sphere.position.x;
            run.Do("frames 10");
            Assert.True(sphere.position.x > x + 1f);
        }
    }

    [Fact]
    public void StarCoinsScoreAndGiveALifeAtAHundredCablePowerUpAndHoneyCatDoTheirParts()
    {
        using (var run = Start("int a-hc1-available=1"))
        {
            // This is set after the scene starts, so the realm counts from 98. The coins on the
            // first 2.5 s of road give 150 points and pass a hundred, so lives go from 3 to 4.
            GameSetup.starCoinCount = 98;
            run.Do("seconds 1.2", "hold RightArrow", "seconds 2.5");
            Assert.Contains("text=\"000150\"", run.Do("show _GM/hud-score"));
            Assert.Equal(4, GameSetup.livesLeft);
            run.Do("hold Space", "seconds 0.1", "release Space", "seconds 0.3", "release RightArrow", "seconds 0.5");
            run.Do("hold RightArrow", "seconds 0.6", "release RightArrow", "seconds 0.5");
            Assert.False(run.Get<Transform>("power_up_group/power_up").gameObject.activeSelf);
            // power_up is off after the jumps. L, U and C held together for two frames turn it on
            // again.
            run.Do("hold L", "hold U", "hold C", "frames 2", "release L", "release U", "release C", "frames 2");
            Assert.True(run.Get<Transform>("power_up_group/power_up").gameObject.activeSelf);
            run.Do("hold RightArrow", "seconds 2", "release RightArrow", "seconds 1");
            // The score is 150 from the coins plus 100, 250 and 375 from the walk that follows,
            // and lives rise by 9. A timeScale of 0 with the check indicator shown holds the game
            // until Return.
            Assert.Equal(150 + 100 + 250 + 375, GameSetup.GM_HeroScore);
            Assert.Equal(4 + 9, GameSetup.livesLeft);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(run.Get<GUITexture>("_GM/check-indicator").enabled);
            run.Do("hold Return", "seconds 0.5", "release Return");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(run.Get<Transform>("cable").gameObject.activeSelf);
            // a-hc1-available starts at 1 and is written back as 0 once honey cat has done its
            // part.
            Assert.Contains("int a-hc1-available=0", run.Do("prefs"));
        }
    }

    [Fact]
    public void DamageLowersHealthAndDeathTakesALifeSavesItAndLoadsTheMap()
    {
        using (var run = Start())
        {
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            run.Do("seconds 1.2");
            // 20 damage leaves health at 10, so the hero starts with 30. That is why 30 damage
            // kills him in later tests.
            hero.gameObject.SendMessage("ApplyDamage", 20);
            run.Do("seconds 0.5");
            Assert.Equal(10, hero.health);
            Assert.True(run.Get<GUITexture>("_GM/hud-lives-left-mad-little-lucas").enabled);
            // Firing point-blank into the left wall backfires on the hero.
            run.Do("hold LeftArrow", "seconds 1", "release LeftArrow", "hold F", "seconds 0.7", "release F", "seconds 0.1");
            // Death writes lives 2 into slot a at once, and the map loads within 9 s.
            Assert.Equal(0, hero.health);
            Assert.Contains("int a - current lives=2", run.Do("prefs"));
            Assert.Contains("loaded scene map", run.Do("seconds 9"));
        }
    }

    [Fact]
    public void TheLastLifeEndsInGameOverWhoseMenuPlaysAgainOrQuits()
    {
        // Each tuple gives a game-over button, its highlighted texture and the scene its click
        // loads. Each tuple also gets a fresh scene with one life left.
        foreach (var (button, highlighted, scene) in new[] { ("play_again_button", "play_again_highlighted_btn", "map"), ("quit_default_btn", "quit_highlighted_btn", "scene_game_outro") })
            using (var run = Start("int a - current lives=1", "int a-realm-1-unlocked=1"))
            {
                var hero = run.Get<hero_lucas_scr>("hero_lucas");
                run.Do("seconds 1.2");
                hero.gameObject.SendMessage("ApplyDamage", 30);
                run.Do("seconds 6");
                // Losing the last life also writes realm 1 back to locked.
                Assert.Contains("int a-realm-1-unlocked=0", run.Do("prefs"));
                Assert.True(run.Get<GUITexture>("_GM/play_again_button").enabled);
                // The pointer first rests on the normal button for a frame and then moves to the
                // highlighted one, which takes the click.
                string printed = run.Do("point _GM/" + button, "frames 1", "point _GM/" + highlighted, "click", "seconds 1.5");
                Assert.Contains("loaded scene " + scene, printed);
            }
    }

    [Fact]
    public void ALifeWonWithCoinsOnTheLastStoredLifeIsSpentBeforeGameOver()
    {
        using (var run = Start("int a - current lives=1"))
        {
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            // 99 coins and the same 2.5 s walk pass a hundred, so lives go from 1 to 2. The fatal
            // hit spends that life, so there is no game over, the prefs hold 1 life and the map
            // loads.
            GameSetup.starCoinCount = 99;
            run.Do("seconds 1.2", "hold RightArrow", "seconds 2.5", "release RightArrow", "seconds 0.5");
            Assert.Equal(2, GameSetup.livesLeft);
            hero.gameObject.SendMessage("ApplyDamage", 30);
            run.Do("seconds 0.5");
            Assert.False(run.Get<GameSetup>("_GM").gameOver);
            Assert.Contains("int a - current lives=1", run.Do("prefs"));
            Assert.Contains("loaded scene map", run.Do("seconds 9"));
        }
    }

    [Fact]
    public void WithEveryPooledSphereInFlightTheNextShotGetsANewOne()
    {
        using (var run = Start())
        {
            // One frame lets the pool set up. Four shots are then drawn without any coming back,
            // and four distinct objects show that the pool adds a clone when all are out.
            run.Do("frames 1");
            var pool = run.Get<danger_sphere_pooling_controls>("danger_sphere_projectile_pool");
            var shots = new[] { pool.GetNextClone(), pool.GetNextClone(), pool.GetNextClone(), pool.GetNextClone() };
            Assert.Equal(4, new System.Collections.Generic.HashSet<GameObject>(shots).Count);
        }
    }

    [Fact]
    public void TheCameraFollowsTheHeroAtItsRestingHeight()
    {
        using (var run = Start())
        {
            Transform cam = run.Get<Transform>("MainCamera");
            // The camera is put at y 2 first. After 2 s of walking it is past x 1 but still at y
            // 2.
            cam.position = new Vector3(cam.position.x, 2f, cam.position.z);
            run.Do("seconds 1.2", "hold RightArrow", "seconds 2");
            Assert.True(cam.position.x > 1f);
            Assert.Equal(2f, cam.position.y, 1);
        }
    }

    [Fact]
    public void TheKeyCarriedToTheLockedDoorFinishesTheRealm()
    {
        using (var run = Start())
        {
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            // The realm's cable comes first: without it the door stays shut.
            run.Do("seconds 1.2", "hold RightArrow", "seconds 2.5", "hold Space", "seconds 0.1", "release Space", "seconds 3.8", "release RightArrow", "seconds 0.5");
            // Return ends the cable's pause. E then picks up the key, and UpArrow at the locked
            // door finishes the realm, deactivating the hero.
            run.Do("hold Return", "seconds 0.5", "release Return", "hold RightArrow", "seconds 1", "release RightArrow", "seconds 0.5");
            run.Do("hold E", "frames 3", "release E");
            Assert.True(hero.carryingKey);
            run.Do("hold RightArrow", "seconds 1.3", "release RightArrow", "seconds 0.5", "hold UpArrow", "frames 3", "release UpArrow");
            Assert.False(hero.gameObject.activeSelf);
            // After 4 s the map is loaded. Slot a holds realm 1 unlocked, the score from
            // GM_HeroScore and 3 lives, none spent.
            string printed = run.Do("seconds 4", "prefs");
            Assert.Contains("loaded scene map", printed);
            Assert.Contains("int a-realm-1-unlocked=1", printed);
            Assert.Contains("int a - current score=" + GameSetup.GM_HeroScore, printed);
            Assert.Contains("int a - current lives=3", printed);
        }
    }
}
