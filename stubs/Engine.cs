// Stand-in for the game engine, not the engine itself: only the members that the scripts in src/
// call, and the driving part (Engine) that the example uses to build scenes, run frames and
// deliver contacts. No rendering, no collision detection, no gravity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new();
    }

    public enum ForceMode2D { Impulse }

    public class GameObject
    {
        public string name, tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // A copy of the object and its components at that position; rotation is not kept.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.Reset();
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// Unlike Unity, where a force added with AddForce appears in velocity only after the next
    /// physics step, velocity here changes at once.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        // An impulse changes the velocity at once by force / mass.
        public void AddForce(Vector2 force, ForceMode2D mode) =>
            velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        List<(IEnumerator routine, int frame)> routines = new();

        internal void Reset()
        {
            started = false;
            routines = new();
        }

        // Runs to the first yield now; `yield return null` waits one frame, WaitForSeconds that many frames' time.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Engine.frame + (routine.Current is WaitForSeconds wait ? (int)Math.Round(wait.seconds / Time.deltaTime) : 1)));
        }

        internal void RunCoroutines()
        {
            var due = routines;
            routines = new();
            foreach (var (routine, frame) in due)
            {
                if (frame > Engine.frame) routines.Add((routine, frame));
                else StartCoroutine(routine);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is always 0.02 s, in Update as well as FixedUpdate. In Unity, deltaTime inside
        /// Update is the measured time of the last frame and varies.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // Values live in memory; Save writes them to a file that the next start reads back.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> values = System.IO.File.Exists(FileName)
            ? System.IO.File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
            : new();

        public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static int GetInt(string key) => values.TryGetValue(key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static void DeleteAll() => values.Clear();
        public static void Save() => System.IO.File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Engine.pending = index;
    }

    // The engine's driving part: scenes by build index, frames, and contact messages.
    public static class Engine
    {
        public static Action[] scenes;
        public static int scene, frame;
        public static List<GameObject> objects = new();
        internal static int pending = -1;

        public static void Load(int index)
        {
            pending = -1;
            scene = index;
            objects = new();
            scenes[index]();
        }

        static IEnumerable<MonoBehaviour> Live() => objects.ToList().Where(o => o.activeSelf)
            .SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        public static void Frame()
        {
            frame++;
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            // Unity may run FixedUpdate zero or several times per rendered frame depending on
            // elapsed time. Here it runs exactly once per Frame, before positions move and Update
            // runs.
            foreach (var b in Live().Where(b => b.started)) Call(b, "FixedUpdate");
            foreach (var body in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null))
            {
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
            }
            foreach (var b in Live().Where(b => b.started)) Call(b, "Update");
            foreach (var b in Live()) b.RunCoroutines();
            if (pending >= 0) Load(pending);
        }

        // OnTriggerEnter2D to the behaviours of both objects, each with the other's Collider2D.
        public static void Trigger(GameObject a, GameObject b)
        {
            Send(a, "OnTriggerEnter2D", b.GetComponent<Collider2D>());
            Send(b, "OnTriggerEnter2D", a.GetComponent<Collider2D>());
        }

        // OnCollisionEnter2D or OnCollisionExit2D to the behaviours of both objects.
        public static void Collision(string message, GameObject a, GameObject b)
        {
            Send(a, message, new Collision2D { gameObject = b });
            Send(b, message, new Collision2D { gameObject = a });
        }

        static void Send(GameObject o, string message, object argument)
        {
            if (!o.activeSelf) return;
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) Call(b, message, argument);
        }

        // As in the engine, a callback is found by its exact name and parameter type.
        static void Call(MonoBehaviour b, string name, params object[] arguments) =>
            b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                arguments.Select(a => a.GetType()).ToArray(), null)?.Invoke(b, arguments);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int index) => Engine.pending = index;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }
}
