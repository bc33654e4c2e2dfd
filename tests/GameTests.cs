/*
 * Plays each part of the game through the registered scenes and checks what the scripts leave in
 * scene objects, the saved store, Time.timeScale and the console log. Each test starts from the
 * constructor's empty store, a timeScale of 1 and a fresh log. Open loads a scene by name and runs
 * one frame to build it, and Play goes on to choose the level and press the objective's OK. Game
 * time moves only through Engine.Frame, whose seconds argument advances the clock, and the car
 * moves through Scenes.Drive or by setting its position. Messages such as OnCollisionEnter are
 * also sent by hand to reach a case directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The scripts share global state (the store, timeScale, statics), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each part of the game, played on the example's scenes, each from a clean store.</summary>
public class GameTests
{
    /// <summary>
    /// Scenes are registered once per run, because Engine.scenes is static and the build indices
    /// that the loading scene relies on come from this order.
    /// </summary>
    static GameTests() => Scenes.Register();

    /// <summary>
    /// Captures console output, where Debug.Log and so the ad and gizmo lines also land. A new
    /// writer per test keeps the counts to that test.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // With the store empty, every GetInt gives 0, so each item and every level past the first
        // starts locked.
        File.Delete(PlayerPrefs.path);
        // timeScale is static, and many tests end with the game paused at 0.
        Time.timeScale = 1;
        Console.SetOut(log);
    }

    int Ads => Regex.Matches(log.ToString(), "ad shown").Count;
    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    static bool Playable(GameObject button) => button.GetComponent<Button>().interactable;
    /// <summary>
    /// Only(1, 3) gives { false, true, false }.
    /// </summary>
    static bool[] Only(int index, int count) => Enumerable.Range(0, count).Select(i => i == index).ToArray();
    static Collision Hit(GameObject car) => new Collision { gameObject = car };

    static void Open(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    /// <summary>The level scene for the level, with the objective's OK pressed.</summary>
    static GameManager Play(int level)
    {
        // currentLevel is set before the load because PlayerPositionManager reads it in Awake to
        // show that level's items.
        PlayerPositionManager.currentLevel = level;
        Open("level");
        Find<ObjectiveScript>().ButtonOKClicked();
        return Find<GameManager>();
    }

    static void DriveTo(GameObject car, Vector3 target)
    {
        // The cap of 500 frames covers 1000 units. The loop ends on exact equality, which Drive's
        // snap to the target provides.
        for (int i = 0; i < 500 && car.transform.position != target; i++) Scenes.Drive(car, target);
    }

    [Fact]
    public void LevelSelectionUnlocksSavedLevelsShowsAnAdAndMoves()
    {
        PlayerPrefs.SetInt("levelThere", 1);
        Open("levelSelection");
        var menu = Find<LevelLockManager>();
        // With levelThere 1 saved, only buttons[1], the level 3 button, is playable, and that
        // button has lost one of its two children.
        Assert.Equal(Only(1, 9), menu.buttons.Select(Playable));
        Assert.Equal(1, menu.buttons[1].transform.childCount);
        Assert.Equal(1, Ads);
        // Five steps of 0.25 from 0 would reach 1.25, but the scrollbar holds at 1, and one step
        // back gives 0.75.
        for (int i = 0; i < 5; i++) menu.moveLeft();
        Assert.Equal(1f, menu.viewSlider.value);
        menu.moveRight();
        Assert.Equal(0.75f, menu.viewSlider.value);
        // Index 2 is level 3. After one frame, the loading scene stands and the choice is held in
        // currentLevel.
        menu.startLevel(2);
        Engine.Frame();
        Assert.Equal(2, PlayerPositionManager.currentLevel);
        Assert.NotNull(Find<LoadingScript>());
        Open("levelSelection");
        Find<LevelLockManager>().backToMain();
        Engine.Frame();
        Assert.NotNull(Find<ColorLockManager>());
    }

    [Fact]
    public void LoadingGoesOnToTheLevel()
    {
        PlayerPositionManager.currentLevel = 0;
        Open("loading");
        // Open built the loading scene, whose Start asked for the next index; this frame builds
        // the level.
        Engine.Frame();
        Assert.NotNull(Find<GameManager>());
    }

    [Fact]
    public void LevelShowsOnlyItsItemsAndWaitsForTheObjective()
    {
        PlayerPositionManager.currentLevel = 4;
        Open("level");
        Assert.Equal(Only(4, 10), Find<PlayerPositionManager>().levelItems.Select(i => i.activeSelf));
        var objective = Find<ObjectiveScript>();
        Assert.Equal(objective.missions[4], objective.missonTextDisplay.text);
        Assert.Equal(0f, Time.timeScale);
        objective.ButtonOKClicked();
        Assert.False(objective.Obj_Canvas.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CountdownShowsTheTimeLeftAndFailsOnceWhenItRunsOut()
    {
        var game = Play(0);
        var timer = Find<TimeManager>();
        // Five game seconds pass in one frame, since a frame's deltaTime is its seconds times
        // timeScale; level 1 has 120 seconds.
        Engine.Frame(5);
        Assert.Equal("01:54", timer.timeText.text);
        Engine.Frame(200);
        Assert.Equal("00:00", timer.timeText.text);
        Assert.True(game.levelFailedMenu.activeSelf);
        // Two more frames after the failure still leave a single ad in the log, so the failure is
        // handled once.
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(1, Ads);
    }

    [Fact]
    public void CheckpointLeadsToTheFinishAndLevel5ShowsNoDistance()
    {
        // In level 3, the car starts at the origin and the checkpoint is at z = 100, hence 100 m.
        // At the checkpoint, the finish is 50 units ahead.
        var game = Play(2);
        Engine.Frame();
        Assert.Equal("100 m", game.distance_Remaining.text);
        var checkpoint = Find<NextDestination>();
        DriveTo(game.Car, checkpoint.transform.position);
        Assert.True(checkpoint.finalFinish.activeSelf);
        Assert.False(checkpoint.GetComponent<MapMarker>().isActive);
        Assert.Same(checkpoint.finalFinish, Find<ArrowDirection>().Destination);
        Assert.Null(Find<NextDestination>());
        Assert.Equal("50 m", game.distance_Remaining.text);

        game = Play(5);
        Engine.Frame();
        Assert.Equal("xxxx", game.distance_Remaining.text);
    }

    [Fact]
    public void ReplayedLevelWithSeveralGoalsLeadsToTheFinishAgain()
    {
        var game = Play(2);
        DriveTo(game.Car, Find<NextDestination>().transform.position);
        game = Play(2);
        DriveTo(game.Car, Find<NextDestination>().transform.position);
        Assert.Equal("50 m", game.distance_Remaining.text);
    }

    [Fact]
    public void FinishCompletesAfterItsDelayAndTheCubeAtOnce()
    {
        var game = Play(0);
        var finish = Find<DestinationManager>().gameObject;
        // The helicopter is not tagged Player, so its hit completes nothing.
        finish.SendMessage("OnCollisionEnter", Hit(game.Helicopter));
        finish.SendMessage("OnCollisionEnter", Hit(game.Car));
        // Level 1 completes more than 0.4 and at most 0.55 game seconds after the hit; level 2
        // below takes more than 1.4 and at most 1.55.
        Engine.Frame(0.4f);
        Assert.False(game.levelCompleteMenu.activeSelf);
        Engine.Frame(0.15f);
        Assert.True(game.levelCompleteMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        game = Play(1);
        Find<DestinationManager>().gameObject.SendMessage("OnTriggerEnter", game.Car.GetComponent<Collider>());
        Engine.Frame(1.4f);
        Assert.False(game.levelCompleteMenu.activeSelf);
        Engine.Frame(0.15f);
        Assert.True(game.levelCompleteMenu.activeSelf);

        game = Play(3);
        var cube = Find<CubeHitScript>().gameObject;
        cube.SendMessage("OnTriggerEnter");
        Assert.True(game.levelCompleteMenu.activeSelf);
        Assert.False(cube.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void Level5CountsSnowmenAndCompletesOnlyAfterTen()
    {
        var game = Play(5);
        var snowmen = Object.FindObjectsOfType<CoinCollection>().Where(c => c.CompareTag("coin")).ToArray();
        Assert.Null(Find<ArrowDirection>());
        // Nine of the ten snowmen are hit, and the finish then does nothing even after two
        // seconds. The tenth snowman lets the same hit complete the level.
        foreach (var snowman in snowmen.Skip(1)) snowman.gameObject.SendMessage("OnTriggerEnter");
        Assert.Equal("9/10", snowmen[0].Snowman_COUNT_toDisplay.text);
        var finish = Find<DestinationManager>().gameObject;
        finish.SendMessage("OnCollisionEnter", Hit(game.Car));
        Engine.Frame(2);
        Assert.False(game.levelCompleteMenu.activeSelf);
        snowmen[0].gameObject.SendMessage("OnTriggerEnter");
        finish.SendMessage("OnCollisionEnter", Hit(game.Car));
        Engine.Frame(0.6f);
        Assert.True(game.levelCompleteMenu.activeSelf);
    }

    [Fact]
    public void CoinAddsFiftyOnceAndTheMenuShowsTheTotal()
    {
        var game = Play(0);
        var coin = Object.FindObjectsOfType<CoinCollection>().First(c => c.CompareTag("coin")).transform.position;
        DriveTo(game.Car, coin);
        // Driving away takes the car out of reach, so the return is a fresh contact, yet the store
        // still holds only 50.
        DriveTo(game.Car, new Vector3(0, 0, 0));
        DriveTo(game.Car, coin);
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
        // The coin display's own CoinCollection is made before the coins, so Find returns it.
        Assert.Equal("50", Find<CoinCollection>().coinsText.text);
        Open("startMenu");
        Assert.Equal("50", Find<TotalCoins>().coinsGUI.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void GameMenusPauseFailCompleteRestartAndGoBack()
    {
        var game = Play(0);
        game.pauseGame();
        Assert.True(game.pauseMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        game.resumeGame();
        Assert.False(game.pauseMenu.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        game.levelFailed();
        Assert.True(game.levelFailedMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // Ads counts the whole log, so the 3 at the end includes this ad.
        Assert.Equal(1, Ads);
        game.levelComplete();
        Assert.True(game.levelCompleteMenu.activeSelf);
        game.restartGame();
        // restartGame goes through the loading scene: this frame builds loading, and the next
        // builds the level again.
        Engine.Frame();
        Assert.NotNull(Find<LoadingScript>());
        Engine.Frame();
        Find<GameManager>().backToMain();
        Engine.Frame();
        Assert.NotNull(Find<TotalCoins>());
        Assert.Equal(3, Ads);
    }

    [Fact]
    public void NextLevelSavesKeysThatLevelSelectionReadsAndTheLastUnlocksNothing()
    {
        var game = Play(0);
        // From index 0, nine nextLevel calls reach index 9. The tenth leaves the store file
        // unchanged but still moves currentLevel to 10.
        for (int n = 0; n < 9; n++) game.nextLevel();
        var saved = File.ReadAllText(PlayerPrefs.path);
        game.nextLevel();
        Assert.Equal(saved, File.ReadAllText(PlayerPrefs.path));
        Assert.Equal(10, PlayerPositionManager.currentLevel);
        // This frame loads the level selection, where every button is now playable.
        Engine.Frame();
        Assert.All(Find<LevelLockManager>().buttons, b => Assert.True(Playable(b)));
    }

    [Fact]
    public void OnlyLevel6FailsFarFromTheHelicopter()
    {
        // Index 6 is level 7, the helicopter mission, and index 0 is a plain level for comparison.
        // Moving the car to z = -100 puts it about 202 units from the helicopter at (0, 30, 100).
        foreach (int level in new[] { 0, 6 })
        {
            var game = Play(level);
            Engine.Frame();
            Assert.False(game.levelFailedMenu.activeSelf);
            game.Car.transform.position = new Vector3(0, 0, -100);
            Engine.Frame();
            Assert.Equal(level == 6, game.levelFailedMenu.activeSelf);
        }
    }

    [Fact]
    public void GaragePaintsAndDecalsTheCarOfTheLevel()
    {
        Open("newShopRover");
        var garage = Find<ColorManager>();
        Assert.True(garage.ColorHolder.activeSelf);
        garage.showVinals();
        Assert.True(garage.VinalHolder.activeSelf);
        Assert.False(garage.ColorHolder.activeSelf);
        garage.ChangeColorNow(2);
        // CarBody is one static material, so the colour set in the garage is the colour in the
        // level.
        Assert.Equal(garage.colors[2], Scenes.CarBody.color);
        garage.applyVinals(3);
        Assert.Equal(Only(3, 6), garage.vinals.Select(v => v.activeSelf));
        Play(0);
        Assert.Equal(garage.colors[2], Scenes.CarBody.color);
        Assert.Equal(Only(3, 6), Find<VinalManager>().vinals.Select(v => v.activeSelf));
    }

    [Fact]
    public void WatchingTheAdUnlocksOnlyThatItem()
    {
        Open("newShopRover");
        var locks = Find<ColorLockManager>();
        // With the store empty, all ten lock buttons start locked.
        Assert.DoesNotContain(locks.colorBTN, Playable);
        locks.watchAdToUnlock("colorTwo");
        Assert.True(locks.watchAdDailog.activeSelf);
        locks.hideWatchAd();
        Assert.False(locks.watchAdDailog.activeSelf);
        locks.watchAdToUnlock("vinalOne");
        locks.watchAd();
        Assert.Equal(1, PlayerPrefs.GetInt("vinalOne"));
        Assert.False(locks.watchAdDailog.activeSelf);
        // Only button 5, the first decal, is unlocked, and it has lost one of its two children.
        Assert.Equal(Only(5, 10), locks.colorBTN.Select(Playable));
        Assert.Equal(1, locks.colorBTN[5].transform.childCount);
    }

    [Fact]
    public void MenuCameraLoopsThroughTheWaypointsThatAreDrawn()
    {
        Open("startMenu");
        var cam = Find<FlyCam>().transform;
        // waypoints is static, and the WaypointCam's own transform is its first entry.
        var waypoints = WaypointCam.waypoints;
        Assert.Same(Find<WaypointCam>().transform, waypoints[0]);
        var reached = new List<int>();
        for (int f = 0; f < 600; f++)
        {
            Engine.Frame();
            // A distance in camera space equals the world distance, because the inverse rotation
            // keeps lengths; a waypoint within 10 units counts as reached. The 600 frames are 60
            // game seconds.
            int near = Array.FindIndex(waypoints, w => cam.InverseTransformPoint(w.position).magnitude < 10);
            // Only a change of waypoint is recorded, so the list reads as the order of visits.
            if (near >= 0 && (reached.Count == 0 || reached[^1] != near)) reached.Add(near);
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 0 }, reached.Take(5));
        Find<WaypointCam>().gameObject.SendMessage("OnDrawGizmos");
        // Each waypoint gives two gizmo log lines, eight for the four waypoints.
        Assert.Equal(2 * waypoints.Length, Regex.Matches(log.ToString(), "gizmo").Count);
    }

    [Fact]
    public void KaizenShowsAnInterstitialAd()
    {
        Play(0);
        Find<Kaizen>().ShowAds();
        // ShowAds passes no placement, so the default "video" placement is logged.
        Assert.Contains("ad shown: video", log.ToString());
    }
}
