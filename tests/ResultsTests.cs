/*
 * Follows a level to its results in two ways. The first run goes through level selection and
 * completion to the level_end scene's payout and unlock. A failure is reached by loading level_end
 * directly, and its rating, retry and menu paths are checked.
 */
using Heyzap;
using UnityEngine;
using Xunit;
using static Program;
using static Session;

public class ResultsTests
{
    [Fact]
    public void FirstRunOpensLevelOneAndCompletingItPaysAndOpensLevelTwo()
    {
        Start("main_menu");
        Do("wait 0.02");
        Do("GunSelection got_to_next");
        Do("wait 0.02");
        // On a fresh save only level 1 is open, and level 2's button does not exist yet.
        Assert.True(Clickable("level_btn1"));
        Assert.Null(Find("lock1"));
        Assert.Null(Find("level_btn2"));
        Do("GameObject level_select 1");
        // Loading takes about 4 s; 201 drop point stays complete the level, and level_end opens
        // within about 2 s.
        Do("wait 4.04");
        for (int i = 0; i <= 200; i++)
        {
            Do("taxi1 OnTriggerStay drop_point");
        }
        Do("wait 2.04");
        // An unrated game shows the rating prompt first; later reveals the complete panel, which
        // pays 300 for level 1.
        Assert.NotNull(Find("rate_us"));
        Assert.Null(Find("level_complete"));
        Do("level_end later");
        Assert.Null(Find("rate_us"));
        Assert.NotNull(Find("level_complete"));
        Assert.Equal("Score : 300", Text("score_text"));
        Assert.Equal("300", Text("total_cash"));
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCash"));
        // next returns to main_menu with level selection open instead of the main panel, now with
        // level 2 unlocked.
        Do("level_end next");
        Do("wait 4.04");
        Assert.Equal("main_menu", Engine.scene);
        Assert.NotNull(Find("GameObject"));
        Assert.Null(Find("main_menu_panel"));
        Assert.True(Clickable("level_btn2"));
        Assert.Null(Find("lock2"));
        Assert.Null(Find("level_btn3"));
    }

    [Fact]
    public void FailPaysNothingAndRetryOrMenuLeaveAfterAnAd()
    {
        Level(1);
        // Loading level_end without completing the level gives the fail panel, pays nothing and
        // leaves HighestLevel at 0.
        Engine.Load("level_end");
        Do("wait 0.02");
        Do("level_end quit_rateUsFunc");
        Assert.Equal(1, PlayerPrefs.GetInt("RateUsGame"));
        Assert.Single(Engine.urls);
        Assert.NotNull(Find("level_fail"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("HighestLevel"));
        // Retry takes about 4 s, with the interstitial gone by 2.02 s. menu lands on main_menu,
        // where the loading panel shows again.
        Do("level_end retry");
        Assert.NotNull(Find("loading"));
        Do("wait 2.02");
        Assert.False(HZInterstitialAd.IsAvailable());
        Do("wait 2");
        Assert.Equal("game_play", Engine.scene);
        Engine.Load("level_end");
        Do("wait 0.02");
        Assert.NotNull(Find("level_fail"));
        Do("level_end menu");
        Do("wait 4.04");
        Assert.Equal("main_menu", Engine.scene);
        Do("wait 0.02");
        Assert.NotNull(Find("loading_panel"));
    }
}
