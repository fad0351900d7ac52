using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new start of the example with no saved progress: typed commands go through the
/// host as a player's would, and no script may throw.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Engine.PlayerPrefsFile = Path.Combine(Path.GetTempPath(), "hunting-tests-playerprefs.txt");
        PlayerPrefs.DeleteAll();
        // The game's statics as a new process has them.
        GameManager.NextButtonClicked = false;
        LevelSelection.Levelno = 0;
        MenuManager.Forbidden = false;
        GameManager.Timer = 0;
        Engine.SetAxis("Mouse Y", 0);
        Engine.Errors.Clear();
        UnityEngine.Random.InitState(7);
        Console.SetOut(Output);
        Host.Start();
    }

    protected void Run(params string[] commands)
    {
        foreach (var command in commands) Host.Command(command, Output);
    }

    protected void StartLevel(int level) { Run("MenuManager SelectLevel " + level, "wait 0.1"); }

    protected static GameObject Object(string name) { return GameObject.Find(name); }

    protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(Engine.Errors);
    }
}
