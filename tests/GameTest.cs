using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The engine's state is global, as the engine's is: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on a PlayerPrefs file of its own that begins empty.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        File.Delete(prefs);
        Restart();
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    protected void Restart()
    {
        Engine.Reset();
        PlayerPrefs.path = prefs;
        GameScene.Build();
        Engine.Step(GameScene.FrameStep);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static dataControl Data
    {
        get { return Find<dataControl>(); }
    }

    /// <summary>
    /// A tap on a button: the call it makes, then one frame.
    /// </summary>
    protected static void Tap(Action click)
    {
        click();
        Engine.Step(GameScene.FrameStep);
    }

    protected static bool On(GameObject button)
    {
        return button.GetComponent<Button>().interactable;
    }

    protected static bool Live(Component c)
    {
        return Engine.Objects.Contains(c.gameObject);
    }
}
