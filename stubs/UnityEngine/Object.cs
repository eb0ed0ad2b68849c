// Stands in for the Unity engine: Object, GameObject, Component, Transform and MonoBehaviour, with the
// lifecycle that the game's scripts rely on. The scheduling lives in Engine.cs.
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
        internal bool destroyed;
        internal virtual bool Destroyed { get { return destroyed; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Destroyed, bNull = b is null || b.Destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other is null && Destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.Root.gameObject.keep = true;
        }

        /// <summary>
        /// Only a GameObject can be copied in this stub, since any other Object fails the cast,
        /// whereas Unity also copies a component together with its GameObject and returns the
        /// copied component.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var copies = new Dictionary<object, object>();
            var go = Engine.Clone((GameObject)original, null, copies);
            go.name += "(Clone)";
            // Listeners bound to the original's own components call the copy's, as Unity remaps them.
            foreach (var button in copies.Values.OfType<UnityEngine.UI.Button>())
                button.onClick = button.onClick.Remap(copies);
            Engine.Activate(go);
            return go;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, prefab;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Register(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (Engine.building || prefab) return;
            if (!wasActive && activeInHierarchy) Engine.Activate(this);
            if (wasActive && !value) Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (!Engine.building && !prefab && activeInHierarchy && c is MonoBehaviour b) b.Enable();
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            // The name is copied once, so a later rename of the GameObject, such as the "(Clone)"
            // suffix added in Instantiate, does not reach its components here; in Unity a
            // component's name always is its GameObject's name.
            c.name = name;
            components.Add(c);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components)
                if (c is T t) return t;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Destroyed { get { return destroyed || gameObject.destroyed; } }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        internal Component CloneTo(GameObject go)
        {
            var copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour b) b.awoken = b.enabledCalled = b.started = false;
            go.Attach(copy);
            return copy;
        }
    }

    public enum Space { Self }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator() { return children.GetEnumerator(); }

        internal Transform Root { get { return parentTransform == null ? this : parentTransform.Root; } }

        /// <summary>
        /// Only direct children are matched, by exact name; Unity's Find also takes a
        /// slash-separated path to a deeper child.
        /// </summary>
        public Transform Find(string childName)
        {
            return children.Find(t => t.gameObject.name == childName);
        }

        /// <summary>
        /// Adds the Euler angles to the stored ones, while Unity composes rotations; the two agree
        /// only when every turn is about one axis.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);
        }
    }

    /// <summary>Calls the scripts' messages (Awake, OnEnable, Start, Update, OnDisable) by name, as Unity does.</summary>
    public class MonoBehaviour : Component
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, enabledCalled, started;

        internal void Send(string message)
        {
            var key = (GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            try { method?.Invoke(this, null); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal void Enable()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            if (!enabledCalled && gameObject.activeInHierarchy) { enabledCalled = true; Send("OnEnable"); }
        }

        internal void Disable()
        {
            StopAllCoroutines();
            if (enabledCalled) { enabledCalled = false; Send("OnDisable"); }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Engine.coroutines)
                if (c.owner == (object)this) c.done = true;
        }
    }
}
