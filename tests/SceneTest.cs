using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with nothing saved, time running and the game's static choices cleared, and loads
/// the example's scenes by name, as the game does. The engine's state is static, so the tests run one
/// at a time.
/// </summary>
public abstract class SceneTest
{
    protected static readonly string[] Planes = { "Fighter", "FighterF15", "ww2" };

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Engine.HasQuit = false;
        MainMenu.SelectedPlane = 0;
        AttackLevelScript.Level = null;
        Scenes.Register();
    }

    protected static void Load(string scene, int frames = 1)
    {
        SceneManager.LoadScene(scene);
        Frames(frames);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    protected static void Send(string name, string method, object value = null)
    {
        GameObject.Find(name).SendMessage(method, value);
    }

    protected static GameObject Object(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    protected static T Get<T>(string name)
    {
        return Object(name).GetComponent<T>();
    }

    protected static string TextOf(string name)
    {
        return Get<Text>(name).text;
    }

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
