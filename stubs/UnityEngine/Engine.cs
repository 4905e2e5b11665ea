// Stand-in for the Unity engine: values, input, scenes, and Engine, the host's part that runs frames and contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public override string ToString() => $"({x:0.###}, {y:0.###})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    public enum KeyCode { Q, Tab, E, R, T, Space, LeftArrow, RightArrow }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);
        /// <summary>
        /// Unlike Unity, which smooths GetAxis over time and throws for an axis that is not set up,
        /// this gives an instant -1, 0 or 1 for Horizontal and 0 for any other name; GetAxisRaw
        /// below returns the same value.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0) : 0;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Not Unity API: the host's side of the engine. Frames of 0.02 s, contacts, the clock and the scene.</summary>
    public static class Engine
    {
        const float step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(double due, Action run)> pending = new List<(double, Action)>();
        public static double time { get; private set; }
        public static string scene { get; private set; }
        public static event Action<string> loaded;

        public static void Frame(params KeyCode[] held) => Frame(1, held);

        /// <summary>A frame holding this many physics steps of 0.02 s: Unity runs none on a short frame.</summary>
        public static void Frame(int steps, params KeyCode[] held)
        {
            Input.last = Input.held;
            Input.held = new HashSet<KeyCode>(held);
            Each(null);
            for (var i = 0; i < steps; i++)
            {
                Each("FixedUpdate");
                // Unlike Unity's physics, a step here has no gravity or collision: each dynamic
                // body's velocity grows by its summed force times 0.02, and every body, kinematic
                // too, moves by velocity times 0.02.
                foreach (var body in objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
                {
                    if (body.bodyType == RigidbodyType2D.Dynamic)
                        body.velocity = new Vector2(body.velocity.x + body.force.x * step, body.velocity.y + body.force.y * step);
                    body.force = new Vector2();
                    var p = body.transform.position;
                    body.transform.position = new Vector3(p.x + body.velocity.x * step, p.y + body.velocity.y * step, p.z);
                }
            }
            Each("Update");
            time += step * steps;
            for (var i = pending.FindIndex(Due); i >= 0; i = pending.FindIndex(Due))
            {
                var run = pending[i].run;
                pending.RemoveAt(i);
                run();
            }
        }

        public static void Touch(GameObject a, GameObject b) => Contact(a, b, "Enter2D");
        public static void Leave(GameObject a, GameObject b) => Contact(a, b, "Exit2D");

        internal static void Load(string name)
        {
            // Unlike Unity, which loads the new scene at the next frame, this drops every object
            // and pending call at once and fires loaded.
            scene = name;
            objects.Clear();
            pending.Clear();
            loaded?.Invoke(name);
        }

        internal static void Later(double delay, Action run) => pending.Add((time + delay, run));

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                Later((routine.Current as WaitForSeconds)?.seconds ?? step, () => Resume(routine));
        }

        internal static void Send(GameObject target, string message, object value)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
                Call(script, message, value);
        }

        internal static void Call(MonoBehaviour script, string message, object value)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        static bool Due((double due, Action run) p) => p.due <= time + 0.001;

        static void Each(string message)
        {
            foreach (var script in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!script.gameObject.activeSelf || !script.enabled) continue;
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start", null);
                }
                if (message != null) Call(script, message, null);
            }
        }

        static void Contact(GameObject a, GameObject b, string phase)
        {
            if (!a.activeSelf || !b.activeSelf) return;
            var trigger = (a.GetComponent<Collider2D>()?.isTrigger ?? false) || (b.GetComponent<Collider2D>()?.isTrigger ?? false);
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (trigger) Send(self, "OnTrigger" + phase, other.GetComponent<Collider2D>());
                else Send(self, "OnCollision" + phase, new Collision2D { gameObject = other });
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}
