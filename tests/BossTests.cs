/*
 * Each test opens a boss realm through Start, plays it with held keys, waits and danger spheres,
 * and checks fields of the boss and the hero, the static score on GameSetup, and the scene the run
 * reports loading next. Start zeroes the static score and lives before building the run, so each
 * asserted score is the boss's value alone or a difference from a reading taken after setup. Until
 * polls one frame at a time and gives up silently, leaving the following assertion to fail, and
 * Fire spends one second per shot.
 */
using System;
using UnityEngine;
using Xunit;

// The bosses, each in its realm: how it moves and hurts the hero, how the hero's danger spheres
// defeat it for its value, and how a defeated boss ends its realm.
public class BossTests
{
    // A saved game in slot a, as the map hands it to a realm.
    static Run Start(string scene)
    {
        // GameSetup's static fields keep their values from one run to the next in the same
        // process, so without this reset an earlier test's points would add to the scores checked
        // here.
        GameSetup.GM_HeroScore = 0;
        GameSetup.livesLeft = 3;
        return new Run(scene, "string active slot=a", "int a - current score=0", "int a - current lives=3");
    }

    // Runs frame by frame until the condition holds, for at most the given seconds.
    static void Until(Run run, Func<bool> done, float seconds)
    {
        // Counts 60 frames a second and checks the condition before each frame: a limit of 5
        // allows up to 300 frames, and a condition already true runs none.
        for (int i = 0; i < seconds * 60 && !done(); i++) run.Do("frames 1");
    }

    // One danger sphere: the fire key held until the hero throws it.
    static void Fire(Run run) { run.Do("hold F", "seconds 0.7", "release F", "seconds 0.3"); }

    [Fact]
    public void GothGargoyleSlidesItsSuitcaseBetweenTheWallsAndItsContactHurtsTheHero()
    {
        using (var run = Start("realm_boss_goth_gargoyle"))
        {
            var gg = run.Get<goth_gargoyle_controls>("goth_gargoyle");
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            run.Do("seconds 2");
            Assert.True(gg.isRattling);
            // The start values lie outside any position the boss takes, so the first sample sets
            // both extremes.
            float min = 99f, max = -99f;
            for (int i = 0; i < 60; i++)
            {
                run.Do("seconds 0.1");
                min = Math.Min(min, gg.transform.position.x);
                max = Math.Max(max, gg.transform.position.x);
            }
            // The suitcase must reach both sides, left of x 1 and right of x 5; the message prints
            // both extremes on failure.
            Assert.True(min < 1f && max > 5f, min + " " + max);
            // The hero steps off its ledge into the suitcase's path.
            run.Do("hold RightArrow", "seconds 2", "release RightArrow");
            Assert.Equal(0, hero.health);
        }
    }

    [Fact]
    public void GothGargoyleIsHurtOnlyWhileOpenAndItsEmptySuitcaseCarriesTheHeroOut()
    {
        using (var run = Start("realm_boss_goth_gargoyle"))
        {
            var gg = run.Get<goth_gargoyle_controls>("goth_gargoyle");
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            run.Do("seconds 1.2");
            Fire(run);
            // A single shot thrown soon after the start must already bring its health to 40.
            Assert.Equal(40, gg.health);
            // Each round waits up to 30 seconds for the boss to pop open and then throws one
            // sphere; the loop stops early once the boss dies, and six rounds bound the test.
            for (int i = 0; i < 6 && !gg.enemyDied; i++)
            {
                Until(run, () => gg.isPoppedOpen, 30);
                Fire(run);
            }
            Assert.True(gg.enemyDied);
            run.Do("frames 2");
            // Two frames let the defeat reach the score, and 850 is the gargoyle's value counted
            // from zero.
            Assert.Equal(850, GameSetup.GM_HeroScore);
            Until(run, () => gg.suitcaseEmpty, 5);
            Assert.True(gg.portalTrigger.enabled);
            run.Do("hold RightArrow");
            // Holding right walks the hero into the empty suitcase; freezeMovement turning true
            // marks the hero as carried, and only then is the key released.
            Until(run, () => hero.freezeMovement, 5);
            run.Do("release RightArrow", "seconds 5.2");
            Assert.False(run.Get<Transform>("right_wall").gameObject.activeSelf);
            Assert.True(run.Get<GameSetup>("_GM").heroCompletedLevel);
            // Do returns the run's report, which must name the map within five more seconds.
            Assert.Contains("loaded scene map", run.Do("seconds 5"));
        }
    }

