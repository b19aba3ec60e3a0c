using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's static state, run one at a time.
public class GameTests
{
    /// <summary>
    /// Find skips inactive objects, so this throws if the named object is hidden or gone.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static Transform Child(Transform parent, string name) => parent.Cast<Transform>().First(child => child.name == name);
    static RCCCarControllerV2 Controller => Host.logic.currentCar.GetComponent<RCCCarControllerV2>();
    static Transform Camera => UnityEngine.Camera.main.transform;
    static bool Paused => ((MainGameUIManager)Host.screen).pauseGameObject.gameObject.activeSelf;

    [Fact]
    public void StartingALevelShowsItAndPutsTheCarAtItsSpawnPoint()
    {
        // The value holds a dot, so Begin stores Level3Time as a float; without the dot it would
        // be stored as an int.
        Host.Begin("levelSelected=3", "Level3Time=10.0");

        var level = GameObject.Find("Level_3").transform;
        Assert.Null(GameObject.Find("Level_2"));
        var car = Host.logic.currentCar.transform;
        // Level_3 sits at (300, 0, 150) and its SpawnPoint 5, 0, 15 further on, so the car is
        // expected at (306, 0, 165).
        Assert.Equal(Child(level, "SpawnPoint").position + new Vector3(1, 0, 0), car.position);
        // Index 2 holds level 3's angle: 18 * 2 = 36 degrees.
        Assert.Equal(Host.logic.carYangle[2], car.localEulerAngles.y);
        Assert.Same(car, Camera.parent);
        Assert.Same(car, Camera.GetComponent<RCCCarCamera>().playerCar);
        Assert.Equal("10 sec.", Host.logic.timer.text);
        Assert.False(Get<AudioSource>("MusicManager").enabled);
    }

    [Fact]
    public void TheCountdownStopsTheCarAtTwoSecondsAndEndsTheLevelThreeSecondsLater()
    {
        Host.Begin("levelSelected=1", "Level1Time=10.0");

        // One second is Math.Round(1 / 0.25) = 4 frames.
        Host.Do("1");
        Assert.Equal("9 sec.", Host.logic.timer.text);
        Assert.Equal(1f, PlayerPrefs.GetFloat("timeSpentInGame"));
        Host.Do("7");
        Assert.Equal("2 sec.", Host.logic.timer.text);
        Assert.True(Controller.engineRunning);
        // One frame later, 8.25 seconds in with 1.75 left, the car stops.
        Host.Do("0.25");
        Assert.False(Controller.engineRunning);
        Assert.False(Controller.enabled);
        // Eleven more frames bring the run to 11 seconds without asking for a scene.
        Host.Do("2.75");
        Assert.Equal(-1, Application.requestedLevel);
        // The next frame, at 11.25 seconds and three seconds after the stop, asks for scene 2.
        Host.Do("0.25");
        Assert.Equal(2, Application.requestedLevel);
    }

    static void AssertPaused(bool paused)
    {
        Assert.Equal(paused, Paused);
        Assert.Equal(paused ? 0 : 1, Time.timeScale);
        Assert.Equal(!paused, Controller.enabled);
    }

    [Fact]
    public void PauseHoldsTheGameAndResumeUndoesIt()
    {
        Host.Begin("levelSelected=1", "Level1Time=10.0");

        Host.Do("pauseClicked");
        AssertPaused(true);
        Host.Do("1");
        // With the time scale at 0, each frame's deltaTime is 0, so the countdown holds.
        Assert.Equal(10f, Host.logic.timeRemaining);

        Host.Do("resumeClicked");
        AssertPaused(false);
        Host.Do("1");
        Assert.Equal(9f, Host.logic.timeRemaining);

        // The back key, down for one frame, pauses again.
        Host.Do("escape");
        AssertPaused(true);
    }

    [Fact]
    public void CameraViewsCycleThroughFourPoses()
    {
        Host.Begin("levelSelected=1");
        var follow = Camera.GetComponent<RCCCarCamera>();

        Host.Do("cameraClicked");
        Assert.True(follow.enabled);
        Assert.Equal((20.48f, 8.6f), (follow.distance, follow.height));
        Host.Do("cameraClicked");
        Host.Do("1");
        Assert.False(follow.enabled);
        // Vector3 does not override Equals, so these compare the three floats exactly through the
        // struct's default equality.
        Assert.Equal(new Vector3(-0.882f, 3.058f, 0.955f), Camera.localPosition);
        Assert.Equal(new Vector3(16.78f, 0f, 0f), Camera.localEulerAngles);
        Host.Do("cameraClicked");
        Host.Do("1");
        Assert.False(follow.enabled);
        Assert.Equal(new Vector3(0.0f, 6.5f, 13.85f), Camera.localPosition);
        Assert.Equal(new Vector3(23.1f, 180f, 1.1f), Camera.localEulerAngles);
        Host.Do("cameraClicked");
        // The fourth click returns to the follow camera, with the distance and height that
        // BuildGame set.
        Assert.True(follow.enabled);
        Assert.Equal((10.98f, 5.7f), (follow.distance, follow.height));
    }

