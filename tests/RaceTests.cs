/*
 * Plays races through the shared Game base, mostly entering champion mode with ToRace and then
 * advancing time, driving, tapping HUD buttons or entering trigger objects. Timings count from the
 * end of ToRace's three-second load: opponents and the player's camera take over at ten seconds,
 * the camera button shows at eleven and the truck is freed by thirteen, which is why
 * race-finishing tests wait 13 seconds before driving. Results are read from HUD text, active
 * objects, Time.timeScale, saved PlayerPrefs values and the ad lines Play returns. Player.Start
 * restarts the game whenever a test plays more than one race.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : Game
{
    /// <summary>
    /// Keeps only the ad lines, in the order they were said, so ad sequences can be compared
    /// exactly.
    /// </summary>
    static List<string> Ads(List<string> said) => said.Where(l => l.StartsWith("ad:")).ToList();

    [Fact]
    public void Race_dresses_the_level_and_hands_the_picked_truck_over_from_ten_to_thirteen_seconds()
    {
        // TruckOne opens the second picker slot and one Next before Select picks it, so Truck2
        // races.
        PlayerPrefs.SetString("TruckOne", "T");
        ToRace(7, "MainUiControl.Next");
        // Level 7 gets the off-road texture, mud and rock terrain layers and the second sky.
        Assert.Equal("OffRoad", Get<Renderer>("Road").material.mainTexture.name);
        Assert.Equal(new[] { "Mud", "Rock" }, Get<Terrain>("Terrain").terrainData.splatPrototypes.Select(p => p.texture.name));
        Assert.Equal("Sky2", RenderSettings.skybox.name);
        // Until the hand-over a temporary camera shows the scene, opponent AI is off and the
        // truck's position is frozen.
        Assert.True(On("Truck2") && On("TemporaryCamera"));
        Assert.False(On("Truck1") || On("Truck2Cam") || Get<RCCAICarController>("AI1").enabled);
        Assert.Equal(RigidbodyConstraints.FreezePosition, Get<Rigidbody>("Truck2").constraints);

        Play("wait:10");
        Assert.True(On("Truck2Cam") && Get<RCCAICarController>("AI4").enabled);
        Assert.False(On("TemporaryCamera") || On("Hud/CamButton"));
        Play("wait:1");
        Assert.True(On("Hud/CamButton"));
        // Between eleven and thirteen seconds driving is refused with a said line while the truck
        // stays frozen; its constraints are cleared by thirteen.
        Assert.Contains("Truck2 is frozen", Play("drive:1"));
        Play("wait:2");
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Truck2").constraints);
    }

    [Fact]
    public void Curbs_are_red_black_on_level_one_and_black_on_level_two()
    {
        ToRace(1);
        Assert.Equal("RedBlack", Get<Renderer>("Curbs").material.mainTexture.name);
        // The base constructor started only one game, so a second race in the same test needs a
        // fresh start.
        Player.Start();
        ToRace(2);
        Assert.Equal("Black", Get<Renderer>("Curbs").material.mainTexture.name);
    }

    [Fact]
    public void Countdown_shows_three_two_one_go_two_and_a_half_seconds_apart_then_hides()
    {
        ToRace(1);
        var countdown = Get<GUIText>("Hud/CountDown");
        Assert.True(countdown.enabled);
        // Waits add up: 3 at 2.5 seconds, 2 at 5, 1 at 7.5, Go at 10 and hidden at 12.5; the
        // particles are on at the 3 and off at Go.
        Play("wait:2.5");
        Assert.Equal("3", countdown.text);
        Assert.True(On("Particles"));
        Play("wait:2.5");
        Assert.Equal("2", countdown.text);
        Play("wait:2.5");
        Assert.Equal("1", countdown.text);
        Play("wait:2.5");
        Assert.Equal("Go", countdown.text);
        Assert.False(On("Particles"));
        Play("wait:2.5");
        Assert.False(countdown.enabled);
    }

    [Fact]
    public void Winning_level_one_saves_the_next_level_and_next_opens_the_level_select()
    {
        ToRace(1);
        // From the numbers, four drive steps make one lap: after 4 the lap reads 1/2 on level one,
        // and 4 more finish it.
        Play("wait:13", "drive:4");
        Assert.Equal("1/2", Get<Text>("Hud/Lap").text);
        Assert.Equal("1/5", Get<Text>("Hud/Position").text);
        Assert.False(On("Hud/LevelComplete"));

        Play("drive:4");
        // Winning stops time and saves the next level both as the current level and as its unlock
        // key.
        Assert.True(On("Hud/LevelComplete"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal("T", PlayerPrefs.GetString("Level2"));

        // Next from the win screen goes straight to the level select, where level 2 is now
        // tappable.
        Play("PLayUi.next");
        Assert.True(On("Canvas/LevelSelect"));
        Assert.False(On("Canvas/ModCanvas"));
        Assert.True(Get<Button>("Canvas/LevelSelect/Level2").interactable);
    }

    [Fact]
    public void Each_kind_of_level_takes_its_laps_and_saves_its_unlocks()
    {
        // Each tuple gives a level, its lap count and the truck key its win saves; laps * 4 - 1
        // steps leave it one step short, so level 2 reads 2/3 after 11 steps and completes on the
        // 12th.
        foreach (var (level, laps, truck) in new[] { (2, 3, "TruckOne"), (4, 4, "TruckTwo"), (6, 4, "TruckThree") })
        {
            Player.Start();
            ToRace(level);
            Play("wait:13", "drive:" + (laps * 4 - 1));
            Assert.Equal(laps - 1 + "/" + laps, Get<Text>("Hud/Lap").text);
            Assert.False(On("Hud/LevelComplete"));
            Play("drive:1");
            Assert.True(On("Hud/LevelComplete"));
            Assert.Equal(level + 1, PlayerPrefs.GetInt("Level"));
            Assert.Equal("T", PlayerPrefs.GetString("Level" + (level + 1)));
            Assert.Equal("T", PlayerPrefs.GetString(truck));
        }

        // Level 10 takes four laps; winning it returns to the menu scene and leaves the saved
        // level at 10.
        Player.Start();
        ToRace(10);
        Assert.Contains("scene loaded: Menu (0)", Play("wait:13", "drive:16"));
        Assert.Equal(10, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void A_race_lost_at_the_last_lap_stops_time_fails_once_and_overtaking_after_does_not_win()
    {
        ToRace(1);
        // Waiting 83 seconds before driving makes the two laps finish too late, so the race is
        // lost; two more steps after the failure must not win it, show a second ad or save a
        // level.
        var said = Play("wait:83", "drive:8", "drive:2");
        Assert.True(On("Hud/LevelFailed"));
        Assert.False(On("Hud/LevelComplete"));
        Assert.Equal(0, Time.timeScale);
        Assert.Single(said, l => l == "ad: StartApp interstitial shown");
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void An_ad_comes_from_the_first_ready_network_else_StartApp_and_none_when_unlocked()
    {
        ToRace(1);
        Play("wait:13", "drive:8");
        // The three readiness flags are set once, and each call shows from the first network still
        // ready, so each shown network must stop counting as ready for the next call to fall
        // through: Unity Ads, then AdMob, then Heyzap, then StartApp, every call ending with the
        // native banner.
        UnityEngine.Advertisements.Advertisement.ready = true;
        admob.Admob.Instance().interstitialReady = true;
        Heyzap.HZInterstitialAd.available = true;
        var banner = "ad: AdMob native banner Native2 shown at BOTTOM_LEFT, 280x250";
        Assert.Equal(new[] { "ad: Unity Ads interstitial shown", banner }, Ads(Play("PlayerPosition.AdsUinty")));
        Assert.Equal(new[] { "ad: AdMob interstitial shown", "ad: AdMob interstitial requested", banner }, Ads(Play("PlayerPosition.AdsUinty")));
        Assert.Equal(new[] { "ad: Heyzap interstitial requested", "ad: Heyzap interstitial shown", banner }, Ads(Play("PlayerPosition.AdsUinty")));
        Assert.Equal(new[] { "ad: StartApp interstitial requested", "ad: StartApp interstitial shown", banner }, Ads(Play("PlayerPosition.AdsUinty")));

        // With ads unlocked the call says nothing about ads, not even the banner.
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        Assert.Empty(Ads(Play("PlayerPosition.AdsUinty")));
    }

    [Fact]
    public void Pause_stops_time_play_resumes_restart_reloads_the_race_and_home_the_menu()
    {
        FreeRace();
        // Pausing shows an interstitial and sets the time scale to 0.
        Assert.Contains("ad: StartApp interstitial shown", Play("PLayUi.Pause"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(On("PauseCanvas"));
        Play("PLayUi.Play");
        Assert.Equal(1, Time.timeScale);
        Assert.False(On("PauseCanvas"));

        // Restarting from pause reloads the race and puts the time scale back to 1.
        Assert.Contains("scene loaded: DemoAndroid (2)", Play("PLayUi.Pause", "PLayUi.Restart"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("scene loaded: Menu (0)", Play("PLayUi.Pause", "PLayUi.Home"));
        Assert.True(On("Canvas/ModCanvas"));
    }

    [Fact]
    public void Control_button_cycles_steering_tilt_arrows()
    {
        FreeRace();
        // Select is lazy, so each tap runs as ToArray pulls an element: four taps happen in order
        // and the array's own values only set the count. The modes cycle with a period of three,
        // tilt, arrows, steering.
        var sprites = new[] { "Tilt", "Arrows", "Steering", "Tilt" }.Select(_ =>
        {
            Play("playui.ChangeControl");
            return Get<Image>("Hud/ControlButton").sprite.name;
        });
        Assert.Equal(new[] { "Tilt", "Arrows", "Steering", "Tilt" }, sprites.ToArray());
    }

    [Fact]
    public void Camera_button_shows_at_eleven_seconds_and_the_second_tap_shows_the_cockpit()
    {
        FreeRace();
        // Before eleven seconds the camera button is hidden and the tap is refused; after it, the
        // first tap does not show the cockpit, the second does and the third hides it.
        Assert.Contains("no button for CamHandl.Click can be tapped now", Play("CamHandl.Click"));
        Play("wait:11", "CamHandl.Click");
        Assert.False(On("Hud/CockpitImage"));
        Play("CamHandl.Click");
        Assert.True(On("Hud/CockpitImage"));
        Play("CamHandl.Click");
        Assert.False(On("Hud/CockpitImage"));
    }

    [Fact]
    public void Pedals_set_and_clear_the_animator_bools()
    {
        FreeRace();
        var anim = Get<Animator>("Hud/Pedals");
        Play("animHandl.PointerDown");
        Assert.True(anim.GetBool("IsClick"));
        Play("animHandl.PointerUp");
        Assert.False(anim.GetBool("IsClick"));
        Play("animHandl.LPointerDown");
        Assert.True(anim.GetBool("RightClick"));
        Play("animHandl.LPointerUp");
        Assert.False(anim.GetBool("RightClick"));
        // Rightclick clears IsClick even while the pedal is held.
        Play("animHandl.PointerDown", "animHandl.Rightclick");
        Assert.False(anim.GetBool("IsClick"));
    }

    [Fact]
    public void Checkpoints_arm_in_order_and_two_passes_complete_the_level()
    {
        FreeRace();
        // Only Checkpoint1 accepts a truck at first, and the three arm one after another; after
        // Checkpoint3 both 3 and 2 refuse until 1 is passed again. Two full rounds complete the
        // level.
        Assert.Contains("Checkpoint2 takes no truck now", Play("enter:Checkpoint2"));
        Play("enter:Checkpoint1", "enter:Checkpoint2", "enter:Checkpoint3");
        Assert.False(On("Hud/LevelComplete"));
        var said = Play("enter:Checkpoint3", "enter:Checkpoint2");
        Assert.Contains("Checkpoint3 takes no truck now", said);
        Assert.Contains("Checkpoint2 takes no truck now", said);
        Play("enter:Checkpoint1", "enter:Checkpoint2", "enter:Checkpoint3");
        Assert.True(On("Hud/LevelComplete"));

        // Entering the finish line twice after completion still counts both; Count is private, so
        // it is read by reflection.
        Play("enter:FinishLine", "enter:FinishLine");
        var count = typeof(LevelComplet).GetField("Count", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(2, count.GetValue(Get<LevelComplet>("FinishLine")));
    }

    [Fact]
    public void Tunnel_dims_the_light_for_two_seconds()
    {
        FreeRace();
        var light = Get<Light>("DirectionalLight");
        // The light drops to 0.2 on entering and is back at 0.6 after two seconds, checked just
        // before and just after.
        Play("enter:Tunnel", "wait:1.9");
        Assert.Equal(0.2f, light.intensity);
        Play("wait:0.2");
        Assert.Equal(0.6f, light.intensity);
    }

    [Fact]
    public void Gate_moves_through_six_poses_and_round_again()
    {
        FreeRace();
        var gate = Find("Gate").transform;
        // Each entry moves the gate to its next pose; the first and seventh entries give the same
        // position, so six poses make a cycle.
        Play("enter:Gate");
        Assert.Equal("(586.7, 93.9, 1132.9)", gate.position.ToString());
        Play(Enumerable.Repeat("enter:Gate", 5).ToArray());
        Assert.Equal("(1140.0, 106.6, 541.6)", gate.position.ToString());
        Play("enter:Gate");
        Assert.Equal("(586.7, 93.9, 1132.9)", gate.position.ToString());
    }

    [Fact]
    public void Minimap_follows_its_truck()
    {
        ToRace(1);
        // After one drive step Truck1 is 200 units along z, and the minimap under its camera sits
        // at that same position to ToString's one decimal.
        Play("wait:13", "drive:1");
        Assert.Equal("(0.0, 0.0, 200.0)", Find("Truck1").transform.position.ToString());
        Assert.Equal(Find("Truck1").transform.position.ToString(), Find("Truck1Cam/Minimap").transform.position.ToString());
    }
}
