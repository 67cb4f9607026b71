// Does Unity's part for the game's scripts: builds the scene, calls Awake, Start and one frame of
// Update per typed command, delivers clicks, keys and the gallery's answer, and prints what the
// screen shows after each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Kakera;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Owns one of each behaviour and the GameObjects wired into their public fields, so Run and Screen
/// can drive and read the same objects that the behaviours toggle.
/// </summary>
public class Scene
{
    /// <summary>
    /// Holds every object made by Make, in creation order; Screen lists the active ones in that
    /// same order.
    /// </summary>
    public readonly List<GameObject> objects = new List<GameObject>();
    public readonly GamePlay gamePlay = new GamePlay();
    public readonly TaskDetailManager taskDetail = new TaskDetailManager();
    public readonly Timer timer = new Timer();
    public readonly PickerController picker = new PickerController();
    public readonly Unimgpicker unimgpicker = new Unimgpicker();
    /// <summary>
    /// Gives the order in which Awake, Start and every Update are sent.
    /// </summary>
    readonly MonoBehaviour[] behaviours;

    public Scene()
    {
        Application.bundleIdentifier = "com.example.dailychallenge";
        // The chained assignment gives gamePlay and timer one shared object, so either behaviour's
        // SetActive shows up under the single name mainMenu; the same holds for timerPannel and
        // share below.
        gamePlay.mainMenu = timer.mainMenu = Make("mainMenu", true);
        gamePlay.startButton = Make("startButton", true);
        gamePlay.missionPannel = Make("missionPannel", false);
        // Creates mission0 to mission15, all inactive; a test sets missionUnlock to 3 and then
        // expects only mission3 to be on after Start.
        gamePlay.missonList = Enumerable.Range(0, 16).Select(i => Make("mission" + i, false)).ToArray();
        gamePlay.sendEvedancePannel = Make("sendEvedancePannel", false);
        gamePlay.timerPannel = timer.timePannel = Make("timerPannel", false);
        picker.pickerButton = Make("pickerButton", true);
        picker.confirmPannel = Make("confirmPannel", false);
        picker.browerPannel = Make("browerPannel", true);
        picker.SharePannel = Make("SharePannel", false);
        gamePlay.share = picker.share = Make("share", false);
        taskDetail.taskNumber = new Text();
        taskDetail.taskDetial = new Text();
        timer.timeText = new Text();
        timer.style = new GUIStyle();
        picker.photo = new RawImage();
        // Private [SerializeField] fields, set as Unity's scene loader would.
        Serialize(picker, "imagePicker", unimgpicker);
        // GetField returns null for a name the class lacks, so a misspelt field makes SetValue
        // throw here rather than fail later.
        Serialize(picker, "imageRenderer", new MeshRenderer());

        behaviours = new MonoBehaviour[] { gamePlay, taskDetail, timer, picker, unimgpicker };
        // Every Awake runs before any Start, so a Start can rely on fields that another behaviour
        // set up in its Awake.
        foreach (var behaviour in behaviours) behaviour.SendMessage("Awake");
        foreach (var behaviour in behaviours) behaviour.SendMessage("Start");
    }

    GameObject Make(string name, bool active)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(active);
        objects.Add(gameObject);
        return gameObject;
    }

    static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>Runs one typed command and the frame it belongs to; returns the screen line.</summary>
    public string Run(string command)
    {
        // The limit of 2 keeps the rest of the line whole, so "pick /tmp/my photo.png" passes
        // "/tmp/my photo.png" as one path.
        var words = command.Split(' ', 2);
        // Both are reset on every command, so a key press or elapsed time lasts one frame only;
        // every command other than wait runs a zero-length frame.
        Input.keyDown = KeyCode.None;
        Time.deltaTime = 0;
        switch (words[0])
        {
            case "escape": Input.keyDown = KeyCode.Escape; break;
            // The invariant culture makes "0.5" parse the same on any locale; "wait" with no
            // number throws IndexOutOfRangeException.
            case "wait": Time.deltaTime = float.Parse(words[1], CultureInfo.InvariantCulture); break;
            case "timer": timer.btnStart(); break;
            case "picker": picker.OnPressShowPicker(); break;
            // Delivers the path to the private OnComplete by reflection, the way the device's
            // answer would arrive.
            case "pick": unimgpicker.SendMessage("OnComplete", words[1]); break;
            case "ok": picker.ok(); break;
            // Any other line is taken whole as a button name, for example "btnStart".
            default: gamePlay.btnClick(command); break;
        }
        foreach (var behaviour in behaviours) behaviour.SendMessage("Update");
        return Screen();
    }

    public string Screen()
    {
        var photo = picker.photo.texture;
        // Tests split this line on '|' and search the first part, so the object names must stay
        // before the first bar.
        return "screen: " + string.Join(" ", objects.Where(o => o.activeSelf).Select(o => o.name))
            + " | task " + taskDetail.taskNumber.text + " " + taskDetail.taskDetial.text
            + " | timer " + timer.timeText.text
            + " | photo " + (photo == null ? "none" : photo.width + "x" + photo.height);
    }
}

static class Program
{
    static void Main()
    {
        bool quit = false;
        // Application.Quit raises this event; the loop below then stops before reading another
        // line.
        Application.quitting += () => quit = true;
        var scene = new Scene();
        // Shows the state after Start, before any command is typed.
        Console.WriteLine(scene.Screen());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines are skipped and run no frame.
            if (line != "")
                Console.WriteLine(scene.Run(line));
        }
    }
}
