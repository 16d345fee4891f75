using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes that example/ builds, as the console does, and reads their objects.
/// </summary>
public static class Play
{
    static Play()
    {
        System.Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));
    }

    // The title screen of a program started with no save and no sound settings.
    public static void title()
    {
        PlayerPrefs.DeleteAll();
        soundSettings.gameLoaded = false;
        soundSettings.muteAllBool = false;
        Host.start();
        Engine.sounds.Clear();
    }

    public static void newGame()
    {
        title();
        run("click newGame", "wait 6");
    }

    // The screen after the last command.
    public static string run(params string[] commands)
    {
        string screen = "";
        foreach (string command in commands)
            screen = Host.command(command);
        return screen;
    }

    // Jumps to a page as the items and locks do: no choice selected, then ChangeScene.
    public static void go(string page)
    {
        EventSystem.current.SetSelectedGameObject(null);
        loadText.pageNum = page;
        Object.FindObjectOfType<loadText>().ChangeScene();
    }

    public static GameObject obj(string name)
    {
        return Engine.objects.First(o => o.name == name);
    }

    public static T get<T>(string name)
    {
        return obj(name).GetComponent<T>();
    }

    public static bool shown(string name)
    {
        return obj(name).activeInHierarchy;
    }

    public static string text(string name)
    {
        return get<TextMeshProUGUI>(name).text;
    }

    public static string sprite(string name)
    {
        return get<UnityEngine.UI.Image>(name).sprite?.name;
    }

    public static float volume(string name)
    {
        return get<AudioSource>(name).volume;
    }

    // The numbers of the visible choices.
    public static string choices()
    {
        return string.Concat(Enumerable.Range(1, 8).Where(i => shown("choiceBtn" + i)));
    }

    // The repository's file, found above the test's folder.
    public static string repo(string path)
    {
        string dir = System.AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, path)))
            dir = Path.GetDirectoryName(dir);
        return Path.Combine(dir, path);
    }
}
