// Stand-in for the Unity engine (not Unity's code): GameObject and Transform (hierarchy, activity, components).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a scene object with its component list, whose first entry is the Transform made in the
    /// constructor. That Transform holds the parent and child links, which activity checks, child
    /// searches and world position, rotation and scale all walk. Adding a component, changing
    /// activity or changing the parent reports the object to Engine.refresh.
    /// </summary>
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> comps = new List<Component>();
        [NonSerialized] internal bool activeField = true, isAsset, keepOnLoad;
        [NonSerialized] Transform tr;
        /// <summary>
        /// A plain field takes any int, unlike Unity, where a layer outside 0 to 31 is refused with
        /// an error.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            tr = new Transform { go = this };
            comps.Add(tr);
            Engine.register(this);
            foreach (Type t in components) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return tr; } }
        public bool activeSelf { get { return activeField; } }
        public bool activeInHierarchy { get { return activeField && (tr.parent == null || tr.parent.go.activeInHierarchy); } }
        // Unity 4: the old 'active' reads as active in hierarchy and sets like SetActive
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value) { activeField = value; Engine.refresh(this, true); }
        public void SetActiveRecursively(bool state) { setAll(tr, state); Engine.refresh(this, true); }
        static void setAll(Transform t, bool state) { t.go.activeField = state; foreach (Transform c in t.children) setAll(c, state); }

        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(string className) { return AddComponent(Engine.findType(className)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            Engine.refresh(this, false);
            return c;
        }

        public Component GetComponent(Type type) { foreach (Component c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component[] GetComponents(Type type) { return comps.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
        public T[] GetComponents<T>() where T : Component { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)c); }
        public T GetComponentInChildren<T>() where T : Component { T[] all = GetComponentsInChildren<T>(false); return all.Length > 0 ? all[0] : null; }
        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            List<T> found = new List<T>();
            collect(tr, includeInactive, found);
            return found.ToArray();
        }
        static void collect<T>(Transform t, bool includeInactive, List<T> found) where T : Component
        {
            if (!includeInactive && !t.go.activeInHierarchy) return;
            foreach (Component c in t.go.comps) if (c is T && !c.destroyed) found.Add((T)c);
            foreach (Transform child in t.children) collect(child, includeInactive, found);
        }

        public void SendMessage(string methodName, object value) { foreach (Component c in comps.ToArray()) if (c is MonoBehaviour) Engine.call((MonoBehaviour)c, methodName, value); }

        // Unity's Find: active objects only
        public static GameObject Find(string name) { return Engine.objects.Find(g => g.name == name && g.activeInHierarchy); }
    }

    // World position = parent position + parent rotation * (parent scale × localPosition); rotation = parent rotation * localRotation.
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        // setting the parent keeps the world position, rotation and (axis-wise) scale, as Unity does
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                position = pos; rotation = rot;
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                localScale = new Vector3(div(scale.x, ps.x), div(scale.y, ps.y), div(scale.z, ps.z));
                Engine.refresh(go, true);
            }
        }
        static float div(float a, float b) { return b == 0 ? 0 : a / b; }   // a zero scale gives 0, not NaN
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(div(v.x, s.x), div(v.y, s.y), div(v.z, s.z));
        }

        public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
    }
}
