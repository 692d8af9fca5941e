// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour). Unity cannot be had here; this keeps the members the game's scripts call, working
// as Unity's do, with the player loop in PlayerLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        public string name;

        internal bool destroyed;

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only a GameObject original works here, because the cast throws for a component;
            // Unity accepts a component, copies its GameObject and returns the copy's component.
            GameObject copy = Clone((GameObject)(Object)original);
            copy.transform.SetParent(parent, false);
            PlayerLoop.Awaken(copy);
            return (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Clone((GameObject)(Object)original);
            copy.transform.position = position;
            PlayerLoop.Awaken(copy);
            return (T)(Object)copy;
        }

        /// <summary>
        /// As in Unity, the object goes at the end of the frame, not at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                PlayerLoop.destroyQueue.Add(obj);
            }
        }

        /// <summary>
        /// Copies a GameObject with its children and components, as Unity instantiates a prefab.
        /// </summary>
        private static GameObject Clone(GameObject source)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = source.CloneTree(null, map);
            // References that point inside the copied hierarchy are pointed at the copies.
            foreach (object item in map.Values)
            {
                if (item is Component component && !(item is Transform))
                {
                    for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object value = f.GetValue(component);
                            if (value != null && map.TryGetValue(value, out object mapped))
                            {
                                f.SetValue(component, mapped);
                            }
                        }
                    }
                }
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        private bool activeSelf_ = true;
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf => activeSelf_;

        public bool activeInHierarchy => activeSelf_ && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // Only stores the flag in this stub; Unity's SetActive also calls OnEnable or
            // OnDisable.
            activeSelf_ = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            // Unity's serializer leaves public lists empty, never null.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(component) == null)
                {
                    f.SetValue(component, Activator.CreateInstance(f.FieldType));
                }
            }
            components.Add(component);
            if (!PlayerLoop.building && activeInHierarchy)
            {
                PlayerLoop.Awake(component);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform)
            {
                // Inactive children are searched too, whereas Unity's default
                // GetComponentInChildren skips them.
                found ??= child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelf_ = activeSelf_;
            copy.transform.position = transform.position;
            copy.transform.localScale = transform.localScale;
            copy.transform.SetParent(parent, true);
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component component in components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component clone = component.CloneFor(copy);
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform)
            {
                child.gameObject.CloneTree(copy.transform, map);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CloneFor(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            clone.awoken = false;
            clone.OnCloned();
            return clone;
        }

        /// <summary>
        /// Lets a copied component stop sharing state that Unity would copy by value.
        /// </summary>
        internal virtual void OnCloned()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine, owner = this };
            // It runs at once up to its first yield, then resumes once a frame.
            PlayerLoop.Step(coroutine);
            if (!coroutine.done)
            {
                PlayerLoop.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        /// <summary>
        /// As in Unity, only a routine that this behaviour started is stopped.
        /// </summary>
        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this)
            {
                routine.done = true;
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// A plain field, so moving a parent does not move its children, unlike Unity's world
        /// positions.
        /// </summary>
        public Vector3 position;

        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent { get; private set; }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            if (!worldPositionStays && parent != null)
            {
                position = parent.position + position;
            }
        }

        public Transform Find(string name)
        {
            // Matches only a direct child's exact name; Unity's Find also takes a path such as
            // "a/b".
            return children.Find(t => t.gameObject.name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }
    }
}
