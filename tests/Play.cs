using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game from the example's scene, played by the example's commands; what the player sees
/// and hears is read back.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter heard = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Console.SetOut(heard);
        GameScene.New();
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>Runs the commands and returns what they printed (sounds, shows).</summary>
    protected string Do(params string[] commands)
    {
        heard.GetStringBuilder().Clear();
        foreach (string c in commands) GameScene.Command(c);
        return heard.ToString();
    }

    /// <summary>A new game without the intro, in English, at the event chosen in the options.</summary>
    protected string StartAt(int e) =>
        Do("key Space", "key Tab", "IntroToggle isOn false", $"EventDropdown value {e}", "GameManager StartGame EN", "wait 2");

    protected static bool Shown(string name)
    {
        try { GameScene.Find(name); return true; }
        catch (ArgumentException) { return false; }
    }

    protected static string TextOf(string name) => GameScene.Find(name).GetComponent<Text>().text;
}
