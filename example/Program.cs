using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds the scene, runs frames, and turns typed lines into the calls the
/// game's buttons make. After the start and after each line it prints what changed on screen.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene.Build();
        var before = Screen();
        Engine.Step(GameScene.FrameStep);
        Report(before);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            before = Screen();
            if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            {
                GameScene.Wait(seconds);
            }
            else if (words.Length == 2 && Find(words[0], words[1]) is MonoBehaviour script)
            {
                Tap(script, words[1]);
            }
            else if (words.Length > 0)
            {
                Console.WriteLine("nothing to tap for \"" + line.Trim() + "\" (type wait SECONDS or OBJECT METHOD)");
            }
            Report(before);
        }
    }

    /// <summary>
    /// The script on the first live object of that name, or the first of its children, that has
    /// the public method.
    /// </summary>
    static MonoBehaviour Find(string name, string method)
    {
        return Engine.Objects.Where(g => g.name == name).Select(g => Holder(g, method)).FirstOrDefault(s => s != null);
    }

    /// <summary>
    /// Taps as a click does: the script's object must be shown, and so must the method's button,
    /// if it has one, which must also be on. Then it calls the method and runs one frame; else it
    /// says which object is hidden or off and calls nothing.
    /// </summary>
    static void Tap(MonoBehaviour script, string method)
    {
        var field = GameScene.Buttons.GetValueOrDefault(method);
        var part = field == null ? script : script.GetType().GetField(field).GetValue(script);
        var button = part as GameObject ?? ((Component)part).gameObject;
        var hidden = Hidden(script.gameObject) ?? Hidden(button);
        if (hidden != null)
        {
            Console.WriteLine("not tapped: " + Path(hidden.transform) + " is hidden");
        }
        else if (field != null && !button.GetComponent<Button>().interactable)
        {
            Console.WriteLine("not tapped: " + Path(button.transform) + " is off");
        }
        else
        {
            script.GetType().GetMethod(method, Type.EmptyTypes).Invoke(script, null);
            Engine.Step(GameScene.FrameStep);
        }
    }

    /// <summary>
    /// The topmost hidden object of g and its parents, or null when g is shown.
    /// </summary>
    static GameObject Hidden(GameObject g)
    {
        var above = g.transform.parent == null ? null : Hidden(g.transform.parent.gameObject);
        return above ?? (g.activeSelf ? null : g);
    }

    static MonoBehaviour Holder(GameObject g, string method)
    {
        var script = g.GetComponent<MonoBehaviour>();
        if (script != null && script.GetType().GetMethod(method, Type.EmptyTypes) != null)
        {
            return script;
        }
        script = null;
        for (int i = 0; script == null && i < g.transform.childCount; i++)
        {
            script = Holder(g.transform.GetChild(i).gameObject, method);
        }
        return script;
    }

    /// <summary>
    /// What each live object shows: its path, whether it is shown, its text, its button and the
    /// name of its sprite.
    /// </summary>
    static Dictionary<GameObject, string[]> Screen()
    {
        return Engine.Objects.ToDictionary(g => g, g => new[]
        {
            Path(g.transform),
            g.activeSelf ? "shown" : "hidden",
            g.GetComponent<Text>() == null ? null : "\"" + g.GetComponent<Text>().text + "\"",
            g.GetComponent<Button>() == null ? null : g.GetComponent<Button>().interactable ? "on" : "off",
            (g.GetComponent<SpriteRenderer>()?.sprite ?? g.GetComponent<Image>()?.sprite)?.name
        });
    }

    static string Path(Transform t)
    {
        return (t.parent == null ? "" : Path(t.parent) + "/") + t.gameObject.name;
    }

    /// <summary>
    /// Prints each change since before; an object made or destroyed is one line with its children.
    /// </summary>
    static void Report(Dictionary<GameObject, string[]> before)
    {
        var after = Screen();
        foreach (var (g, now) in after)
        {
            var then = before.GetValueOrDefault(g);
            for (int i = 1; then != null && i < now.Length; i++)
            {
                if (now[i] != then[i])
                {
                    Console.WriteLine(now[0] + ": " + now[i]);
                }
            }
            if (then == null && (g.transform.parent == null || before.ContainsKey(g.transform.parent.gameObject)))
            {
                Console.WriteLine(now[0] + ": created");
            }
        }
        foreach (var (g, then) in before.Where(p => !after.ContainsKey(p.Key)))
        {
            if (g.transform.parent == null || after.ContainsKey(g.transform.parent.gameObject))
            {
                Console.WriteLine(then[0] + ": destroyed");
            }
        }
    }
}