    [Fact]
    public void ReplayAndMainMenuRestoreTimeAndMusicAndAskForTheirScenes()
    {
        Host.Begin("levelSelected=1");

        Host.Do("pauseClicked");
        Host.Do("replayClicked");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get<AudioSource>("MusicManager").enabled);
        Assert.Equal(1, Application.requestedLevel);

        // replayClicked only asks for scene 1; the test loads it itself, so that the pause and
        // main-menu buttons act on a fresh game scene.
        Host.Load(1);
        Host.Do("pauseClicked");
        Host.Do("mainMenuClicked");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get<AudioSource>("MusicManager").enabled);
        Assert.Equal(0, Application.requestedLevel);
    }

    [Fact]
    public void LevelCompletedPaysTheRewardAndUnlocksTheNextMission()
    {
        Host.Begin("completed", "levelSelected=3", "Level3Reward=500", "CurrentCash=1200", "Level4Locked=1");
        Host.Load(2);

        var screen = (LevelCompleted)Host.screen;
        Assert.Equal("REWARD: 500", screen.rewardText.text);
        // 1200 cash plus the reward of 500 gives 1700, both shown and saved.
        Assert.Equal("1700", screen.currentBucksText.text);
        Assert.Equal(1700, PlayerPrefs.GetInt("CurrentCash"));
        // The next level's lock pref goes from 1 to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Level4Locked"));
        Host.Do("nextMissionClicked");
        Assert.Equal(4, PlayerPrefs.GetInt("levelSelected"));
        Assert.Equal(1, Application.requestedLevel);
    }

    [Fact]
    public void LevelFailedShowsTheCashUnchangedAndOffersReplayAndMainMenu()
    {
        Host.Begin("failed", "levelSelected=1", "CurrentCash=1200");
        Host.Load(2);

        Assert.Equal("1200", ((LevelFailed)Host.screen).currentBucksText.text);
        Assert.Equal(1200, PlayerPrefs.GetInt("CurrentCash"));
        Host.Do("replayClicked");
        Assert.Equal(1, Application.requestedLevel);
        Host.Do("mainMenuClicked");
        Assert.Equal(0, Application.requestedLevel);
    }

    [Fact]
    public void FreeplayModeOnePlaysLevelOneUntimedModeTwoPointsTheArrowOthersHideIt()
    {
        Host.Begin("levelSelected=5", "freeplayMode=1", "Level1Time=10.0");
        // Mode 1 plays level 1 even though levelSelected is 5, and it hides the timer panel.
        Assert.Equal(1, Host.logic.currentLevel);
        Assert.False(Host.logic.timer.transform.parent.gameObject.activeSelf);
        Assert.Null(GameObject.Find("Level_1"));
        Assert.False(Host.arrow.gameObject.activeSelf);
        Host.Do("5");
        // Five seconds on, the untimed run still shows the full 10.
        Assert.Equal(10f, Host.logic.timeRemaining);

        // Calling Begin again clears objects and prefs, so one test can check three modes.
        Host.Begin("levelSelected=2", "freeplayMode=2");
        Host.Do("0.25");
        Assert.True(Host.arrow.gameObject.activeSelf);
        var toEnd = Child(GameObject.Find("Level_2").transform, "Ending Point").position - Host.arrow.position;
        // The expected yaw uses the stub's LookAt formula, atan2 of x over z in degrees, aimed at
        // Level_2's Ending Point at (240, 0, 160), and is checked to three decimals.
        Assert.Equal(Math.Atan2(toEnd.x, toEnd.z) * 180 / Math.PI, Host.arrow.localEulerAngles.y, 3);

        Host.Begin("levelSelected=2", "freeplayMode=3");
        Assert.False(Host.arrow.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1, false, true)]
    [InlineData(2, false, false)]
    [InlineData(3, true, false)]
    public void ControlSelectedSetsTheSteering(int control, bool accelerometer, bool steeringWheel)
    {
        // Row by row: 1 steers by the wheel, 2 by neither, and 3 by the accelerometer.
        Host.Begin("levelSelected=1", "controlSelected=" + control);

        Assert.Equal(accelerometer, Controller.useAccelerometerForSteer);
        Assert.Equal(steeringWheel, Controller.steeringWheelControl);
    }

    [Fact]
    public void AMissingLevelTimeEndsATimedRunAtOnce()
    {
        Host.Begin("levelSelected=4");

        // No Level4Time pref is set, so GetFloat gives 0 and a single frame is enough to stop the
        // car.
        Assert.Equal("0 sec.", Host.logic.timer.text);
        Host.Do("0.25");
        Assert.False(Controller.engineRunning);
    }

    [Fact]
    public void NextMissionAfterLevelTwentyStaysAtTwenty()
    {
        Host.Begin("completed", "levelSelected=20");
        Host.Load(2);

        Host.Do("nextMissionClicked");
        // The level index is held at 20, the last of the 20 levels that BuildGame makes.
        Assert.Equal(20, PlayerPrefs.GetInt("levelSelected"));
    }
}
