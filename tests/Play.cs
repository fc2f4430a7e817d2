using System;
using System.IO;
using System.Linq;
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

    /// <summary>Runs the commands and returns the sounds they played, one a line.</summary>
    protected string Do(params string[] commands)
    {
        heard.GetStringBuilder().Clear();
        foreach (string c in commands) GameScene.Command(c);
        return string.Join(" ", heard.ToString().Split('\n').Where(l => l.StartsWith("sound: ")).Select(l => l.Substring(7).Trim()));
    }

    /// <summary>A new game without the intro, in English, at the event chosen in the options,
    /// as Clarisse says its line; returns the sounds.</summary>
    protected string Begin(int e) =>
        Do("key Space", "key Tab", "IntroToggle isOn false", $"EventDropdown value {e}", "GameManager StartGame EN", "wait 2");

    /// <summary>As Begin; then the click closes Clarisse's line.</summary>
    protected void StartAt(int e)
    {
        Begin(e);
        Do("down", "up", "wait 1");
    }

    protected static bool Shown(string name) => Walk().Any(g => g.name == name && g.activeInHierarchy);

    /// <summary>Any object of that name, shown or not.</summary>
    protected static GameObject Any(string name) => Walk().First(g => g.name == name);

    static System.Collections.Generic.IEnumerable<GameObject> Walk() =>
        Host.roots.SelectMany(r => Descendants(r.transform)).Select(t => t.gameObject);

    static System.Collections.Generic.IEnumerable<Transform> Descendants(Transform t) =>
        new[] { t }.Concat(Enumerable.Range(0, t.childCount).SelectMany(i => Descendants(t.GetChild(i))));

    protected static string TextOf(string name, int skip = 0) => Walk().Where(g => g.name == name).ElementAt(skip).GetComponent<Text>().text;
    protected static string SpriteOf(string name) => Any(name).GetComponent<Image>().sprite.name;
    protected static Animator AnimOf(string name) => Any(name).GetComponent<Animator>();
}
