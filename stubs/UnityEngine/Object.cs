// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform). Not the engine: a plain replacement so the game's scripts
// run on .NET. The lifecycle calls (Awake, OnEnable, Start, ...) are made by Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool destroyed;

        public virtual string name
        {
            get { return _name ?? ""; }
            set { _name = value; }
        }

        /// <summary>"Exists and is not destroyed", as the engine's Object does.</summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool la = a, lb = b;
            if (!la || !lb) return la == lb;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !this;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>Clones the object (a GameObject with its children, name, tag, active state and components).</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            // Components are copied with MemberwiseClone, so their fields that refer to objects in
            // the source hierarchy still point at the source. Unity points such references at the
            // matching parts of the copy.
            GameObject copy = source.Clone(null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is GameObject) return copy as T;
            return copy.GetComponent(original.GetType()) as T;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) Host.DestroyObject(go, true);
            else if (obj is Component c && c.gameObject) Host.DestroyComponent(c);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component).gameObject;
            go.transform.root.gameObject.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.Components().Where(c => c.gameObject.activeInHierarchy).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool dontDestroy;
        internal int scene;
        private readonly Transform _transform;

        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            // Unity gives a new GameObject a plain Transform; here every object gets a
            // RectTransform.
            _transform = new RectTransform();
            _transform.gameObject = this;
            components.Add(_transform);
            scene = Host.SceneForNewObjects;
            Host.Register(this);
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfField; }
        }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelfField && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            Host.ChangeHierarchy(this, () => activeSelfField = value);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Host.ComponentAdded(c);
            return c;
        }

        /// <summary>
        /// Scenes are not written, so an engine component (Image, Animator, AudioSource, ...) that the
        /// object lacks is added on first request; the game's own components are null when absent.
        /// </summary>
        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            Component found = components.FirstOrDefault(type.IsInstanceOfType);
            if (found != null) return found;
            // Unity returns null for any missing component, whether it is an engine type or not.
            if (type.Assembly == typeof(GameObject).Assembly && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component))
                return AddComponent(type);
            return null;
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelfField = activeSelfField };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)c.CloneMembers();
                clone.gameObject = copy;
                clone.destroyed = false;
                copy.components.Add(clone);
                Host.ComponentAdded(clone);
            }
            if (parent != null) copy.transform.parent = parent;
            foreach (Transform child in transform.children.ToList()) child.gameObject.Clone(copy.transform);
            return copy;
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

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal object CloneMembers()
        {
            return MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                bool before = isActiveAndEnabled;
                _enabled = value;
                Host.EnabledChanged(this, before);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _enabled && gameObject != null && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Host.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Host.CancelInvokes(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Host.CancelInvokes(this, methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Host.StopCoroutines(this);
        }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        /// <summary>
        /// Stored as a world rotation with no local part, so turning a parent does not turn its
        /// children, unlike Unity.
        /// </summary>
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // The parent's rotation and scale are ignored here, unlike Unity, where the parent's
            // rotation and scale turn and scale a child's offset.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return _parent == null ? this : _parent.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        /// <summary>Keeps the world position, as the engine does; the object joins its parent's scene.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            Host.ChangeHierarchy(gameObject, () =>
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = newParent;
                if (newParent != null)
                {
                    newParent.children.Add(this);
                    gameObject.scene = newParent.gameObject.scene;
                }
            });
            position = world;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }

    /// <summary>Every GameObject's transform; anchoredPosition follows localPosition's x and y.</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Unity measures anchoredPosition from the anchors and pivot, so it equals
            // localPosition only in some layouts; here it always copies localPosition.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
