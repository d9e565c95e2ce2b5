// Stand-in for the Unity engine loop and its static services (Application, SceneManager,
// Resources, Input, Time, Screen, PlayerPrefs, Debug, Random), plus the host surface that the
// example and the tests use in Unity's place: levels, prefabs, frames, input, platform, screen
// and the PlayerPrefs file. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Where everything the engine and the stand-ins print goes.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Whether the ad networks have an ad to give when one is loaded.</summary>
        public static bool adFill = true;
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Coroutine> jobs = new List<Coroutine>();
        internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        internal static readonly HashSet<string> readyAds = new HashSet<string>();
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static double now;
        internal static bool buildingPrefab;
        internal static int? pendingLevel;
        static int suspended;

        public static bool quit { get; internal set; }

        public static IReadOnlyList<Transform> Roots
        {
            get { return roots; }
        }

        public static void Print(string line)
        {
            Output(line);
        }

        /// <summary>Ends every object and starts a new run of the game on this platform and screen.</summary>
        public static void Reset(RuntimePlatform platform, int width, int height, string prefsFile)
        {
            foreach (Transform root in roots.ToArray())
                DestroyNow(root.gameObject);
            jobs.Clear();
            doomed.Clear();
            levels.Clear();
            prefabs.Clear();
            readyAds.Clear();
            adFill = true;
            now = 0;
            quit = false;
            pendingLevel = null;
            Time.timeScale = 1f;
            Application.platform = platform;
            Screen.width = width;
            Screen.height = height;
            PlayerPrefs.Load(prefsFile);
        }

        public static void RegisterLevel(int index, Action build)
        {
            levels[index] = build;
        }

        /// <summary>Builds a prefab: its objects get no lifecycle calls and no scene search finds them.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            buildingPrefab = true;
            try
            {
                prefabs[path] = build();
            }
            finally
            {
                buildingPrefab = false;
            }
        }

        public static void LoadLevel(int index)
        {
            foreach (Transform root in roots.ToArray())
                if (!root.gameObject.kept)
                    DestroyNow(root.gameObject);
            Print("level " + index + " loaded");
            suspended++;
            levels[index]();
            suspended--;
            foreach (Transform root in roots.ToArray())
                Refresh(root.gameObject);
        }

        /// <summary>
        /// One frame: Start for new behaviours, the host's input handling, Update, due Invokes and
        /// coroutines, then deferred Destroys and a requested level load.
        /// </summary>
        public static void Step(float seconds, bool mouse = false, KeyCode key = KeyCode.None, Action input = null)
        {
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            Input.mouse = mouse;
            Input.key = key;
            List<Behaviour> live = Scene().SelectMany(go => go.components).OfType<Behaviour>().ToList();
            foreach (Behaviour behaviour in live)
                if (behaviour.enabledCalled && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            if (input != null)
                Guard(input);
            foreach (Behaviour behaviour in live)
                if (behaviour.enabledCalled && behaviour.started)
                    Call(behaviour, "Update");
            foreach (Coroutine job in jobs.ToArray())
            {
                if (!jobs.Contains(job) || job.due > now)
                    continue;
                if (job.owner.destroyed || (job.routine != null && !job.owner.gameObject.activeInHierarchy))
                    jobs.Remove(job);
                else if (job.routine != null)
                {
                    jobs.Remove(job);
                    Resume(job);
                }
                else
                {
                    if (job.repeat < 0)
                        jobs.Remove(job);
                    job.due += job.repeat;
                    Call(job.owner, job.method);
                }
            }
            foreach (var entry in doomed.ToArray())
                if (entry.at <= now)
                {
                    doomed.Remove(entry);
                    DestroyNow(entry.obj);
                }
            Input.mouse = false;
            Input.key = KeyCode.None;
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                LoadLevel(level);
            }
        }

        /// <summary>Every object in the scene, parents before children, in sibling order.</summary>
        internal static IEnumerable<GameObject> Scene()
        {
            Stack<Transform> stack = new Stack<Transform>(roots.AsEnumerable().Reverse());
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--)
                    stack.Push(t.children[i]);
            }
        }

        internal static GameObject Find(string name)
        {
            return Scene().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        internal static void Resume(Coroutine job)
        {
            bool more = false;
            Guard(() => more = job.routine.MoveNext());
            if (!more)
                return;
            job.due = now + (job.routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
            jobs.Add(job);
        }

        /// <summary>Awake, OnEnable and OnDisable as the object's active and enabled states now say.</summary>
        internal static void Refresh(GameObject go)
        {
            if (suspended > 0 || go.destroyed)
                return;
            bool active = go.activeInHierarchy;
            foreach (Component component in go.components.ToArray())
            {
                if (active && !component.awoken)
                {
                    component.awoken = true;
                    Call(component, "Awake");
                    active = go.activeInHierarchy;
                }
                bool on = active && component is Behaviour behaviour && behaviour.enabled && !component.destroyed;
                if (on != component.enabledCalled)
                {
                    component.enabledCalled = on;
                    Call(component, on ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                foreach (Component component in go.components.ToArray())
                    DestroyNow(component);
                (go.transform.parent is null ? roots : go.transform.parent.children).Remove(go.transform);
            }
            else if (obj is Component component)
            {
                if (component.enabledCalled)
                {
                    component.enabledCalled = false;
                    Call(component, "OnDisable");
                }
                if (component.awoken)
                    Call(component, "OnDestroy");
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        /// <summary>Calls a method by name, private ones too; an exception is printed, as Unity logs it.</summary>
        internal static void Call(object target, string method, params object[] args)
        {
            var key = (target.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo info))
            {
                for (Type type = target.GetType(); type != null && info == null; type = type.BaseType)
                    info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                methods[key] = info;
            }
            // A message such as Start or Update that returns an IEnumerator is only invoked here,
            // and since an iterator's body runs only on MoveNext, none of it runs; Unity starts
            // such a Start as a coroutine.
            if (info != null)
                Guard(() => info.Invoke(target, args));
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Print("exception: " + (e is TargetInvocationException ? e.InnerException : e));
            }
        }

        /// <summary>
        /// Clones a whole hierarchy: components with their serialized fields, references into the
        /// hierarchy pointed at the clone, references outside it kept, host-wired listeners following.
        /// </summary>
        internal static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            buildingPrefab = true;
            GameObject copy = CloneTree(source, null, map);
            buildingPrefab = false;
            foreach (var pair in map)
                if (pair.Key is Component component)
                    CopyFields(component, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.prefab = false;
            roots.Add(copy.transform);
            Refresh(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.tag = source.tag;
            go.layer = source.layer;
            go.activeSelf = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component component in source.components.Skip(1))
                map[component] = go.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            if (parent != null)
                go.transform.SetParent(parent);
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component source, Component copy, Dictionary<object, object> map)
        {
            // Unity's Instantiate copies only public fields and private ones marked
            // SerializeField; this stub also copies private fields without that mark when their
            // type is declared in this assembly, skipping only NonSerialized and readonly ones.
            for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsNotSerialized && !field.IsInitOnly && (field.IsPublic || type.Assembly == typeof(Host).Assembly))
                        field.SetValue(copy, CloneValue(field.GetValue(source), map));
        }

        internal static object CloneValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case Object obj:
                    return map.TryGetValue(obj, out object mapped) ? mapped : obj;
                case Array array:
                    Array newArray = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++)
                        newArray.SetValue(CloneValue(array.GetValue(i), map), i);
                    return newArray;
                case IList list when value.GetType().IsGenericType:
                    IList newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                        if (CloneValue(item, map) is object newItem)
                            newList.Add(newItem);
                    return newList;
                default:
                    return value is IHostClone clone ? clone.CloneFor(map) : value;
            }
        }
    }

    /// <summary>A value that Instantiate clones its own way: events and their listeners.</summary>
    internal interface IHostClone
    {
        object CloneFor(Dictionary<object, object> map);
    }

    /// <summary>An Invoke or a coroutine, run by the host's frames.</summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string method;
        internal IEnumerator routine;
        internal double due;
        internal float repeat;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.LoadScene(index);
        }

        public static void OpenURL(string url)
        {
            // Only prints the URL; Unity opens it in the system's browser.
            Host.Print("open URL: " + url);
        }

        public static void Quit()
        {
            // Only sets the flag and prints; Unity closes the running player.
            Host.quit = true;
            Host.Print("quit");
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return Host.prefabs.TryGetValue(path, out GameObject go) ? go as T ?? go.GetComponent<T>() : null;
        }
    }

    public static class Input
    {
        internal static bool mouse;
        internal static KeyCode key;

        /// <summary>
        /// A click in this stub reports down and up in the same frame, because both read one flag;
        /// Unity reports the press and the release in separate frames. Only button 0 is ever
        /// pressed.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return mouse && button == 0;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return mouse && button == 0;
        }

        public static bool GetKeyDown(KeyCode keyCode)
        {
            return keyCode == key;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed by the host (600 by 1000 until Reset sets it), not read from a
        /// display as in Unity.
        /// </summary>
        public static int width { get; internal set; } = 600;
        public static int height { get; internal set; } = 1000;
    }

    /// <summary>Kept in memory, and written to the host's file (one key=value a line) on each change.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (path != null && File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    int split = line.LastIndexOf('=');
                    if (split > 0 && int.TryParse(line.Substring(split + 1), out int value))
                        values[line.Substring(0, split)] = value;
                }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        /// <summary>
        /// Only whole numbers are kept, and every SetInt rewrites the whole file at once; Unity
        /// writes PlayerPrefs to disk on Save or when the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (file != null)
                File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Print("log: " + message);
        }

        public static void LogWarning(object message)
        {
            Host.Print("warning: " + message);
        }

        public static void LogError(object message)
        {
            Host.Print("error: " + message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>A whole number from min up to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The level is loaded at the end of the current frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.pendingLevel = sceneBuildIndex;
        }
    }
}
