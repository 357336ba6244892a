// Stand-in for the Unity engine's object tree: Object, GameObject, Component, Transform, Behaviour
// and MonoBehaviour, with the members that the game, the player and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Unity applies DontDestroyOnLoad only to root objects and warns otherwise, while this
        /// marks any object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            if (!includeInactive && !activeInHierarchy) return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        /// <summary>Calls the method of that name on each MonoBehaviour of the object, with value when it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                if (Engine.Method(behaviour, methodName) == null) continue;
                received = true;
                Engine.Call(behaviour, methodName, value);
            }
            // Unity logs a missing receiver as an error, while this sends it to Debug.Log.
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>An active object by name, or by a path from a root object when the name holds '/'.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            IEnumerable<GameObject> found = Engine.roots.Where(r => r.activeSelf && (parts.Length == 1 || r.name == parts[0]));
            if (parts.Length == 1) return found.SelectMany(r => r.GetComponentsInChildren<Transform>(false)).FirstOrDefault(t => t.name == name)?.gameObject;
            GameObject go = found.FirstOrDefault();
            for (int i = 1; i < parts.Length && go != null; i++)
                go = go.transform.children.FirstOrDefault(c => c.name == parts[i] && c.gameObject.activeSelf)?.gameObject;
            return go;
        }

        internal void Destroy()
        {
            // Destroy here only marks the tree. Unity's Object overloads == so that a destroyed
            // object equals null; this class has no such overload, so a destroyed object still
            // differs from null.
            destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.Destroy();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>The child at a name path, inactive children included.</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
                if ((found = found?.children.FirstOrDefault(c => c.name == part)) == null) return null;
            return found;
        }

        public Transform FindChild(string path)
        {
            return Find(path);
        }

        /// <summary>
        /// A null newParent throws here when newParent.children is read, unlike Unity, where
        /// SetParent(null) makes the object a root.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (parent == null) Engine.roots.Remove(gameObject); else parent.children.Remove(this);
            parent = newParent;
            newParent.children.Add(this);
            Engine.Wake(gameObject);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(InvokeLater(methodName, time));
        }

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            coroutine.Step();
            Engine.coroutines.Add(coroutine);
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            return StartCoroutine((IEnumerator)Engine.Call(this, methodName, value));
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wake;
        internal bool done;

        /// <summary>Runs to the next yield: null waits a frame, WaitForSeconds its game time.</summary>
        internal void Step()
        {
            done = !routine.MoveNext();
            wake = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
