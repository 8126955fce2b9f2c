// A stand-in for the Unity engine, which can't be had here: only the members that src/ and the
// example call, and in Engine the engine's own part, a scene, a frame loop and a plain 2D physics step.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = System.Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public enum ForceMode2D { Force, Impulse }

    public static class Input
    {
        internal static string keys = "";
        public static bool GetKey(string name) => keys.Contains(name);
        /// <summary>
        /// Unlike Unity, which smooths keyboard axes over several frames, this stub's axis jumps
        /// straight to -1, 0 or 1 from the held keys.
        /// </summary>
        public static float GetAxis(string axis) => axis == "Horizontal" ? Key("d") - Key("a") : Key("w") - Key("s");
        static float Key(string name) => GetKey(name) ? 1 : 0;
    }

    public static class Time { public static float deltaTime; }
    public static class Application { public static int targetFrameRate; }
    public static class QualitySettings { public static int vSyncCount; }

    public class GameObject
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject()
        {
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        internal GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    }

    public class Transform : Component { public Vector3 position; }
    public class Collider2D : Component { }
    public class Collision2D { public Transform transform; }

    public class Animator : Component
    {
        public string state; // the state last played
        public void Play(string stateName) => state = stateName;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public static T FindObjectOfType<T>() => Engine.Find<T>().FirstOrDefault();

        // Sends a message to the script's own method of that name, as the engine does.
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class Rigidbody2D : Component
    {
        Vector2 velocity;
        Collider2D contact;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float scale = mode == ForceMode2D.Impulse ? 1 : Time.deltaTime; // mass 1
            velocity.x += force.x * scale;
            velocity.y += force.y * scale;
        }

        // Gravity, then the move; a body that comes down onto a collider's top stops there.
        internal void Step()
        {
            float dt = Time.deltaTime;
            velocity.y -= 9.81f * dt;
            var from = transform.position;
            float y = from.y + velocity.y * dt;
            Collider2D hit = null;
            // Unlike Unity, this stub treats every collider as an endless floor at its y and
            // ignores the body's own shape. It also sends OnCollisionEnter2D though the body has
            // no collider, where Unity needs colliders on both.
            foreach (var collider in Engine.Find<Collider2D>())
            {
                float top = collider.transform.position.y;
                if (from.y >= top && y <= top) { hit = collider; y = top; velocity.y = 0; }
            }
            transform.position = new Vector3(from.x + velocity.x * dt, y, from.z);
            if (hit != null && hit != contact)
                foreach (var script in gameObject.components.OfType<MonoBehaviour>())
                    script.Send("OnCollisionEnter2D", new Collision2D { transform = hit.transform });
            contact = hit;
        }
    }

    // The engine's part: the scene's objects and the frame loop.
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static IEnumerable<T> Find<T>() => objects.SelectMany(o => o.components).OfType<T>();

        public static void NewScene()
        {
            objects.Clear();
            Application.targetFrameRate = -1;
            QualitySettings.vSyncCount = 1;
        }

        // Runs one frame with the keys held in it, such as "dw".
        public static void Frame(string keys)
        {
            Input.keys = keys;
            int rate = Application.targetFrameRate;
            Time.deltaTime = QualitySettings.vSyncCount == 0 && rate > 0 ? 1f / rate : 1f / 60;
            var scripts = Find<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started)) { script.started = true; script.Send("Start"); }
            // This stub calls FixedUpdate once per frame with the frame's deltaTime, unlike Unity,
            // which runs it on a fixed timestep, zero or more times a frame.
            scripts.ForEach(s => s.Send("FixedUpdate"));
            Find<Rigidbody2D>().ToList().ForEach(b => b.Step());
            scripts.ForEach(s => s.Send("Update"));
        }
    }
}
