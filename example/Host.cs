/*
 * Runs the game from typed lines in place of the engine's player loop and input devices. Start
 * builds the scene list and shows the menu, then Main passes each console line to Command until
 * the game asks to quit or input ends. Command either reports state (show, gizmos), advances time
 * (wait), feeds input (key, axis), or reaches into a named active object to write a public field
 * through Set or to call a public method. Key presses, field writes and method calls each run one
 * frame afterwards. Target and TryConvert resolve the object and the typed value, and print a line
 * on failure; Show and State turn the active hierarchy into indented text.
 */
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
        // Start runs one frame before the first read, so the menu scripts' Awake and Start have
        // already run when the first command arrives.
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Command(line, Console.Out);
        if (Engine.QuitRequested) Console.WriteLine("The game has quit.");
    }

    /// <summary>Registers the scenes in build order, loads the menu and runs its first frame.</summary>
    public static void Start()
    {
        // Registration order sets the build indices: Menu 0, jungle 1, Desert 2. Both levels share
        // Scenes.Level, so they differ only in the name they load under.
        Engine.RegisterScene("Menu", Scenes.Menu);
        Engine.RegisterScene("jungle", Scenes.Level);
        Engine.RegisterScene("Desert", Scenes.Level);
        Engine.LoadScene("Menu");
        Engine.Frame();
    }

    public static void Command(string line, TextWriter output)
    {
        // Runs of blanks count as one separator, and a blank line does nothing.
        var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "show":
                output.WriteLine("scene " + Engine.SceneName);
                // Only parentless objects start a walk; Show skips inactive ones itself. Prefabs
                // are not listed because MakePrefab took them out of Objects.
                foreach (var go in Engine.Objects.Where(o => o.transform.parent == null)) Show(go, "", output);
                return;
            case "gizmos":
                // Type.GetMethod(string) finds only a public OnDrawGizmos. The scripts are
                // gathered into an array first, so the calls run over a fixed list, and no frame
                // runs.
                foreach (var script in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
                    script.GetType().GetMethod("OnDrawGizmos")?.Invoke(script, null);
                return;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // The frame count is seconds divided by the 1/30 s step, rounded to even: wait 1
                // runs 30 frames, wait 0.05 gives 1.5 and runs 2, and wait 0.01 or a negative time
                // runs none.
                for (int i = 0; i < Math.Round(seconds / Engine.FrameStep); i++) Engine.Frame();
                return;
            // Enum.TryParse here is case-sensitive and also accepts a number, so "key Escape" and
            // "key 27" both hold Escape.
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                Engine.HoldKey(key);
                // The engine clears held keys at the end of each frame, so the key is seen by
                // exactly this one frame.
                Engine.Frame();
                return;
            // The last word is the value and everything between is the axis name, so "axis Mouse X
            // 0.5" sets "Mouse X". No frame runs, and the value stays until it is set again,
            // because frames never clear axes.
            case "axis" when words.Length > 2 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value):
                Engine.SetAxis(string.Join(" ", words, 1, words.Length - 2), value);
                return;
            case "set" when words.Length == 4:
                Set(words[1], words[2], words[3], output);
                return;
            // These labels are reached only when a guard above fails, e.g. "wait soon" or "set
            // Player hitPoints".
            case "wait": case "key": case "axis": case "set":
                output.WriteLine("Usage: wait <seconds> | key <KeyCode> | axis <name words> <value> | set <object> <field> <value>");
                return;
        }
        // With one word, arguments is -1 and the method name is null, so nothing matches and the
        // not-found line is printed.
        if (words.Length > 3) { output.WriteLine("Usage: <object> <method> [argument]"); return; }
        var target = Target(words[0], output);
        if (target == null) return;
        int arguments = words.Length - 2;
        foreach (var component in target.GetComponents<Component>())
        {
            // A method matches only if it is a public instance method whose parameter count equals
            // the words after its name, so at most one argument is possible. Components are tried
            // in order and the first match wins.
            var method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == words.ElementAtOrDefault(1) && m.GetParameters().Length == arguments);
            if (method == null) continue;
            object argument = null;
            // A word that does not convert ends the command without trying later components or
            // running a frame.
            if (arguments == 1 && !TryConvert(words[2], method.GetParameters()[0].ParameterType, words[1], output, out argument)) return;
            var values = arguments == 1 ? new[] { argument } : null;
            // If the method throws, Safely unwraps the reflection exception and logs it into
            // Engine.Errors, and the frame below still runs.
            Engine.Safely(() => method.Invoke(component, values));
            Engine.Frame();
            return;
        }
        output.WriteLine(words[0] + " has no method " + (words.Length > 1 ? words[1] : "") + (arguments == 1 ? " taking an argument" : ""));
    }

    /// <summary>
    /// What the engine's animations and the weapon write into a script: sets the public field on the
    /// first component of the active object that has it, then runs one frame.
    /// </summary>
    static void Set(string name, string field, string word, TextWriter output)
    {
        var target = Target(name, output);
        if (target == null) return;
        foreach (var component in target.GetComponents<Component>())
        {
            // The rule is the same as for methods: public instance fields only, the first
            // component that has the field wins, and a value that won't convert stops the command
            // with no frame.
            var info = component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public);
            if (info == null) continue;
            if (!TryConvert(word, info.FieldType, field, output, out object value)) return;
            info.SetValue(component, value);
            Engine.Frame();
            return;
        }
        output.WriteLine(name + " has no field " + field);
    }

    /// <summary>The active object of that name, or null after a line saying there is none.</summary>
    static GameObject Target(string name, TextWriter output)
    {
        var target = GameObject.Find(name);
        if (target == null) output.WriteLine(name + " is not an active object");
        return target;
    }

    /// <summary>The typed word as the given type, or false after a line saying it isn't one.</summary>
    static bool TryConvert(string word, Type type, string name, TextWriter output, out object value)
    {
        value = null;
        try
        {
            // Convert.ChangeType handles convertible primitives and strings, with '.' as the
            // decimal point. Enums and object references raise InvalidCastException and print the
            // "takes" line.
            value = Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
            return true;
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            output.WriteLine(name + " takes " + type.Name + ", not " + word);
            return false;
        }
    }

    /// <summary>One line an object: its name and its components' state; children indented beneath.</summary>
    static void Show(GameObject go, string indent, TextWriter output)
    {
        if (!go.activeInHierarchy) return;
        // Components with nothing to report give null and are dropped. Position comes last, e.g.
        // "Player: hit points 100; at (0.0, 1.0, 0.0)".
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
        // The plain children come after the expanded ones, all on one line two spaces deeper.
        if (plain.Count > 0) output.WriteLine(indent + "  " + string.Join(" ", plain));
    }

    static bool Moves(GameObject go)
    {
        return go.GetComponent<NavMeshAgent>() != null || go.GetComponent<TextScript>() != null || go.GetComponent<train2>() != null
            || go.GetComponent<FPSPlayer>() != null || go.GetComponent<CameraMove>() != null;
    }

    static string State(Component c)
    {
        // Case order matters: FPSPlayer comes before the general MonoBehaviour case, so a disabled
        // FPSPlayer still shows its hit points rather than "off". Text leaves out its color when
        // it is white.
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
                // A source with no clip that has never played anything reports nothing.
                return a.clip == null && a.lastPlayed == null ? null
                    : "sound " + (a.clip == null ? "-" : a.clip.name) + (a.isPlaying ? " playing" : "") + (a.lastPlayed == null ? "" : ", last " + a.lastPlayed.name);
            case FPSPlayer p: return "hit points " + Number(p.hitPoints);
            case MonoBehaviour m: return m.enabled ? null : m.GetType().Name + " off";
        }
        return null;
    }

    /// <summary>
    /// "0.##" keeps at most two decimals and drops trailing zeros: 0.5 prints "0.5", 1 prints "1",
    /// 0.333 prints "0.33".
    /// </summary>
    static string Number(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
}
