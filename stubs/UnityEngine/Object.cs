// Stand-in for the Unity engine (not Unity's code): Object, Component, Behaviour, MonoBehaviour and
// WaitForSeconds. Destroyed objects compare equal to null, as in Unity.
using System;

namespace UnityEngine
{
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

        public static Object Instantiate(Object original) { return Engine.instantiate(original); }
        public static void Destroy(Object obj) { Engine.destroyLater(obj); }
        public static void DestroyImmediate(Object obj) { Engine.destroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target is Component ? ((Component)target).go : null);
            if ((object)g != null) g.transform.root.gameObject.keepOnLoad = true;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Engine.objects)
            {
                if (!g.activeInHierarchy) continue;
                if (g is T) return g as T;
                foreach (Component c in g.comps) if (c is T) return c as T;
            }
            return null;
        }

        static bool dead(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (dead(a) || dead(b)) return dead(a) && dead(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
        public override int GetHashCode() { return id; }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public GUITexture guiTexture { get { return go.guiTexture; } }
        public GUIText guiText { get { return go.guiText; } }
        public Animation animation { get { return go.animation; } }
        public Renderer renderer { get { return go.renderer; } }
        public Rigidbody rigidbody { get { return go.rigidbody; } }
        public ParticleEmitter particleEmitter { get { return go.particleEmitter; } }
        public ParticleSystem particleSystem { get { return go.particleSystem; } }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() where T : Component { return go.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }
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

    // only named by a coroutine the code never starts: nothing here runs coroutines
    public sealed class WaitForSeconds
    {
        /// <summary>
        /// The seconds argument is dropped in this stub, whereas in Unity a WaitForSeconds yielded
        /// from a coroutine suspends that coroutine for the given scaled time.
        /// </summary>
        public WaitForSeconds(float seconds) { }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, live;

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time }); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == (object)this); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == methodName); }
    }
}
