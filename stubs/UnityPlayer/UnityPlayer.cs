// Stand-in for the Unity player: Unity is not on these machines. It boots the game as Unity would
// (the boot object with Main; the Game scene's objects when that scene loads), runs the frames,
// and takes the player's taps and touches from standard input, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AGUnityEngine;
using AGUnityEngine.UI;
using SynoRel.observable;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class UnityPlayer
{
    private static readonly List<string> shown = new List<string>();

    /// <summary>
    /// Creates the boot object with Main, runs the first frame and prints what shows.
    /// </summary>
    public static void Boot()
    {
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Game")
            {
                new GameObject("Neymar").AddComponent<Neymar>();
                new GameObject("Referee").AddComponent<Referee>();
                GameObject gameMain = new GameObject("GameMain");
                gameMain.AddComponent<GameManager>();
                gameMain.AddComponent<GameMain>();
            }
        };
        new GameObject("Main").AddComponent<Main>();
        Engine.Frame();
        Print();
    }

    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
        }
    }

    /// <summary>
    /// Runs one command, then its frame (50 a second for wait), then prints what shows. An unknown
    /// command or name is said and skipped.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string argument = words.Length > 2 ? words[2] : "";
        int frames = 1;
        try
        {
            switch (command)
            {
                case "hold":
                case "release":
                    Engine.Touch(command == "hold");
                    break;
                case "pause":
                case "resume":
                    Engine.Pause(command == "pause");
                    break;
                case "wait":
                    frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 50);
                    break;
                case "tap":
                case "slide":
                case "toggle":
                case "type":
                    if (!Use(words.Length > 1 ? Find(words[1]) : null, command, argument))
                    {
                        Console.WriteLine("Unknown name: " + line);
                        return;
                    }
                    break;
                default:
                    Console.WriteLine("Unknown command: " + line);
                    return;
            }
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame();
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
        }
        Print();
    }

    /// <summary>
    /// NAME, or PANEL.NAME, on a showing panel: alone it takes the last shown panel that has it.
    /// </summary>
    private static object Find(string name)
    {
        int dot = name.IndexOf('.');
        IEnumerable<string> panels = dot < 0 ? Enumerable.Reverse(Showing()) : Showing().Where(panel => panel == name.Substring(0, dot));
        foreach (string panel in panels)
        {
            object element = UIController.instance.attachedPanels[panel][name.Substring(dot + 1)];
            if (element != null)
            {
                return element;
            }
        }
        return null;
    }

    /// <summary>
    /// The showing panels' names, the last shown last.
    /// </summary>
    private static List<string> Showing()
    {
        IReadOnlyDictionary<string, UIPanelElement> panels = UIController.instance.attachedPanels;
        shown.RemoveAll(panel => !panels[panel].isShowing);
        shown.AddRange(panels.Keys.Where(panel => panels[panel].isShowing && !shown.Contains(panel)));
        return shown;
    }

    private static bool Use(object element, string command, string argument)
    {
        if (command == "tap" && element is ButtonElement)
            ((ButtonElement)element).click();
        else if (command == "tap" && element is SelectableElement)
            ((SelectableElement)element).select();
        else if (command == "slide" && element is SliderElement)
            ((SliderElement)element).setSliderValue(float.Parse(argument, CultureInfo.InvariantCulture));
        else if (command == "toggle" && element is ToggleElement)
            ((ToggleElement)element).setToggle(argument == "on");
        else if (command == "type" && element is ValueInputElement)
            ((ValueInputElement)element).currentValue = argument;
        else
            return false;

        return true;
    }

    /// <summary>
    /// Prints every showing panel with its fields.
    /// </summary>
    private static void Print()
    {
        foreach (string panel in Showing())
        {
            Console.WriteLine("[" + panel + "]");
            foreach (KeyValuePair<string, object> field in UIController.instance.attachedPanels[panel])
            {
                Console.WriteLine("  " + Describe(field.Key, field.Value));
            }
        }
    }

    private static string Describe(string name, object value)
    {
        if (value is ButtonElement || value is SelectableElement)
            return "[" + name + "]";
        if (value is SliderElement)
            return name + ": " + ((SliderElement)value).value + Details((SliderElement)value);
        if (value is ToggleElement)
            return name + ": " + (((ToggleElement)value).isOn ? "on" : "off");
        if (value is ValueInputElement)
            return name + ": \"" + ((ValueInputElement)value).currentValue + "\"";
        if (value is UISequence<ScoreRow>)
            return name + ":" + string.Concat(((UISequence<ScoreRow>)value).rows.Select((row, i) =>
                "\n    " + (i + 1) + "." + string.Concat(row.Select(cell => " " + cell.Value))));
        return name + ": " + value;
    }

    /// <summary>
    /// An element's own fields, such as a slider's value text.
    /// </summary>
    private static string Details(MutableMap<string, object> element)
    {
        return element.Any() ? " (" + string.Join(", ", element.Select(field => field.Key + ": " + field.Value)) + ")" : "";
    }
}
