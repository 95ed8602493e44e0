using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads "Main Menu", then reads the player's commands, one a line, and
/// prints the screen after each. Commands:
///   Type.Method [arg]  a click: calls that public method on the scene's active script of that type;
///                      arg is an integer or the name of a scene object
///   drive NAME         puts the vehicle at the named object
///   wait SECONDS       runs the game that long, in frames of 0.02 s
///   key NAME           holds a key for one frame
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Main Menu");
        Engine.Frame();
        Console.Write(Screen());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "") continue;
            Console.WriteLine("> " + line);
            try { Do(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            Console.Write(Screen());
        }
    }

    public static void Do(string command)
    {
        var words = command.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "wait":
                Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                return;
            case "drive":
                Engine.objects.First(o => o.tag == "Bus" && o.activeInHierarchy).transform.position = Find(arg).transform.position;
                break;
            case "key":
                Input.held.Add(arg);
                break;
            default:
                var click = words[0].Split('.');
                var script = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
                    .First(s => s.GetType().Name == click[0]);
                var method = script.GetType().GetMethod(click[1]);
                var args = method.GetParameters().Select(p => p.ParameterType == typeof(int) ? int.Parse(arg) : (object)Find(arg)).ToArray();
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
                break;
        }
        Engine.Frame();
    }

    public static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    /// <summary>The scene's name, then the UI objects shown, with their texts and pictures.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder("== " + Engine.scene + "\n");
        foreach (var canvas in Engine.objects.Where(o => o.name == "Canvas"))
            for (int i = 0; i < canvas.transform.childCount; i++) Show(canvas.transform.GetChild(i), "  ", screen);
        return screen.ToString();
    }

    static void Show(Transform shown, string indent, StringBuilder screen)
    {
        if (!shown.gameObject.activeSelf || shown.localScale.x == 0) return;
        var text = shown.GetComponent<Text>()?.text ?? shown.GetComponent<TextMeshProUGUI>()?.text ?? shown.GetComponent<Image>()?.sprite.name;
        screen.Append(indent + shown.gameObject.name + (text == null ? "" : ": " + text) + "\n");
        for (int i = 0; i < shown.childCount; i++) Show(shown.GetChild(i), indent + "  ", screen);
    }
}
