using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty PlayerPrefs, in Russian (the scenes' own text), past the first
/// menu load of the session, and plays the scenes that the example builds.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "hill-driving-tests.txt");
        PlayerPrefs.DeleteAll();
        MenuScript.isFirstLoad = false;
        Time.timeScale = 1f;
    }

    protected static void Menu()
    {
        Host.Start();
        Host.Frame();
    }

    protected static MenuScript MenuScript { get { return GameObject.Find("Canvas").GetComponent<MenuScript>(); } }

    protected static void Click(string path, string target, int? argument = null)
    {
        Assert.Equal("clicked " + path, Host.Click(path, target, argument));
    }

    protected static T Get<T>(string path) where T : Component
    {
        return Host.Find(path).GetComponent<T>();
    }

    /// <summary>What the scripts print while action runs.</summary>
    protected static string Output(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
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

    protected static string TextOf(string path)
    {
        return Get<Text>(path).text;
    }
}