    // The pope's realm: the cable lies left of the hero, the activation trigger to its right.
    static void TakeTheCable(Run run) { run.Do("seconds 1.5", "hold LeftArrow", "seconds 1", "release LeftArrow", "seconds 0.5", "hold Return", "seconds 0.5", "release Return", "seconds 0.5"); }

    [Fact]
    public void PopeWithoutTheRealmsCableFadesOutInsteadOfWaking()
    {
        using (var run = Start("realm_boss_pope"))
        {
            var pope = run.Get<pope_boss_controls>("pope_boss");
            // The hero walks right without taking the cable; the activation trigger is used up,
            // yet the pope stays asleep, fully transparent and at x 6.
            run.Do("seconds 1.5", "hold RightArrow", "seconds 0.5", "release RightArrow", "seconds 2");
            Assert.False(run.Get<Transform>("boss_activation").gameObject.activeSelf);
            Assert.False(pope.activated);
            Assert.Equal(0f, pope.spriteRenderer.color.a);
            Assert.Equal(6f, pope.transform.position.x, 2);
        }
    }

    [Fact]
    public void PopeWokenWithTheCableDrivesAndItsCarHurtsTheHero()
    {
        using (var run = Start("realm_boss_pope"))
        {
            var pope = run.Get<pope_boss_controls>("pope_boss");
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            TakeTheCable(run);
            run.Do("hold RightArrow", "seconds 0.7", "release RightArrow", "seconds 1");
            Assert.True(pope.activated);
            // The comparison is at one decimal: the pope must have left x 6 far enough that its
            // position rounds to something else, so 5.96, which rounds to 6.0, would fail.
            Assert.NotEqual(6f, pope.transform.position.x, 1);
            // The hero drops off its ledge in front of the car.
            run.Do("hold RightArrow", "seconds 1.5", "release RightArrow");
            Until(run, () => hero.health == 0, 10);
            Assert.Equal(0, hero.health);
            // Any one of the three shows that the car dealt the blow: either bumper marked its
            // damage, or x3 equals 1.
            Assert.True(pope.frontBumperControls.damageApplied || pope.backBumperControls.damageApplied || pope.x3 == 1);
        }
    }

    [Fact]
    public void PopeBlownUpScoresItsValueAndEndsTheRealmForTheCongratulationsScene()
    {
        using (var run = Start("realm_boss_pope"))
        {
            var pope = run.Get<pope_boss_controls>("pope_boss");
            TakeTheCable(run);
            // The score is read after taking the cable, so the check below isolates the 1700 the
            // pope adds from anything scored on the way.
            int score = GameSetup.GM_HeroScore;
            run.Do("hold RightArrow", "seconds 0.7", "release RightArrow");
            for (int i = 0; i < 20 && !pope.enemyDied; i++) Fire(run);
            Assert.True(pope.enemyDied);
            run.Do("frames 2");
            Assert.Equal(score + 1700, GameSetup.GM_HeroScore);
            run.Do("seconds 5");
            Assert.True(run.Get<GameSetup>("_GM").heroCompletedLevel);
            Assert.Contains("loaded scene realm_boss_pope_congrats", run.Do("seconds 5"));
        }
    }

    [Fact]
    public void CongratulationsPopeDrivesOnceSeenAndBlowingItUpShowsTheTitleAndEndsTheScene()
    {
        using (var run = Start("realm_boss_pope_congrats"))
        {
            var pope = run.Get<pope_boss_congrats_scene>("pope_boss");
            run.Do("seconds 1.2");
            Assert.True(pope.activated);
            Assert.True(pope.transform.position.x < 7.5f);
            for (int i = 0; i < 5 && !pope.enemyDied; i++) Fire(run);
            Assert.True(pope.enemyDied);
            run.Do("frames 2");
            // The 1500 counted from the zeroed score is this scene's pope value alone.
            Assert.Equal(1500, GameSetup.GM_HeroScore);
            run.Do("seconds 5");
            Assert.True(run.Get<Transform>("pope_smacked_title").gameObject.activeSelf);
            Assert.True(run.Get<GameSetup>("_GM").heroCompletedLevel);
            Assert.Contains("loaded scene map", run.Do("seconds 5"));
        }
    }

