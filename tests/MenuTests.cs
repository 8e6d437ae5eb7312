/*
 * Checks menus, the level picker, goals and ads through the state they change:
 * Application.loadedLevelName, Application.quitRequested, PlayerPrefs keys "level1" and onward,
 * and Advertisement.shown. An empty loadedLevelName means no level has been loaded in the test so
 * far.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : Scene
{
    [Fact]
    public void SplashLoadsTheMainMenuOnceTwoSecondsHavePassed()
    {
        Add<unitylogo>("Logo");
        // Four 0.5 s steps make 2 s with nothing loaded; the fifth, ending at 2.5 s, must load the
        // main menu.
        Host.Run(4, 0.5f);
        Assert.Equal("", Application.loadedLevelName);
        Host.Step(0.5f);
        Assert.Equal("LevelMainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MainMenuButtonsQuitOrStartTheGame()
    {
        Add<manimenujava>("Menu");
        Host.Step();
        Assert.Equal(new[] { "StartGame", "Exit" }, Buttons());
        // Exit at (330, 250) must only request quitting and load nothing; StartGame at (330, 190)
        // must load LevelLoad.
        Host.Click(330, 250);
        Host.Step();
        Assert.True(Application.quitRequested);
        Assert.Equal("", Application.loadedLevelName);
        Host.Click(330, 190);
        Host.Step();
        Assert.Equal("LevelLoad", Application.loadedLevelName);
    }

    [Fact]
    public void MenuTouchThatBeginsLoadsThePickerAndTheInsetFollowsTheScreen()
    {
        var menu = Add<manmenugui>("Menu");
        menu.gameObject.AddComponent<GUITexture>();
        Screen.width = 1136;
        // A moved touch must only resize the inset to the 1136 width; only a began touch loads the
        // picker.
        Host.Touch(5, 5, TouchPhase.Moved);
        Host.Step();
        Assert.Equal(new Rect(1136 / 1.14f, 0, 1136 / 8.5f, 1136 / 4.4f), menu.myGUITexture.pixelInset);
        Assert.Equal("", Application.loadedLevelName);
        Host.Touch(5, 5, TouchPhase.Began);
        Host.Step();
        Assert.Equal("LevelLoad", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("MainmenuBack", "", true)]
    [InlineData("LevelLoad", "LevelMainMenu", false)]
    [InlineData("LevelBackButton", "LevelLoad", false)]
    [InlineData("Level1", "", false)]
    public void EscapeGoesBackByTheButtonsName(string name, string level, bool quit)
    {
        Add<BackButton>(name);
        // This first step checks that nothing is loaded or quit before Escape is pressed.
        Host.Step();
        Assert.False(Application.quitRequested || Application.loadedLevelName != "");
        Host.Key(KeyCode.Escape, true);
        Host.Step();
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(quit, Application.quitRequested);
    }

    [Fact]
    public void PickerOffersALevelOnlyWhileThePreviousKeyHoldsItsNumber()
    {
        Add<loadlevelsjava>("Picker");
        Host.Step();
        Assert.Equal(new[] { "Level1" }, Buttons());
        // level1 holding 2 unlocks Level2, while level2 holds 4 rather than 3, so no Level3
        // appears.
        PlayerPrefs.SetInt("level1", 2);
        PlayerPrefs.SetInt("level2", 4);
        Host.Step();
        Assert.Equal(new[] { "Level1", "Level2" }, Buttons());
        Host.Click(330, 100);
        Host.Step();
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("TruckBody3", "Level4", 4)]
    [InlineData("TruckBody7", "LevelMainMenu", 0)]
    public void GoalSavesTheUnlockInTheFrameItLoadsTheNextLevel(string truck, string level, int saved)
    {
        var goal = Add<CubeLevel1>("Goal");
        Host.Step();
        // TruckBody3 must load Level4 and save a total of 4 across level1 to level6 in the same
        // frame; TruckBody7 goes to the main menu and saves nothing.
        Host.Trigger(goal.gameObject, Body("Truck", truck));
        Host.Step();
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(saved, Enumerable.Range(1, 6).Sum(n => PlayerPrefs.GetInt("level" + n, 0)));
    }

    [Fact]
    public void AdGoalShowsAnAdOnTheFirstLevelsPath()
    {
        var goal = Add<forads>("Goal");
        Host.Step();
        Host.Trigger(goal.gameObject, Body("Truck", "TruckBody1"));
        // In one frame the first level's truck must show one ad, store 2 under level1 and load
        // Level2.
        Host.Step();
        Assert.Equal(1, Advertisement.shown);
        Assert.Equal(2, PlayerPrefs.GetInt("level1", 1));
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void AdShowsOnceThenAgainOnlyForALaterTruck()
    {
        var ads = Add<adzing>("Ads");
        // The first ad must show within three steps; TruckBody1 then adds none, and TruckBody4
        // adds the second.
        Host.Run(3);
        Assert.Equal(1, Advertisement.shown);
        Host.Trigger(ads.gameObject, Body("First", "TruckBody1"));
        Host.Run(2);
        Assert.Equal(1, Advertisement.shown);
        Host.Trigger(ads.gameObject, Body("Later", "TruckBody4"));
        Host.Run(2);
        Assert.Equal(2, Advertisement.shown);
    }

    [Fact]
    public void DeletingTheSaveLeavesLevel1Alone()
    {
        Add<loadlevelsjava>("Picker");
        var delete = Add<DeletSave>("Delete");
        PlayerPrefs.SetInt("level1", 2);
        Host.Step();
        Assert.Equal(new[] { "Level1", "Level2" }, Buttons());
        // Setting delet must hide Level2 again, while Level1 is still offered.
        delete.delet = true;
        Host.Step();
        Assert.Equal(new[] { "Level1" }, Buttons());
    }

    [Theory]
    [InlineData(330, 190, false)]
    [InlineData(20, 80, true)]
    public void SteeringChoiceLoadsTheTerrainInItsMode(float x, float y, bool tilt)
    {
        Truck();
        var pedal = Add<changingvarialetest>("Breakkk");
        // The pedal starts in the opposite mode; a click at (330, 190) must pick wheel steering
        // and one at (20, 80) tilt, and both load terrain-1.
        pedal.SteerViaAcc = !tilt;
        Add<NewBehaviourScript>("Choice").script = pedal;
        Host.Step();
        Host.Click(x, y);
        Host.Step();
        Assert.Equal("terrain-1", Application.loadedLevelName);
        Assert.Equal(tilt, pedal.SteerViaAcc);
    }

    [Fact]
    public void TerrainOptionTurnsOnTheTouchPedals()
    {
        var car = Truck();
        car.SterrinViaTouch = false;
        var pedal = Add<changingvarialetest>("Breakkk");
        pedal.gameObject.AddComponent<GUITexture>();
        pedal.wheelkidon = new GameObject("SteeringWheel");
        Add<option_in_terrain1>("Options");
        // A single step with the options object must switch on the pedal's usingDevice and the
        // car's SterrinViaTouch.
        Host.Step();
        Assert.True(pedal.usingDevice);
        Assert.True(car.SterrinViaTouch);
    }
}
