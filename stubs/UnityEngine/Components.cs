// Stand-in for the Unity engine: camera, animator, renderers, audio, particles, physics and the UI.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main => EngineHost.Objects.Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        /// <summary>
        /// Always maps as an unrotated orthographic camera, whatever the orthographic field says;
        /// Unity uses the camera's actual projection and rotation.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z), Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(Screen.width / 2f + (w.x - c.x) / UnitsPerPixel, Screen.height / 2f + (w.y - c.y) / UnitsPerPixel, w.z - c.z);
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    /// <summary>The controller asset is the host's map from trigger to state; an unmapped trigger leaves the state.</summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, string> TriggerStates = new Dictionary<string, string>();
        public string State = "";

        /// <summary>
        /// The state changes at once; in Unity a trigger only takes effect through the controller's
        /// transitions during the animator's update.
        /// </summary>
        public void SetTrigger(string name)
        {
            if (TriggerStates.TryGetValue(name, out var s)) State = s;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = State };
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        float startedAt = -1f;

        public void Play() => startedAt = Time.time;
        public bool isPlaying => startedAt >= 0 && (loop || Time.time <= startedAt + (clip == null ? 0 : clip.length));
    }

    public class ParticleSystem : Component
    {
        public float startSpeed;
        public bool loop = true;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying then stays true even when loop is false, whereas Unity's stops once a
        /// non-looping system has finished.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Rigidbody2D : Component { }
    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 HalfSize => Vector2.zero;

        internal Vector2 Center
        {
            get { Vector3 s = transform.lossyScale; return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y); }
        }

        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;
        internal bool HasBody => Body(transform);
        static bool Body(Transform t) => t != null && (t.gameObject.GetComponent<Rigidbody2D>() != null || Body(t.parent));

        internal bool Contains(Vector2 p)
        {
            Vector2 c = Center, h = HalfSize;
            return Mathf.Abs(p.x - c.x) <= h.x && Mathf.Abs(p.y - c.y) <= h.y;
        }

        internal bool Overlaps(Collider2D o)
        {
            Vector2 a = Center, b = o.Center, ha = HalfSize, hb = o.HalfSize;
            return Mathf.Abs(a.x - b.x) < ha.x + hb.x - 1e-5f && Mathf.Abs(a.y - b.y) < ha.y + hb.y - 1e-5f;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 HalfSize { get { Vector3 s = transform.lossyScale; return new Vector2(Mathf.Abs(size.x * s.x) / 2, Mathf.Abs(size.y * s.y) / 2); } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        /// <summary>
        /// The circle is tested as its bounding square, so its corners overlap and get clicks that
        /// Unity's round collider would not.
        /// </summary>
        internal override Vector2 HalfSize { get { Vector3 s = transform.lossyScale; float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); return new Vector2(r, r); } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider?.transform;
    }

    public struct LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        static readonly Dictionary<string, int> user = new Dictionary<string, int>();
        public int value;

        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };

        /// <summary>A built-in layer's number; any other name gets the next user layer (8, 9, ...) on first use.</summary>
        public static int NameToLayer(string layerName)
        {
            int i = System.Array.IndexOf(builtIn, layerName);
            if (i >= 0 && layerName != "") return i;
            // Unity returns -1 for a name missing from its layer settings; here such a name is
            // given a new layer.
            if (!user.TryGetValue(layerName, out var n)) user[layerName] = n = 8 + user.Count;
            return n;
        }

        internal static void Clear() => user.Clear();
    }

    public static class Physics2D
    {
        internal static List<Collider2D> Colliders() =>
            EngineHost.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live).ToList();

        /// <summary>The nearest collider on the mask's layers within the distance; one that holds the origin is hit at 0.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 d = direction.normalized;
            var best = new RaycastHit2D();
            float bestT = float.MaxValue;
            foreach (var c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector2 lo = c.Center - c.HalfSize, hi = c.Center + c.HalfSize;
                float tmin = 0f, tmax = distance;
                if (!Slab(origin.x, d.x, lo.x, hi.x, ref tmin, ref tmax) || !Slab(origin.y, d.y, lo.y, hi.y, ref tmin, ref tmax)) continue;
                if (tmin < bestT) { bestT = tmin; best = new RaycastHit2D { collider = c }; }
            }
            return best;
        }

        static bool Slab(float o, float d, float lo, float hi, ref float tmin, ref float tmax)
        {
            if (Mathf.Abs(d) < 1e-7f) return o >= lo && o <= hi;
            float t1 = (lo - o) / d, t2 = (hi - o) / d;
            if (t1 > t2) (t1, t2) = (t2, t1);
            tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
            return tmin <= tmax;
        }

        /// <summary>Sends OnTriggerEnter2D / OnTriggerExit2D for the pairs that began or stopped overlapping.</summary>
        internal static void Step(HashSet<(Collider2D, Collider2D)> touching)
        {
            var list = Colliders().OrderBy(c => c.order).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < list.Count; i++)
                for (int j = i + 1; j < list.Count; j++)
                {
                    Collider2D a = list[i], b = list[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !(a.HasBody || b.HasBody)) continue;
                    if (a.Overlaps(b)) now.Add((a, b));
                }
            // Only enter and exit are sent; Unity also sends OnTriggerStay2D for pairs that keep
            // overlapping.
            var exits = touching.Where(p => !now.Contains(p)).ToList();
            var enters = now.Where(p => !touching.Contains(p)).ToList();
            touching.Clear();
            touching.UnionWith(now);
            foreach (var (a, b) in exits) Pair(a, b, "OnTriggerExit2D");
            foreach (var (a, b) in enters) Pair(a, b, "OnTriggerEnter2D");
        }

        static void Pair(Collider2D a, Collider2D b, string message)
        {
            if (!a.gameObject.destroyed) EngineHost.Broadcast(a.gameObject, message, b);
            if (!b.gameObject.destroyed) EngineHost.Broadcast(b.gameObject, message, a);
        }
    }

    public static class Physics
    {
        internal static BoxCollider Hit(Ray ray) => EngineHost.Objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled && Contains(c, ray.origin)).FirstOrDefault();

        /// <summary>
        /// Tests only whether the point lies within the box's x and y extent, ignoring z, rotation
        /// and the ray's direction; Unity traces the ray through the box in 3D.
        /// </summary>
        static bool Contains(BoxCollider c, Vector3 p)
        {
            Vector3 s = c.transform.lossyScale, center = c.transform.position + Vector3.Scale(c.center, s);
            return Mathf.Abs(p.x - center.x) <= Mathf.Abs(c.size.x * s.x) / 2 && Mathf.Abs(p.y - center.y) <= Mathf.Abs(c.size.y * s.y) / 2;
        }

        /// <summary>Whether the ray (along the camera's z axis) meets a 3D box collider.</summary>
        public static bool Raycast(Ray ray) => Hit(ray) != null;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        float v;
        public float value { get => v; set => v = Mathf.Clamp01(value); }
    }
}