    [Fact]
    public void SkullLordWakesFromItsVortexFiresAVolleyAndItsContactKillsTheHero()
    {
        using (var run = Start("realm_boss_skull"))
        {
            var skull = run.Get<skull_boss_controls>("skull_boss_default");
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            run.Do("seconds 2.4");
            // The skull lord is still idle at 2.4 seconds, and two seconds later it is awake,
            // moving and rid of its vortex.
            Assert.True(skull.idle);
            run.Do("seconds 2");
            Assert.False(skull.idle);
            Assert.True(skull.movementEnabled);
            Assert.False(run.Get<Transform>("sb_vortex").gameObject.activeSelf);
            Until(run, () => skull.projectileStatus == 3, 3);
            // Once projectileStatus reaches 3, the pool must hold three projectiles, one volley.
            Assert.Equal(3, run.Get<Transform>("sb_projectile_pool").GetComponentsInChildren<sb_projectile_controls>().Length);
            Until(run, () => hero.health == 0, 15);
            Assert.Equal(0, hero.health);
            Assert.False(skull.enemyDied);
        }
    }

    [Fact]
    public void SkullLordSmokedScoresItsValueAndThePrismPortalTakesTheHeroOn()
    {
        using (var run = Start("realm_boss_skull"))
        {
            var skull = run.Get<skull_boss_controls>("skull_boss_default");
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            run.Do("seconds 3.2");
            for (int i = 0; i < 8 && !skull.enemyDied; i++) Fire(run);
            Assert.True(skull.enemyDied);
            run.Do("frames 2");
            Assert.Equal(850, GameSetup.GM_HeroScore);
            Until(run, () => hero.prismPortal.activeSelf, 5);
            var portal = run.Get<prism_portal_controls>("prism_portal");
            run.Do("hold RightArrow");
            Until(run, () => portal.heroReadyToEnter, 5);
            // Holding right brings the hero to the portal; once heroReadyToEnter is set, three
            // frames of the up arrow take it in and deactivate the hero object.
            run.Do("release RightArrow", "seconds 0.5", "hold UpArrow", "frames 3", "release UpArrow");
            Assert.False(hero.gameObject.activeSelf);
            Assert.True(run.Get<GameSetup>("_GM").heroCompletedLevel);
            Assert.Contains("loaded scene map", run.Do("seconds 5"));
        }
    }

    [Fact]
    public void BoomBettyComesAtTheHeroAndHerContactHurtsIt()
    {
        using (var run = Start("realm_boss_boom_betty"))
        {
            var betty = run.Get<boom_betty_controls>("boom_betty");
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            run.Do("seconds 3.5");
            Assert.True(betty.activated);
            Assert.True(betty.transform.position.x < 0f);
            // The hero steps off its ledge onto her.
            run.Do("hold RightArrow", "seconds 1", "release RightArrow");
            Assert.Equal(0, hero.health);
        }
    }

    [Fact]
    public void BoomBettysEvilProjectileFliesAcrossTheFloorAndTakesTheHerosHealth()
    {
        using (var run = Start("realm_boss_boom_betty"))
        {
            var betty = run.Get<boom_betty_controls>("boom_betty");
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            // Hurt, she stands and summons evil; the hero jumps over her to the far floor.
            run.Do("seconds 1.2");
            Fire(run);
            Until(run, () => betty.summonEvil, 5);
            // Jump is held for 0.6 seconds while the hero runs right for 1.5 seconds, which
            // carries it over her; it must land more than six units to her right.
            run.Do("hold RightArrow", "hold Space", "seconds 0.6", "release Space", "seconds 0.9", "release RightArrow");
            Assert.True(hero.transform.position.x - betty.transform.position.x > 6f);
            Until(run, () => hero.health == 0, 2);
            Assert.True(betty.evilImpactedHero);
            Assert.Equal(0, hero.health);
        }
    }

