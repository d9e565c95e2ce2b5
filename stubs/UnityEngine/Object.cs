// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform). Unity can't run here: this is a plain stand-in with
// only the members the game calls, and the lifecycle that Host drives. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null and tests false.
        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool x = a, y = b;
            return x || y ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other is null && !this;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            Host.doomed.Add((obj, Host.now + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Host.Instantiate(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation is ignored and the position is set as localPosition; Unity sets the
            // clone's world position and rotation.
            T clone = Host.Instantiate(original);
            (clone as GameObject ?? ((Component)(Object)clone).gameObject).transform.localPosition = position;
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            prefab = Host.buildingPrefab;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            if (!prefab)
                Host.roots.Add(transform);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent is null ? !prefab : transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Host.Refresh(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = Attach((Component)Activator.CreateInstance(type, true));
            Host.Refresh(this);
            return component;
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Calls the named method on every component that has it, as Unity's SendMessage.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component handles is dropped silently here; Unity's default
            // RequireReceiver option logs an error.
            foreach (Component component in components.ToArray())
                Host.Call(component, methodName, value == null ? new object[0] : new[] { value });
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.Scene().FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal bool awoken, enabledCalled, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                Host.Refresh(gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.jobs.Add(new Coroutine { owner = this, method = methodName, due = Host.now + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Host.jobs.RemoveAll(job => job.owner == this && job.method == methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            // Runs even when the object is inactive; Unity refuses to start a coroutine on an
            // inactive object and logs an error.
            Host.Resume(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            Host.jobs.Remove(routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        /// <summary>Finds a child by name or by a '/'-separated path; inactive children too.</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
                if ((found = found.children.FirstOrDefault(child => child.name == part)) is null)
                    return null;
            return found;
        }

        /// <summary>
        /// worldPositionStays is ignored, so localPosition is kept as it is; Unity, by default,
        /// changes it so the world position stays the same.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Siblings()?.Remove(this);
            parentTransform = p;
            Siblings()?.Add(this);
            Host.Refresh(gameObject);
        }

        public void SetAsFirstSibling()
        {
            List<Transform> siblings = Siblings();
            siblings?.Remove(this);
            siblings?.Insert(0, this);
        }

        public void SetAsLastSibling()
        {
            List<Transform> siblings = Siblings();
            siblings?.Remove(this);
            siblings?.Add(this);
        }

        List<Transform> Siblings()
        {
            return parentTransform is null ? (gameObject.prefab ? null : Host.roots) : parentTransform.children;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is ignored, so AddComponent adds nothing more; Unity adds the required
        /// component if it is missing.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
