// Stands in for the Unity player, which can't be had here. It does the engine's part and no
// more: it runs the game's start-up methods, builds each scene from the game's own classes and
// the clip database, and turns typed lines into button clicks and passing game time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Player
{
    public static VideoInfoDatabase database;
    public static string sceneName;
    public static UIController ui;
    public static VideoHolder videoHolder;
    public static VoiceHolder voiceHolder;
    /// <summary>
    /// Dynamic because Main and Main2 get different controller classes; the click handlers bind at
    /// run time to whichever one the scene got.
    /// </summary>
    public static dynamic controller;

    public static void Main()
    {
        StartGame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void StartGame()
    {
        // Start-up methods run in the order reflection returns them, before the database is read
        // or any scene exists.
        foreach (Type type in typeof(GameInitial).Assembly.GetTypes())
        {
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)))
                {
                    method.Invoke(null, null);
                }
            }
        }
        // With no start-up method setting the screen, this prints 0x0 windowed.
        Console.WriteLine("Screen " + Screen.width + "x" + Screen.height + (Screen.fullScreen ? ", full screen" : ", windowed"));

        database = LoadDatabase();
        SceneManager.buildScene = BuildScene;
        SceneManager.LoadScene("Main");
        PrintStatus();
    }

    /// <summary>
    /// Reads the clip database from VideoInfoDatabase.csv, whose header names VideoInfo's
    /// serialized fields.
    /// </summary>
    static VideoInfoDatabase LoadDatabase()
    {
        VideoInfoDatabase t_Database = new VideoInfoDatabase();
        string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "VideoInfoDatabase.csv"));
        // Column i of a row goes to the field named in header column i, so each row needs at least
        // as many values as the header.
        string[] fieldNames = lines[0].Split(',');
        for (int row = 1; row < lines.Length; row++)
        {
            VideoInfo t_VideoInfo = new VideoInfo();
            string[] values = lines[row].Split(',');
            for (int i = 0; i < fieldNames.Length; i++)
            {
                Serialize(t_VideoInfo, fieldNames[i], values[i]);
            }
            // Entries keep file order, and BuildScene builds the clip list in the same order, so
            // videoList[k] plays entry k.
            t_Database.GetVideoInfoLists().Add(t_VideoInfo);
        }
        return t_Database;
    }

    // Sets a serialized field by its name, private ones too, as Unity's serializer does.
    static void Serialize(object target, string fieldName, object value)
    {
        // Private fields declared on a base class are not found; a name with no match leaves field
        // null and the next line throws.
        FieldInfo field = target.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (value is string text)
        {
            // CSV text becomes an enum by member name or another type under the invariant culture,
            // so 0.5 reads the same on any locale; non-string values such as the holders are
            // stored as given.
            value = field.FieldType.IsEnum ? Enum.Parse(field.FieldType, text) : Convert.ChangeType(text, field.FieldType, CultureInfo.InvariantCulture);
        }
        field.SetValue(target, value);
    }

    /// <summary>
    /// Builds Main or Main2, which share one layout and differ in their controller. The
    /// UIController comes first and the controller last, since MainScene2Controller.Start
    /// unlocks the return button that UIController.Start locks.
    /// </summary>
    static void BuildScene(string name)
    {
        sceneName = name;

        ui = new GameObject("UI").AddComponent<UIController>();
        ui.progressButton = new GameObject("ProgressButton").AddComponent<Button>();
        ui.returnButton = new GameObject("ReturnButton").AddComponent<Button>();
        ui.cameraFrame = new GameObject("CameraFrame").AddComponent<Image>();
        ui.black = new GameObject("Black").AddComponent<Image>();
        ui.black.color = new Color(0f, 0f, 0f, 1f);
        ui.trialEnd = new GameObject("TrialEnd").AddComponent<Image>();

        videoHolder = new GameObject("VideoHolder").AddComponent<VideoHolder>();
        videoHolder.videoList = new List<MyVideoPlayer>();
        foreach (VideoInfo t_VideoInfo in database.GetVideoInfoLists())
        {
            GameObject clip = new GameObject(t_VideoInfo.GetVideoName());
            MyVideoPlayer mp = clip.AddComponent<MyVideoPlayer>();
            mp.videoPlayer = clip.AddComponent<VideoPlayer>();
            mp.videoName = t_VideoInfo.GetVideoName();
            videoHolder.videoList.Add(mp);
        }

        voiceHolder = new GameObject("VoiceHolder").AddComponent<VoiceHolder>();
        // An entry's voice id indexes these eight sources, so ids run 0 to 7.
        voiceHolder.audioSources = new AudioSource[8];
        for (int i = 0; i < voiceHolder.audioSources.Length; i++)
        {
            voiceHolder.audioSources[i] = new GameObject("Voice" + i).AddComponent<AudioSource>();
        }

        GameObject controllerObject = new GameObject("Controller");
        if (name == "Main2")
        {
            controller = controllerObject.AddComponent<MainScene2Controller>();
        }
        else
        {
            controller = controllerObject.AddComponent<MainSceneController>();
        }
        // Set before LoadScene runs Start, so the controller's Start already has the database,
        // holders and UI.
        Serialize(controller, "videoInfoDatabase", database);
        Serialize(controller, "videoHolder", videoHolder);
        Serialize(controller, "voiceHolder", voiceHolder);
        Serialize(controller, "ui", ui);
    }

    /// <summary>
    /// Carries out one typed line: progress, return, or wait S, then prints the status.
    /// </summary>
    public static void Command(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless; the number is read invariantly,
        // so wait 1.5 works and wait 1,5 gets the usage line.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds;
        if (words.Length == 1 && words[0] == "progress")
        {
            Click(ui.progressButton, () => controller.OnProgressButtonClicked());
        }
        else if (words.Length == 1 && words[0] == "return")
        {
            Click(ui.returnButton, () => controller.OnReturnButtonClicked());
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // Nothing else advances the clock, so Invoke calls fire only during a wait.
            Time.Pass(seconds);
        }
        else
        {
            Console.WriteLine("Commands: progress, return, wait S");
        }
        PrintStatus();
    }

    // A button that is not interactable ignores clicks, as Unity's Button does.
    static void Click(Button button, Action onClick)
    {
        // While locked, the controller's handler never runs, so progress typed during the lock
        // only prints this notice.
        if (button.interactable)
        {
            onClick();
        }
        else
        {
            Console.WriteLine(button.gameObject.name + " is not interactable: the click is ignored");
        }
    }

    static void PrintStatus()
    {
        List<string> playing = new List<string>();
        List<string> paused = new List<string>();
        List<string> hidden = new List<string>();
        foreach (MyVideoPlayer mp in videoHolder.videoList)
        {
            if (mp.videoPlayer.isPlaying)
            {
                playing.Add(mp.videoName);
            }
            if (mp.videoPlayer.isPaused)
            {
                paused.Add(mp.videoName);
            }
            if (!mp.gameObject.activeSelf)
            {
                hidden.Add(mp.videoName);
            }
        }
        string voice = "none";
        // With several voices playing, the highest index wins: sources 1 and 3 playing prints 3.
        for (int i = 0; i < voiceHolder.audioSources.Length; i++)
        {
            AudioSource s = voiceHolder.audioSources[i];
            if (s.isPlaying)
            {
                voice = FormattableString.Invariant($"{i} {(s.loop ? "looping" : "once")} at {s.volume}");
            }
        }
        string progress = ui.progressButton.interactable ? "free" : "locked";
        string back = ui.returnButton.interactable ? "free" : "locked";
        // The clock shows two decimals and every number uses the invariant culture, so 1.5 s
        // prints t=1.50 on any locale.
        Console.WriteLine(FormattableString.Invariant($"[{sceneName} t={Time.timeAsDouble:0.00}] playing: {string.Join(" ", playing)} | paused: {string.Join(" ", paused)} | hidden: {string.Join(" ", hidden)} | voice: {voice} | progress {progress}, return {back} | black {ui.black.color.a}, trialEnd {ui.trialEnd.color.a}"));
    }
}
