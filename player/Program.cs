// The console player (not Unity's): it does the host's part and no more. It loads the first scene, Menu, with
// the builders of Scenes.cs (there are no scene files), then reads one command a line from standard input:
//   wait S | touch DX DY | send OBJECT METHOD [ARG] | click OBJECT | set OBJECT VALUE | show OBJECT | prefs | quit
// An OBJECT is a name, or a path of names and child indexes from one (Control_Craft_V2/3); quote names with spaces.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the engine host from text commands. Start resets the Host, hands it the scene builders
/// and loads Menu at once. Main then feeds each line of standard input to Run until input ends, a
/// script asks to quit, or Run returns false. Run splits a line into words, keeping quoted parts
/// whole, and Execute dispatches on the first word. Of the commands, only wait and touch step
/// frames: wait steps sixty a second and touch exactly one, while send, click and set act on
/// objects between frames. Find resolves every OBJECT path, and Show builds the one-line report
/// that show prints.
/// </summary>
public static class Player
{
    public static void Main()
    {
        Start();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
            if (!Run(line)) break;
    }

    /// <summary>A fresh start of the game at its first scene.</summary>
    public static void Start()
    {
        Host.Reset();
        // BuildScene must be set before LoadScene, which treats a null builder as an unknown
        // scene: it logs an error and leaves no objects, so Menu would not load.
        Host.BuildScene = Scenes.Build;
        Host.SceneLoaded = name => Console.WriteLine("scene " + name);
        Host.LoadScene("Menu");
    }

    /// <summary>Runs one command; false once the player must stop.</summary>
    public static bool Run(string line)
    {
        var words = Split(line);
        // A blank line, or one of only spaces, gives no words and is skipped without stopping the
        // player.
        if (words.Count == 0) return true;
        try { Execute(words); }
        catch (Exception e) when (e is FormatException || e is ArgumentOutOfRangeException) { Console.WriteLine("bad command: " + line); }
        // quit does nothing in Execute; the stop comes from this returning false, as it also does
        // when a script asked to quit during the command.
        return words[0] != "quit" && !Host.QuitRequested;
    }

