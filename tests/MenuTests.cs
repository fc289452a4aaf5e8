/*
 * Drives the menu through the shared Game base, where each test starts a fresh game, taps named
 * buttons or waits through Play, and then checks active objects, saved PlayerPrefs values, button
 * states and the lines Play returns. A tap on a button that cannot be pressed comes back as a said
 * line instead of failing, so locked controls are asserted through Play's output. Waits add up, so
 * a load that needs three seconds is checked just before and just after that point.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void Sound_choice_is_saved_and_shown_after_loads_with_one_sound_manager()
    {
        // The short wait lets the menu's start-up code run; a fresh game has sound on, shown as 1
        // saved, an unpaused listener and the SoundOn sprite.
        Play("wait:0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOrOff"));
        Assert.False(AudioListener.pause);
        Assert.Equal("SoundOn", Get<Image>("Canvas/ModCanvas/SoundButton").sprite.name);

        // One tap flips all three places the choice shows: the global listener pause, the saved 0
        // and the button sprite.
        Play("SoundOnOffUi.SoundOnOffSprite");
        Assert.True(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOnOrOff"));
        Assert.Equal("SoundOff", Get<Image>("Canvas/ModCanvas/SoundButton").sprite.name);

        // Going to a race and back home reloads the menu, and exactly one SoundManager must remain
        // among the live objects while the off choice survives the reload.
        FreeRace();
        Play("PLayUi.Pause", "PLayUi.Home");
        Assert.True(On("Canvas/ModCanvas"));
        Assert.Single(Host.Objects.Where(o => o.GetComponent<SoundManager>() != null));
        Assert.True(AudioListener.pause);
        Assert.Equal("SoundOff", Get<Image>("Canvas/ModCanvas/SoundButton").sprite.name);
    }

    [Fact]
    public void Free_mode_loads_the_race_after_three_seconds_with_truck_one_alone()
    {
        // At 2.9 seconds the loading panel is still up and no race object exists yet; 0.2 seconds
        // more crosses the three-second mark and the race scene is there.
        Play("MainUiControl.FreeMod", "wait:2.9");
        // Free mode saves 4 as the truck choice before the scene loads, and with that value only
        // Truck1 and its camera are active.
        Assert.Equal(4, PlayerPrefs.GetInt("Truckk"));
        Assert.True(On("Canvas/Loading"));
        Assert.Null(Find("SceneControl"));

        Play("wait:0.2");
        Assert.True(On("Truck1") && On("Truck1Cam"));
        // Free mode has no opponents, brake zones, waypoints or countdown.
        Assert.False(On("Truck2") || On("AI1") || On("AI4") || On("BreakZones") || On("WayPoints"));
        Assert.False(Get<GUIText>("Hud/CountDown").enabled);
    }

    [Fact]
    public void Free_mode_after_the_picker_was_opened_still_loads_a_free_race()
    {
        // Opening and leaving the picker first must not carry champion-mode state into the free
        // race: the truck choice is still 4 and no AI or waypoints appear.
        Play("MainUiControl.ChampionMod", "MainUiControl.Select", "MainUiControl.Backk", "MainUiControl.FreeMod", "wait:3");
        Assert.Equal(4, PlayerPrefs.GetInt("Truckk"));
        Assert.False(On("AI1") || On("WayPoints"));
    }

    [Fact]
    public void Picker_locks_slots_without_their_key_and_saves_the_truck_of_each_slot()
    {
        // With TruckOne and TruckThree saved, the second and fourth slots open and the third stays
        // locked; the first slot shows no lock here.
        PlayerPrefs.SetString("TruckOne", "T");
        PlayerPrefs.SetString("TruckThree", "T");
        Play("MainUiControl.ChampionMod");
        Assert.True(On("Canvas/TruckSelection/Truck1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Truckk"));

        Play("MainUiControl.Next");
        Assert.True(On("Canvas/TruckSelection/Truck2"));
        Assert.False(On("Canvas/TruckSelection/Lock"));
        Assert.Equal(2, PlayerPrefs.GetInt("Truckk"));

        Play("MainUiControl.Next");
        Assert.True(On("Canvas/TruckSelection/Lock"));
        Assert.False(Get<Button>("Canvas/TruckSelection/Select").interactable);
        // A locked slot disables Select, yet paging to it still saves its number, 3.
        Assert.Contains("no button for MainUiControl.Select can be tapped now", Play("MainUiControl.Select"));
        Assert.Equal(3, PlayerPrefs.GetInt("Truckk"));

        Play("MainUiControl.Next");
        Assert.True(On("Canvas/TruckSelection/Truck4"));
        Assert.False(On("Canvas/TruckSelection/Lock"));
        Assert.False(Get<Button>("Canvas/TruckSelection/Next").interactable);
        // The fourth slot saves 5, not 4, and Next is disabled at this last slot.
        Assert.Equal(5, PlayerPrefs.GetInt("Truckk"));

        // Reopening the picker after visiting the level select starts again at the first slot,
        // where Back is disabled.
        Play("MainUiControl.Select", "MainUiControl.Backk", "MainUiControl.ChampionMod");
        Assert.True(Get<Button>("Canvas/TruckSelection/Next").interactable);
        Assert.False(Get<Button>("Canvas/TruckSelection/Back").interactable);
        Play("MainUiControl.Next", "MainUiControl.Next", "MainUiControl.Next");
        Assert.True(On("Canvas/TruckSelection/Truck4"));

        Play("MainUiControl.Back", "MainUiControl.Back", "MainUiControl.Back");
        Assert.True(On("Canvas/TruckSelection/Truck1"));
        Assert.False(Get<Button>("Canvas/TruckSelection/Back").interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("Truckk"));

        Play("MainUiControl.Select");
        Assert.True(On("Canvas/LevelSelect"));
        Assert.False(On("Canvas/TruckSelection"));
    }

    [Fact]
    public void Level_select_unlocks_saved_levels_and_loads_the_chosen_one()
    {
        // Only Level3 is saved, so level 2 shows its lock and cannot be tapped while level 3 has
        // no lock; level 1 is open without a key.
        PlayerPrefs.SetString("Level3", "T");
        Play("MainUiControl.ChampionMod", "MainUiControl.Select");
        Assert.True(On("Canvas/LevelSelect/Level1"));
        Assert.True(On("Canvas/LevelSelect/Level2/LockImage"));
        Assert.False(Get<Button>("Canvas/LevelSelect/Level2").interactable);
        Assert.False(On("Canvas/LevelSelect/Level3/LockImage"));

        // Two NextClick taps page from panel 1 to panel 3, hiding the first.
        Play("LEvelHandler.NextClick", "LEvelHandler.NextClick");
        Assert.True(On("Canvas/LevelSelect/Level3"));
        Assert.False(On("Canvas/LevelSelect/Level1"));

        Play("MainUiControl.Backk");
        Assert.True(On("Canvas/ModCanvas"));
        Assert.False(On("Canvas/LevelSelect"));

        // Choosing level 3 saves 3 as the level, and the race scene loads only after three seconds
        // on the loading panel.
        Play("MainUiControl.ChampionMod", "MainUiControl.Select", "LEvelHandler.level1:3", "wait:2.9");
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.True(On("Canvas/Loading"));
        Assert.Contains("scene loaded: DemoAndroid (2)", Play("wait:0.2"));
    }

    [Fact]
    public void Level_panels_stop_at_both_ends()
    {
        // BackClick on the first panel stays there, and ten NextClick taps from panel 2 stop at
        // panel 10 instead of running past it.
        Play("MainUiControl.ChampionMod", "MainUiControl.Select", "LEvelHandler.BackClick");
        Assert.True(On("Canvas/LevelSelect/Level1"));
        Play("LEvelHandler.NextClick");
        Assert.True(On("Canvas/LevelSelect/Level2"));

        Play(Enumerable.Repeat("LEvelHandler.NextClick", 10).ToArray());
        Assert.True(On("Canvas/LevelSelect/Level10"));
        Play("LEvelHandler.BackClick");
        Assert.True(On("Canvas/LevelSelect/Level9"));
    }

    [Fact]
    public void Links_open_their_store_addresses_and_the_shop_opens_and_closes()
    {
        // Rate, more games and the quit dialog's two promotion buttons each report opening their
        // own store page.
        var said = Play("MainUiControl.RateUs", "MainUiControl.More", "QuitScript.quitClick", "QuitScript.AddClick", "QuitScript.Add");
        Assert.Contains("open address: market://details?id=com.example.jeep.hill.race.fever.game.free", said);
        Assert.Contains("open address: https://play.google.com/store/apps/developer?id=Example+Studio", said);
        Assert.Contains("open address: https://play.google.com/store/apps/details?id=com.example.racegame.one", said);
        Assert.Contains("open address: https://play.google.com/store/apps/details?id=com.example.racegame.two", said);

        Play("MainUiControl.ShopBtn");
        Assert.True(On("Canvas/ShopPanel"));
        // Closing the shop shows an interstitial.
        Assert.Contains("ad: StartApp interstitial shown", Play("MainUiControl.ShopbackBtn"));
        Assert.False(On("Canvas/ShopPanel"));
    }

    [Fact]
    public void Quit_dialog_shows_an_ad_hides_with_its_banners_and_quits()
    {
        // Opening the quit dialog shows a native banner; closing it removes both that banner and a
        // second one.
        Assert.Contains("ad: AdMob native banner Native2 shown at BOTTOM_LEFT, 280x250", Play("QuitScript.quitClick"));
        Assert.True(On("Canvas/QuitPanel"));

        var said = Play("QuitScript.NoClick");
        Assert.False(On("Canvas/QuitPanel"));
        Assert.Contains("ad: AdMob native banner Native2 removed", said);
        Assert.Contains("ad: AdMob native banner Native3 removed", said);

        // OnLevelSound turns the LevelSound object on, and Yes in a reopened dialog quits.
        Play("QuitScript.OnLevelSound");
        Assert.True(On("LevelSound"));
        Assert.Contains("quit the game", Play("QuitScript.quitClick", "QuitScript.YesClick"));
    }

    [Fact]
    public void No_ad_shows_while_ads_are_unlocked_but_banners_are_still_removed()
    {
        // With ADSUNLOCK at 1 the quit dialog, shop, free race and pause show no ad, yet banner
        // removals still run, so only lines ending in removed may start with ad:.
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        var said = Play("QuitScript.quitClick", "QuitScript.NoClick", "MainUiControl.ShopBtn", "MainUiControl.ShopbackBtn",
            "MainUiControl.FreeMod", "wait:3", "PLayUi.Pause");
        Assert.DoesNotContain(said, l => l.StartsWith("ad:") && !l.EndsWith("removed"));
        Assert.Contains("ad: AdMob native banner Native2 removed", said);
    }

    [Fact]
    public void Menu_cameras_orbit_spin_and_turn_at_their_speeds()
    {
        // Positions and facings are sampled after half a second, once start-up is over, and
        // compared one second later.
        Play("wait:0.5");
        var orbit = Find("MenuCamera").transform;
        var spin = Find("TurnCamera").transform;
        var bus = Find("Bus").transform;
        var (orbitAt, spinAt, spinFacing, busFacing) = (orbit.position, spin.position, spin.forward, bus.forward);

        Play("wait:1");
        // Over that second the menu camera moves 20 degrees around the vertical at a distance of
        // 10.44 from the origin, the turn camera stays put and turns 30 degrees, and the bus turns
        // 50; Turned folds angles into 0 to 180, so these speeds read unambiguously.
        Assert.Equal(20, Turned(orbitAt, orbit.position), 1);
        Assert.Equal(10.44, orbit.position.magnitude, 2);
        // Vector3.ToString rounds to one decimal, so the position is unchanged to that precision.
        Assert.Equal(spinAt.ToString(), spin.position.ToString());
        Assert.Equal(30, Turned(spinFacing, spin.forward), 1);
        Assert.Equal(50, Turned(busFacing, bus.forward), 1);
    }
}
