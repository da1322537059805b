// The host: does Unity's part for the game's scripts. It builds the scene, sends Awake, Start
// and Update, releases keys and clicks buttons, reading one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// GUIScript's own public GameObject fields. Load gives each one a new object named after the
    /// field, and State reports the active ones by that name.
    /// </summary>
    static readonly FieldInfo[] guiObjects =
        typeof(GUIScript).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(f => f.FieldType == typeof(GameObject)).ToArray();
    public static GUIScript gui;
    public static Text label;

    // The scenes of the build, by index, set once as Unity's build settings are.
    static Host() =>
        Application.levels = new[] { "menu", "level1", "2ndLastScene", "3rdlast scene", "4rthLastScene", "5thLastScene" };

    static void Main()
    {
        // Starts on level 1 and prints the state before any command, then prints one state line
        // for each input line until input ends.
        Load(1);
        Console.WriteLine(State());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
    }

    // Builds the same layout for every level, as the scene would hold it, then Awake and Start.
    public static void Load(int level)
    {
        // Set before anything is built, so that Awake and Start read the index of the scene being
        // loaded.
        Application.loadedLevel = level;
        // Drops the last scene's objects, so Send and FindGameObjectsWithTag reach only the new
        // ones.
        GameObject.all.Clear();
        gui = new GameObject("gui").AddComponent<GUIScript>();
        foreach (var field in guiObjects)
            field.SetValue(gui, new GameObject(field.Name));
        // The level-complete menu is the only GUI object that starts hidden.
        gui.levelCompleteMenu.SetActive(false);
        // Three enemies, and each "kill" deactivates the first one still active.
        for (int i = 0; i < 3; i++)
            new GameObject("enemy").tag = "enemy";
        var scoreLabel = new GameObject("scoreLabel");
        label = scoreLabel.AddComponent<Text>();
        scoreLabel.AddComponent<ScoreManager>();
        // Every object gets Awake before any object gets Start.
        Send("Awake");
        Send("Start");
    }

    static void Send(string message)
    {
        // Iterates over a snapshot, so objects created while a message runs don't change the list
        // mid-loop.
        foreach (var gameObject in GameObject.all.ToArray())
            gameObject.SendMessage(message);
    }

    public static string Run(string line)
    {
        var words = line.Split(' ');
        switch (words[0])
        {
            case "frame":
                // With no argument a frame lasts 0.1 s. Scaling means that while timeScale is 0,
                // "frame 5" still gives deltaTime 0.
                var seconds = words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 0.1f;
                Time.deltaTime = seconds * Time.timeScale;
                Send("Update");
                // Cleared after Update, so an "escape" is seen in exactly one frame.
                Input.released.Clear();
                break;
            case "escape": Input.released.Add(KeyCode.Escape); break;
            case "kill": GameObject.FindGameObjectsWithTag("enemy").FirstOrDefault()?.SetActive(false); break;
            case "forest": GUIScript.jungleHealth = int.Parse(words[1]); break;
            case "score": ScoreManager.score = int.Parse(words[1]); break;
            // Calls the named public method with no arguments. A name GUIScript lacks makes
            // GetMethod return null and the call throw.
            case "click": typeof(GUIScript).GetMethod(words[1]).Invoke(gui, null); break;
            case "share": SocialNetworks.ShareURL(words[1], words[2]); break;
            default: return "unknown command: " + line;
        }
        // LoadLevel only records the index. The scene is rebuilt here, after the command, so the
        // returned state already shows the new level.
        if (Application.levelToLoad is int level)
        {
            Application.levelToLoad = null;
            Load(level);
        }
        // One "java:" line per recorded call, with newlines escaped so each call stays on one
        // line. The calls are then cleared, so each command reports only its own.
        var java = string.Concat(AndroidJavaObject.calls.Select(call => "java: " + call.Replace("\n", "\\n") + "\n"));
        AndroidJavaObject.calls.Clear();
        return java + State();
    }

    public static string State()
    {
        var shown = guiObjects.Where(f => ((GameObject)f.GetValue(gui)).activeSelf).Select(f => f.Name);
        // Range(2, 4) yields 2, 3, 4 and 5. A level is listed when its "levelN" pref is 1.
        var unlocked = Enumerable.Range(2, 4).Where(i => PlayerPrefs.GetInt("level" + i) == 1);
        return $"level={Application.loadedLevel}:{Application.loadedLevelName} timeScale={Time.timeScale} " +
            $"paused={GUIScript.isPause} shown={string.Join(",", shown)} label={label.text} " +
            $"unlocked={string.Join(",", unlocked)} score={PlayerPrefs.GetInt("score")} " +
            $"heyzap={AdsManager.heyzap} leadbolt={AdsManager.leadbolt}";
    }
}
