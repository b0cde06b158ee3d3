// The host's part that Unity's engine would do: loads a scene, turns typed commands into taps, axis
// input, contacts between the hero and other objects, and elapsed time, and reports what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds no per-instance state: every command works through the static Host and the objects of the
/// loaded scene, so the constructor must have run once before Do is called.
/// </summary>
public class Game
{
    /// <summary>
    /// Fixed frame length of one sixtieth of a second, passed to Host.Step each frame; "wait"
    /// converts seconds into a count of these frames.
    /// </summary>
    const float Frame = 1 / 60f;

    /// <summary>
    /// Registers every scene builder by name before any Game is made, so Host.Start and
    /// Application.LoadLevel can find them.
    /// </summary>
    static Game() { Scenes.Register(); }

    public Game(string scene)
    {
        Host.Start(scene);
        // The Contacts component sits on an object kept across loads, so its FixedUpdate keeps
        // sending Stay messages whatever scene is loaded.
        UnityEngine.Object.DontDestroyOnLoad(new GameObject("physics").AddComponent<Contacts>().gameObject);
        // Runs the first frame, so the scene's scripts start before any command is read.
        Step();
    }

    // One frame; after a scene change, also the new scene's first frame.
    static void Step()
    {
        var camera = Camera.main;
        Host.Step(Frame);
        // Camera.main is looked up again each frame among the active objects. Every scene builder
        // makes its own "Main Camera", so a different reference means a new scene arrived, and one
        // extra step gives it its first frame.
        if (!ReferenceEquals(Camera.main, camera)) Host.Step(Frame);
    }

    // Runs one command and returns the lines to print.
    public List<string> Do(string line)
    {
        // A count of 2 splits off only the command word: "show Hero/face" gives ["show",
        // "Hero/face"]. A blank line gives no words and returns an empty list.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return new List<string>();
        var arg = words.Length > 1 ? words[1].Trim() : "";
        // The argument is looked up as an object for every command, even numeric ones. Only the
        // object commands act on a null result.
        var target = Named(arg);
        // Snapshot taken before the command runs, so Changes can compare against it afterwards.
        var before = new State();
        switch (words[0])
        {
            case "tap":
            case "touch":
            case "leave":
            case "show":
                if (!target) return new List<string> { "no object named " + arg };
                if (words[0] == "show") return new List<string> { Show(target) };
                if (words[0] == "tap")
                {
                    var point = Camera.main.WorldToScreenPoint(target.transform.position);
                    // Only points inside 0..Screen.width and 0..Screen.height can be tapped. The
                    // point is computed from the current camera's position.
                    if (point.x < 0 || point.x > Screen.width || point.y < 0 || point.y > Screen.height) return new List<string> { arg + " is off the screen" };
                    Host.Tap(point);
                }
                else if (!Contacts.Change(target, words[0] == "touch")) return new List<string> { "no contact with " + arg + ": it has no collider, or there is no hero" };
                // One frame runs, so scripts react before the differences are read.
                Step();
                break;
            case "steer":
                // No frame runs here, so the new axis value takes effect on the next "wait" or
                // other stepping command. An argument that is not a number makes float.Parse throw
                // out of Do.
                Host.SetAxis("Horizontal", float.Parse(arg, CultureInfo.InvariantCulture));
                break;
            case "jump":
                // Only the exact argument "on" activates the object; any other argument
                // deactivates it.
                Named("joyRight").active = arg == "on";
                break;
            case "wait":
                // Seconds are rounded to whole frames: "wait 0.5" gives 0.5 / (1/60) = 30 steps.
                // Zero or a negative number runs none.
                for (int i = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Frame); i > 0; i--) Step();
                break;
            case "prefs":
                // Lists every stored value, not just the changed ones.
                return Host.Prefs.Select(p => p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture)).ToList();
            case "load":
                Application.LoadLevel(arg);
                Step();
                break;
            default:
                return new List<string> { "unknown command: " + words[0] };
        }
        return before.Changes();
    }

    // The first object of that name, active ones first; "a/b" is the child b of a.
    public static GameObject Named(string path)
    {
        var names = path.Split('/');
        // LINQ's OrderBy is stable, so among objects that are all active, or all inactive, the
        // order of Host.Objects decides.
        var found = Host.Objects.Where(o => o.name == names[0]).OrderBy(o => o.active ? 0 : 1).FirstOrDefault();
        foreach (var name in names.Skip(1))
            found = found?.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(o => o.name == name);
        return found;
    }

    static string Show(GameObject go)
    {
        var t = go.transform;
        var s = string.Format(CultureInfo.InvariantCulture, "{0}: position {1} z {2:0.0} scale {3} {4}",
            go.name, t.position, t.eulerAngles.z, t.localScale, go.active ? "active" : "inactive");
        // Each optional part is appended only when the object has that component. Audio is shown
        // only while it plays, and the layer only when it is not 0.
        if (go.GetComponent<TextMesh>() is TextMesh text) s += ", text \"" + text.text + "\"";
        if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) s += ", colour " + sprite.color + ", sprite " + sprite.sprite;
        if (go.GetComponent<TrailRenderer>() is TrailRenderer trail) s += ", trail " + trail.startColor;
        if (go.GetComponent<Rigidbody2D>() is Rigidbody2D body) s += ", velocity " + body.velocity;
        if (go.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying) s += ", playing " + audio.clip;
        if (go.layer != 0) s += ", layer " + go.layer;
        return s;
    }

    // What the player would see change: the scene, objects made or gone, texts, stored values and
    // the time scale.
    class State
    {
        readonly string scene = Application.loadedLevelName;
        readonly Camera camera = Camera.main;
        /// <summary>
        /// Copies the current object list, so objects added later count as made.
        /// </summary>
        readonly HashSet<GameObject> objects = new HashSet<GameObject>(Host.Objects);
        readonly Dictionary<TextMesh, string> texts = Texts();
        readonly Dictionary<string, object> prefs = Host.Prefs.ToDictionary(p => p.Key, p => p.Value);
        readonly float timeScale = Time.timeScale;

        static Dictionary<TextMesh, string> Texts()
        {
            // The truth test on the component drops objects that have no TextMesh.
            return Host.Objects.Select(o => o.GetComponent<TextMesh>()).Where(t => t).ToDictionary(t => t, t => t.text);
        }

        public List<string> Changes()
        {
            var lines = new List<string>();
            // A new scene name, or the snapshot camera now being destroyed (a reload of the same
            // scene), gives a single "scene" line and skips the object and text comparison.
            if (Application.loadedLevelName != scene || !camera) lines.Add("scene " + Application.loadedLevelName);
            else
            {
                var made = new HashSet<GameObject>(Host.Objects.Where(o => !objects.Contains(o)));
                // Snapshot objects that now test false, that is, destroyed ones.
                var gone = new HashSet<GameObject>(objects.Where(o => !o));
                // Only the topmost new or gone objects are listed; children of another made object
                // are folded in. A new "mini" with its child "spher" prints only "+ mini".
                lines.AddRange(made.Where(o => !made.Contains(o.transform.parent?.gameObject)).Select(o => "+ " + o.name));
                lines.AddRange(gone.Where(o => !gone.Contains(o.transform.parent?.gameObject)).Select(o => "- " + o.name));
                foreach (var (t, text) in Texts())
                    if (texts.TryGetValue(t, out var was) ? was != text : text != "") lines.Add(t.name + ": \"" + text + "\"");
            }
            // Preference changes are reported even after a scene change.
            foreach (var p in Host.Prefs)
                if (!prefs.TryGetValue(p.Key, out var was) || !was.Equals(p.Value))
                    lines.Add("pref " + p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
            if (Time.timeScale != timeScale) lines.Add("time scale " + Time.timeScale);
            return lines;
        }
    }
}

