/*
 * Drives the game_play scene through Session.Level, which clears saved values, opens the main menu
 * and then loads the chosen level. Each test then sends Program.Do commands and checks the
 * objects, components, PlayerPrefs and static level_handeling fields that result. A command is
 * either "wait" with a number of seconds, or an object name, a message and an argument. Several
 * tests set RateUsGame to 1 first, because ResultsTests shows that an unrated game puts the
 * rate_us prompt ahead of the result panels. Forward and Track sample facing and position so that
 * turning and movement can be checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Heyzap;
using n_level_handeling;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;
using static Session;

public class LevelTests
{
    [Fact]
    public void LevelSetsUpTheChosenVehicleTexturesTimeAndInstruction()
    {
        // Level 2 with vehicle index 3; the vehicle's name is one above its index, so index 3
        // gives taxi4.
        Level(2, 3);
        level_handeling level = Get<level_handeling>("level_handeling");
        // Exactly one active object named like "level…", apart from the handler itself, may exist:
        // the chosen level.
        Assert.Equal("level2", Assert.Single(Engine.objects, o => o.activeSelf && o.name.StartsWith("level") && o.name != "level_handeling").name);
        Assert.Equal("taxi4", GameObject.FindWithTag("Player").name);
        Assert.Equal(100, Find("taxi4").transform.position.x);
        Assert.NotNull(Find("snow4"));
        // Level 2 swaps the road and mountain textures for their snow versions and sets its own
        // time of 90 and score of 400.
        Assert.Same(level.snow_road_textrue, level.rend.mainTexture);
        Assert.Same(level.snow_mountain, level.mat_moun.mainTexture);
        Assert.Equal(90, level_handeling.i_time);
        Assert.Equal(400, level_handeling.i_score);
        // The checkpoint counter reads 0 on this level; levels 3 and 7 start it at their
        // checkpoint count.
        Assert.Equal("0", Text("t_check_point"));
        // The instruction is typed one letter at a time: "T" on the first frame, "Te" 0.1 s later,
        // and the whole sentence by 7.3 s.
        Assert.Equal("T", Text("instruction_text"));
        Do("wait 0.1");
        Assert.Equal("Te", Text("instruction_text"));
        Do("wait 7.2");
        Assert.Equal("Test Skills Avoid From Hurdle And Reach At Destination", Text("instruction_text"));
        // The OK button appears only after the text is complete, between 7.3 s and 7.5 s.
        Assert.Null(Find("ok_btn"));
        Do("wait 0.2");
        Assert.NotNull(Find("ok_btn"));
    }

    [Fact]
    public void HudStartsPausesAndLeavesAfterAnAd()
    {
        Level(1);
        // Sound stays muted until OK dismisses the instruction panel, which also starts the clock.
        Assert.Equal(0, AudioListener.volume);
        Do("playUI press_ok");
        Assert.True(level_handeling.is_time);
        Assert.Equal(1, AudioListener.volume);
        Assert.Null(Find("instructional_panel"));
        Do("playUI pause");
        Assert.NotNull(Find("pause_panel"));
        // Pausing drops timeScale to about zero, and resume restores exactly 1.
        Assert.True(Time.timeScale < 0.001f);
        Do("playUI resume");
        Assert.Null(Find("pause_panel"));
        Assert.Equal(1, Time.timeScale);
        // Retry shows the loading screen; an interstitial is ready just before 2 s and gone just
        // after, and the scene reloads by about 4 s with the instruction panel back.
        Do("playUI retry");
        Assert.NotNull(Find("play_loading"));
        Do("wait 1.9");
        Assert.True(HZInterstitialAd.IsAvailable());
        Do("wait 0.12");
        Assert.False(HZInterstitialAd.IsAvailable());
        Do("wait 2.02");
        Assert.Equal("game_play", Engine.scene);
        Assert.NotNull(Find("instructional_panel"));
        // Menu follows the same timing and reaches main_menu by 4.02 s.
        Do("playUI menu");
        Do("wait 4.02");
        Assert.Equal("main_menu", Engine.scene);
    }

    [Fact]
    public void CountdownRunsOnceStartedAndFailsTheLevelAtZero()
    {
        Level(1);
        PlayerPrefs.SetInt("RateUsGame", 1);
        // Before OK, level 1's clock holds at 160 even after a second has passed.
        Do("wait 1");
        Assert.Equal(160, level_handeling.i_time);
        Do("playUI press_ok");
        Do("wait 1");
        // One second after OK the clock is near 159, and t_time shows the truncated whole seconds,
        // so 159.x reads "159".
        Assert.InRange(level_handeling.i_time, 158.9f, 159.1f);
        Assert.Equal(((int)level_handeling.i_time).ToString(), Text("t_time"));
        // Setting the clock to 0.5 lets it cross zero within the next 0.6 s, which loads
        // level_end; the fail panel appears a frame later.
        level_handeling.i_time = 0.5f;
        Do("wait 0.6");
        Assert.Equal("level_end", Engine.scene);
        Do("wait 0.02");
        Assert.NotNull(Find("level_fail"));
    }

    [Fact]
    public void CheckpointsCountDownAndShowTheDropPointOnLevelsThreeAndSeven()
    {
        // Level 3 has 20 checkpoints and level 7 has 30, and each level has its own drop point.
        foreach (var (level, count, drop) in new[] { (3, 20, "l3_drop_point"), (7, 30, "l7_drop_point") })
        {
            Level(level);
            Assert.Equal(count.ToString(), Text("t_check_point"));
            // Entering cp1 up to cp(count-1) counts the display down by one each time, so 20
            // checkpoints leave "1"; passed checkpoints are removed.
            for (int i = 1; i < count; i++)
            {
                Do("taxi1 OnTriggerEnter cp" + i);
            }
            Assert.Equal("1", Text("t_check_point"));
            Assert.Null(Find("cp1"));
            // The drop point stays hidden until the last checkpoint; after that, exactly one drop
            // point object is active.
            Assert.Null(Find(drop));
            Do("taxi1 OnTriggerEnter cp" + count);
            Assert.NotNull(Find(drop));
            Assert.Single(Engine.objects, o => o.activeSelf && o.name.EndsWith("_drop_point"));
        }
    }

    [Fact]
    public void PickupStopsTheVehicleWhileThePassengerWalks()
    {
        Level(1);
        // Picking up removes the pick point and freezes the taxi by making its rigidbody kinematic
        // and hiding the RCC controls.
        Do("taxi1 OnTriggerEnter pick_point");
        Assert.Null(Find("pick_point"));
        Assert.True(Get<Rigidbody>("taxi1").isKinematic);
        Assert.False(Get<Canvas>("RCCCanvas").enabled);
        Do("wait 0.1");
        Assert.True(Get<Animator>("passenger").GetBool("is_walk"));
        // After about 4.9 s the passenger has walked past x 2.5 and stopped. The taxi stays frozen
        // until the passenger is removed about 0.12 s later, when control returns.
        Do("wait 4.8");
        Assert.True(Find("passenger").transform.position.x > 2.5f);
        Assert.False(Get<Animator>("passenger").GetBool("is_walk"));
        Assert.True(Get<Rigidbody>("taxi1").isKinematic);
        Do("wait 0.12");
        Assert.Null(Find("passenger"));
        Assert.False(Get<Rigidbody>("taxi1").isKinematic);
        Assert.True(Get<Canvas>("RCCCanvas").enabled);
    }

    [Fact]
    public void StayingInTheDropPointCompletesTheLevelAndLeavingResetsIt()
    {
        Level(1);
        PlayerPrefs.SetInt("RateUsGame", 1);
        // Each stay in the drop point adds 0.005 to the fill, so 100 stays give 0.5; leaving
        // resets it to 0.
        for (int i = 0; i < 100; i++)
        {
            Do("taxi1 OnTriggerStay drop_point");
        }
        Assert.Equal(0.5f, Get<Image>("img_fill").fillAmount);
        Do("taxi1 OnTriggerExit drop_point");
        Assert.Equal(0, Get<Image>("img_fill").fillAmount);
        // 201 stays exceed the 200 needed for a full bar, which hides the bar and marks the level
        // complete. level_end opens after 1.9 s, and the complete panel exists by 2.04 s.
        for (int i = 0; i <= 200; i++)
        {
            Do("taxi1 OnTriggerStay drop_point");
        }
        Assert.False(Get<Image>("img_fill").enabled);
        Assert.True(level_handeling.is_complete);
        Do("wait 1.9");
        Assert.Equal("game_play", Engine.scene);
        Do("wait 0.14");
        Assert.NotNull(Find("level_complete"));
    }

    [Fact]
    public void FiveHitsEmptyTheDamageBarAndFailTheLevel()
    {
        Level(1);
        PlayerPrefs.SetInt("RateUsGame", 1);
        // Four hits leave about 0.2 of the damage bar, so each hit takes about 0.2. The level
        // carries on until a fifth hit empties the bar, and the fail panel shows within 0.84 s.
        for (int i = 0; i < 4; i++)
        {
            Do("taxi1 OnCollisionEnter hit_obj");
        }
        Assert.InRange(Get<Image>("t_food").fillAmount, 0.19f, 0.21f);
        Do("wait 1");
        Assert.Equal("game_play", Engine.scene);
        Do("taxi1 OnCollisionEnter hit_obj");
        Do("wait 0.84");
        Assert.NotNull(Find("level_fail"));
    }

    [Fact]
    public void CashBoxPaysIntoTotalCashAndGoes()
    {
        // A cash box adds 100, so 50 becomes 150, which is saved and shown in t_cash.
        Level(1);
        PlayerPrefs.SetInt("TotalCash", 50);
        Do("taxi1 OnCollisionEnter cash_box");
        Assert.Equal(150, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("150", Text("t_cash"));
        Assert.Null(Find("cash_box"));
    }

    [Fact]
    public void ArrowFacesThePickPointElseTheDropPoint()
    {
        // The arrow first faces +x, towards the pick point; after pickup it turns to -z, towards
        // the drop point.
        Level(1);
        Assert.Equal(1, Forward("arrow").X, 3);
        Do("taxi1 OnTriggerEnter pick_point");
        Do("wait 0.02");
        Assert.Equal(-1, Forward("arrow").Z, 3);
    }

    [Fact]
    public void TrafficDrivesFromPointToPointAndLoops()
    {
        Level(1);
        // Over 10 seconds, z must rise above 9, fall below 1, then rise above 9 again, which shows
        // the car drives between two points and returns.
        List<float> z = Track("traffic", 10);
        // Math.Max keeps the start index at 0 when an earlier search returned -1, so FindIndex
        // does not throw and the assertion reports the failure instead.
        int top = z.FindIndex(v => v > 9), bottom = z.FindIndex(Math.Max(top, 0), v => v < 1);
        Assert.True(top >= 0 && bottom > top && z.FindIndex(Math.Max(bottom, 0), v => v > 9) > bottom);
    }

    [Fact]
    public void PedestrianWalksItsLoopAndHaltsForFifteenSecondsWhenHit()
    {
        Level(1);
        // Within 12 seconds the pedestrian loops between z above 1.4 and z below 0.6.
        List<float> z = Track("pedestrian", 12);
        int top = z.FindIndex(v => v > 1.4f), bottom = z.FindIndex(Math.Max(top, 0), v => v < 0.6f);
        Assert.True(top >= 0 && bottom > top && z.FindIndex(Math.Max(bottom, 0), v => v > 1.4f) > bottom);
        // When the taxi hits it, the pedestrian plays the death animation and stays in place for
        // 14.8 s while pedestrian2 keeps moving. 0.14 s later it walks again, giving five distinct
        // z values in 0.1 s.
        Do("pedestrian OnCollisionEnter taxi1");
        Assert.True(Get<Animator>("pedestrian").GetBool("is_death"));
        Assert.True(Track("pedestrian2", 0.1f).Distinct().Count() > 1);
        Assert.Single(Track("pedestrian", 14.8f).Distinct());
        Do("wait 0.14");
        Assert.False(Get<Animator>("pedestrian").GetBool("is_death"));
        Assert.Equal(5, Track("pedestrian", 0.1f).Distinct().Count());
    }

    [Fact]
    public void PassengerWavesAndCallsTheFirstTimeThePlayerComesNear()
    {
        Level(1);
        // On level 1 the passenger waves from the start, yet the call sound does not play.
        Assert.True(Get<Animator>("waving_char").GetBool("is_wave"));
        Assert.False(Get<AudioSource>("taxi_sound").isPlaying);
        Level(2);
        PlayerPrefs.SetInt("Sound", 1);
        Do("wait 0.1");
        Assert.False(Get<Animator>("waving_char").GetBool("is_wave"));
        // On level 2, moving the taxi to the origin starts the wave and the call sound; isPlaying
        // is then cleared so that any replay would show.
        Find("taxi1").transform.position = new Vector3(0, 0, 0);
        Do("wait 0.02");
        Assert.True(Get<Animator>("waving_char").GetBool("is_wave"));
        Assert.True(Get<AudioSource>("taxi_sound").isPlaying);
        Get<AudioSource>("taxi_sound").isPlaying = false;
        // Leaving and coming back does not play the sound again, because the call happens only on
        // the first approach.
        Find("taxi1").transform.position = new Vector3(100, 0, 0);
        Do("wait 0.02");
        Find("taxi1").transform.position = new Vector3(0, 0, 0);
        Do("wait 0.02");
        Assert.False(Get<AudioSource>("taxi_sound").isPlaying);
    }

    [Fact]
    public void WheelSpinsSixtyDegreesASecondAboutLocalX()
    {
        // Sixty degrees a second about local X is PI/3 radians after one second. A quaternion dot
        // product above 0.99999 means the two rotations nearly coincide.
        Level(1);
        Find("wheel").transform.rotation = System.Numerics.Quaternion.Identity;
        Do("wait 1");
        System.Numerics.Quaternion expected = System.Numerics.Quaternion.CreateFromAxisAngle(System.Numerics.Vector3.UnitX, MathF.PI / 3);
        Assert.True(System.Numerics.Quaternion.Dot(expected, Find("wheel").transform.rotation) > 0.99999f);
    }

    [Fact]
    public void FleshEnteringTheSoldierTriggerOpensTheResults()
    {
        // The taxi entering the soldier's trigger leaves the scene unchanged, but an object named
        // flesh ends the level.
        Level(1);
        Do("soldier OnTriggerEnter taxi1");
        Do("wait 0.02");
        Assert.Equal("game_play", Engine.scene);
        Do("soldier OnTriggerEnter flesh");
        Do("wait 0.02");
        Assert.Equal("level_end", Engine.scene);
    }

    /// <summary>
    /// Rotates unit Z by the object's rotation, which gives the direction the object faces.
    /// </summary>
    static System.Numerics.Vector3 Forward(string name)
    {
        return System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitZ, Find(name).transform.rotation);
    }

    /// <summary>
    /// The object's z, frame by frame, for that many seconds.
    /// </summary>
    static List<float> Track(string name, float seconds)
    {
        // Takes Round(seconds / Engine.step) samples, each one after a 0.02 s wait.
        List<float> z = new List<float>();
        for (int i = 0; i < Math.Round(seconds / Engine.step); i++)
        {
            Do("wait 0.02");
            z.Add(Find(name).transform.position.z);
        }
        return z;
    }
}