    private static void Execute(List<string> words)
    {
        switch (words[0])
        {
            case "quit": break;
            case "wait":
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "touch":
                // The touch exists only for this single Host.Step and is cleared right after, so a
                // touch command is exactly one frame of contact.
                Input.SetTouch(new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
                Host.Step();
                Input.SetTouch(null);
                break;
            case "prefs":
                foreach (var pair in PlayerPrefs.All) Console.WriteLine(pair.Key + "=" + pair.Value);
                break;
            case "send": Send(words); break;
            case "click": Click(words[1]); break;
            case "set": Set(words[1], words[2]); break;
            case "show":
                var go = Find(words[1]);
                if (go != null) Console.WriteLine(Show(go));
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    private static void Wait(float seconds)
    {
        // Frames count as sixty a second, with the bound rounded: wait 1 gives 60 steps, wait 0.01
        // gives Math.Round(0.6) = 1, and wait 0.005 gives 0.3, which rounds to 0, so no frame
        // runs. A script that quits ends the loop before the count is reached.
        for (int i = 0; i < Math.Round(seconds * 60) && !Host.QuitRequested; i++) Host.Step();
    }

    private static List<string> Split(string line)
    {
        var words = new List<string>();
        // Splitting on quotes puts quoted text at odd indexes. For example, show "Main Camera"
        // gives "show ", "Main Camera" and "", so the name stays one word while the even pieces
        // split on spaces. An unclosed quote keeps the rest of the line as one word.
        var parts = line.Trim().Split('"');
        for (int i = 0; i < parts.Length; i++)
            if (i % 2 == 1) words.Add(parts[i]);
            else words.AddRange(parts[i].Split(' ', StringSplitOptions.RemoveEmptyEntries));
        return words;
    }

    /// <summary>A scene object by name (an active one first), then children by index or name.</summary>
    public static GameObject Find(string path, bool say = true)
    {
        var parts = path.Split('/');
        var objects = Host.SceneObjects.Where(o => o.name == parts[0]).ToList();
        // Among objects that share the first name, an active one wins; otherwise the first
        // inactive one is taken, in Host order.
        var go = objects.FirstOrDefault(o => o.activeInHierarchy) ?? objects.FirstOrDefault();
        for (int i = 1; i < parts.Length && go != null; i++)
        {
            // A numeric part is a child index counted from one, so 1 is GetChild(0); zero or a
            // number past childCount gives null rather than throwing. Any other part is a child
            // name for transform.Find, so a child whose name is all digits can only be reached by
            // its index.
            Transform child = int.TryParse(parts[i], out int index)
                ? (index >= 1 && index <= go.transform.childCount ? go.transform.GetChild(index - 1) : null)
                : go.transform.Find(parts[i]);
            go = child == null ? null : child.gameObject;
        }
        // With say set to false, a caller can probe for an object without printing anything.
        if (go == null && say) Console.WriteLine("no object " + path);
        return go;
    }

    private static void Send(List<string> words)
    {
        var go = Find(words[1]);
        if (go == null) return;
        // Components are searched in order, and the first whose type has an instance method of
        // that name, public or not, decides the parameter type. SendMessage still goes to the
        // whole object.
        var method = go.GetComponents<MonoBehaviour>()
            .Select(mb => mb.GetType().GetMethod(words[2], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            .FirstOrDefault(m => m != null);
        if (method == null) { Console.WriteLine("no method " + words[2] + " on " + words[1]); return; }
        var parameters = method.GetParameters();
        object arg = null;
        if (parameters.Length > 0)
        {
            var type = parameters[0].ParameterType;
            // Without a fourth word the argument text is empty: an int parameter then fails to
            // convert and prints the not-a message, while a string parameter gets the empty
            // string.
            string text = words.Count > 3 ? words[3] : "";
            if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                var target = Find(text);
                if (target == null) return;
                // A GameObject parameter takes the found object itself; any other Object type
                // takes that type's component on it, which is null if the object has none.
                arg = type == typeof(GameObject) ? target : (object)target.GetComponent(type);
            }
            else
            {
                // Numbers are read with the invariant culture, so 0.5 works whatever the machine's
                // locale; a failed conversion prints a message and sends nothing.
                try { arg = Convert.ChangeType(text, type, CultureInfo.InvariantCulture); }
                catch (Exception) { Console.WriteLine("'" + text + "' is not a " + type.Name); return; }
            }
        }
        // Only the first parameter is filled; a method found with no parameters still gets the
        // call, with a null argument.
        go.SendMessage(words[2], arg);
    }

    private static void Click(string path)
    {
        var go = Find(path);
        if (go == null) return;
        var button = go.GetComponent<Button>();
        if (button == null) Console.WriteLine("no button on " + path);
        else if (!button.interactable) Console.WriteLine(path + " is not interactable");
        else Host.Invoke(button.onClick.Invoke);
    }

    private static void Set(string path, string value)
    {
        var go = Find(path);
        if (go == null) return;
        var scrollbar = go.GetComponent<Scrollbar>();
        var toggle = go.GetComponent<Toggle>();
        // A scrollbar takes precedence over a toggle on the same object. An unreadable number
        // throws FormatException, which Run reports as a bad command.
        if (scrollbar != null) scrollbar.value = float.Parse(value, CultureInfo.InvariantCulture);
        else if (toggle != null) toggle.isOn = value == "true" || value == "1" || value == "on";
        else Console.WriteLine("no scrollbar or toggle on " + path);
    }

    /// <summary>One line: the object's state, and what its components show.</summary>
    public static string Show(GameObject go)
    {
        // Position is the world position; scale is the local scale.
        var parts = new List<string> { go.name, go.activeInHierarchy ? "active" : "inactive", "position " + go.transform.position, "scale " + go.transform.localScale };
        // Each component adds at most one part, from the first case that matches it, so a type
        // caught by an earlier case never reaches the MonoBehaviour case.
        foreach (var c in go.GetComponents<Component>())
            switch (c)
            {
                case Text t: parts.Add("text \"" + t.text + "\" colour " + t.color); break;
                case Image i: parts.Add("image " + (i.sprite == null ? "none" : i.sprite.name) + (i.enabled ? "" : " (hidden)") + " colour " + i.color); break;
                case SpriteRenderer s: parts.Add("sprite " + (s.sprite == null ? "none" : s.sprite.name) + " colour " + s.color); break;
                case Animator a: parts.Add("animator \"" + a.state + "\"" + (a.enabled ? "" : " (disabled)")); break;
                case Button b: parts.Add("interactable " + b.interactable); break;
                case Toggle t: parts.Add("isOn " + t.isOn); break;
                case Scrollbar s: parts.Add("value " + s.value.ToString("0.###", CultureInfo.InvariantCulture)); break;
                case AudioSource a: parts.Add("volume " + a.volume.ToString("0.##", CultureInfo.InvariantCulture) + (a.isPlaying ? " playing" : "") + " time " + a.time); break;
                case ParticleSystem p: parts.Add("emission " + (p.emission.enabled ? "on" : "off")); break;
                case Collider2D col: parts.Add("collider " + (col.enabled ? "on" : "off") + " tag " + go.tag); break;
                case MonoBehaviour mb:
                    // Scripts list only their public instance int fields, so a Mobs reads like
                    // Mobs Life=40 DropComponentChance=50.
                    parts.Add(mb.GetType().Name + string.Concat(mb.GetType().GetFields().Where(f => f.FieldType == typeof(int) && !f.IsStatic).Select(f => " " + f.Name + "=" + f.GetValue(mb))));
                    break;
            }
        if (go.transform.childCount > 0)
            parts.Add("children " + string.Join(", ", Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject.name)));
        return string.Join(" | ", parts);
    }
}
