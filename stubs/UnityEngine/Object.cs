// Stand-in for the Unity engine's object model; it is not the engine. It holds the members the game's
// scripts call and what the host's part needs to build and run a scene: objects and components, the
// frame loop (Awake, Start, Update, coroutines) and destruction at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Deep copy of an object with its children and components. Fields that point into the
        /// copied hierarchy point to the copies; the rest stay as they are.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var copies = new Dictionary<Object, Object>();
            var clone = Clone((GameObject)original, copies);
            clone.name = original.name + "(Clone)";
            foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (var type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value is Object part && copies.TryGetValue(part, out var copy) ? copy : value);
                    }
                }
            }
            return clone;
        }

        static GameObject Clone(GameObject original, Dictionary<Object, Object> copies)
        {
            var clone = new GameObject(original.name, original.transform.GetType()) { tag = original.tag };
            clone.activeSelf = original.activeSelf;
            copies[original] = clone;
            copies[original.transform] = clone.transform;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localScale = original.transform.localScale;
            clone.transform.localEulerAngles = original.transform.localEulerAngles;
            foreach (var component in original.components.Skip(1))
            {
                copies[component] = clone.AddComponent(component.GetType());
            }
            for (int i = 0; i < original.transform.childCount; i++)
            {
                Clone(original.transform.GetChild(i).gameObject, copies).transform.SetParent(clone.transform);
            }
            return clone;
        }

        /// <summary>
        /// Removes the object with its children at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.doomed.Add((GameObject)obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        /// <summary>
        /// The first live, active component of that type.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; } = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Makes an object in the running scene with these components; a RectTransform among them
        /// takes the place of its Transform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(type);
            }
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component AddComponent(Type componentType)
        {
            return Attach((Component)Activator.CreateInstance(componentType));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : class
        {
            return GetComponent(typeof(T)) as T;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            var found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).GetComponentInChildren<T>();
            }
            return found;
        }

        public T GetComponentInParent<T>() where T : class
        {
            return GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;
        public Transform parent { get; private set; }
        readonly List<Transform> children = new List<Transform>();

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        /// <summary>
        /// The first child of that name.
        /// </summary>
        public Transform Find(string n)
        {
            return children.FirstOrDefault(c => c.gameObject.name == n);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localEulerAngles = new Vector3(localEulerAngles.x + xAngle, localEulerAngles.y + yAngle, localEulerAngles.z + zAngle);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// Runs the named IEnumerator method of this script at once, up to its first yield.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            Engine.Resume(new Engine.Routine { owner = this, steps = (IEnumerator)Engine.Call(this, methodName) });
        }
    }

    /// <summary>
    /// Not Unity API: what the engine's player does, for the host's part. Step runs one frame:
    /// Awake for every active script not yet awake, then Start, then Update, then the coroutines
    /// that are due, then the destruction of the objects Destroy was called on.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public long frame, resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static long frame, now;

        /// <summary>
        /// The live objects of the scene, in the order they were made.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// Empties the scene, as a restart of the game does.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            Resources.assets.Clear();
            frame = now = 0;
        }

        public static void Step(float deltaTime)
        {
            frame++;
            now += Microseconds(deltaTime);
            Time.deltaTime = deltaTime;
            var scripts = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.awoken && s.gameObject.activeInHierarchy))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (var script in scripts.Where(s => !s.started && s.gameObject.activeInHierarchy))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts.Where(s => s.started && s.gameObject.activeInHierarchy))
            {
                Call(script, "Update");
            }
            foreach (var routine in routines.Where(r => r.frame < frame && now >= r.resumeAt).ToList())
            {
                Resume(routine);
            }
            foreach (var g in doomed.Where(objects.Contains).ToList())
            {
                g.transform.SetParent(null);
                Unlist(g);
            }
            doomed.Clear();
        }

        static long Microseconds(float seconds)
        {
            return (long)Math.Round(seconds * 1e6);
        }

        /// <summary>
        /// Calls a method without parameters by name, public or private, as the engine's messages do.
        /// </summary>
        internal static object Call(MonoBehaviour script, string methodName)
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            var wait = routine.steps.Current as WaitForSeconds;
            routine.frame = frame;
            routine.resumeAt = now + (wait == null ? 0 : Microseconds(wait.seconds));
            if (!routines.Contains(routine))
            {
                routines.Add(routine);
            }
        }

        /// <summary>
        /// Takes an object and its children out of the scene, with their coroutines.
        /// </summary>
        internal static void Unlist(GameObject g)
        {
            objects.Remove(g);
            routines.RemoveAll(r => r.owner.gameObject == g);
            for (int i = 0; i < g.transform.childCount; i++)
            {
                Unlist(g.transform.GetChild(i).gameObject);
            }
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return assets.GetValueOrDefault(path);
        }

        /// <summary>
        /// Not Unity API: makes an object an asset under that path, as a prefab in a Resources
        /// folder is, and takes it out of the running scene.
        /// </summary>
        public static void Register(string path, GameObject asset)
        {
            assets[path] = asset;
            Engine.Unlist(asset);
        }
    }
}
