// Stand-in for the Unity engine (not Unity's code): Object, Component, Behaviour, MonoBehaviour and the
// yield instructions. Destroyed objects compare equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;
        [NonSerialized] int id = ++lastId;
        static int lastId;

        public string name
        {
            get { Component c = this as Component; return c != null && (object)c.go != null ? c.go.name : objectName; }
            set { Component c = this as Component; if (c != null && (object)c.go != null) c.go.name = value; else objectName = value; }
        }
        public int GetInstanceID() { return id; }
        internal Object shallowCopy() { Object o = (Object)MemberwiseClone(); o.destroyed = false; o.id = ++lastId; return o; }

        public static Object Instantiate(Object original) { return Engine.instantiate(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.instantiate(original, position, rotation); }
        public static void Destroy(Object obj) { Engine.destroyLater(obj, 0); }
        public static void Destroy(Object obj, float t) { Engine.destroyLater(obj, t); }
        public static void DestroyImmediate(Object obj) { Engine.destroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target is Component ? ((Component)target).go : null);
            if ((object)g != null) g.transform.root.gameObject.keepOnLoad = true;
        }
        public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject g in Engine.objects)
            {
                if (!g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) found.Add(g);
                foreach (Component c in g.comps) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }

        static bool dead(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (dead(a) || dead(b)) return dead(a) && dead(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !dead(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
        public override int GetHashCode() { return id; }
        public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public bool CompareTag(string t) { return go.tag == t; }
        public GUITexture guiTexture { get { return go.guiTexture; } }
        public GUIText guiText { get { return go.guiText; } }
        public Animation animation { get { return go.animation; } }
        public Renderer renderer { get { return go.renderer; } }
        public Rigidbody rigidbody { get { return go.rigidbody; } }
        public Collider collider { get { return go.collider; } }
        public Camera camera { get { return go.camera; } }
        public Light light { get { return go.light; } }
        public AudioSource audio { get { return go.audio; } }
        public ParticleEmitter particleEmitter { get { return go.particleEmitter; } }
        public ParticleSystem particleSystem { get { return go.particleSystem; } }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public Component GetComponent(string type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() where T : Component { return go.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return go.GetComponents(type); }
        public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
        public void BroadcastMessage(string methodName) { go.BroadcastMessage(methodName); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; if ((object)go != null) Engine.refresh(go, false); }
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal string methodName;
        internal float waitUntil;
        internal int lastFrame;
        internal Coroutine waitFor;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, live;

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, rate = -1 }); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate }); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == (object)this); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == methodName); }
        public bool IsInvoking() { return Engine.invokes.Exists(i => i.target == (object)this); }
        public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => i.target == (object)this && i.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return Engine.startCoroutine(this, (IEnumerator)Engine.call(this, methodName), methodName); }
        public Coroutine StartCoroutine(string methodName, object value) { return Engine.startCoroutine(this, (IEnumerator)Engine.call(this, methodName, value), methodName); }
        public void StopCoroutine(string methodName) { foreach (Coroutine c in Engine.coroutines) if (c.owner == (object)this && c.methodName == methodName) c.done = true; }
        public void StopAllCoroutines() { foreach (Coroutine c in Engine.coroutines) if (c.owner == (object)this) c.done = true; }

        public static void print(object message) { Debug.Log(message); }
    }
}
