/*
 * Checks the vehicle shop and the level selection opened from the main menu. The tests step
 * through vehicles, which show a price or a select button, and buy vehicles against TotalCash.
 * They also check which level buttons HighestLevel unlocks, and that the chosen level loads after
 * an ad.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Program;
using static Session;

public class ShopTests
{
    [Fact]
    public void BrowsingShowsOneVehicleWithItsPriceOrSelect()
    {
        Start("main_menu");
        // Unlocking vehicle 3 in advance makes the loop meet a select button among the prices.
        PlayerPrefs.SetInt("UnlockTaxi3", 1);
        Do("wait 0.02");
        List<string> prices = new List<string>();
        for (int i = 2; i <= 6; i++)
        {
            // Each next_gun shows only one shop vehicle and saves its index, which is one below
            // the number in its name.
            Do("GunSelection next_gun");
            Assert.Equal("shop_taxi" + i, Assert.Single(Engine.objects, o => o.activeSelf && o.name.StartsWith("shop_taxi")).name);
            Assert.Equal(i - 1, PlayerPrefs.GetInt("SelectTaxi"));
            Assert.True(Clickable("back_btn"));
            // The found object converts to bool, so the price text is read only when a buy button
            // exists; an owned vehicle shows select instead.
            prices.Add(Find("buyBtn") ? Text("cashBarText") : "select");
            Assert.Equal(Find("buyBtn") == null, Find("select") != null);
        }
        Assert.Equal(new[] { "3000", "select", "5000", "7000", "10000" }, prices);
        // At vehicle 6, next is disabled and pressing it keeps index 5; going back enables it
        // again.
        Assert.False(Clickable("next_btn"));
        Do("GunSelection next_gun");
        Assert.Equal(5, PlayerPrefs.GetInt("SelectTaxi"));
        Do("GunSelection back_gun");
        Assert.True(Clickable("next_btn"));
        Assert.Equal("7000", Text("cashBarText"));
        // Four more backs reach index 0, whose vehicle is owned and whose back button is disabled.
        for (int i = 0; i < 4; i++)
        {
            Do("GunSelection back_gun");
        }
        Assert.Equal(0, PlayerPrefs.GetInt("SelectTaxi"));
        Assert.False(Clickable("back_btn"));
        Assert.NotNull(Find("select"));
        Assert.Null(Find("buyBtn"));
    }

    [Fact]
    public void BuyingDeductsThePriceOrWarnsForTwoSecondsWhenShort()
    {
        Start("main_menu");
        PlayerPrefs.SetInt("TotalCash", 4000);
        Do("wait 0.02");
        Do("GunSelection next_gun");
        // Vehicle 2 costs 3000, so 4000 leaves 1000 and unlocks it. Vehicle 3 costs 5000 and is
        // unaffordable, so it shows the warning for about 2 s and changes nothing.
        Do("GunSelection buy_Gun");
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockTaxi2"));
        Assert.Equal("1000", Text("shop_cash"));
        Assert.Equal("1000", Text("vehicle_sel_cash"));
        Assert.NotNull(Find("select"));
        Assert.Null(Find("buyBtn"));
        Do("GunSelection next_gun");
        Do("GunSelection buy_Gun");
        Assert.NotNull(Find("not_enough_cash"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockTaxi3"));
        Do("wait 1.9");
        Assert.NotNull(Find("not_enough_cash"));
        Do("wait 0.12");
        Assert.Null(Find("not_enough_cash"));
    }

    [Fact]
    public void LevelSelectionOpensUpToTheLevelAfterTheHighestAndLoadsTheChosenOne()
    {
        Start("main_menu");
        PlayerPrefs.SetInt("HighestLevel", 2);
        Do("wait 0.02");
        Do("GunSelection got_to_next");
        Assert.NotNull(Find("GameObject"));
        Do("wait 0.6");
        for (int i = 1; i <= 10; i++)
        {
            // HighestLevel 2 opens levels 1 to 3, one past the highest, and the later levels show
            // a lock. The && stops Clickable from being read on a missing button.
            Assert.Equal(i <= 3, Find("level_btn" + i) && Clickable("level_btn" + i));
            Assert.Equal(i > 3, Find("lock" + i) != null);
        }
        PlayerPrefs.SetInt("HighestLevel", 10);
        // Running set_btn again after raising HighestLevel to 10 unlocks level 10.
        Get<level_selection>("GameObject").set_btn();
        Assert.Null(Find("lock10"));
        // Choosing level 3 saves SelectLevel and shows loading. A Unity ad is ready just before 2
        // s and used just after, and game_play loads by about 4 s.
        Do("GameObject level_select 3");
        Assert.Equal(3, PlayerPrefs.GetInt("SelectLevel"));
        Assert.NotNull(Find("level_loading"));
        Do("wait 1.9");
        Assert.True(Advertisement.IsReady());
        Do("wait 0.12");
        Assert.False(Advertisement.IsReady());
        Do("wait 2");
        Assert.Equal("game_play", Engine.scene);
    }
}
