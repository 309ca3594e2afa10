/*
 * Checks the splash and main_menu scenes after Session.Start clears saved values. The tests cover
 * the menu's loading delay, its panels, the exit and rating flow, the sound and click settings,
 * external links, the choice of controls and the rewarded video payout. They send Program.Do
 * commands to main_UI, GunSelection, AdManager and other objects, then read PlayerPrefs, Engine
 * state and UI components.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Program;
using static Session;

public class MenuTests
{
    [Fact]
    public void SplashShowsLoadingThenOpensTheMenuAfterTwoSeconds()
    {
        // The splash keeps loading shown at 1.9 s and hands over to main_menu by 2.02 s.
        Start("splash");
        Do("wait 1.9");
        Assert.Equal("splash", Engine.scene);
        Assert.True(Find("loading").activeSelf);
        Do("wait 0.12");
        Assert.Equal("main_menu", Engine.scene);
    }

    [Fact]
    public void MenuStartsTheAdsShowsTheCashAndOpensAfterOneSecond()
    {
        Start("main_menu");
        PlayerPrefs.SetInt("TotalCash", 1234);
        Do("wait 0.02");
        // After one frame, the Unity ad, the Heyzap interstitial and the banner are all ready, and
        // TotalCash is shown; the loading panel covers the menu for about a second.
        Assert.True(Advertisement.IsReady() && HZInterstitialAd.IsAvailable() && main_UI.bannerView.loaded);
        Assert.Equal("1234", Text("vehicle_sel_cash"));
        Assert.NotNull(Find("loading_panel"));
        Assert.Null(Find("main_menu_panel"));
        Do("wait 1");
        Assert.NotNull(Find("main_menu_panel"));
        Assert.Null(Find("loading_panel"));
    }

    [Fact]
    public void PanelsOpenAndClose()
    {
        Start("main_menu");
        Do("wait 1.1");
        // Each panel command hides the panel it leaves and shows the one it opens. The shop is a
        // canvas that is enabled or disabled, not an object that is found or missing.
        Do("main_UI play");
        Assert.Null(Find("main_menu_panel"));
        Assert.NotNull(Find("car_selection_pannel"));
        Do("main_UI back_from_modeSelection");
        Assert.NotNull(Find("main_menu_panel"));
        Assert.Null(Find("car_selection_pannel"));
        Do("main_UI goToShop");
        Assert.True(Get<Canvas>("GunSelection").enabled);
        Assert.Null(Find("main_menu_panel"));
        Do("main_UI back_from_Shop");
        Assert.False(Get<Canvas>("GunSelection").enabled);
        Assert.NotNull(Find("main_menu_panel"));
        Do("GunSelection got_to_next");
        // back_from_level_selection closes the level selection object, named GameObject, that
        // got_to_next opened, and returns to vehicle selection.
        Do("main_UI back_from_level_selection");
        Assert.Null(Find("GameObject"));
        Assert.NotNull(Find("car_selection_pannel"));
        Do("main_UI show_setting");
        Assert.NotNull(Find("setting_panel"));
    }

    [Fact]
    public void ExitAsksForARatingUntilRatedThenOffersToQuit()
    {
        Start("main_menu");
        Do("wait 1.1");
        // Until the game is rated, exit asks for a rating; later turns that into the quit
        // question, and no closes the exit panel.
        Do("main_UI exit");
        Assert.NotNull(Find("quit_rateUs"));
        Assert.Null(Find("quit_exit"));
        Do("main_UI later");
        Assert.NotNull(Find("quit_exit"));
        Assert.Null(Find("quit_rateUs"));
        Do("main_UI no");
        Assert.NotNull(Find("main_menu_panel"));
        Assert.Null(Find("exit_panel"));
        Do("main_UI exit");
        // Rating saves RateUsGame 1 and opens the store page once. After that, exit goes straight
        // to the quit question, and yes sets Engine.quit.
        Do("main_UI quit_rateUsFunc");
        Assert.Equal(1, PlayerPrefs.GetInt("RateUsGame"));
        Assert.Contains("play.google.com/store/apps/details", Assert.Single(Engine.urls));
        Do("main_UI no");
        Do("main_UI exit");
        Assert.NotNull(Find("quit_exit"));
        Assert.Null(Find("quit_rateUs"));
        Do("main_UI yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SoundSwitchesTheMusicAndClicksPlayOnlyAtSoundOne()
    {
        Start("main_menu");
        Do("wait 0.02");
        // sound_on_func mutes the music and saves Sound 0; sound_off_func does the opposite.
        Do("main_UI sound_on_func");
        Assert.Equal(0, Get<AudioSource>("bg_music").volume);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Do("main_UI sound_off_func");
        Assert.Equal(1, Get<AudioSource>("bg_music").volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        // SelectLevel 1 lets game_play load. Each click is tried at Sound 0 and at Sound 1 in four
        // scenes, and the click plays only at 1.
        PlayerPrefs.SetInt("SelectLevel", 1);
        foreach (var (scene, clicked) in new[] { ("main_menu", "main_UI play"), ("main_menu", "GunSelection next_gun"), ("level_end", "level_end click_sound"), ("game_play", "playUI click_sound") })
        {
            foreach (int sound in new[] { 0, 1 })
            {
                Engine.Load(scene);
                Do("wait 0.02");
                PlayerPrefs.SetInt("Sound", sound);
                Do(clicked);
                Assert.Equal(sound == 1, Get<AudioSource>("click").isPlaying);
            }
        }
    }

    [Fact]
    public void LinksOpenTheirPagesAndPrivacyIsSaved()
    {
        Start("main_menu");
        Do("wait 1.1");
        // The three link commands open three different URLs.
        Do("main_UI rate_us");
        Do("main_UI more_game");
        Do("main_UI privacy_policy");
        Assert.Equal(3, System.Linq.Enumerable.Count(System.Linq.Enumerable.Distinct(Engine.urls)));
        // privacy_policy2 and GDPR_no both save ShowGDPR 1; GDPR_no also shows the loading panel
        // again for about a second.
        Do("main_UI privacy_policy2");
        Assert.Equal(1, PlayerPrefs.GetInt("ShowGDPR"));
        PlayerPrefs.SetInt("ShowGDPR", 0);
        Do("main_UI GDPR_no");
        Assert.Equal(1, PlayerPrefs.GetInt("ShowGDPR"));
        Assert.NotNull(Find("loading_panel"));
        Do("wait 1");
        Assert.Null(Find("loading_panel"));
    }

    [Fact]
    public void ControlsPickTheRccControllerAndOtherValuesOnlyCloseSettings()
    {
        Start("main_menu");
        Do("wait 1.1");
        // Values 1 to 3 pick touch screen, steering wheel and gyro. Value 4 keeps the previous
        // choice, which is gyro from the case before it, and every value closes the settings
        // panel.
        foreach (var (control, chosen) in new[] { (2, RCC_Settings.MobileController.SteeringWheel), (1, RCC_Settings.MobileController.TouchScreen), (3, RCC_Settings.MobileController.Gyro), (4, RCC_Settings.MobileController.Gyro) })
        {
            Do("main_UI show_setting");
            Do("main_UI contrel_set " + control);
            Assert.Equal(chosen, RCC_Settings.mobileController);
            Assert.Null(Find("setting_panel"));
        }
    }

    [Fact]
    public void FinishedRewardedVideoAddsFiveHundred()
    {
        Start("main_menu");
        PlayerPrefs.SetInt("TotalCash", 100);
        Do("wait 0.02");
        // A finished rewarded video adds 500, so 100 becomes 600, shown in both the shop and
        // vehicle selection labels.
        Do("AdManager ShowAd");
        Assert.Equal(600, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("600", Text("shop_cash"));
        Assert.Equal("600", Text("vehicle_sel_cash"));
    }
}
