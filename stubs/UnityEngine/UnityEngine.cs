// A plain stand-in for the Unity engine: only what the game's scripts, example and tests call.
// Engine.Frame runs one frame; there is no renderer and no sound device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public enum KeyCode { Space, A, D, F }

    public enum ForceMode2D { Impulse }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        // The direction turns along the arc between a and b, the length goes linearly.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float la = a.magnitude, lb = b.magnitude;
            Vector3 u = a * (1 / la), v = b * (1 / lb);
            float angle = MathF.Acos(Math.Clamp(u.x * v.x + u.y * v.y + u.z * v.z, -1f, 1f)), sin = MathF.Sin(angle);
            Vector3 dir = sin < 1e-6f ? u : u * (MathF.Sin((1 - t) * angle) / sin) + v * (MathF.Sin(t * angle) / sin);
            return dir * (la + (lb - la) * t);
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }

        public void Rotate(float x, float y, float z)
        {
            Vector3 e = eulerAngles;
            // Adds to the stored angles and wraps with %, which keeps negatives negative; Unity
            // composes the rotation and reports angles from 0 to 360.
            eulerAngles = new Vector3((e.x + x) % 360, (e.y + y) % 360, (e.z + z) % 360);
        }
    }

    public class GameObject
    {
        public string tag = "Untagged";
        public Transform transform = new();
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new();
        internal bool on => activeSelf && Engine.all.Contains(this);

        public GameObject() { Engine.all.Add(this); }
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string t) => Engine.all.FirstOrDefault(g => g.activeSelf && g.tag == t);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        internal void Send(string message, object arg) => components.ToList().ForEach(c => c.Call(message, arg));
    }

    public class Component
    {
        public GameObject gameObject;
        internal bool started;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        /// <summary>
        /// Removes the object at once, so later calls in the same frame no longer find it; Unity
        /// destroys it only after the current update loop.
        /// </summary>
        public static void Destroy(GameObject g) => Engine.all.Remove(g);

        // Messages reach private methods by name.
        internal void Call(string message, object arg = null)
        {
            if (gameObject.on)
            {
                GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arg == null ? null : new[] { arg });
            }
        }

        // References among the copied components point to the copies.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy is always active, even when the original was inactive; a copy made by Unity
            // keeps the original's active state.
            var g = new GameObject { tag = original.tag };
            g.transform.position = position;
            g.transform.rotation = rotation;
            var copies = new Dictionary<object, object>();
            foreach (var c in original.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = g;
                copies[c] = k;
                g.components.Add(k);
            }
            foreach (var k in g.components)
            {
                foreach (var f in k.GetType().GetFields().Where(f => f.GetValue(k) is Component v && copies.ContainsKey(v)))
                {
                    f.SetValue(k, copies[f.GetValue(k)]);
                }
            }
            return g;
        }
    }

    public class MonoBehaviour : Component { }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public float time;
        public void Play() => (isPlaying, time) = (true, 0);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 linearVelocity;
        public float gravityScale = 1;
        public void AddForce(Vector2 force, ForceMode2D mode) => linearVelocity += force;
    }

    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new(), last = held;
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
        /// <summary>
        /// The axis name is ignored and every axis reads D minus A, while Unity reads the named
        /// axis from its input settings.
        /// </summary>
        public static float GetAxisRaw(string axis) => (held.Contains(KeyCode.D) ? 1 : 0) - (held.Contains(KeyCode.A) ? 1 : 0);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Engine
    {
        internal static List<GameObject> all = new();
        internal static HashSet<(Collider2D, Collider2D)> contacts = new();

        static List<Component> Parts() => all.Where(g => g.on).SelectMany(g => g.components).ToList();

        // New objects get Awake, then Start; then FixedUpdate, the physics step and Update.
        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            Time.deltaTime = deltaTime;
            Input.last = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            var fresh = Parts().Where(c => !c.started).ToList();
            fresh.ForEach(c => c.started = true);
            // Awake waits here for the frame after the object was made; Unity runs it as soon as
            // an active object gets the component.
            fresh.ForEach(c => c.Call("Awake"));
            fresh.ForEach(c => c.Call("Start"));
            Parts().ForEach(c => c.Call("FixedUpdate"));
            Step(deltaTime);
            Parts().OfType<AudioSource>().Where(a => a.isPlaying).ToList().ForEach(a => a.time += deltaTime);
            Parts().ForEach(c => c.Call("Update"));
        }

        static bool Touch(Collider2D a, Collider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) <= (a.size.x + b.size.x) / 2 + 1e-3f && Math.Abs(p.y - q.y) <= (a.size.y + b.size.y) / 2 + 1e-3f;
        }

        // Bodies fall and move; one dropping onto a solid box without a body stands on it.
        static void Step(float dt)
        {
            var parts = Parts();
            var colliders = parts.OfType<Collider2D>().ToList();
            foreach (var b in parts.OfType<Rigidbody2D>())
            {
                var t = b.transform;
                var own = b.GetComponent<Collider2D>();
                b.linearVelocity.y -= 9.81f * b.gravityScale * dt;
                t.position += new Vector3(b.linearVelocity.x * dt, b.linearVelocity.y * dt, 0);
                foreach (var c in colliders)
                {
                    float top = c.transform.position.y + c.size.y / 2;
                    if (b.linearVelocity.y < 0 && !c.isTrigger && c.GetComponent<Rigidbody2D>() == null && t.position.y > top && Touch(own, c))
                    {
                        t.position.y = top + own.size.y / 2;
                        b.linearVelocity.y = 0;
                    }
                }
            }
            foreach (var a in colliders)
            {
                foreach (var b in colliders)
                {
                    bool now = a != b && a.gameObject.on && b.gameObject.on && Touch(a, b);
                    if (!(now ? contacts.Add((a, b)) : contacts.Remove((a, b))))
                    {
                        continue;
                    }
                    // Contacts are reported with no Rigidbody2D on either object, as between the
                    // floor and a door; Unity sends these messages only when at least one side has
                    // a body.
                    if (!a.isTrigger && !b.isTrigger)
                    {
                        a.gameObject.Send(now ? "OnCollisionEnter2D" : "OnCollisionExit2D", new Collision2D { gameObject = b.gameObject });
                    }
                    else if (now)
                    {
                        // OnTriggerExit2D is never sent here, unlike Unity.
                        a.gameObject.Send("OnTriggerEnter2D", b);
                    }
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float maxValue, value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static int active;
        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>
        /// Switches at once and drops every object; Unity finishes loading on the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
            Engine.all.Clear();
        }
    }
}
