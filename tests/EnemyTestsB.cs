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

    // Puts the hero on the road at x, the camera following.
    static void PlaceHero(Run run, float x)
    {
        run.Get<Transform>("hero_lucas").position = new Vector3(x, -2.25f, 0f);
        run.Get<Transform>("MainCamera").position = new Vector3(x + 6f, 0f, -10f);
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
            for (int i = 0; i < shots; i++) run.Do("hold F", "frames 2", "release F", "seconds 1");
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
            PlaceHero(run, 265f);
            run.Do("seconds 4");
            Assert.True(run.Get<Transform>("minispidey_pool/mini_spidey(Clone)").gameObject.activeSelf, "a mini spidey is born");
        }
        using (var run = Realm())
        {
            PlaceHero(run, 265f);
            run.Do("seconds 3", "hold F", "frames 2", "release F", "seconds 1", "hold F", "frames 2", "release F", "seconds 0.25");
            var spider = run.Get<spider_controls>("spider_web/spider");
            Assert.Equal(5, spider.health);
            float y = spider.transform.position.y;
            run.Do("seconds 0.5");
            Assert.True(spider.transform.position.y > y, "a shot spider retreats up its silk");
        }
    }
}
