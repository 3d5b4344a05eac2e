using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh run of the Player would: no saved prefs, time running, no ads yet.
public abstract class PlayerTest : IDisposable
{
    static readonly TextWriter console = Console.Out;

    static PlayerTest() => Scenes.Register();

    protected PlayerTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Advertisement.isInitialized = false;
        Engine.quit = false;
    }

    public void Dispose() => Console.SetOut(console);

    // Loads the scene and runs its first frame as the Player does, then plays the lines; returns
    // what was printed.
    protected static string Load(string scene, params string[] lines)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Engine.Load(scene);
        Engine.Step();
        return output + Play(lines);
    }

    protected static string Play(params string[] lines)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string line in lines)
            Program.Do(line);
        return output.ToString();
    }

    protected static GameObject Obj(string name) => Engine.Find(name);

    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

    protected static string Text(string name) => Get<Text>(name).text;
}
