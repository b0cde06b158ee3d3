// Stand-in for the engine's player loop and the host's part of it: scenes registered by name in
// build order and set up in code, prefabs, Instantiate, deferred Destroy, script messages by name,
// and one call each to step a frame, tap the screen and set an input axis. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly HashSet<string> reported = new HashSet<string>();
        internal static string pendingLoad;
        static bool settingUp;
        internal static float realTime;
        static float fixedTime;

        public static void Register(string scene, Action setUp) { scenes.Add(new KeyValuePair<string, Action>(scene, setUp)); }

        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }
        public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values.ToArray(); } }

        // Starts afresh: no objects, clock at 0, time scale 1, no input; then loads the scene.
        public static void Start(string scene)
        {
            foreach (var go in objects.ToArray()) Remove(go);
            doomed.Clear();
            Time.time = realTime = fixedTime = 0;
            Time.timeScale = 1;
            Input.axes.Clear();
            Input.tapped = false;
            Load(scene);
        }

        // Keeps an object set up by a scene out of the scene, as a prefab for Instantiate.
        public static void MakePrefab(GameObject go)
        {
            go.prefab = true;
            objects.Remove(go);
            foreach (Transform child in go.transform) MakePrefab(child.gameObject);
        }

        public static void Tap(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.tapped = true;
        }

        public static void SetAxis(string name, float value) { Input.axes[name] = value; }

        // One frame: Main and Start for new scripts, FixedUpdate at fixed steps, Update, then the
        // destroys and the level load asked for during the frame.
        public static void Step(float seconds)
        {
            realTime += seconds;
            float delta = Time.deltaTime = seconds * Time.timeScale;
            Time.time += delta;
            StartNew();
            for (fixedTime += delta; fixedTime >= Time.fixedDeltaTime - 1e-5f && Time.timeScale > 0; fixedTime -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
            }
            Time.deltaTime = delta;
            Each("Update");
            Input.tapped = false;
            foreach (var d in doomed.ToArray())
            {
                doomed.Remove(d);
                if (d.Value > delta) doomed.Add(new KeyValuePair<Object, float>(d.Key, d.Value - delta));
                else Drop(d.Key);
            }
            if (pendingLoad != null) Load(pendingLoad);
        }

        internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : null; }

        static void Load(string scene)
        {
            pendingLoad = null;
            int index = scenes.FindIndex(s => s.Key == scene);
            if (index < 0)
            {
                Debug.Log("Level '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (var go in objects.ToArray())
                if (!Kept(go)) Remove(go);
            Application.loadedLevelName = scene;
            Application.loadedLevel = index;
            reported.Clear();
            int first = objects.Count;
            settingUp = true;
            scenes[index].Value();
            settingUp = false;
            foreach (var go in objects.Skip(first).ToArray()) Awake(go);
        }

        static bool Kept(GameObject go) { return go.keepOnLoad || (go.transform.parent != null && Kept(go.transform.parent.gameObject)); }

        static void StartNew()
        {
            MonoBehaviour[] fresh;
            while ((fresh = Behaviours(b => !b.started)).Length > 0)
                foreach (var b in fresh)
                {
                    if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
                    b.started = true;
                    Call(b, "Main", null);
                    Call(b, "Start", null);
                }
        }

        static void Each(string message)
        {
            foreach (var b in Behaviours(b => b.started))
                if (!b.destroyed && b.gameObject.active) Call(b, message, null);
        }

        static MonoBehaviour[] Behaviours(Func<MonoBehaviour, bool> which)
        {
            return objects.Where(go => go.active).SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(which).ToArray();
        }

        internal static Component Attach(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            return c;
        }

        // Awake for the scripts of an object in the scene that is active and not yet awoken.
        internal static void Awake(GameObject go)
        {
            if (settingUp || go.prefab || !go.active) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
        }

        // Calls a script's method by name, public or not, with the argument when it takes one. An
        // exception is printed once a scene, as Unity's console does with its collapse on.
        internal static void Call(MonoBehaviour b, string name, object arg)
        {
            var key = b.GetType().FullName + "." + name;
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            if (method == null) return;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                var line = e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + key + ")";
                if (reported.Add(line)) Debug.Log(line);
            }
        }

        internal static void Doom(Object obj, float delay) { doomed.Add(new KeyValuePair<Object, float>(obj, delay)); }

        internal static void Drop(Object obj)
        {
            if (obj is GameObject go) Remove(go);
            else if (obj is Component c && !c.destroyed) { c.destroyed = true; c.owner.components.Remove(c); }
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform) Remove(child.gameObject);
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            go.transform.destroyed = true;
            objects.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
        }

        // Instantiate: copies the object with its children and components at the given place. Each
        // new component gets the original's public fields, with references to objects inside the
        // copied tree pointed at the copies; then the copies awake.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    foreach (var field in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    {
                        var value = field.GetValue(from);
                        field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var inside) ? inside : value);
                    }
            foreach (var o in map.Values.OfType<GameObject>()) Awake(o);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localEulerAngles = original.transform.localEulerAngles;
            go.transform.localScale = original.transform.localScale;
            foreach (var c in original.components) map[c] = Attach(go, c.GetType());
            foreach (Transform child in original.transform)
            {
                var copy = Copy(child.gameObject, map);
                copy.transform.parent = go.transform;
                copy.transform.localPosition = child.localPosition;
                copy.transform.localEulerAngles = child.localEulerAngles;
                copy.transform.localScale = child.localScale;
            }
            return go;
        }
    }
}
