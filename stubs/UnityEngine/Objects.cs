// Stand-in for the engine's object model (version-4 era): objects, components, behaviours, transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public enum Space { World, Self }

    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// This stub puts the short type name in the brackets, as in "Player (GameObject)"; Unity
        /// puts the full type name with its namespace, as in "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        // Destroyed at the end of the frame, as the engine does.
        public static void Destroy(Object obj) { if (obj != null) Engine.MarkForDestroy(obj); }
        public static void Destroy(Object obj, float delay) { if (obj != null) Engine.DestroyLater(obj, delay); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject or a component can be copied here, and any other Object fails this
            // cast and throws; Unity's Instantiate also copies assets such as materials.
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            GameObject copy = source.Clone(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Enter(copy);
            if (original is Component) return copy.GetComponent(original.GetType());
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !isPrefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            active = value;
            if (!before && activeInHierarchy) Engine.Activated(this);
            // As in the engine, a body taken out of the scene comes back at rest (pooled projectiles).
            if (before && !activeInHierarchy)
                foreach (var rb in transform.CollectInChildren<Rigidbody2D>()) { rb.velocity = Vector2.zero; rb.angularVelocity = 0f; }
        }

        /// <summary>
        /// This stub only compares the strings, so a tag that is not defined gives false; Unity
        /// reports an error for a tag that is not defined in the project.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
        public T[] GetComponentsInChildren<T>() where T : Component { return transform.GetComponentsInChildren<T>(); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            Engine.Added(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(string type) { return AddComponent(SceneList.FindType(type)); }

        public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value); }
        public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null); }

        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        // Finds an active object by name, or by a path of names ("parent/child", "/root/child").
        public static GameObject Find(string name) { return Engine.Find(name); }

        // Copies this object, its components' fields and its children; references into the copied
        // hierarchy are pointed at the copy.
        internal GameObject Clone(Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(map);
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform)) CopyFields((Component)pair.Key, c, map);
            copy.transform.SetParent(parent);
            return copy;
        }

        GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name + (transform.parent == null && map.Count == 0 ? "(Clone)" : "")) { tag = tag, layer = layer, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.localRotation = transform.localRotation;
            foreach (var c in components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (var child in transform.children)
                child.gameObject.CloneTree(map).transform.SetParent(copy.transform, false);
            return copy;
        }

        /// <summary>
        /// This stub copies every instance field declared below Component, private and
        /// non-serialized ones alike. The copy gets the same instance for any list or other object
        /// that is not an array. Unity's Instantiate copies only serialized fields (public ones or
        /// those marked SerializeField) and makes new copies of serialized lists and classes.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
                    else if (v is Array arr && !(v is byte[]))
                    {
                        var copyArr = (Array)arr.Clone();
                        for (int i = 0; i < copyArr.Length; i++)
                            if (copyArr.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copyArr.SetValue(m, i);
                        v = copyArr;
                    }
                    f.SetValue(to, v);
                }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T[] GetComponentsInChildren<T>() where T : Component { return transform.CollectInChildren<T>(); }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }

        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
        public GUIText guiText { get { return gameObject.guiText; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
        public Collider2D collider2D { get { return gameObject.collider2D; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Camera camera { get { return gameObject.camera; } }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        /// <summary>
        /// In this stub, setting the value only stores the flag; Unity also calls OnEnable or
        /// OnDisable on the script when the value changes.
        /// </summary>
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Calls the method by name after the given seconds of game time.
        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
        }

        Vector3 Scale { get { return parentTransform == null ? localScale : Mul(parentTransform.Scale, localScale); } }
        static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        static Vector3 Div(Vector3 a, Vector3 s) { return new Vector3(s.x == 0f ? 0f : a.x / s.x, s.y == 0f ? 0f : a.y / s.y, s.z == 0f ? 0f : a.z / s.z); }

        // A point given in this transform's space (offset, scale and rotation), in world space.
        internal Vector3 TransformPoint(Vector3 local) { return position + rotation * Mul(Scale, local); }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }
        /// <summary>
        /// This stub multiplies the local scales axis by axis up the parents and leaves rotation
        /// out. Unity's lossyScale takes the parents' rotations into account, so the two can differ
        /// when a rotated parent has non-uniform scale.
        /// </summary>
        public Vector3 lossyScale { get { return Scale; } }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value.normalized : parentTransform.rotation.inverse * value.normalized; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }

        public Vector3 InverseTransformPoint(Vector3 p) { return Div(rotation.inverse * (p - position), Scale); }

        public void DetachChildren() { foreach (var c in children.ToList()) c.SetParent(null); }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // A child by name, or a path of names below this transform.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
                if (t == null) return null;
            }
            return t;
        }

        public void Translate(Vector3 v) { Translate(v, Space.Self); }
        public void Translate(Vector3 v, Space space) { position = position + (space == Space.Self ? rotation * v : v); }

        public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
        public void Rotate(Vector3 euler, Space space)
        {
            Quaternion turn = Quaternion.Euler(euler.x, euler.y, euler.z);
            if (space == Space.Self) localRotation = localRotation * turn;
            else rotation = turn * rotation;
        }

        internal T[] CollectInChildren<T>() where T : Component
        {
            var found = new List<T>();
            Collect(found, true);
            return found.ToArray();
        }
        // Inactive children are left out, as the engine does by default.
        void Collect<T>(List<T> found, bool root) where T : Component
        {
            if (!root && !gameObject.activeSelf) return;
            found.AddRange(gameObject.components.OfType<T>().Where(c => !c.destroyed));
            foreach (var c in children) c.Collect(found, false);
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }
}
