using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene as the program does, from a known state: its own PlayerPrefs file and the static
/// fields the scripts share reset.
/// </summary>
static class Play
{
    public static StringWriter Output;

    public static void Start(string scene)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        GameMenu.Level = 0;
        GameMenu.Cycle = 0;
        GamePlay.Level = 0;
        GamePlay.isnext = false;
        Console.SetOut(Output = new StringWriter());
        Game.Start(scene);
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Game.Do(line);
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.Find(o => o.name == name);
    }

    public static bool Shown(string name)
    {
        GameObject o = Find(name);
        return o != null && o.activeInHierarchy;
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    public static string Scene
    {
        get { return Game.BuildList[Application.loadedLevel].name; }
    }
}
