using System;
using UnityEngine;
using Xunit;

// The enemies of the realm realm_enemies_a, one station of them every 60 units: each moves or
// attacks as its script says, hurts the hero through ApplyDamage, and falls to the hero's danger
// sphere (or the thrown key), adding its value to the score.
public class EnemyTestsA
{
    // The realm after its title, with the hero moved to x (and up to y, onto a ledge) and the camera
    // to cameraX (on him unless given).
    static Run RealmAt(float x, float cameraX = float.NaN, float y = 0.75f)
    {
        GameSetup.GM_HeroScore = 0;
        var run = new Run("realm_enemies_a", "string active slot=temp", "int temp - current score=0", "int temp - current lives=3");
        run.Do("seconds 4");
        var hero = run.Get<Transform>("hero_lucas");
        hero.position = new Vector3(x, y, hero.position.z);
        var cam = run.Get<Transform>("MainCamera");
        cam.position = new Vector3(float.IsNaN(cameraX) ? x : cameraX, cam.position.y, cam.position.z);
        return run;
    }

    static int Health(Run run) { return run.Get<hero_lucas_scr>("hero_lucas").health; }
    static float X(Run run, string path) { return run.Get<Transform>(path).position.x; }

    // One shot of the danger sphere: the fire key pressed, and the shot's time to load and fly.
    static void Fire(Run run, int shots)
    {
        for (int i = 0; i < shots; i++) run.Do("hold F", "frames 2", "release F", "seconds 1.25");
    }

    [Fact]
    public void AntsWalkIntoTheHeroAndFallToHisSpheres()
    {
        foreach (var (ant, x) in new[] { ("ant", 60f), ("fireant", 120f) })
        {
            using (var run = RealmAt(x - 9))
            {
                run.Do("seconds 1");
                Assert.True(X(run, ant) < x - 2);
                run.Do("seconds 2");
                Assert.Equal(0, Health(run));
            }
            using (var run = RealmAt(x - 14, x - 6))
            {
                Fire(run, 3);
                Assert.Equal(160, GameSetup.GM_HeroScore);
                Assert.Equal(30, Health(run));
            }
        }
        // Out of the camera's sight an ant sleeps, and the spheres that reach it do it no harm.
        using (var run = RealmAt(46))
        {
            Fire(run, 3);
            Assert.Equal(40, run.Get<ant_controls>("ant").health);
            Assert.Equal(0, GameSetup.GM_HeroScore);
        }
    }

    [Fact]
    public void GumbaWalksFiresItsBulletsAtTheHeroAndFallsToHisSpheres()
    {
        using (var run = RealmAt(166, 174))
        {
            run.Do("seconds 2");
            Assert.True(X(run, "gumba") < 179);
            Assert.Equal(15, Health(run));
        }
        using (var run = RealmAt(166, 174))
        {
            Fire(run, 3);
            Assert.Equal(140, GameSetup.GM_HeroScore);
        }
    }

    [Fact]
    public void InmateWalksUpAndStabsTheHeroAndFallsToHisSpheres()
    {
        using (var run = RealmAt(232))
        {
            run.Do("seconds 3.5");
            Assert.True(run.Get<inmate_controls>("inmate").shankingHero);
            Assert.Equal(0, Health(run));
        }
        using (var run = RealmAt(230, 236))
        {
            Fire(run, 2);
            Assert.Equal(175, GameSetup.GM_HeroScore);
        }
    }

    [Fact]
    public void CannonLaunchesHarryWhoWalksIntoTheHeroAndFallsToTheThrownKey()
    {
        using (var run = RealmAt(288, 294))
        {
            // The cannon fired its first harry from the pool while the title showed.
            Transform harry = run.Get<Transform>("harry_pool").GetChild(0);
            Assert.True(harry.gameObject.activeSelf && harry.position.x < 298.5f);
            run.Do("seconds 2.5");
            Assert.Equal(0, Health(run));
        }
        // The hero picks up the key lying before him and throws it in the harry's way.
        using (var run = RealmAt(286.2f, 292))
        {
            run.Do("hold E", "frames 3", "release E", "seconds 0.75", "hold E", "frames 3", "release E", "seconds 0.75");
            Assert.True(run.Get<key_controls>("key").released);
            run.Do("seconds 1");
            Assert.Equal(105, GameSetup.GM_HeroScore);
            Assert.Equal(30, Health(run));
        }
    }

    [Fact]
    public void AquarelGlobBearsMiniGlobsThatRunIntoTheHeroAndBothTakeHisSpheres()
    {
        using (var run = RealmAt(350, 356))
        {
            run.Do("seconds 2.5");
            Assert.True(run.Get<Transform>("miniglob_pool").GetChild(0).gameObject.activeSelf);
            Assert.Equal(15, Health(run));
        }
        // The first sphere hits the glob before it bears; the second fells a mini glob.
        using (var run = RealmAt(355, 358))
        {
            Fire(run, 1);
            Assert.Equal(5, run.Get<aquarel_glob_controls>("aquarel_glob").health);
            Fire(run, 1);
            Assert.Equal(50, GameSetup.GM_HeroScore);
        }
        // Met from its right, with the hero turned to it, the glob bears its mini globs away from
        // him (from its left they push him and the camera off it, and off screen it takes no
        // harm): his second sphere fells it.
        using (var run = RealmAt(368, 364))
        {
            run.Do("hold LeftArrow", "frames 2", "release LeftArrow");
            Fire(run, 2);
            Assert.True(run.Get<aquarel_glob_controls>("aquarel_glob").enemyDied);
            Assert.Equal(125, GameSetup.GM_HeroScore);
        }
    }

