// The console player: stands in for the Unity player. It builds the scenes (Scenes.cs), runs the frames
// and takes typed commands, one a line; the stand-ins print what a person would see or hear outside
// the scene. No game rule lives here.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>Seconds the game runs after a tap, a swipe or the back key.</summary>
    const float AfterInput = .5f;

    public static void Main()
    {
        Boot(Environment.GetEnvironmentVariable("PLAYER_DATA_FOLDER")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "swipe-player"));
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try { Do(line); }
            catch (Exception e) { Console.WriteLine("error " + e); }
        }
    }

    /// <summary>Starts the game afresh on the given persistentDataPath.</summary>
    public static void Boot(string dataFolder)
    {
        Engine.Reset();
        Directory.CreateDirectory(dataFolder);
        Application.persistentDataPath = dataFolder;
        Engine.AddScene(CONSTANT.GAME_PLAY_SCENE, Scenes.GamePlay);
        Engine.AddScene("Language", Scenes.Language);
        Engine.AddScene("More", Scenes.More);
        Engine.AddScene("Stats", Scenes.Stats);
        Engine.Build(Scenes.KeptAlive);
        Engine.LoadNow(CONSTANT.GAME_PLAY_SCENE);
        Engine.Run(AfterInput);
    }

    public static void Do(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "tap":
                var button = Engine.Objects.Where(o => o.name == argument && o.activeInHierarchy)
                    .Select(o => o.GetComponent<UnityEngine.UI.Button>()).FirstOrDefault(b => b != null);
                if (button == null) { Engine.Print("no active button " + argument); return; }
                button.onClick.Invoke();
                break;
            case "swipe":
                Swipe(argument);
                break;
            case "back":
                Input.PressKey(KeyCode.Escape);
                break;
            case "wait":
                Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                return;
            case "look":
                foreach (var root in Engine.Objects.Where(o => o.transform.parent == null && o.activeSelf))
                    Look(root.transform, "");
                return;
            case "quit":
                Engine.quit = true;
                return;
            case "":
                return;
            default:
                Engine.Print("commands: tap NAME, swipe up|down|left|right, back, wait SECONDS, look, quit");
                return;
        }
        Engine.Run(AfterInput);
    }

    /// <summary>Drags the mouse across the middle of the screen: down in one frame, up in the next.</summary>
    static void Swipe(string direction)
    {
        var from = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        var drag = direction == "up" ? new Vector3(0, 300, 0) : direction == "down" ? new Vector3(0, -300, 0)
            : direction == "left" ? new Vector3(-300, 0, 0) : new Vector3(300, 0, 0);
        Input.SetMouse(true, false, from);
        Engine.Frame();
        Input.SetMouse(false, true, from + drag);
    }

    /// <summary>Prints the objects a person can see: texts, buttons, images and arrows on the screen.</summary>
    static void Look(Transform t, string indent)
    {
        if (!Shows(t)) return;
        var text = t.GetComponent<Text>();
        var image = t.GetComponent<Image>();
        var arrow = t.GetComponent<Arrow>();
        Engine.Print(indent + t.gameObject.name + (text != null ? " \"" + text.text + "\"" : "")
            + (image != null && image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "")
            + (arrow != null ? " arrow " + arrow.arrowSign : ""));
        foreach (Transform child in t)
            Look(child, indent + "  ");
    }

    static bool Shows(Transform t)
    {
        var onScreen = Math.Abs(t.localPosition.x) <= Screen.width && Math.Abs(t.localPosition.y) <= Screen.height;
        return t.gameObject.activeSelf && onScreen && (t.GetComponent<Text>() != null || t.GetComponent<Image>() != null
            || t.GetComponent<Arrow>() != null || t.Cast<Transform>().Any(Shows));
    }
}
