// Stand-in for the Unity engine: the frame loop, scenes, time, input, the console, saved prefs and
// quitting. Engine is the stand-in's own class; only the start and the tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The scene builders that SceneManager.LoadScene finds by name.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit;
        internal static string next;
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Load(string name)
        {
            Unload();
            scene = name;
            scenes[name]();
        }

        // Keeps a built object out of the running scene, for Instantiate to copy.
        public static GameObject Prefab(GameObject obj)
        {
            objects.Remove(obj);
            foreach (var child in obj.transform.children) Prefab(child.gameObject);
            return obj;
        }

        /// <summary>
        /// FixedUpdate runs once per Step with the same scaled dt as Update, unlike Unity, which
        /// runs it on its own fixed timestep, zero or more times a frame.
        /// </summary>
        public static void Step(float dt = 1 / 60f)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Each("FixedUpdate");
            foreach (var body in Live<Rigidbody2D>()) body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            Overlaps();
            Each("Update");
            // A routine that yields anything but WaitForSeconds is due at once, so one started in
            // Start or Update resumes later in the same Step, unlike Unity, which resumes it the
            // next frame.
            foreach (var r in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(r);
                if (!r.owner.destroyed) Resume(r.owner, r.routine);
            }
            var due = destroys.Where(d => d.at <= Time.time).ToList();
            destroys.RemoveAll(d => d.at <= Time.time);
            due.ForEach(d => Kill(d.obj));
            if (next != null)
            {
                var name = next;
                next = null;
                Load(name);
            }
        }

        internal static void Unload()
        {
            objects.ToList().ForEach(Kill);
            destroys.Clear();
            routines.Clear();
            touching.Clear();
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }

        // Calls a script message by name, whatever its access, and prints what it throws.
        internal static void Call(object target, string message, params object[] args)
        {
            MethodInfo method = null;
            for (var type = target.GetType(); method == null && type != null; type = type.BaseType)
            {
                method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
            }
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        internal static void Send(GameObject obj, string message, params object[] args)
        {
            foreach (var behaviour in obj.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, message, args);
        }

        static List<T> Live<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

        // Start runs once, before a script's first FixedUpdate or Update.
        static void Each(string message)
        {
            var all = Live<MonoBehaviour>();
            foreach (var behaviour in all.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in all.Where(b => !b.destroyed)) Call(behaviour, message);
        }

        static void Overlaps()
        {
            var colliders = Live<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    // Any two circles that meet get OnTriggerEnter2D, unlike Unity, which needs a
                    // Rigidbody2D on one of them and a collider set as trigger; no exit message is
                    // sent here.
                    if (Vector2.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }

        // A destroyed object takes its children with it; a destroyed component goes alone.
        static void Kill(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                objects.Remove(g);
                g.components.Where(c => c is not Transform).ToList().ForEach(Kill);
                g.transform.children.ToList().ForEach(t => Kill(t.gameObject));
                g.transform.SetParent(null);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                // Only OnDisable is sent, unlike Unity, which follows it with OnDestroy.
                if (c is MonoBehaviour) Call(c, "OnDisable");
            }
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    // Holds what the start sets: axes, keys down and the mouse in screen pixels.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;

        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // Ends the run: the scene unloads, so OnDisable runs.
        public static void Quit()
        {
            Engine.Unload();
            Engine.quit = true;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    // Kept as key=value lines in the file that the setting PLAYERPREFS names, playerprefs.txt in the
    // working folder when it is unset.
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
                if (path != file)
                {
                    file = path;
                    values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save()
        {
            var lines = Values.Select(p => p.Key + "=" + p.Value);
            File.WriteAllLines(file, lines);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Unloads the scene at the end of the frame and builds the named one.
        public static void LoadScene(string sceneName) => Engine.next = sceneName;
    }
}