    [Fact]
    public void BuzzyBeesWakeAsAGroupShootPollenStingAndFallToTheHerosSpheres()
    {
        using (var run = RealmAt(404, 412))
        {
            run.Do("seconds 2.1");
            Assert.True(run.Get<buzzy_bee_controls>("bees_group/buzzy_bee_2").activated);
            Assert.True(run.Get<Transform>("pollen_projectile_pool").GetChild(0).gameObject.activeSelf);
            Assert.Equal(15, Health(run));
            run.Do("seconds 0.75");
            Assert.Equal(0, Health(run));
        }
        using (var run = RealmAt(404, 412))
        {
            Fire(run, 3);
            Assert.Equal(2 * 95, GameSetup.GM_HeroScore);
        }
    }

    [Fact]
    public void FirefliesWakeAsAGroupFlyIntoTheHeroAndFallToHisSpheres()
    {
        using (var run = RealmAt(464, 472))
        {
            run.Do("seconds 2");
            Assert.True(X(run, "firefly_group/firefly_2") < 480);
            run.Do("seconds 1.8");
            Assert.Equal(15, Health(run));
        }
        using (var run = RealmAt(464, 472))
        {
            Fire(run, 2);
            Assert.Equal(2 * 80, GameSetup.GM_HeroScore);
        }
    }

    [Fact]
    public void DruryDroneHoversOverTheHeroDropsItsProjectileAndFallsToHisSpheres()
    {
        using (var run = RealmAt(530, 536))
        {
            run.Do("seconds 4.6");
            Assert.True(Math.Abs(X(run, "drury_drone") - 530) < 2);
            Assert.True(run.Get<drury_proj_controls>("drury_projectile").gameObject.activeSelf);
            run.Do("seconds 0.7");
            Assert.Equal(0, Health(run));
        }
        // From the ledge the hero's sphere flies at the drone's height.
        using (var run = RealmAt(520, 526, 3.75f))
        {
            Fire(run, 1);
            Assert.Equal(90, GameSetup.GM_HeroScore);
        }
    }

    [Fact]
    public void KoiFishLeapsFromThePondIntoTheHeroAndFallsToHisSphere()
    {
        using (var run = RealmAt(594, 598))
        {
            run.Do("seconds 0.25");
            Assert.True(run.Get<Transform>("koi_fish").position.y > 1);
            run.Do("seconds 4");
            Assert.Equal(0, Health(run));
        }
        using (var run = RealmAt(590, 598))
        {
            run.Do("seconds 1.55");
            Fire(run, 1);
            Assert.Equal(95, GameSetup.GM_HeroScore);
        }
    }

    [Fact]
    public void FloatingSkullsAppearAtTheirActivatorCarryTheHeroAndSink()
    {
        using (var run = RealmAt(652, 656))
        {
            var skull = run.Get<floating_skull_controls>("floating_skulls_activator/floating_skull_2");
            Assert.False(skull.gameObject.activeSelf);
            run.Do("hold RightArrow", "seconds 1.75", "hold Space", "frames 10", "release Space", "seconds 0.5", "release RightArrow", "seconds 0.5");
            Assert.True(skull.heroOnPlatform);
            float heroX = X(run, "hero_lucas"), skullX = skull.transform.position.x;
            run.Do("seconds 1");
            Assert.Equal(2f, X(run, "hero_lucas") - heroX, 1);
            Assert.Equal(2f, skull.transform.position.x - skullX, 1);
            run.Do("seconds 5");
            Assert.False(skull.gameObject.activeSelf);
        }
    }

    [Fact]
    public void FlyingGargoyleFlashesThroughItsThreeColours()
    {
        using (var run = RealmAt(716))
        {
            var sprite = run.Get<SpriteRenderer>("gargoyle_flying");
            var seen = new Color[4];
            for (int i = 0; i < 4; i++) { run.Do("frames 1"); seen[i] = sprite.color; }
            Assert.NotEqual(seen[0], seen[1]);
            Assert.NotEqual(seen[1], seen[2]);
            Assert.NotEqual(seen[0], seen[2]);
            Assert.Equal(seen[0], seen[3]);
        }
    }

    [Fact]
    public void KoiFishFallsEverFasterBackIntoThePond()
    {
        using (var run = RealmAt(590, 598))
        {
            var koi = run.Get<Transform>("koi_fish");
            // To the top of a leap: the fish high over the pond and dropping.
            float y = koi.position.y;
            for (int i = 0; i < 600; i++)
            {
                run.Do("frames 1");
                if (y > 5 && koi.position.y < y) break;
                y = koi.position.y;
            }
            float y0 = koi.position.y;
            run.Do("seconds 1");
            float y1 = koi.position.y;
            run.Do("seconds 1");
            Assert.True(y1 - koi.position.y > y0 - y1 + 0.6f);
        }
    }
}
