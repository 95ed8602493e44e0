using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes as the player would, with the example's commands.</summary>
static class Play
{
    /// <summary>
    /// Loads a scene with Level and Vehicle saved as 1 and what prefs saves, runs its first frame,
    /// and returns what the game printed.
    /// </summary>
    public static string Start(string scene, Action prefs = null)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("Vehicle", 1);
        prefs?.Invoke();
        Scenes.Register();
        Engine.quit = false;
        return Printed(() =>
        {
            SceneManager.LoadScene(scene);
            Engine.Frame();
        });
    }

    public static string Do(params string[] commands) => Printed(() => Array.ForEach(commands, Program.Do));

    static string Printed(Action action)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }

    public static GameObject Find(string name) => Program.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static bool Shown(string name) => Find(name).activeSelf && Find(name).transform.localScale.x != 0;
}
