using UnityEngine;
using Xunit;

// The enemies of the realm realm_enemies_b, family by family: each moves or attacks as its script
// says and its contact or projectile takes the hero's health; the hero's danger sphere (or the
// thrown key) defeats it and the score grows by its value.
public class EnemyTestsB
{
    static Run Realm()
    {
        GameSetup.GM_HeroScore = 0;
        GameSetup.livesLeft = 3;
        var run = new Run("realm_enemies_b");
        run.Do("seconds 2");
        return run;
    }

    // Puts the hero on the road at x, the camera following (6 ahead of it unless given).
    static void PlaceHero(Run run, float x, float camera = 6f)
    {
        run.Get<Transform>("hero_lucas").position = new Vector3(x, -2.25f, 0f);
        run.Get<Transform>("MainCamera").position = new Vector3(x + camera, 0f, -10f);
    }

    // The hero fires its danger sphere the given times, a second apart.
    static void Fire(Run run, int shots)
    {
        for (int i = 0; i < shots; i++) run.Do("hold F", "frames 2", "release F", "seconds 1");
    }

    static int HeroHealth(Run run) { return run.Get<hero_lucas_scr>("hero_lucas").health; }

    // The hero waits at x until the enemy's contact (or shot) takes its health, within the seconds.
    static bool Hurts(float x, float seconds, params string[] before)
    {
        using (var run = Realm())
        {
            PlaceHero(run, x);
            run.Do(before);
            for (int i = 0; i < seconds * 4 && HeroHealth(run) == 30; i++) run.Do("seconds 0.25");
            return HeroHealth(run) < 30;
        }
    }

    // The hero at x fires its danger sphere the given times, a second apart; gives the score after.
    static int Shoots(float x, int shots, params string[] before)
    {
        using (var run = Realm())
        {
            PlaceHero(run, x);
            run.Do(before);
            Fire(run, shots);
            run.Do("seconds 1");
            return GameSetup.GM_HeroScore;
        }
    }

    // The hero at x picks up the key before it, and puts it down (lethal for a while) on the enemy
    // once that comes within reach; gives the score after.
    static int ThrowsKey(float x, string enemy)
    {
        using (var run = Realm())
        {
            PlaceHero(run, x);
            run.Do("hold E", "frames 3", "release E");
            var e = run.Get<Transform>(enemy);
            for (int i = 0; i < 600 && e.position.x > x + 1.9f; i++) run.Do("frames 1");
            run.Do("hold E", "frames 3", "release E", "seconds 1");
            return GameSetup.GM_HeroScore;
        }
    }

    [Fact]
    public void WalkersRamTheHeroAndFallToItsDangerSphere()
    {
        Assert.True(Hurts(113f, 5f), "rattler");
        Assert.Equal(120, Shoots(106f, 2));
        Assert.True(Hurts(146f, 8f), "scarf_man");
        Assert.Equal(90, Shoots(140f, 1));
        Assert.True(Hurts(173f, 8f), "tck");
        Assert.Equal(195, Shoots(168f, 2));
        Assert.True(Hurts(206f, 8f), "tortuga");
        Assert.Equal(135, ThrowsKey(203f, "tortuga"));
    }

    [Fact]
    public void WoollyBulliesChargeDropMammothShitAndFall()
    {
        Assert.True(Hurts(230f, 16f), "woolly_bully");
        Assert.Equal(175, Shoots(230f, 3));
        using (var run = Realm())
        {
            PlaceHero(run, 230f);
            run.Do("seconds 5");
            var shit = run.Get<Transform>("mammoth_shit_pool/mammoth_shit(Clone)");
            Assert.True(shit.gameObject.activeSelf, "a woolly bully drops mammoth shit");
            float x = shit.position.x;
            run.Do("seconds 1");
            Assert.NotEqual(x, shit.position.x);
        }
        using (var run = Realm())
        {
            // Behind the herd the rear bully's mammoth shit walks into the hero.
            PlaceHero(run, 251f, 0f);
            run.Do("seconds 5.5");
            Assert.Equal(0, HeroHealth(run));
        }
        using (var run = Realm())
        {
            // Facing it from far enough that the sphere has sunk to its height, the hero shoots it.
            run.Do("hold LeftArrow", "frames 1", "release LeftArrow", "seconds 0.5");
            PlaceHero(run, 264f, -8f);
            var shit = run.Get<Transform>("mammoth_shit_pool/mammoth_shit(Clone)");
            for (int i = 0; i < 600 && !shit.gameObject.activeSelf; i++) run.Do("frames 1");
            Fire(run, 1);
            run.Do("seconds 0.5");
            Assert.Equal(95, GameSetup.GM_HeroScore);
        }
    }

    [Fact]
    public void LaserShooterFiresAtTheHeroAndTakesItsShots()
    {
        using (var run = Realm())
        {
            // The hero jumps the first beam and fires back; the next beam takes its health. The
            // shooter's script gives it no end, so its health only falls.
            PlaceHero(run, 22f);
            run.Do("hold Space", "frames 10", "release Space", "seconds 1.2");
            Fire(run, 1);
            run.Do("seconds 0.5");
            Assert.Equal(485, run.Get<laser_shooter_controls>("laser_shooter").health);
            Assert.Equal(0, HeroHealth(run));
        }
    }

    [Fact]
    public void FliersSwoopOnTheHeroAndFallToItsDangerSphere()
    {
        string[] intoActivator = { "hold RightArrow", "seconds 0.4", "release RightArrow" };
        Assert.False(Hurts(52f, 4f), "mosey sleeps until its activator");
        Assert.True(Hurts(53f, 6f, intoActivator), "mosey");
        Assert.Equal(80, Shoots(53f, 2, intoActivator));
        Assert.True(Hurts(84f, 6f), "mythic_bat");
        Assert.Equal(115, Shoots(82f, 1));
    }

    [Fact]
    public void SpiderDescendsItsSilkBirthsMiniSpideysAndFalls()
    {
        Assert.True(Hurts(269.2f, 6f), "spider");
        using (var run = Realm())
        {
            PlaceHero(run, 260f);
            var spider = run.Get<spider_controls>("spider_web/spider");
            run.Do("seconds 2.5");
            Fire(run, 2);
            Assert.Equal(5, spider.health);
            Assert.True(spider.retreat, "a shot spider retreats up its silk");
            Fire(run, 1);
            Assert.Equal(125, GameSetup.GM_HeroScore);
            // Its mini spideys walk at the hero, bite (15) and fall to its sphere.
            for (int i = 0; i < 300 && HeroHealth(run) == 30; i++) run.Do("frames 1");
            Assert.Equal(15, HeroHealth(run));
            for (int i = 0; i < 3 && GameSetup.GM_HeroScore == 125; i++) Fire(run, 1);
            Assert.Equal(125 + 85, GameSetup.GM_HeroScore);
        }
        using (var run = Realm())
        {
            // With the spider low, the hero drops beside its silk, above it: the silk hurts.
            PlaceHero(run, 265f);
            run.Do("seconds 3");
            run.Get<Transform>("hero_lucas").position = new Vector3(270f, 0f, 0f);
            run.Do("frames 2");
            Assert.True(run.Get<spider_silk_controls>("spider_web/spider_silk").collisionDetected);
            Assert.Equal(0, HeroHealth(run));
        }
    }
}
