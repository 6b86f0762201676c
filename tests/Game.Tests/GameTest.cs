using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts from an empty world and reaches the game through the example's scenes, as a
// player's run does: load a scene, hold keys, click, send pointer events, put objects, run frames.
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Scenes.Register();
    }

    // Loads a scene and runs its first frame.
    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Host.RunFrames(1);
    }

    protected static void Click(string button)
    {
        Assert.Null(Host.Click(button));
        Host.RunFrames(1);
    }

    protected static void Pointer(string element, string kind, float x = 0)
    {
        Assert.Null(Host.Pointer(element, kind, x));
        Host.RunFrames(1);
    }

    protected static void Press(string key)
    {
        Host.SetKey(key, true);
        Host.RunFrames(1);
        Host.SetKey(key, false);
    }

    protected static void Put(string name, float x, float z)
    {
        Named(name).transform.position = new Vector3(x, 1, z);
        Host.RunFrames(1);
    }

    // carRun with the choices that the menus store.
    protected static activeSuv Race(int car = 0, int mode = 1, int terrain = 1, int level = 0)
    {
        PlayerPrefs.SetInt("car_seleted", car);
        PlayerPrefs.SetInt("mode", mode);
        PlayerPrefs.SetInt("terrain", terrain);
        PlayerPrefs.SetInt("level", level);
        Load("carRun");
        return Get<activeSuv>("Main Camera");
    }

    // The first object of that name, active or not.
    protected static GameObject Named(string name) => Host.Objects.First(g => g.name == name);

    protected static T Get<T>(string name) => Named(name).GetComponent<T>();

    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    // A seed that makes the next Random.Range(min, max) give value.
    protected static int SeedFor(int min, int max, int value) => Enumerable.Range(0, 10000).First(seed =>
    {
        UnityEngine.Random.InitState(seed);
        return UnityEngine.Random.Range(min, max) == value;
    });
}
