/*
 * Each case opens its own run with RealmAt, so hero and camera start on the hazard's x with
 * control already given; the test then holds or releases keys, runs the clock, and checks the
 * death by the hero's health or by the death flag on _GM, plus which effect objects are active and
 * which sounds play. The fall case also checks the lives left, both in GameSetup and in the prefs
 * the run prints.
 */
using System;
using UnityEngine;
using Xunit;

// The hazards of the realm realm_hazards, one every 30 units: each kills the hero (health 30)
// through ApplyDamage or the level manager's death flag, with its effects shown; the fall trigger
// under the realm takes a life.
public class HazardTests
{
    // The realm once the hero has control, with him and the camera moved to x.
    static Run RealmAt(float x)
    {
        // Slot temp starts with 3 lives, so the fall case's expected 2 is 3 less the one life it
        // takes.
        var run = new Run("realm_hazards", "string active slot=temp", "int temp - current score=0", "int temp - current lives=3");
        run.Do("seconds 1.5");
        var hero = run.Get<Transform>("hero_lucas");
        // Only x is chosen; y is set to the ground height the hero stands at and z stays as the
        // scene had it.
        hero.position = new Vector3(x, 0.75f, hero.position.z);
        var cam = run.Get<Transform>("MainCamera");
        // The camera follows on x only, keeping its own height and depth, so the hazard is in view
        // when the test starts.
        cam.position = new Vector3(x, cam.position.y, cam.position.z);
        return run;
    }

    static int Health(Run run) { return run.Get<hero_lucas_scr>("hero_lucas").health; }
    static bool Shown(Run run, string path) { return run.Get<Transform>(path).gameObject.activeSelf; }

    [Fact]
    public void SpikesKillTheHeroAndBloodHim()
    {
        using (var run = RealmAt(18))
        {
            run.Do("hold RightArrow", "seconds 1");
            // Health 0 from a start of 30 means one touch took all of it.
            Assert.Equal(0, Health(run));
            Assert.True(Shown(run, "spike/blood_drop"));
        }
        // The little and hell spikes rise under him; he walks into the static ones.
        foreach (var (x, walk) in new[] { (50f, "release RightArrow"), (78f, "hold RightArrow"), (110f, "release RightArrow") })
            using (var run = RealmAt(x))
            {
                run.Do(walk, "seconds 2.5");
                Assert.Equal(0, Health(run));
                // The x in the message tells which of the three spike cases failed.
                Assert.True(Shown(run, "hero_lucas/hero_blood_splatter"), "blood at " + x);
            }
    }

    [Fact]
    public void LavaItsFlameAndWaterKillTheHeroWithTheirSplashes()
    {
        using (var run = RealmAt(133))
        {
            run.Do("hold RightArrow", "seconds 1.2");
            // Lava and water are checked by the level manager's death flag rather than by health.
            Assert.True(run.Get<GameSetup>("_GM").GM_HeroDied);
            Assert.True(Shown(run, "lava/lava_splash"));
            Assert.True(run.Get<AudioSource>("lava_splash_sound").isPlaying);
        }
        using (var run = RealmAt(170))
        {
            // No key is held, so the hero stands while the flame reaches him: the loop steps one
            // frame at a time, at most 120, and stops as soon as health leaves 30. If it never
            // does, the next assert fails.
            for (int i = 0; i < 120 && Health(run) == 30; i++) run.Do("frames 1");
            Assert.Equal(0, Health(run));
            Assert.True(Shown(run, "flame_sparks"));
        }
        using (var run = RealmAt(193))
        {
            run.Do("hold RightArrow", "seconds 1");
            Assert.True(run.Get<GameSetup>("_GM").GM_HeroDied);
            Assert.True(Shown(run, "water/water_splash"));
            Assert.True(run.Get<AudioSource>("water_splash_sound").isPlaying);
        }
    }

    [Fact]
    public void ZapAndBonfireBurnTheHeroAndHisDamageFlashShows()
    {
        using (var run = RealmAt(227))
        {
            // Half a second of walking right from 227 reaches the zap.
            run.Do("hold RightArrow", "seconds 0.5");
            Assert.Equal(0, Health(run));
            Assert.True(run.Get<AudioSource>("electricity_zap").isPlaying);
            Assert.True(Shown(run, "hero_damage/damage_texture"));
        }
        using (var run = RealmAt(257))
        {
            run.Do("hold RightArrow", "seconds 0.5");
            Assert.Equal(0, Health(run));
            Assert.True(Shown(run, "bonfire/bonfire_smoke"));
            Assert.True(run.Get<AudioSource>("fire_sizzle").isPlaying);
        }
    }

    [Fact]
    public void FallingIntoTheDestroyTriggerCostsALifeAndTakesKeysNotEnemies()
    {
        using (var run = RealmAt(283))
        {
            run.Do("hold RightArrow", "seconds 1.5");
            // After the fall the key object is inactive while the ant is still active, and the
            // hero object is no longer found in the scene.
            Assert.False(Shown(run, "key"));
            Assert.True(Shown(run, "ant"));
            Assert.Null(Engine.FindAny("hero_lucas"));
            Assert.True(run.Get<AudioSource>("hero_fall").isPlaying);
            // Lives go from 3 to 2 in the static and also in the saved slot, which the prefs
            // command prints.
            Assert.Equal(2, GameSetup.livesLeft);
            Assert.Contains("int temp - current lives=2", run.Do("prefs"));
        }
    }
}
