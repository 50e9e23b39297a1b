using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the program as a player starts it: fresh statics, the saved prefs file, the host's
/// commands. Restart ends the run and starts the next from the same file.
/// </summary>
public sealed class Play
{
    readonly StringWriter output = new StringWriter();

    // What the game wrote to the log (Debug.Log, print, vibrate).
    public readonly StringWriter Log = new StringWriter();
    readonly string prefs;
    Host host;

    Play(string prefs) { this.prefs = prefs; }

    static string NewPrefsFile() { return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"); }

    // A save made by the game itself: fresh statics, then set, then AlmazAndMoney.Save.
    public static string Saved(Action set)
    {
        string path = NewPrefsFile();
        FreshStatics();
        Engine.Reset();
        set();
        AlmazAndMoney.Save();
        PlayerPrefs.Save(path);
        return path;
    }

    public static Play Start(string prefs = null, int width = 1920, int height = 1080)
    {
        Play play = new Play(prefs ?? NewPrefsFile());
        play.Begin(width, height);
        return play;
    }

    void Begin(int width, int height)
    {
        FreshStatics();
        Debug.Output = Log;
        host = new Host(output);
        host.Start(prefs, width, height);
    }

    public Play Restart()
    {
        host.Finish();
        Begin(Screen.width, Screen.height);
        return this;
    }

    // Runs the commands and returns what they printed.
    public string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands) host.Execute(command);
        Assert.Empty(Engine.Errors);
        return output.ToString();
    }

    public bool Quit { get { return host.Quit; } }

    // Runs frames until the condition holds; fails after the given game seconds.
    public void WaitFor(Func<bool> condition, float seconds = 60f)
    {
        for (float t = 0; !condition(); t += Host.FrameStep)
        {
            Assert.True(t < seconds, "not reached in " + seconds + " s");
            host.Wait(Host.FrameStep);
        }
    }

    public static List<T> All<T>() { return Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null).ToList(); }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    public static string Text(string name) { return Get<Text>(name).text; }

    public static bool Bool(string name, string flag) { return Get<Animator>(name).GetBool(flag); }

    // The initial value of every static field of the game scripts, read before any test runs them.
    static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

    static Play()
    {
        foreach (Type t in typeof(AlmazAndMoney).Assembly.GetTypes())
            if (!t.ContainsGenericParameters)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
    }

    // A new process: every static field of the game scripts back to its initial value.
    static void FreshStatics()
    {
        foreach (KeyValuePair<FieldInfo, object> f in initial) f.Key.SetValue(null, f.Value);
    }
}
