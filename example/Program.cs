// The host's part: starts the player on scene 0, lets the ad SDK finish starting, then feeds typed
// commands (see README) as input, running frames between them.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        Host.PrefsFile = "playerprefs.txt";
        Scenes.Register();
        SceneManager.LoadScene(0);
        // The run before CompleteInit means the first scene is live when the ad SDK's start is
        // completed; the 0.5 run after it gives the scene frames to react before the first command
        // is read.
        Host.Run(1);
        AMEvents.AMEvents.CompleteInit();
        Host.Run(0.5f);
        string line;
        // Stops at end of input or when Run returns false; a blank line returns true and runs no
        // frames.
        while ((line = Console.ReadLine()) != null && Commands.Run(line)) { }
    }
}

public static class Commands
{
    // Runs one command line; false on quit or once Application.Quit was called.
    public static bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        // This is the text after the command word with its inner spacing kept, so click can name
        // objects with spaces: "click  New Game" gives "New Game".
        string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
        float F(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        // A failing command, such as one with a missing or non-numeric argument, only prints its
        // message, and frames still run below.
        try { Do(words, rest, F); }
        catch (Exception e) { Console.WriteLine("Exception: " + e.Message); }
        // wait N runs N (parsed as a float) and every other command runs 1/3; quit returns false
        // before any run.
        return words[0] != "quit" && Host.Run(words[0] == "wait" ? F(1) : 1 / 3f);
    }

    static void Do(string[] words, string rest, Func<int, float> F)
    {
        switch (words[0])
        {
            case "quit":
            case "wait": break;
            case "key": Host.Key(Enum.Parse<KeyCode>(words[1])); break;
            case "mouse": Host.Mouse(new Vector2(F(1), F(2))); break;
            case "focus": Host.Focus(words[1] == "on"); break;
            case "cross": AMEvents.Ad.ClickCross(); break;
            case "internet": AMEvents.Internet.Answer(words[1] == "on"); break;
            case "show": Console.WriteLine(string.Join("\n", Grid() ?? new[] { "No grid" })); break;
            default:
                var target = Find(words[0] == "click" ? rest : words.Length > 1 ? words[1] : "");
                // An unknown command word still goes through the lookup, so when no object matches
                // it prints No object, not Unknown command.
                if (target == null) { Console.WriteLine("No object " + (words[0] == "click" ? rest : words.ElementAtOrDefault(1))); break; }
                switch (words[0])
                {
                    case "click": Host.Click(target); break;
                    case "tap": Host.Touch(target, new[] { new Vector2(F(2), F(3)) }); break;
                    case "drag": Host.Touch(target, Path(new Vector2(F(2), F(3)), new Vector2(F(4), F(5)))); break;
                    case "pinch": Pinch(target, F(2)); break;
                    case "pan": Pan(target, new Vector2(F(2), F(3))); break;
                    case "set": Set(target, F(2)); break;
                    case "type": Host.EndEdit(target.GetComponent<InputField>(), string.Join(" ", words.Skip(2))); break;
                    default: Console.WriteLine("Unknown command " + words[0]); break;
                }
                break;
        }
    }

    // The active object of that name, else the object whose text reads it (a toggle's or button's label).
    public static GameObject Find(string name) =>
        Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(go => go.name == name)
        ?? Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.text == name)?.gameObject;

    // A finger's path from a to b in steps of at most 5 pixels.
    static Vector2[] Path(Vector2 a, Vector2 b, float step = 5)
    {
        // Ceiling keeps each step at most step long and Max keeps at least one. For example,
        // a=(0,0) and b=(12,0) give 3 steps and points at x = 0, 4, 8, 12, while equal points give
        // two copies of a.
        int steps = Math.Max(1, (int)Math.Ceiling(Vector2.Distance(a, b) / step));
        return Enumerable.Range(0, steps + 1).Select(k => Vector2.Lerp(a, b, (float)k / steps)).ToArray();
    }

    static void Pinch(GameObject target, float distance)
    {
        // The fingers start 20 either side of the centre and each moves distance/2 outward. A
        // negative distance widens the start so they end 20 apart: -60 starts at ±50 and ends at
        // ±20.
        Vector2 centre = target.transform.position, half = new Vector2(20 + Math.Max(0, -distance / 2), 0);
        Vector2 spread = new Vector2(distance / 2, 0);
        Host.Touch(target, Path(centre - half, centre - half - spread, 10), Path(centre + half, centre + half + spread, 10));
    }

    static void Pan(GameObject target, Vector2 delta)
    {
        Vector2 centre = target.transform.position, half = new Vector2(20, 0);
        Host.Touch(target, Path(centre - half, centre - half + delta, 10), Path(centre + half, centre + half + delta, 10));
    }

    static void Set(GameObject target, float value)
    {
        // Falls back to a Scrollbar; an object with neither throws NullReferenceException, which
        // Run prints.
        var slider = target.GetComponent<Slider>();
        if (slider != null) slider.value = value;
        else target.GetComponent<Scrollbar>().value = value;
    }

    // The paint grid, one letter a triangle: the first letter of its material; null without a grid.
    public static string[] Grid()
    {
        var grid = Object.FindObjectOfType(typeof(GridGeneration)) as GridGeneration;
        // Gives one string per row and one char per triangle, the first letter of its shared
        // material name: t, l, r or c with the scenes' materials.
        return grid?.trianglesMatrix.Select(row => string.Concat(row.Select(t => t.GetComponent<MeshRenderer>().sharedMaterial.name[0]))).ToArray();
    }
}
