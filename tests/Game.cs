using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh through the example's own scenes, and fails on any script exception.</summary>
public abstract class Game : IDisposable
{
    protected Game()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.json");
        File.Delete(PlayerPrefs.path);
        Host.Reset();
        Scenes.Register();
    }

    public void Dispose() { Assert.Empty(Host.errors); }

    protected static void Load(int scene)
    {
        Host.LoadLevel(scene);
        Host.Frame();
    }

    /// <summary>The race after GO, with the tutorial already seen.</summary>
    protected static void Race()
    {
        PlayerPrefs.SetInt("FirstRace", 1);
        Load(1);
        Host.Wait(3);
    }

    protected static GameObject Go(string path) { return Host.FindAny(path); }
    protected static T Get<T>(string path) where T : Component { return Go(path).GetComponent<T>(); }
    protected static string Text(string path) { return Get<TextMesh>(path).text; }
    protected static bool Active(string path) { return Go(path).activeInHierarchy; }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    protected static void Click(string path)
    {
        Assert.True(Host.Click(GameObject.Find(path)), path + " is not there to click");
        Host.Frame();
    }
}
