// Stand-in for UnityEngine.GameObject: name, tag, layer, active, transform, components and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, keepOnLoad, prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { owner = this };
            Host.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        // Unity's old `active`: reads whether the object is active in the hierarchy, sets its own flag.
        public bool active
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.active); }
            set { activeSelf = value; }
        }

        /// <summary>
        /// A name with "/" is matched whole here; Unity reads it as a hierarchy path.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var go in Host.objects)
                if (go.name == name && go.active) return go;
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = Host.Attach(this, type);
            Host.Awake(this);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public void SendMessage(string methodName, object value = null)
        {
            if (!active) return;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) Host.Call(b, methodName, value);
        }

        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null); }

        public void BroadcastMessage(string methodName, object parameter)
        {
            SendMessage(methodName, parameter);
            foreach (Transform child in transform) child.gameObject.BroadcastMessage(methodName, parameter);
        }
    }
}
