// Stand-in for the Unity player loop and its static services: the host (the player in example/, the
// tests) registers the scenes and runs frames on game time; Application, Input, Debug and PlayerPrefs
// (kept in a plain file) work on that.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The scenes in build order, each with the code that builds it.</summary>
        public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        public static readonly List<GameObject> roots = new List<GameObject>();
        public static double time;
        public static bool quit;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int scene = -1, pending = -1;
        static bool loading;

        public static void Reset()
        {
            scenes.Clear();
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            time = 0;
            quit = false;
            scene = pending = -1;
            Application.platform = RuntimePlatform.Android;
        }

        /// <summary>One frame: Start where due, Update, coroutines and Invokes that are due, then a pending scene load.</summary>
        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (Live(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (Live(behaviour) && behaviour.started) Call(behaviour, "Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (!coroutine.done && coroutine.wake < time) coroutine.Step();
            coroutines.RemoveAll(c => c.done);
            Input.buttonDown = null;
            if (pending >= 0) Load();
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static void Load()
        {
            scene = pending;
            pending = -1;
            foreach (GameObject root in roots.Where(r => !r.kept).ToArray())
            {
                root.Destroy();
                roots.Remove(root);
            }
            behaviours.RemoveAll(b => b.gameObject.destroyed);
            coroutines.RemoveAll(c => c.owner.gameObject?.destroyed == true);
            loading = true;
            scenes[scene].Value();
            loading = false;
            foreach (GameObject root in roots.ToArray()) Wake(root);
        }

        /// <summary>Awake for each component that is active in the hierarchy for the first time.</summary>
        internal static void Wake(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().Where(b => !b.awake).ToArray())
            {
                behaviour.awake = true;
                Call(behaviour, "Awake");
            }
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static MethodInfo Method(MonoBehaviour behaviour, string methodName)
        {
            return behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>Calls a method by name, with the arguments when it takes any.</summary>
        internal static object Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            MethodInfo method = Method(behaviour, methodName);
            return method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
        }
    }

    /// <summary>
    /// Holds only two of Unity's platforms, and their numeric values are not Unity's.
    /// </summary>
    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>
        /// Stays Android unless the host changes it; in Unity this reports the platform that the
        /// player actually runs on.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string loadedLevelName { get { return Engine.scene < 0 ? "" : Engine.scenes[Engine.scene].Key; } }
        public static int loadedLevel { get { return Engine.scene; } }

        /// <summary>Loads the scene at the end of the frame; an unknown name is logged and loads nothing.</summary>
        public static void LoadLevel(string name)
        {
            int index = Engine.scenes.FindIndex(s => s.Key == name);
            if (index < 0) Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            else LoadLevel(index);
        }

        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }

        /// <summary>
        /// Loads as LoadLevel does, at the end of the frame, and returns nothing; Unity's
        /// LoadLevelAsync returns an AsyncOperation and loads in the background.
        /// </summary>
        public static void LoadLevelAsync(string name)
        {
            LoadLevel(name);
        }
    }

    public static class Input
    {
        /// <summary>The button that the host pressed for this frame.</summary>
        public static string buttonDown;
        public static bool multiTouchEnabled = true;

        public static bool GetButtonDown(string buttonName)
        {
            return buttonDown == buttonName;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Prints to standard output; Unity writes the message to its console and the player
            // log.
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        static string filePath = "PlayerPrefs.txt";
        static Dictionary<string, object> prefs;

        /// <summary>The file that Save writes and the first use reads.</summary>
        public static string FilePath
        {
            get { return filePath; }
            set { filePath = value; prefs = null; }
        }

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(filePath))
                    foreach (string[] line in File.ReadAllLines(filePath).Select(l => l.Split('\t', 3)))
                        prefs[line[1]] = line[0] == "int" ? int.Parse(line[2]) : line[2];
                return prefs;
            }
        }

        public static int GetInt(string key)
        {
            return Prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static string GetString(string key)
        {
            return Prefs.TryGetValue(key, out object value) ? value as string ?? "" : "";
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static void Save()
        {
            // Writes a plain text file with type, key and value on each line; Unity keeps
            // PlayerPrefs in platform storage, such as SharedPreferences on Android.
            File.WriteAllLines(filePath, Prefs.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
        }
    }
}
