// Stand-in for the Unity engine, not the engine: the object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform) with only the members that the game's scripts and the
// example host call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool alive { get { return !destroyed; } }

        /// <summary>An Object tests false when it is null or destroyed.</summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && obj.alive;
        }

        public static void Destroy(Object obj)
        {
            // This stub destroys at once, unlike Unity, which leaves the object usable until the
            // end of the current frame.
            obj.DestroyNow();
        }

        public static void Destroy(Object obj, float t)
        {
            PlayerLoop.After(t, obj.DestroyNow);
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        /// <summary>
        /// Clones the whole hierarchy with its components' field values under parent, keeping the
        /// original's local position, and awakes the clone's scripts.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject clone = original.CloneUnder(parent);
            PlayerLoop.AwakeNew();
            return clone;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            PlayerLoop.roots.Add(transform);
        }

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            PlayerLoop.AwakeNew();
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            PlayerLoop.AwakeNew();
            return component;
        }

        /// <summary>Calls the named message on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                PlayerLoop.Send(script, methodName, value);
        }

        /// <summary>The first active object of the loaded scene with that name.</summary>
        public static GameObject Find(string name)
        {
            // This stub compares whole names only, so a path with slashes finds nothing, unlike
            // Unity's GameObject.Find.
            return Active().Find(g => g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Active().Find(g => g.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Active().FindAll(g => g.tag == tag).ToArray();
        }

        static List<GameObject> Active()
        {
            List<GameObject> found = new List<GameObject>();
            foreach (Transform root in PlayerLoop.roots)
                root.gameObject.CollectActive(found);
            return found;
        }

        void CollectActive(List<GameObject> found)
        {
            if (!activeSelf)
                return;
            found.Add(this);
            foreach (Transform child in transform.children)
                child.gameObject.CollectActive(found);
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
                PlayerLoop.Register(script);
        }

        internal GameObject CloneUnder(Transform parent)
        {
            GameObject clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            clone.transform.SetParent(parent);
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            foreach (Component c in components)
                if (!(c is Transform))
                    clone.Attach(c.Copy());
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.CloneUnder(clone.transform);
            return clone;
        }

        /// <summary>A destroyed GameObject leaves its parent and the scene.</summary>
        internal override void DestroyNow()
        {
            if (destroyed)
                return;
            transform.Detach();
            MarkDestroyed();
        }

        void MarkDestroyed()
        {
            destroyed = true;
            foreach (Transform child in transform.children)
                child.gameObject.MarkDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal override bool alive { get { return !destroyed && gameObject.alive; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return gameObject.GetComponents<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.After(time, () => { if (alive) PlayerLoop.Send(this, methodName, null); });
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;

        public Transform parent { get { return parentTransform; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>A direct child by name, active or not.</summary>
        public Transform Find(string name)
        {
            // Unlike Unity, a path with slashes finds nothing here, since only the names of direct
            // children are compared.
            return children.Find(c => c.name == name);
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        /// <summary>World position: the parents' positions plus the local one.</summary>
        public Vector3 position
        {
            // Unlike Unity, parent rotation and scale are ignored, so a rotated or scaled parent
            // gives a different world position than in Unity.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Keeps the world position; null moves the object to the scene root.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            Detach();
            parentTransform = newParent;
            if (newParent == null)
                PlayerLoop.roots.Add(this);
            else
                newParent.children.Add(this);
            position = world;
        }

        internal void Detach()
        {
            if (parentTransform == null)
                PlayerLoop.roots.Remove(this);
            else
                parentTransform.children.Remove(this);
        }
    }
}
