// Stand-ins for Unity's components that hold data: renderers, text, audio, 2D bodies, joints and
// colliders, contacts and the camera. No rendering, sound output or physics simulation runs here.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color color) { colors[name] = color; }
        public Color GetColor(string name) { return colors.TryGetValue(name, out var c) ? c : new Color(0, 0, 0, 0); }
    }

    public class TrailRenderer : Component
    {
        public Material material = new Material();
        public Color startColor = Color.white, endColor = Color.white;
    }

    public class AudioClip : Object
    {
        public readonly float length;

        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float endsAt = -1;

        // Plays for the clip's length of real time, silently.
        public void Play() { if (clip != null) endsAt = Host.realTime + clip.length; }
        public bool isPlaying { get { return clip != null && Host.realTime < endsAt; } }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // Keeps its velocity: AddForce changes it over one fixed step for a mass of 1, nothing moves
    // by it.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force) { velocity = velocity + force * Time.fixedDeltaTime; }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class DistanceJoint2D : Joint2D
    {
        public float distance = 1;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        // Whether the box, centred on the object and scaled with it, holds the point.
        internal bool Holds(Vector2 point)
        {
            Vector2 centre = transform.position, scale = transform.lossyScale;
            return System.Math.Abs(point.x - centre.x) <= System.Math.Abs(size.x * scale.x) / 2
                && System.Math.Abs(point.y - centre.y) <= System.Math.Abs(size.y * scale.y) / 2;
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public Transform transform { get { return collider?.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        // Only the point casts the scripts make: the collider whose box holds the point, the
        // latest made first.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            for (int i = Host.objects.Count - 1; i >= 0; i--)
            {
                var go = Host.objects[i];
                if (go.active && go.GetComponent<BoxCollider2D>() is BoxCollider2D box && box.Holds(origin))
                    return new RaycastHit2D { collider = box };
            }
            return new RaycastHit2D();
        }
    }

    // An orthographic camera over a Screen.width by Screen.height screen.
    public class Camera : Behaviour
    {
        const float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (var go in Host.objects)
                    if (go.tag == "MainCamera" && go.active) return go.GetComponent<Camera>();
                return null;
            }
        }

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * HalfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(((p.x - c.x) / HalfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
        }
    }
}
