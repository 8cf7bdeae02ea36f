using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the scene as the host does, with a playerprefs file of its own, and plays commands.</summary>
public sealed class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.GetTempFileName();
    public readonly GameHost Host;

    public Play(params string[] savedPrefs)
    {
        File.WriteAllLines(prefs, savedPrefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        UnityEngine.Random.InitState(7);
        Host = new GameHost(output);
        Host.Start();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands) Host.Execute(command);
        return output.ToString().Substring(start);
    }

    /// <summary>Skips the story to the start screen.</summary>
    public Play ToStart()
    {
        Run("press MoveToStart");
        return this;
    }

    public string Menu
    {
        get { return MenuManager.Instance.TopMenu.state.ToString(); }
    }

    /// <summary>The first active object of that name.</summary>
    public GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public string SavedPrefs
    {
        get { return File.ReadAllText(prefs); }
    }

    public static int Count(string text, string line)
    {
        return text.Split('\n').Count(l => l.Trim() == line);
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }
}