// Contacts between the hero ("face") and other objects, as the physics engine would report them:
// trigger messages to both sides when either collider is a trigger, else collision messages with
// one contact point, the point of the other's box nearest the hero's centre. A contact gets its
// Stay message every fixed step while it lasts.
public class Contacts : MonoBehaviour
{
    /// <summary>
    /// Pairs of hero and other object, with at most one pair per other object. The list is static,
    /// so contacts outlive scene loads until one side is destroyed.
    /// </summary>
    static readonly List<KeyValuePair<GameObject, GameObject>> touching = new List<KeyValuePair<GameObject, GameObject>>();

    public static bool Change(GameObject other, bool starts)
    {
        var hero = Game.Named("face");
        if (!other.GetComponent<Collider2D>() || !hero) return false;
        var pair = touching.FirstOrDefault(p => p.Value == other);
        // "touch" on an object already in contact adds no second pair, but it sends Enter again.
        if (starts && pair.Key == null) touching.Add(pair = new KeyValuePair<GameObject, GameObject>(hero, other));
        // "leave" with no contact is accepted silently and sends no message.
        if (pair.Key == null) return true;
        if (!starts) touching.Remove(pair);
        Report(pair.Key, other, starts ? "Enter" : "Exit");
        return true;
    }

    public void FixedUpdate()
    {
        // Drops pairs where either side has been destroyed, before any Stay is sent.
        touching.RemoveAll(p => !p.Key || !p.Value);
        // Iterates over a copy, so handlers that call Change do not alter the list being looped
        // over.
        foreach (var p in touching.ToArray()) Report(p.Key, p.Value, "Stay");
    }

    static void Report(GameObject hero, GameObject other, string phase)
    {
        var a = hero.GetComponent<Collider2D>();
        var b = other.GetComponent<Collider2D>();
        if (a.isTrigger || b.isTrigger)
        {
            hero.SendMessage("OnTrigger" + phase + "2D", b);
            other.SendMessage("OnTrigger" + phase + "2D", a);
            return;
        }
        // The same single contact point goes to both sides: the point of the other object's box
        // nearest the hero's centre.
        var contact = new[] { new ContactPoint2D { point = Nearest(b, hero.transform.position) } };
        hero.SendMessage("OnCollision" + phase + "2D", new Collision2D { gameObject = other, contacts = contact });
        other.SendMessage("OnCollision" + phase + "2D", new Collision2D { gameObject = hero, contacts = contact });
    }

    static Vector2 Nearest(Collider2D collider, Vector2 point)
    {
        var box = collider as BoxCollider2D;
        Vector2 centre = collider.transform.position, scale = collider.transform.lossyScale;
        // The box is scaled by lossyScale and centred on the object. The wall at (3, 1) with size
        // 1 by 4 has half extents 0.5 and 2; a hero at (0, 0) is clamped to (2.5, 0).
        float halfWidth = Math.Abs(box.size.x * scale.x) / 2, halfHeight = Math.Abs(box.size.y * scale.y) / 2;
        return new Vector2(Math.Clamp(point.x, centre.x - halfWidth, centre.x + halfWidth), Math.Clamp(point.y, centre.y - halfHeight, centre.y + halfHeight));
    }
}
