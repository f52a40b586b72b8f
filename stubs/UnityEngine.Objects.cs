// Stand-in for the Unity engine (not Unity's code): objects, components, the transform hierarchy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        private string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        internal virtual bool IsDestroyed => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsDestroyed, bNull = b is null || b.IsDestroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !(o is null) && !o.IsDestroyed;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsDestroyed;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// ToString returns the bare name in this stub, whereas Unity's ToString also gives the
        /// type in parentheses after the name.
        /// </summary>
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original is Component c ? c.transform : ((GameObject)(Object)original).transform;
            return Instantiate(original, source.position, source.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var clone = Cloner.Clone(source, position, rotation, out var map);
            return original is Component ? (T)map[original] : (T)(Object)clone;
        }

        // Destroyed at the end of the frame, as in Unity
        public static void Destroy(Object obj)
        {
            // A Transform passed here is silently ignored in this stub, unlike Unity, which logs
            // an error that destroying the transform component is not permitted.
            if (obj is GameObject go) Host.Destroy(go);
            else if (obj is Component c && !(c is Transform)) Host.DestroyComponent(c);
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool inScene = true;
        [NonSerialized] internal bool activeSelfValue = true;

        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
        /// not defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.Register(this);
        }

        private void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            if (value && inScene) Host.AwakeTree(this);
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                // A RectTransform takes the place of the Transform, as in Unity
                if (type.IsInstanceOfType(transform)) return transform;
                var rect = (Transform)Activator.CreateInstance(type);
                rect.TakeOver(transform);
                components[components.IndexOf(transform)] = rect;
                rect.owner = this;
                transform = rect;
                return rect;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is MonoBehaviour)
            {
                // The inspector's default: a public string field starts empty, not null
                foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
            }
            Attach(c);
            if (c is MonoBehaviour mb && inScene && activeInHierarchy) Host.Awake(mb);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (type.IsInstanceOfType(c) && !c.removed) return c;
            return null;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public T[] GetComponents<T>() => components.Where(c => !c.removed).OfType<T>().ToArray();

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
            {
                var method = Host.FindMethod(mb.GetType(), methodName);
                if (method == null) continue;
                received = true;
                Host.Call(mb, method, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Active objects of the scene only, as in Unity
        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(o => !o.destroyed && o.inScene && o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        [NonSerialized] internal bool removed;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }
        internal override bool IsDestroyed => destroyed || removed || owner == null || owner.destroyed;

        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T GetComponent<T>() => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag in this stub: changing it calls no OnEnable or OnDisable, unlike Unity,
        /// which runs them when a script's enabled state changes.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        // By name, so that StopCoroutine(name) can stop it
        public Coroutine StartCoroutine(string methodName) =>
            Host.StartCoroutine(this, (IEnumerator)Host.FindMethod(GetType(), methodName).Invoke(this, null), methodName);

        public void StopCoroutine(string methodName) => Host.StopCoroutines(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentValue;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        internal void TakeOver(Transform old)
        {
            localPosition = old.localPosition; localScale = old.localScale; localRotation = old.localRotation;
            parentValue = old.parentValue; children = old.children;
            if (parentValue != null) parentValue.children[parentValue.children.IndexOf(old)] = this;
            foreach (var child in children) child.parentValue = this;
        }

        public Vector3 lossyScale => parentValue is null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);

        /// <summary>
        /// The parent's rotation is ignored both when reading and when setting, unlike Unity, where
        /// a child's world position is the parent's position plus the parent's rotation applied to
        /// the scaled local position.
        /// </summary>
        public Vector3 position
        {
            get => parentValue is null ? localPosition : parentValue.position + Vector3.Scale(parentValue.lossyScale, localPosition);
            set
            {
                if (parentValue is null) { localPosition = value; return; }
                var s = parentValue.lossyScale;
                var d = value - parentValue.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parentValue is null ? localRotation : parentValue.rotation * localRotation;
            set => localRotation = parentValue is null ? value : parentValue.rotation.Inverse() * value;
        }

        // Setting the parent keeps the world position, as in Unity
        public Transform parent
        {
            get => parentValue;
            set => SetParent(value);
        }

        public void SetParent(Transform newParent)
        {
            var world = position;
            var worldRotation = rotation;
            parentValue?.children.Remove(this);
            parentValue = newParent;
            newParent?.children.Add(this);
            position = world;
            rotation = worldRotation;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Transform Find(string path)
        {
            Transform current = this;
            foreach (var part in path.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.gameObject.name == part);
                if (current is null) return null;
            }
            return current;
        }

        // Moves in world space: rotations are not applied here
        public void Translate(Vector3 translation) => position = position + translation;
    }

    public class RectTransform : Transform { }

    internal static class Cloner
    {
        public static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var clone = CopyTree(source, null, map);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = position;
            clone.transform.localRotation = rotation;
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            Host.AwakeTree(clone);
            return clone;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.activeSelfValue = source.activeSelfValue;
            if (source.transform is RectTransform) copy.AddComponent<RectTransform>();
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localRotation = source.transform.localRotation;
            if (parent != null) { copy.transform.parentValue = parent; parent.children.Add(copy.transform); }
            foreach (var c in source.components)
            {
                if (c is Transform || c.removed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.owner = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children.ToList())
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // Unity copies what it serializes: the engine's own state, and a script's public fields
        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                bool engineType = type.Assembly == typeof(Component).Assembly;
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    // Private fields marked [SerializeField] are skipped too in this stub, unlike
                    // Unity, which copies them into the clone.
                    if (!engineType && !f.IsPublic) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            // Only arrays are remapped element by element: a List field or a serializable class is
            // handed to the clone as the same reference, whereas Unity copies it and remaps the
            // objects inside it.
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