    [Fact]
    public void BoomBettyDestroyedScoresHerValueAndHerBlackHolePullsTheHeroOut()
    {
        using (var run = Start("realm_boss_boom_betty"))
        {
            var betty = run.Get<boom_betty_controls>("boom_betty");
            run.Do("seconds 1.2");
            for (int i = 0; i < 20 && !betty.enemyDied; i++) Fire(run);
            Assert.True(betty.enemyDied);
            run.Do("frames 2");
            Assert.Equal(850, GameSetup.GM_HeroScore);
            // Waits up to 8 seconds for the black hole to open, then up to 30 for the level to be
            // completed.
            Until(run, () => betty.blackHoleOpened, 8);
            Assert.True(run.Get<Transform>("black-hole").gameObject.activeSelf);
            var gm = run.Get<GameSetup>("_GM");
            Until(run, () => gm.heroCompletedLevel, 30);
            Assert.True(gm.heroCompletedLevel);
            Assert.Contains("loaded scene map", run.Do("seconds 5"));
        }
    }

    [Fact]
    public void WalkingTimeBombWakesNearTheHeroWalksAtItAndItsBlastHurtsIt()
    {
        using (var run = Start("realm_boss_wtb"))
        {
            var wtb = run.Get<wtb_controls>("wtb");
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            run.Do("seconds 3");
            Assert.True(wtb.idle);
            // Walking right for 0.6 seconds brings the hero near, and two seconds later the bomb
            // must be walking.
            run.Do("hold RightArrow", "seconds 0.6", "release RightArrow", "seconds 2");
            Assert.True(wtb.movementEnabled);
            Until(run, () => !wtb.gameObject.activeSelf, 8);
            Assert.True(wtb.explode);
            // The bomb object goes inactive once it has blown up; the blast lies left of x 5,
            // takes all the hero's health and earns the hero no points.
            Assert.True(wtb.positionOfExplo.x < 5f);
            Assert.Equal(0, hero.health);
            Assert.Equal(0, GameSetup.GM_HeroScore);
        }
    }

    [Fact]
    public void WalkingTimeBombShotWhileAwakeBlowsUpForItsValueButAsleepShrugsItOff()
    {
        using (var run = Start("realm_boss_wtb"))
        {
            var wtb = run.Get<wtb_controls>("wtb");
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            run.Do("seconds 1.2");
            Fire(run);
            run.Do("seconds 1");
            // A shot while the bomb sleeps leaves destroyedByHero false.
            Assert.False(wtb.destroyedByHero);
            run.Do("hold RightArrow", "seconds 0.6", "release RightArrow");
            Until(run, () => wtb.movementEnabled, 3);
            Fire(run);
            Assert.True(wtb.explode && wtb.destroyedByHero);
            // Shot while awake, the bomb is worth 90, and two seconds later the hero's health is
            // still 30, so this blast does not hurt it.
            Assert.Equal(90, GameSetup.GM_HeroScore);
            run.Do("seconds 2");
            Assert.Equal(30, hero.health);
        }
    }

    [Fact]
    public void KillerKardinalWalksAtTheHeroAndItsContactHurtsIt()
    {
        using (var run = Start("realm_boss_killer_kardinal"))
        {
            var kk = run.Get<killer_kardinal_scr>("killer_kardinal");
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            run.Do("seconds 3");
            Assert.True(kk.transform.position.x < 5f);
            Until(run, () => hero.health == 0, 5);
            Assert.Equal(0, hero.health);
        }
    }

    [Fact]
    public void KillerKardinalShotDownScoresItsValue()
    {
        using (var run = Start("realm_boss_killer_kardinal"))
        {
            var kk = run.Get<killer_kardinal_scr>("killer_kardinal");
            run.Do("seconds 1.2");
            for (int i = 0; i < 4 && !kk.enemyDied; i++) Fire(run);
            Assert.True(kk.enemyDied);
            run.Do("frames 2");
            // At most four shots bring it down for 195 points, while the hero's health stays 30.
            Assert.Equal(195, GameSetup.GM_HeroScore);
            Assert.Equal(30, run.Get<hero_lucas_scr>("hero_lucas").health);
        }
    }
}
