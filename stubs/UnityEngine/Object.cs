// Stand-in for the Unity engine's objects: scene objects, components, scripts and assets.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool IsDestroyed => this.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.IsDestroyed;
            bool bNull = (object)b == null || b.IsDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Unity defers destruction until after the current Update loop. Here the object counts as
        /// destroyed at once, and a GameObject leaves its parent immediately.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.SetParent(null, false);
            }
            obj.Kill();
        }

        internal virtual void Kill()
        {
            this.destroyed = true;
        }

        /// <summary>
        /// Only a GameObject original works here; any other T fails the cast, while Unity can also
        /// clone a component or an asset. The rotation is ignored.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = ((GameObject)(Object)original).Copy();
            copy.name += "(Clone)";
            copy.transform.localPosition = position;
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            this.transform = AddComponent<Transform>();
            // Only objects made during a frame join the scene list, so objects made between frames
            // are invisible to Find and never get Start or Update. In Unity, every new GameObject
            // joins the active scene.
            if (Engine.playing)
            {
                Engine.objects.Add(this);
            }
        }

        public bool activeSelf => this.active;

        public bool activeInHierarchy => !this.destroyed && this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here; Unity would also send OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            this.active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Find(name, false);
        }

        internal static GameObject Find(string name, bool inactive)
        {
            string[] path = name.Split('/');
            return Engine.objects.FirstOrDefault(o => o && (inactive || o.activeInHierarchy) && Matches(o.transform, path, path.Length - 1));
        }

        static bool Matches(Transform transform, string[] path, int index)
        {
            return transform != null && transform.gameObject.name == path[index] && (index == 0 || Matches(transform.parent, path, index - 1));
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        }

        internal override void Kill()
        {
            base.Kill();
            foreach (Transform child in this.transform.children)
            {
                child.gameObject.Kill();
            }
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(this.name);
            copy.tag = this.tag;
            copy.active = this.active;
            copy.transform.localPosition = this.transform.localPosition;
            foreach (Component component in this.components.Where(c => !(c is Transform)))
            {
                copy.components.Add(component.Clone(copy));
            }
            foreach (Transform child in this.transform.children)
            {
                child.gameObject.Copy().transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => this.gameObject.transform;

        internal override bool IsDestroyed => this.destroyed || this.gameObject.destroyed;

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }

        internal virtual Component Clone(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        internal virtual string Show()
        {
            return null;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent { get; private set; }

        public int childCount => this.children.Count;

        public Transform GetChild(int index)
        {
            return this.children[index];
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public void SetAsLastSibling()
        {
            this.parent.children.Remove(this);
            this.parent.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled => this.enabled && this.gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }

        internal void Send(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class Sprite : Object
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
