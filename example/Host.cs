using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays the engine host's part: registers the scenes, loads scene 0 and carries out the commands
/// tap, wait, key, exit and show.
/// </summary>
public class Host
{
    public const float FrameStep = 0.02f;
    readonly TextWriter output;
    string prefsPath;

    public Host(TextWriter output) { this.output = output; }

    public bool Quit { get { return Engine.QuitRequested; } }

    public void Start(string prefs, int width, int height)
    {
        prefsPath = prefs;
        Engine.Reset();
        Engine.RegisterScene(0, "Menu", MenuScene.Build);
        Engine.RegisterScene(1, "Game", GameScene.Build);
        Engine.RegisterScene(2, "Idle", IdleScene.Build);
        Engine.SetScreen(width, height);
        PlayerPrefs.Load(prefsPath);
        Engine.LoadScene(0);
    }

    public void Finish() { PlayerPrefs.Save(prefsPath); }

    public void Execute(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        float seconds;
        KeyCode key;
        if (words[0] == "tap" && rest != "") Tap(rest);
        else if (words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Wait(seconds);
        else if (words[0] == "key" && Enum.TryParse(rest, out key))
        {
            Engine.HoldKey(key);
            Engine.Step(FrameStep);
        }
        else if (words[0] == "exit" && words.Length == 3) TriggerExit(words[1], words[2]);
        else if (words[0] == "show" && rest == "") ShowTexts();
        else if (words[0] == "show") ShowObject(rest);
        else output.WriteLine("unknown command: " + line.Trim() + " (tap NAME, wait SECONDS, key Escape, exit NAME OTHER, show [NAME])");
    }

    public void Wait(float seconds)
    {
        int frames = (int)Math.Round(seconds / FrameStep);
        for (int i = 0; i < frames && !Quit; i++) Engine.Step(FrameStep);
    }

    // A tap, after Start for what has not started yet: the enabled Button's onClick, each
    // IPointerClickHandler, each enabled OnMouseDown.
    void Tap(string name)
    {
        Engine.StartPending();
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            output.WriteLine("no active object: " + name);
            return;
        }
        foreach (Component c in target.GetComponents())
        {
            if (c is Button b && b.enabled) Engine.Guard(b.onClick.Invoke);
            if (c is IPointerClickHandler h) Engine.Guard(() => h.OnPointerClick(new PointerEventData()));
            if (c is MonoBehaviour m && m.enabled) Engine.Send(m, "OnMouseDown");
        }
    }

    void TriggerExit(string name, string otherName)
    {
        Engine.StartPending();
        GameObject target = GameObject.Find(name);
        GameObject other = GameObject.Find(otherName);
        if (target == null || other == null)
        {
            output.WriteLine("no active object: " + (target == null ? name : otherName));
            return;
        }
        Collider collider = other.GetComponent<Collider>();
        if (collider == null)
        {
            output.WriteLine("no collider: " + otherName);
            return;
        }
        foreach (Component c in target.GetComponents())
            if (c is MonoBehaviour m) Engine.Send(m, "OnTriggerExit", collider);
    }

    void ShowTexts()
    {
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            TextMesh mesh = o.GetComponent<TextMesh>();
            string shown = text != null && text.enabled && text.text != "" ? text.text : mesh != null && mesh.text != "" ? mesh.text : null;
            if (shown != null) output.WriteLine(o.name + ": " + shown);
        }
        if (PlayGamesPlatform.Instance.Shown != "") output.WriteLine("games: " + PlayGamesPlatform.Instance.Shown);
    }

    void ShowObject(string name)
    {
        GameObject o = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(x => x.name == name);
        if (o == null)
        {
            output.WriteLine("no object: " + name);
            return;
        }
        output.WriteLine(name + ": " + (o.activeInHierarchy ? "active" : "inactive"));
        foreach (Component c in o.GetComponents())
            if (!(c is Transform)) output.WriteLine("  " + Describe(c));
    }

    static string Describe(Component c)
    {
        string kind = c.GetType().Name;
        if (c is Text t) return kind + " \"" + t.text + "\"" + (t.enabled ? "" : " disabled");
        if (c is TextMesh m) return kind + " \"" + m.text + "\"";
        if (c is Image i) return kind + " " + SpriteName(i.sprite) + (i.enabled ? "" : " disabled");
        if (c is SpriteRenderer r) return kind + " " + SpriteName(r.sprite) + (r.enabled ? "" : " disabled") + " " + r.color;
        if (c is Animator a) return kind + " " + string.Join(" ", a.TrueBools()) + (a.enabled ? "" : " disabled");
        if (c is AudioSource s) return kind + " volume " + s.volume;
        if (c is Camera cam) return kind + " size " + cam.orthographicSize;
        if (c is Behaviour b) return kind + (b.enabled ? "" : " disabled");
        return kind;
    }

    static string SpriteName(Sprite s) { return s == null ? "(none)" : s.name; }
}
