// Stand-in for the Unity engine (UnityEngine): GameObject, Component, Behaviour and
// MonoBehaviour, with components, tags, SetActive, Find, SendMessage, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates GameObject and the component classes, keeping each object's components in a list
    /// whose first entry is always its Transform. Lifecycle changes are passed on to EngineHost.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isAsset;
        internal bool dontDestroyOnLoad;
        string objectTag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, components.Contains(typeof(RectTransform)))
        {
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            isAsset = EngineHost.BuildingAsset;
            var t = rect ? new RectTransform() : new Transform();
            t.owner = this;
            components.Add(t);
            EngineHost.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isAsset) return false;
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }

        /// <summary>
        /// Any string is accepted as a tag, whereas Unity rejects a tag that is not defined in the
        /// tag manager.
        /// </summary>
        public string tag { get { return objectTag; } set { objectTag = value; } }

        /// <summary>
        /// Any integer is stored as the layer, whereas Unity accepts only 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool CompareTag(string tag) { return objectTag == tag; }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            EngineHost.ChangeActive(transform, () => activeSelfFlag = value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type needed in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (needed != null && GetComponent(needed) == null) AddComponent(needed);
            return AddComponentUnrequired(type);
        }

        internal Component AddComponentUnrequired(Type type)
        {
            if (type == typeof(RectTransform) || typeof(EventSystems.UIBehaviour).IsAssignableFrom(type)) UseRectTransform();
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is MonoBehaviour) InitSerialized(c, 0);
            c.owner = this;
            components.Add(c);
            EngineHost.ComponentAdded(c);
            return c;
        }

        /// <summary>A UI component puts a RectTransform in place of the Transform, as in Unity.</summary>
        void UseRectTransform()
        {
            Transform old = transform;
            if (old is RectTransform) return;
            var rect = new RectTransform { owner = this };
            rect.Replace(old);
            components[0] = rect;
            old.destroyed = true;
        }

        /// <summary>As Unity's serializer: a serialized string, array, list or [Serializable] class is never null.</summary>
        internal static void InitSerialized(object target, int depth)
        {
            foreach (FieldInfo f in Object.SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
                else if (depth < 7 && t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    object value = Activator.CreateInstance(t);
                    InitSerialized(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(transform, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy && !t.gameObject.isAsset) return;
            found.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform child in t.children) Collect(child, includeInactive, found);
        }

        /// <summary>
        /// Inactive parents are not skipped here, whereas Unity's GetComponentInParent without
        /// includeInactive searches only active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        /// <summary>
        /// The message is sent even when the object is inactive, whereas Unity does not send
        /// messages to inactive objects.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToList())
                if (c is MonoBehaviour mb && EngineHost.CallByName(mb, methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineHost.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (name.Contains("/"))
                {
                    if (go.transform.parent == null && name.StartsWith(go.name + "/"))
                    {
                        Transform t = go.transform.Find(name.Substring(go.name.Length + 1));
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                }
                else if (go.name == name) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineHost.LiveObjects().Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public bool CompareTag(string tag) { return owner.CompareTag(tag); }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }

        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }

        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }

        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }

        /// <summary>Engine-side work each frame (animation, tweens); components of the stand-in override it.</summary>
        internal virtual void EngineUpdate() { }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                EngineHost.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled { get { return enabledFlag && owner != null && owner.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, 0);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopCoroutine(Coroutine routine) { EngineHost.StopCoroutine(this, routine); }

        public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutine(this, routine); }

        public void StopAllCoroutines() { EngineHost.StopAllCoroutines(this); }

        public void Invoke(string methodName, float time) { EngineHost.Invoke(this, methodName, time); }

        public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }

        public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }

        public bool IsInvoking(string methodName) { return EngineHost.IsInvoking(this, methodName); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;
        public Type m_Type2;

        /// <summary>
        /// Only the one-type and two-type constructors exist here, whereas Unity's RequireComponent
        /// also takes three types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }

        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }
}
