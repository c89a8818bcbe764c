// Stand-in for the Unity engine: objects, components, transforms, animation, rendering state,
// colliders and the camera, all in memory (no renderer, no physics engine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool self = true;
        public int layer;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public void SetActive(bool value) => self = value;

        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
        public T[] GetComponents<T>() where T : Component => components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>A plain name finds an active object; a path walks down from a root.</summary>
        public static GameObject Find(string name)
        {
            if (!name.Contains("/"))
                return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
            GameObject found = null;
            foreach (string part in name.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                found = found == null
                    ? Engine.objects.Find(o => o.transform.parent == null && o.name == part)
                    : found.transform.children.Find(t => t.name == part)?.gameObject;
                if (found == null)
                    return null;
            }
            return found;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Renderer renderer => gameObject.renderer;
        public Animation animation => gameObject.animation;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component, IEnumerable
    {
        Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();
        Quaternion local = Quaternion.identity;
        public Vector3 localPosition;

        public Quaternion localRotation { get => local; set => local = value.Normalized(); }

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent
        {
            get => parent_;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parent_?.children.Remove(this);
                parent_ = value;
                parent_?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent_ == null ? localPosition : parent_.position + parent_.rotation * localPosition;
            set => localPosition = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position);
        }

        public Quaternion rotation
        {
            get => parent_ == null ? local : parent_.rotation * local;
            set => localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value;
        }

        public Vector3 up => rotation * Vector3.up;

        /// <summary>Unity 4's form: the angle is in radians, the axis passes through this object.</summary>
        public void RotateAround(Vector3 axis, float angle) =>
            rotation = Quaternion.AngleAxis(angle * 180 / (float)Math.PI, axis) * rotation;

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public enum AnimationBlendMode { Blend, Additive }

    public class AnimationState
    {
        public string name;
        public bool enabled;
        public float weight, speed = 1, normalizedTime;
        public int layer;
        public AnimationBlendMode blendMode;
    }

    /// <summary>Holds the scene's clips by name; a state is made on first use. Nothing plays by itself.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s))
                    states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        public IEnumerator GetEnumerator() => states.Values.GetEnumerator();
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, unlike Unity, where Shader.Find returns null for a
        /// shader it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Shader shader = Shader.Find("Diffuse");

        /// <summary>
        /// The property name is ignored and the one color field comes back, unlike Unity, which
        /// reads the named shader property.
        /// </summary>
        public Color GetColor(string propertyName) => color;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// This is a plain field here, so every read gives the same material. Unity's
        /// renderer.material instead makes and returns a per-renderer copy of the shared material
        /// on first access.
        /// </summary>
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal abstract Vector3 extents { get; }

        /// <summary>Distance along the ray to the surface, or infinity; a ray starting inside misses.</summary>
        internal virtual float Intersect(Ray ray)
        {
            Vector3 c = transform.position, h = extents;
            double near = double.NegativeInfinity, far = double.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                double o = ray.origin[i], d = ray.direction[i], lo = c[i] - h[i], hi = c[i] + h[i];
                if (Math.Abs(d) < 1e-9)
                {
                    if (o < lo || o > hi) return float.PositiveInfinity;
                    continue;
                }
                double t1 = (lo - o) / d, t2 = (hi - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? (float)near : float.PositiveInfinity;
        }
    }

    /// <summary>An axis-aligned box of size about the object's world position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        /// <summary>
        /// The object's rotation never turns this box, unlike Unity, where a box collider turns and
        /// scales with its transform.
        /// </summary>
        internal override Vector3 extents => size / 2;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 extents => new Vector3(radius, radius, radius);

        internal override float Intersect(Ray ray)
        {
            Vector3 oc = ray.origin - transform.position;
            double b = oc.x * ray.direction.x + oc.y * ray.direction.y + oc.z * ray.direction.z;
            double disc = b * b - (oc.x * oc.x + oc.y * oc.y + oc.z * oc.z - radius * radius);
            double t = -b - Math.Sqrt(Math.Max(disc, 0));
            return disc >= 0 && t >= 0 ? (float)t : float.PositiveInfinity;
        }
    }

    /// <summary>Looks along its rotation's forward; fieldOfView is vertical.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public int cullingMask = -1;

        float tan => (float)Math.Tan(fieldOfView * Math.PI / 360);
        float aspect => Screen.width / (float)Screen.height;

        public Ray ScreenPointToRay(Vector3 position)
        {
            var local = new Vector3((position.x / Screen.width * 2 - 1) * tan * aspect, (position.y / Screen.height * 2 - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((p.x / (p.z * tan * aspect) + 1) / 2 * Screen.width, (p.y / (p.z * tan) + 1) / 2 * Screen.height, p.z);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
}
