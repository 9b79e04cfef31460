/*
 * Drives the menu scene (scene 0) from the title through the options, track and level select,
 * garage upgrades and purchases. It checks which objects are active, what PlayerPrefs hold and
 * what engine state is left. Game's constructor has just deleted the prefs file, so tests that
 * need saved progress write PlayerPrefs before their first Load. MainMenu, TrackSelect and Garage
 * each call the one before and go one stage deeper. Each starts with a fresh Load(0), so calling
 * one again mid-test reloads the scene with whatever prefs are now saved.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    const string M = "GuiCamera/ButtonsRightAlign/mainMenu/", O = M + "OptionPanel/", G = "Garage/Menus/";

    static void MainMenu()
    {
        Load(0);
        Click("Title/TouchToStart");
    }

    /// <summary>
    /// The half-second wait outlasts the quarter-second turn of CamMouseOrbit.SetRotation in the
    /// stub, so the yaw checks that follow see where a turn ends.
    /// </summary>
    static void TrackSelect()
    {
        MainMenu();
        Click(M + "SingleP");
        Host.Wait(0.5f);
    }

    static void Garage()
    {
        TrackSelect();
        Click("TrackButtons/Next");
    }

    [Fact]
    public void MenuStages_TitleThenNextAndBack()
    {
        Load(0);
        Assert.True(Active("Title"));
        Assert.False(Active(M + "SingleP"));
        Click("Title/TouchToStart");
        Assert.False(Active("Title"));
        Assert.True(Active(M + "SingleP"));
        Click(M + "SingleP");
        Assert.True(Active("TrackButtons/Track1"));
        Assert.False(Active(M + "SingleP"));
        Click("TrackButtons/Back");
        Assert.True(Active(M + "SingleP"));
        Assert.False(Active("TrackButtons/Track1"));
    }

    [Fact]
    public void MenuStages_ComingBackLaterOpensTheSavedStage()
    {
        // A saved MenuStage of 3 does not skip the title on the first load. Only the reload two
        // seconds later opens straight into the garage, so both loads are checked.
        PlayerPrefs.SetInt("MenuStage", 3);
        Load(0);
        Assert.True(Active("Title"));
        Host.Wait(2);
        Load(0);
        Assert.True(Active("GarageButtons/StartRace"));
        Assert.False(Active("Title"));
    }

    [Fact]
    public void MainMenu_PanelsOpenOneAtATimeAndExitQuits()
    {
        Load(0);
        // The gem counter appears only once the title is passed. Options, Credits, Login and
        // RemoveAds share one slot, so opening one panel closes the one before.
        Assert.False(Active("GuiCamera/Gems"));
        Click("Title/TouchToStart");
        Assert.True(Active("GuiCamera/Gems"));
        Click(M + "Options");
        Assert.True(Active(M + "OptionPanel"));
        Assert.False(Active(M + "Announcement"));
        Click(M + "Credits");
        Assert.True(Active(M + "CreditsPanel"));
        Assert.False(Active(M + "OptionPanel"));
        Click(M + "Login");
        Assert.True(Active(M + "LoginDialog"));
        Click(M + "RemoveAds");
        Assert.True(Active(M + "AdPanel"));
        Assert.False(Active(M + "LoginDialog"));
        Assert.False(Host.quit);
        Click(M + "Exit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void Options_EachSettingTogglesIsSavedAndLabelledOnTheNextLoad()
    {
        MainMenu();
        Click(M + "Options");
        Assert.Equal(new[] { "ON", "TILT", "LOW" }, new[] { Text(O + "Sound"), Text(O + "Steering"), Text(O + "Tilt") });
        Click(O + "Sound");
        Click(O + "Steering");
        Click(O + "Tilt");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Pref("NoSound"), Pref("Steering"), Pref("TiltSensitivity") });
        // The volume is put back to 1 by hand before reloading, so reading 0 again shows the saved
        // NoSound is applied at load and is not left over from the click.
        AudioListener.volume = 1;
        MainMenu();
        Assert.Equal(0, AudioListener.volume);
        Click(M + "Options");
        Assert.Equal(new[] { "OFF", "TOUCH", "HIGH" }, new[] { Text(O + "Sound"), Text(O + "Steering"), Text(O + "Tilt") });
        Click(O + "Sound");
        Assert.Equal("ON", Text(O + "Sound"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void Resolution_ScalesTheSavedBaselineAtLoadAndCyclesHighMediumLow()
    {
        // The expected sizes are the 1280x720 baseline scaled by 1, 0.8 and 0.5 for HIGH, MEDIUM
        // and LOW. For example, 1280 x 0.8 = 1024 and 720 x 0.5 = 360. Each click moves one
        // setting on, wrapping from LOW to HIGH.
        PlayerPrefs.SetInt("Resolution", 2);
        MainMenu();
        Assert.Equal((640, 360), (Screen.width, Screen.height));
        Click(M + "Options");
        Assert.Equal("LOW", Text(O + "Resolution"));
        Click(O + "Resolution");
        Assert.Equal("HIGH", Text(O + "Resolution"));
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
        Click(O + "Resolution");
        Assert.Equal("MEDIUM", Text(O + "Resolution"));
        Assert.Equal((1024, 576), (Screen.width, Screen.height));
    }

    [Fact]
    public void PlayerName_TypedInLoginIsSavedAndShownOnTheLabel()
    {
        MainMenu();
        Click(M + "Login");
        // The typed name is saved on the frame after typing. Reopening Login later must leave it
        // unchanged.
        Host.Type("Alice");
        Host.Frame();
        Assert.Equal("Alice", PlayerPrefs.GetString("Player Name"));
        MainMenu();
        Assert.Equal("Alice", Text(M + "PlayerName"));
        Click(M + "Login");
        Host.Frame();
        Assert.Equal("Alice", PlayerPrefs.GetString("Player Name"));
    }

    [Fact]
    public void TrackSelect_PicksAnOpenTrackTurnsTheCameraAndGoesOnToTheBuggy()
    {
        // HighestLevel 1 opens the second track, and T2CURLVL 2 is the level that picking it
        // carries into AILevel. On arrival Track1 is green, its difficulty board draws in queue
        // 3001 and the camera sits at yaw 82.
        PlayerPrefs.SetInt("HighestLevel", 1);
        PlayerPrefs.SetInt("T2CURLVL", 2);
        TrackSelect();
        Assert.Equal(Color.green, Get<Renderer>("TrackButtons/Track1").material.color);
        Assert.Equal(82, Get<CamMouseOrbit>("Main Camera").yaw);
        Assert.Equal(3001, Get<Renderer>("TrackSelect/track1difficulty").material.renderQueue);
        Assert.False(Active("TrackButtons/Track2/Lock"));
        // Picking Track2 turns the camera to yaw 10 and saves Track 1, Route 0. Track1 fades to
        // alpha 0.525, and the two boards swap queues 3001 and 3000.
        Click("TrackButtons/Track2");
        Host.Wait(0.5f);
        Assert.Equal(10, Get<CamMouseOrbit>("Main Camera").yaw);
        Assert.Equal((1, 0, 2), (Pref("Track"), Pref("Route"), Pref("AILevel")));
        Assert.Equal(Color.green, Get<Renderer>("TrackButtons/Track2").material.color);
        Assert.Equal(0.525f, Get<Renderer>("TrackButtons/Track1").material.color.a);
        Assert.Equal(3001, Get<Renderer>("TrackSelect/track2difficulty").material.renderQueue);
        Assert.Equal(3000, Get<Renderer>("TrackSelect/track1difficulty").material.renderQueue);
        Click("TrackButtons/Next");
        Assert.True(Active("GarageButtons/StartRace"));
        Assert.False(Active("TrackSelect"));
        Host.Wait(0.5f);
        Assert.Equal(82, Get<CamMouseOrbit>("Main Camera").yaw);
    }

    [Fact]
    public void TrackSelect_EachTrackOpensAtItsHighestLevel()
    {
        // HighestLevel 2 opens Track3 but not Track4. A click on locked Track4 leaves Track and
        // Route at 0, while Track3 saves Track 0 with Route 1.
        PlayerPrefs.SetInt("HighestLevel", 2);
        TrackSelect();
        Assert.False(Active("TrackButtons/Track3/Lock"));
        Assert.True(Active("TrackButtons/Track4/Lock"));
        Click("TrackButtons/Track4");
        Assert.Equal((0, 0), (Pref("Track"), Pref("Route")));
        Click("TrackButtons/Track3");
        Assert.Equal((0, 1), (Pref("Track"), Pref("Route")));
    }

    [Fact]
    public void LevelSelect_PicksOnlyReachedLevelsAndSlidesTheSelector()
    {
        const string D = "TrackSelect/track1difficulty/";
        // T1MAXLVL 1 makes level 1 the highest reachable. A Level2 click is refused and leaves
        // T1CURLVL at 0. Level1 is accepted, and the selector slides from x -2 to 0.
        PlayerPrefs.SetInt("T1MAXLVL", 1);
        TrackSelect();
        Assert.Equal(0, Go(D + "Indicator").transform.localPosition.x, 2);
        Assert.Equal(-2, Go(D + "Selector").transform.localPosition.x, 2);
        Click(D + "Level2");
        Assert.Equal(0, Pref("T1CURLVL"));
        Click(D + "Level1");
        Host.Wait(0.5f);
        Assert.Equal((1, 1), (Pref("T1CURLVL"), Pref("AILevel")));
        Assert.Equal(0, Go(D + "Selector").transform.localPosition.x, 2);
    }

    [Fact]
    public void UpgradeShop_EachShopBuysALevelSavesItAndShowsItOnTheBuggy()
    {
        // The four purchases cost exactly 1000. Health, Damage and Fuel from level 0 cost 200
        // each, and Lifespan from level 1 costs 400. Lifespan 4 at level 1 and 5 at level 2 fit
        // level plus 3.
        PlayerPrefs.SetInt("Currency", 1000);
        PlayerPrefs.SetInt("MissileLifespan", 1);
        Garage();
        var buggy = Get<CarCustomization>("Buggy");
        Assert.Equal(4, buggy.missileLifespan);
        foreach (string shop in new[] { "Car/MenuCar/Health", "Minigun/MenuMinigun/Damage", "Missile/MenuMissile/Lifespan", "Boost/MenuBoost/Fuel" })
        {
            // "Car/MenuCar/Health" clicks GarageButtons/Car, then Garage/Menus/MenuCar/Health.
            Click("GarageButtons/" + shop.Split('/')[0]);
            Click(G + shop.Substring(shop.IndexOf('/') + 1));
        }
        Assert.Equal(0, Pref("Currency"));
        Assert.Equal(110, buggy.GetComponent<CDamage>().health);
        Assert.Equal(2, buggy.minigun.damage);
        Assert.Equal(5, buggy.missileLifespan);
        Assert.Equal(220, buggy.boost.ammoCountMax);
        Assert.Contains("\"BoostFuel\":1", File.ReadAllText(PlayerPrefs.path));
    }

    [Theory]
    [InlineData("Car", "MenuCar/Acceleration", "CarAcceleration")]
    [InlineData("Minigun", "MenuMinigun/Ammo", "MinigunAmmo")]
    [InlineData("Missile", "MenuMissile/Damage", "MissileDamage")]
    [InlineData("Boost", "MenuBoost/RamDamage", "BoostDamage")]
    public void Upgrades_CostLevelPlusOneTimes200StopAtTenAndAreRefusedWhenTooDear(string shop, string button, string key)
    {
        // Level 3 costs (3 + 1) x 200 = 800. With 799 nothing changes, 800 buys level 4 and leaves
        // 0, and level 10 is refused even with 5000.
        PlayerPrefs.SetInt(key, 3);
        PlayerPrefs.SetInt("Currency", 799);
        Garage();
        Click("GarageButtons/" + shop);
        Click(G + button);
        Assert.Equal((3, 799), (Pref(key), Pref("Currency")));
        PlayerPrefs.SetInt("Currency", 800);
        Click(G + button);
        Assert.Equal((4, 0), (Pref(key), Pref("Currency")));
        PlayerPrefs.SetInt(key, 10);
        PlayerPrefs.SetInt("Currency", 5000);
        Click(G + button);
        Assert.Equal((10, 5000), (Pref(key), Pref("Currency")));
    }

    [Fact]
    public void Garage_PreviewsWeaponsCyclesColoursAndStartsTheRace()
    {
        Garage();
        var b = Get<menuButtonsUpgrade>("GarageButtons/Missile");
        // parts lines up with the first five buttons, so button i shows only part i. Car, the
        // sixth button, hides all five.
        GameObject[] parts = { b.missileLauncher, b.minigun, b.boost, b.shield, b.mine };
        string[] buttons = { "Missile", "Minigun", "Boost", "Shield", "Mine", "Car" };
        for (int i = 0; i < buttons.Length; i++)
        {
            Click("GarageButtons/" + buttons[i]);
            for (int j = 0; j < parts.Length; j++) Assert.Equal(i == j, parts[j].activeInHierarchy);
            Assert.True(Active(G + "Menu" + buttons[i]));
            if (i > 0) Assert.False(Active(G + "Menu" + buttons[i - 1]));
        }
        Assert.True(Active(G + "MenuCar/Health"));
        // One Color click moves BuggyColor from 0 to 1 and puts that same material instance on the
        // renderer.
        Click("GarageButtons/Color");
        var buggy = Get<CarCustomization>("Buggy");
        Assert.Equal(1, Pref("BuggyColor"));
        Assert.Same(buggy.materials[1], buggy.renderer.material);
        Click("GarageButtons/StartRace");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("PlayerBuggy"));
    }

    [Fact]
    public void Colours_UnlockByBestLevelsAndWrapFromTheSavedOne()
    {
        // From saved colour 3 the next expected is 6, and the one after wraps to 0.
        PlayerPrefs.SetInt("T1MAXLVL", 4);
        PlayerPrefs.SetInt("BuggyColor", 3);
        Garage();
        Click("GarageButtons/Color");
        Assert.Equal(6, Pref("BuggyColor"));
        Click("GarageButtons/Color");
        Assert.Equal(0, Pref("BuggyColor"));
    }

    [Theory]
    [InlineData(0, 0, 1)]
    [InlineData(0, 1, 2)]
    [InlineData(1, 0, 3)]
    [InlineData(1, 1, 4)]
    public void StartRace_LoadsTheSceneOfTheSavedTrackAndRoute(int track, int route, int scene)
    {
        // The expected scenes fit 1 + route + 2 x track; for example, track 1 with route 0 gives
        // 3.
        PlayerPrefs.SetInt("Track", track);
        PlayerPrefs.SetInt("Route", route);
        Garage();
        Click("GarageButtons/StartRace");
        Assert.Equal(scene, Application.loadedLevel);
    }

    [Fact]
    public void GemCounter_ShowsTheSavedGems()
    {
        PlayerPrefs.SetInt("Currency", 350);
        MainMenu();
        Host.Frame();
        Assert.Equal("350", Text("GuiCamera/Gems"));
    }

    [Fact]
    public void InAppPurchases_UnpaidChangeNothingAndPaidOnesAddGemsAndRemoveAds()
    {
        const string A = M + "AdPanel/";
        MainMenu();
        Click(M + "RemoveAds");
        Click(A + "RemoveAds");
        Click(A + "Gems10");
        Assert.Equal((0, 0), (Pref("RemoveAds"), Pref("Currency")));
        // Paid, Gems10 and Gems30 add 10 + 30 = 40. The finally block clears the paid flag even
        // when a click assert fails.
        InAppBilling.SetPaidForTest(true);
        try
        {
            Click(A + "Gems10");
            Click(A + "Gems30");
            Click(A + "RemoveAds");
        }
        finally { InAppBilling.SetPaidForTest(false); }
        Assert.Equal((1, 40), (Pref("RemoveAds"), Pref("Currency")));
    }

    [Fact]
    public void TitleButtons_TintPlayTheCameraAndQuitAfterTheClick()
    {
        Load(0);
        GameObject single = Go("TitleButtons/SinglePlayer");
        Host.Hover(single);
        Assert.Equal(Color.red, single.renderer.material.color);
        Host.Leave(single);
        Assert.Equal(Color.white, single.renderer.material.color);
        Click("TitleButtons/SinglePlayer");
        Assert.True(Get<Animation>("Camera").IsPlaying("Camera"));
        Click("TitleButtons/LevelDisplay");
        Assert.True(Get<Animation>("Camera").IsPlaying("Camera1"));
        // Host.quit is still false right after the Quit click and turns true only after 0.3
        // seconds.
        Click("TitleButtons/Quit");
        Assert.False(Host.quit);
        Host.Wait(0.3f);
        Assert.True(Host.quit);
    }
}
