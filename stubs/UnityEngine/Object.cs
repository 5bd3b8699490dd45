// Stands in for the Unity engine (not rebuilt here): objects, components, the scene and its player loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        internal bool destroyed;
        public string name;

        // Like the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Only a GameObject can be cloned here, since a component passed in casts to null and the
        /// clone fails; Unity instead clones the component's whole GameObject and returns the copy
        /// of that component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            GameObject clone = Clone(original as GameObject, parent);
            clone.name += "(Clone)";
            clone.transform.position = position;
            clone.Wake();
            return clone as T;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            clone.transform.parent = parent;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                clone.components.Add(copy);
            }
            foreach (Transform child in original.transform)
            {
                Clone(child.gameObject, clone.transform);
            }
            return clone;
        }

        // Takes effect at the end of the frame in which t has passed.
        public static void Destroy(Object obj, float t = 0)
        {
            destroys.Add((obj, Time.now + t));
        }

        internal static void DestroyNow(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            else if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToList())
                {
                    DestroyNow(child.gameObject);
                }
                gameObject.components.ForEach(c => c.destroyed = true);
                gameObject.transform.parent = null;
                GameObject.all.Remove(gameObject);
            }
        }

        // There is one scene and it is never unloaded.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g.Live).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        internal bool Live => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.Live);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        // Awake runs once for each behaviour, as soon as its GameObject is active in the scene.
        internal void Wake()
        {
            if (!Live)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                behaviour.Message("Awake");
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Wake();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Here a method that no behaviour has is skipped silently, while Unity's SendMessage logs
        /// an error by default when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Message(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

        public void Invoke(string methodName, float time)
        {
            invokes.Add((this, methodName, Time.now + time));
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.behaviour, this) && i.method == methodName);
        }

        internal void Message(string method, params object[] args)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        internal Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// World position here is only the sum of the parents' local positions; Unity's also
        /// applies each parent's rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Keeps the world position, as the engine does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    // The engine's player loop, which no script calls: the host runs one frame of a fixed time step at a time.
    public static class PlayerLoop
    {
        public static void RunFrame()
        {
            List<MonoBehaviour> behaviours = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Message("Start");
            }
            // FixedUpdate runs exactly once per frame here; Unity can run it zero or several times
            // a frame, depending on frame time.
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && b.gameObject.Live))
                {
                    behaviour.Message(message);
                }
            }
            Time.now += Time.deltaTime;
            foreach (var call in MonoBehaviour.invokes.Where(i => i.time <= Time.now).ToList())
            {
                MonoBehaviour.invokes.Remove(call);
                if (!call.behaviour.destroyed)
                {
                    call.behaviour.Message(call.method);
                }
            }
            foreach (var destroy in Object.destroys.Where(d => d.time <= Time.now).ToList())
            {
                Object.destroys.Remove(destroy);
                Object.DestroyNow(destroy.obj);
            }
        }
    }
}
