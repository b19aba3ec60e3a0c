// The start: does the engine's part for the game. It builds the objects that each scene holds, runs
// the scripts' lifecycle frame by frame through the engine stand-in, and clicks the buttons that its
// command line names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>The fixed frame step, in seconds.</summary>
    public const float Step = 0.25f;
    /// <summary>Scene 2 holds LevelCompleted when set, else LevelFailed.</summary>
    public static bool completed;
    /// <summary>The scene now loaded: 0 main menu (not in this project), 1 the game, 2 the level end.</summary>
    public static int scene;
    /// <summary>The script whose public methods are the buttons of the scene now loaded.</summary>
    public static MonoBehaviour screen;
    public static GameLogic logic;
    public static Transform arrow;

    public static void Main(string[] args)
    {
        var steps = Begin(args);
        Print();
        foreach (var step in steps)
        {
            if (scene == 0) break;
            Do(step);
            if (Application.requestedLevel >= 0) Load(Application.requestedLevel);
            Print();
        }
    }

    /// <summary>Starts afresh: key=value words set PlayerPrefs as the main menu would, "completed" or
    /// "failed" chooses scene 2's screen; the kept objects are made and scene 1 loads. Returns the steps.</summary>
    public static List<string> Begin(params string[] args)
    {
        GameObject.All.Clear();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        completed = false;
        var steps = new List<string>();
        foreach (var arg in args)
        {
            var pair = arg.Split('=');
            if (pair.Length == 2 && pair[1].Contains('.')) PlayerPrefs.SetFloat(pair[0], float.Parse(pair[1], CultureInfo.InvariantCulture));
            else if (pair.Length == 2) PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
            else if (arg == "completed" || arg == "failed") completed = arg == "completed";
            else steps.Add(arg);
        }
        Kept("MusicManager").AddComponent<AudioSource>();
        var sound = Kept("SoundManager");
        sound.AddComponent<SoundManager>();
        sound.AddComponent<AudioSource>();
        Kept("AdsInappManager").AddComponent<AdsInappManager>();
        Kept("CrossPromotion").AddComponent<CrossPromotion>();
        Load(1);
        return steps;
    }

    /// <summary>A button (a public method of the screen's script), "escape" (the back key down for one
    /// frame), or seconds of frames at the fixed step, stopping early when a scene is asked for.</summary>
    public static void Do(string step)
    {
        if (step == "escape")
        {
            Input.pressed = KeyCode.Escape;
            Engine.Frame(Step);
        }
        else if (float.TryParse(step, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
        {
            for (int frame = 0; frame < Math.Round(seconds / Step) && Application.requestedLevel < 0; frame++) Engine.Frame(Step);
        }
        else screen.GetType().GetMethod(step).Invoke(screen, null);
    }

    public static void Load(int level)
    {
        scene = level;
        Application.requestedLevel = -1;
        if (level == 1) Engine.LoadScene(BuildGame);
        else if (level == 2) Engine.LoadScene(BuildLevelEnd);
    }

    static void BuildGame()
    {
        var levels = new GameObject("Levels");
        for (int n = 1; n <= 20; n++)
        {
            var level = Child("Level_" + n, levels, new Vector3(100 * n, 0, 50 * n));
            Child("SpawnPoint", level, new Vector3(5, 0, 5 * n));
            Child("Ending Point", level, new Vector3(40, 0, 60));
            level.SetActive(false);
        }
        var car = new GameObject("Car");
        var controller = car.AddComponent<RCCCarControllerV2>();
        controller.useAccelerometerForSteer = controller.steeringWheelControl = true;
        var arrowObject = Child("Arrow", car, new Vector3(0, 2, 0));
        arrowObject.AddComponent<LookAtTargetController>();
        arrow = arrowObject.transform;
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<RCCCarCamera>();
        follow.distance = 10.98f;
        follow.height = 5.7f;
        var pause = new GameObject("Pause Panel");
        pause.SetActive(false);
        var manager = new GameObject("ScriptManager");
        logic = manager.AddComponent<GameLogic>();
        logic.timer = Child("Timer", new GameObject("Timer Panel"), default).AddComponent<Text>();
        logic.levelsContainer = levels;
        logic.currentCar = car;
        logic.cars = new[] { car };
        logic.carYangle = Enumerable.Range(0, 20).Select(n => 18f * n).ToArray();
        var ui = manager.AddComponent<MainGameUIManager>();
        ui.pauseGameObject = pause.AddComponent<Image>();
        screen = ui;
    }

    static void BuildLevelEnd()
    {
        var end = new GameObject(completed ? "LevelCompleted" : "LevelFailed");
        var cash = Child("Cash Text", end, default).AddComponent<Text>();
        if (completed)
        {
            var script = end.AddComponent<LevelCompleted>();
            script.currentBucksText = cash;
            script.rewardText = Child("Reward Text", end, default).AddComponent<Text>();
            screen = script;
        }
        else
        {
            var script = end.AddComponent<LevelFailed>();
            script.currentBucksText = cash;
            screen = script;
        }
    }

    static GameObject Kept(string name)
    {
        var kept = new GameObject(name);
        GameObject.DontDestroyOnLoad(kept);
        return kept;
    }

    static GameObject Child(string name, GameObject parent, Vector3 localPosition)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    static string Shown(Component component) => component.gameObject.activeSelf ? "shown" : "hidden";

    /// <summary>What a player would see and what the scripts changed.</summary>
    static void Print()
    {
        Console.WriteLine("== scene " + scene + (scene == 0 ? ", the main menu: not in this project" : ""));
        if (scene == 1)
        {
            var car = logic.currentCar.transform;
            var controller = car.GetComponent<RCCCarControllerV2>();
            var camera = Camera.main.transform;
            var follow = camera.GetComponent<RCCCarCamera>();
            Console.WriteLine($"timer: {logic.timer.text} (panel {Shown(logic.timer.transform.parent)})");
            Console.WriteLine($"car: at {car.position}, yaw {car.localEulerAngles.y:0.##}; controller enabled {controller.enabled}, " +
                $"accelerometer steer {controller.useAccelerometerForSteer}, steering wheel {controller.steeringWheelControl}, engine {(controller.engineRunning ? "on" : "off")}");
            Console.WriteLine($"camera: parent {camera.parent?.name}, follow enabled {follow.enabled}, distance {follow.distance}, height {follow.height}, " +
                $"local position {camera.localPosition}, local angles {camera.localEulerAngles}");
            Console.WriteLine($"arrow: {Shown(arrow)}, yaw {arrow.localEulerAngles.y:0.##}");
            Console.WriteLine($"pause panel: {Shown(((MainGameUIManager)screen).pauseGameObject)}; time scale {Time.timeScale}");
        }
        else if (scene == 2)
        {
            foreach (Transform text in screen.transform) Console.WriteLine($"{text.name}: {text.GetComponent<Text>().text}");
        }
        Console.WriteLine("music: " + (GameObject.Find("MusicManager").GetComponent<AudioSource>().enabled ? "on" : "off"));
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.saved.Select(pref => $"{pref.Key}={pref.Value}")));
    }
}
