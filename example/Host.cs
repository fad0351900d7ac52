using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It registers the scenes, loads the menu, runs the frames and
/// turns typed commands into clicks and hits (see README.md).
/// </summary>
public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Command(line, Console.Out);
        if (Engine.QuitRequested) Console.WriteLine("The game has quit.");
    }

    /// <summary>Registers the scenes in build order, loads the menu and runs its first frame.</summary>
    public static void Start()
    {
        Engine.RegisterScene("Menu", Scenes.Menu);
        Engine.RegisterScene("jungle", Scenes.Level);
        Engine.RegisterScene("Desert", Scenes.Level);
        Engine.LoadScene("Menu");
        Engine.Frame();
    }

    public static void Command(string line, TextWriter output)
    {
        var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "show":
                output.WriteLine("scene " + Engine.SceneName);
                foreach (var go in Engine.Objects.Where(o => o.transform.parent == null)) Show(go, "", output);
                return;
            case "gizmos":
                foreach (var script in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
                    script.GetType().GetMethod("OnDrawGizmos")?.Invoke(script, null);
                return;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                for (int i = 0; i < Math.Round(seconds / Engine.FrameStep); i++) Engine.Frame();
                return;
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                Engine.HoldKey(key);
                Engine.Frame();
                return;
            case "axis" when words.Length > 2 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value):
                Engine.SetAxis(string.Join(" ", words, 1, words.Length - 2), value);
                return;
            case "wait": case "key": case "axis":
                output.WriteLine("Usage: wait <seconds> | key <KeyCode> | axis <name words> <value>");
                return;
        }
        if (words.Length > 3) { output.WriteLine("Usage: <object> <method> [argument]"); return; }
        var target = GameObject.Find(words[0]);
        if (target == null)
        {
            output.WriteLine(words[0] + " is not an active object");
            return;
        }
        int arguments = words.Length - 2;
        foreach (var component in target.GetComponents<Component>())
        {
            var method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == words.ElementAtOrDefault(1) && m.GetParameters().Length == arguments);
            if (method == null) continue;
            object[] values = null;
            try
            {
                if (arguments == 1) values = new[] { Convert.ChangeType(words[2], method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            }
            catch (FormatException)
            {
                output.WriteLine(words[1] + " takes " + method.GetParameters()[0].ParameterType.Name + ", not " + words[2]);
                return;
            }
            Engine.Safely(() => method.Invoke(component, values));
            Engine.Frame();
            return;
        }
        output.WriteLine(words[0] + " has no method " + (words.Length > 1 ? words[1] : "") + (arguments == 1 ? " taking an argument" : ""));
    }

    /// <summary>One line an object: its name and its components' state; children indented beneath.</summary>
    static void Show(GameObject go, string indent, TextWriter output)
    {
        if (!go.activeInHierarchy) return;
        var state = go.GetComponents<Component>().Select(State).Where(s => s != null).ToList();
        if (Moves(go)) state.Add("at " + go.transform.position);
        output.WriteLine(indent + go.name + (state.Count > 0 ? ": " + string.Join("; ", state) : ""));
        var plain = new List<string>();
        foreach (var child in Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject))
        {
            if (!child.activeInHierarchy) continue;
            // Markers and other objects with nothing to show share one line.
            if (child.transform.childCount == 0 && !Moves(child) && child.GetComponents<Component>().All(c => State(c) == null)) plain.Add(child.name);
            else Show(child, indent + "  ", output);
        }
        if (plain.Count > 0) output.WriteLine(indent + "  " + string.Join(" ", plain));
    }

    static bool Moves(GameObject go)
    {
        return go.GetComponent<NavMeshAgent>() != null || go.GetComponent<TextScript>() != null || go.GetComponent<train2>() != null
            || go.GetComponent<FPSPlayer>() != null || go.GetComponent<CameraMove>() != null;
    }

    static string State(Component c)
    {
        switch (c)
        {
            case Text t: return "text \"" + t.text + "\"" + (t.color.Equals(Color.white) ? "" : " " + t.color) + (t.enabled ? "" : " (hidden)");
            case TextMesh t: return "text \"" + t.text + "\" " + t.color;
            case Image i: return "fill " + Number(i.fillAmount) + (i.sprite == null ? "" : " sprite " + i.sprite.name);
            case Button b: return b.interactable ? "interactable" : "not interactable";
            case Scrollbar s: return "value " + Number(s.value);
            case Slider s: return "value " + Number(s.value);
            case Animation a: return a.playing == null ? null : "clip " + a.playing;
            case Camera cam: return "camera " + (cam.enabled ? "on" : "off");
            case AudioSource a:
                return a.clip == null && a.lastPlayed == null ? null
                    : "sound " + (a.clip == null ? "-" : a.clip.name) + (a.isPlaying ? " playing" : "") + (a.lastPlayed == null ? "" : ", last " + a.lastPlayed.name);
            case FPSPlayer p: return "hit points " + Number(p.hitPoints);
            case MonoBehaviour m: return m.enabled ? null : m.GetType().Name + " off";
        }
        return null;
    }

    static string Number(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
}
