// Stand-in for the Unity engine's player loop: frames, messages called by name, coroutines, deferred
// destruction and scene loads, time, random numbers, the application and the screen. Engine is the
// host's handle on it (Unity has none): the example and the tests run frames with Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        private const double Epsilon = 1e-5;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static System.Random random = new System.Random();
        internal static int? sceneToLoad;
        private static double time;
        private static int frame;

        /// <summary>
        /// One frame of the given length: Start where due, Update, FixedUpdate, the coroutines, then the
        /// removal of what was destroyed and the scene load asked for.
        /// </summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var message in new[] { "Update", "FixedUpdate" })
                foreach (var b in behaviours.Where(Live)) Call(b, message);
            foreach (var c in coroutines.ToList())
            {
                if (c.owner.destroyed) coroutines.Remove(c);
                else if (Live(c.owner) && c.frame < frame && time + Epsilon >= c.until) Advance(c);
            }
            foreach (var d in doomed.Where(d => d.at <= time + Epsilon).ToList())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                foreach (var root in objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToList()) Kill(root);
                SceneManager.Loaded(index);
            }
        }

        private static bool Live(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        /// <summary>Clears the world between runs: every object is destroyed and time starts again.</summary>
        public static void Reset(int seed)
        {
            foreach (var o in objects.ToList()) Kill(o);
            kept.Clear();
            coroutines.Clear();
            doomed.Clear();
            random = new System.Random(seed);
            sceneToLoad = null;
            time = frame = 0;
            Time.timeScale = 1;
            Application.isPlaying = true;
            SceneManager.Reset();
        }

        /// <summary>A GameObject kept out of the scene (not updated, not found), to be instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name) { inScene = false };
            objects.Remove(prefab);
            return prefab;
        }

        internal static void Destroy(Object obj, float t) => doomed.Add((obj, time + t));

        /// <summary>A copy with fresh components holding the original's public field values, and copies of its children.</summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
            copy.transform.parent = parent;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.position = original.transform.position;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Activator.CreateInstance(component.GetType());
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(component);
                    field.SetValue(clone, value is Array array ? array.Clone() : value is IList list ? Activator.CreateInstance(value.GetType(), list) : value);
                }
                copy.Attach(clone);
            }
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>Runs Awake on the object and its children, once each, where they are active.</summary>
        internal static void Awaken(GameObject go)
        {
            if (!go.inScene || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToList()) Awake(c);
            foreach (var child in go.transform.children.ToList()) Awaken(child.gameObject);
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        /// <summary>Calls a message by name, private ones too; a behaviour without it is passed over.</summary>
        internal static void Call(MonoBehaviour behaviour, string name, object value = null)
        {
            var key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null) return;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
        private static void Advance(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.frame = frame;
            c.until = c.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        private static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var go = (GameObject)obj;
            foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
            foreach (var c in go.components) c.destroyed = true;
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
            kept.Remove(go);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double until;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Random
    {
        /// <summary>The maximum is left out.</summary>
        public static int Range(int min, int max) => Engine.random.Next(min, max);

        public static float Range(float min, float max) => min + (float)Engine.random.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        /// <summary>Halves round to the even number, as in Unity.</summary>
        public static int RoundToInt(float f) => (int)Math.Round(f);

        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Application
    {
        /// <summary>Quit clears it; the host reads it to stop.</summary>
        public static bool isPlaying { get; internal set; } = true;

        public static void Quit() => isPlaying = false;
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        private static int active;

        /// <summary>Called once the scene's objects are gone; the host builds the new scene's objects here.</summary>
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;

        internal static void Loaded(int index)
        {
            active = index;
            sceneLoaded?.Invoke(GetActiveScene());
        }

        internal static void Reset()
        {
            active = 0;
            sceneLoaded = null;
        }
    }
}
