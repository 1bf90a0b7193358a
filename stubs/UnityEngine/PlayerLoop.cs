// Stand-in for the Unity engine, not the engine: its player loop, the stand-in's own small class
// (not Unity API). The host registers its scene builders and steps the frames; the loop awakes,
// starts and updates the scripts, runs Invoke calls and delayed Destroys, and loads scenes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<(float due, Action run)> timers = new List<(float, Action)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static bool loading, loadDue;
        static int pendingScene = -1;

        /// <summary>The root objects of the loaded scene, in the order they were made.</summary>
        public static IReadOnlyList<Transform> Roots { get { return roots; } }

        /// <summary>Registers a scene: its build index is its place in this list.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        public static int SceneCount { get { return scenes.Count; } }

        /// <summary>The key is down during the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// One frame: first a scene requested before the previous frame, or during it, loads; Time
        /// advances by seconds times timeScale; Start runs on scripts not yet started, then
        /// FixedUpdate, Update and LateUpdate on enabled scripts of active objects; then the Invoke
        /// calls and delayed Destroys that fall due.
        /// </summary>
        public static void Step(float seconds)
        {
            if (loadDue)
                LoadRequested();
            down.UnionWith(pressed);
            pressed.Clear();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            for (int i = 0; i < scripts.Count; i++)
            {
                MonoBehaviour script = scripts[i];
                if (script.awoken && !script.started && Runs(script))
                {
                    script.started = true;
                    Send(script, "Start", null);
                }
            }
            foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" })
                for (int i = 0; i < scripts.Count; i++)
                    if (scripts[i].started && Runs(scripts[i]))
                        Send(scripts[i], message, null);
            RunTimers();
            down.Clear();
            scripts.RemoveAll(s => !s.alive);
            loadDue = pendingScene >= 0;
        }

        static bool Runs(MonoBehaviour script)
        {
            return script.alive && script.enabled && script.gameObject.activeInHierarchy;
        }

        internal static bool IsDown(KeyCode key)
        {
            return down.Contains(key);
        }

        internal static void After(float seconds, Action run)
        {
            timers.Add((Time.time + seconds, run));
        }

        static void RunTimers()
        {
            while (true)
            {
                int next = -1;
                for (int i = 0; i < timers.Count; i++)
                    if (timers[i].due <= Time.time && (next < 0 || timers[i].due < timers[next].due))
                        next = i;
                if (next < 0)
                    return;
                Action run = timers[next].run;
                timers.RemoveAt(next);
                run();
            }
        }

        internal static void Register(MonoBehaviour script)
        {
            script.awoken = false;
            script.started = false;
            scripts.Add(script);
        }

        /// <summary>Awake runs once a script, when its object is first active in a loaded scene.</summary>
        internal static void AwakeNew()
        {
            if (loading)
                return;
            for (int i = 0; i < scripts.Count; i++)
            {
                MonoBehaviour script = scripts[i];
                if (!script.awoken && script.alive && script.gameObject.activeInHierarchy)
                {
                    script.awoken = true;
                    Send(script, "Awake", null);
                }
            }
        }

        /// <summary>Calls a message by name, private ones too, as Unity does.</summary>
        internal static void Send(MonoBehaviour script, string name, object value)
        {
            (Type, string) key = (script.GetType(), name);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = script.GetType(); method == null && type != null; type = type.BaseType)
                    method = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                messages[key] = method;
            }
            if (method != null)
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal static void Load(int index)
        {
            pendingScene = index;
            loadDue = false;
        }

        internal static void Load(string name)
        {
            Load(scenes.FindIndex(s => s.name == name));
        }

        /// <summary>Loads the requested scene at once: the host's own loads, and a due request.</summary>
        public static void LoadRequested()
        {
            int index = pendingScene;
            pendingScene = -1;
            loadDue = false;
            foreach (Transform root in roots.ToArray())
                root.gameObject.DestroyNow();
            scripts.Clear();
            timers.Clear();
            loading = true;
            try
            {
                scenes[index].build();
            }
            finally
            {
                loading = false;
            }
            AwakeNew();
        }

        internal static void Quit()
        {
            foreach (MonoBehaviour script in scripts.ToArray())
                if (script.alive)
                    Send(script, "OnApplicationQuit", null);
            PlayerPrefs.Save();
        }
    }
}
