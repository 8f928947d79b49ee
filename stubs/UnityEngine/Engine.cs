// Stand-in for the Unity engine (not Unity's code): the host API (not Unity API) that builds scenes and runs
// frames, plus the life cycle, Instantiate, Destroy and Invoke behind the Unity classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        // the live scene objects, in creation order (prefab assets are not in it)
        public static List<GameObject> objects = new List<GameObject>();
        static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal class Invocation { public MonoBehaviour target; public string method; public float due; }
        internal static List<Invocation> invokes = new List<Invocation>();
        static List<Object> pendingDestroy = new List<Object>();
        static bool inFrame;
        static int deferAwake, buildingAsset, pendingLevel = -1;
        static double fixedTime;
        static Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

        public static void registerScene(int level, Action build) { scenes[level] = build; }
        public static void registerResource(string path, Object asset) { resources[path] = asset; }
        public static GameObject prefab(string path, Func<GameObject> build)
        {
            buildingAsset++;
            GameObject g;
            try { g = build(); } finally { buildingAsset--; }
            resources[path] = g;
            return g;
        }
        internal static Object resource(string path) { Object o; return resources.TryGetValue(path, out o) ? o : null; }

        public static void reset()
        {
            foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.comps) c.destroyed = true; }
            objects.Clear(); scenes.Clear(); resources.Clear(); invokes.Clear();
            pendingDestroy.Clear();
            inFrame = false; deferAwake = buildingAsset = 0; pendingLevel = -1; fixedTime = 0;
            Time.reset(); Input.reset(); PlayerPrefs.reset(); Application.reset(); Screen.reset(); Physics.reset();
        }

        // one frame: Start, FixedUpdate steps (with rigidbody moves), Update, Invokes,
        // animations, LateUpdate, then end-of-frame destroys and a pending LoadLevel
        public static void frame(float seconds)
        {
            inFrame = true;
            try
            {
                Input.beginFrame();
                Time.beginFrame(seconds);
                foreach (MonoBehaviour m in behaviours()) ensureStarted(m);
                if (Time.timeScale > 0)
                {
                    fixedTime += Time.deltaTime;
                    while (fixedTime + 1e-5 >= Time.fixedDeltaTime)
                    {
                        fixedTime -= Time.fixedDeltaTime;
                        Time.inFixedStep = true;
                        try
                        {
                            foreach (MonoBehaviour m in behaviours()) if (ensureStarted(m)) call(m, "FixedUpdate");
                            foreach (GameObject g in objects.ToArray())
                                if (g.activeInHierarchy) foreach (Rigidbody r in g.GetComponents<Rigidbody>()) r.step(Time.fixedDeltaTime);
                        }
                        finally { Time.inFixedStep = false; }
                    }
                }
                foreach (MonoBehaviour m in behaviours()) if (ensureStarted(m)) call(m, "Update");
                runInvokes();
                foreach (GameObject g in objects.ToArray())
                    if (g.activeInHierarchy) foreach (Animation a in g.GetComponents<Animation>()) if (a.enabled) a.advance(Time.deltaTime);
                foreach (MonoBehaviour m in behaviours()) if (ensureStarted(m)) call(m, "LateUpdate");
                foreach (Object o in pendingDestroy.ToArray()) destroyNow(o);
                pendingDestroy.Clear();
            }
            finally { inFrame = false; }
            if (pendingLevel >= 0) { int level = pendingLevel; pendingLevel = -1; loadLevelNow(level); }
        }

        // a contact the host reports; trigger messages when either side has a trigger Collider
        public static void contact(GameObject a, GameObject b, bool begin)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            // Unity sends trigger and collision messages only when at least one of the two objects
            // has a Rigidbody, while this stub sends them for any pair the host reports. Its
            // Collision also carries just the other object, with none of Unity's contact points or
            // relative velocity.
            if ((ca != null && ca.isTrigger) || (cb != null && cb.isTrigger))
            {
                string m = begin ? "OnTriggerEnter" : "OnTriggerExit";
                a.SendMessage(m, cb);
                b.SendMessage(m, ca);
            }
            else
            {
                string m = begin ? "OnCollisionEnter" : "OnCollisionExit";
                a.SendMessage(m, new Collision(b));
                b.SendMessage(m, new Collision(a));
            }
        }

        static List<MonoBehaviour> behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray()) foreach (Component c in g.comps) if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
            return all;
        }
        static bool ensureStarted(MonoBehaviour m)
        {
            if (!m.live || m.destroyed) return false;
            if (!m.started) { m.started = true; call(m, "Start"); }
            return m.live && !m.destroyed;
        }

        internal static void register(GameObject g) { if (buildingAsset > 0) g.isAsset = true; else objects.Add(g); }

        // Awake when a behaviour first finds its object active; live (updated) while active and enabled
        internal static void refresh(GameObject g, bool subtree)
        {
            if (g.isAsset || g.destroyed || deferAwake > 0) return;
            foreach (Component c in g.comps.ToArray())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m == null || m.destroyed) continue;
                if (!m.awoken && g.activeInHierarchy) { m.awoken = true; call(m, "Awake"); }
                m.live = m.awoken && g.activeInHierarchy && m.enabled && !m.destroyed;
            }
            if (subtree) foreach (Transform t in g.transform.children.ToArray()) refresh(t.go, true);
        }

        // calls a method by name, any visibility, inherited; with no matching arity the parameterless one
        internal static object call(MonoBehaviour m, string name, params object[] args)
        {
            MethodInfo mi = findMethod(m.GetType(), name, args.Length);
            if (mi == null) return null;
            try { return mi.Invoke(m, mi.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
        static MethodInfo findMethod(Type type, string name, int argc)
        {
            Tuple<Type, string, int> key = Tuple.Create(type, name, argc);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            MethodInfo none = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name) continue;
                    int n = mi.GetParameters().Length;
                    if (n == argc) { found = mi; break; }
                    if (n == 0 && none == null) none = mi;
                }
            return methods[key] = found ?? none;
        }

        internal static Type findType(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (Type t in a.GetTypes())
                    if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) return t;
            throw new ArgumentException("no component type named " + name);
        }

        static void runInvokes()
        {
            List<Invocation> due = invokes.FindAll(i => i.due <= Time.time + 1e-5f);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Invocation i in due)
            {
                if (!invokes.Contains(i)) continue;
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                invokes.Remove(i);
                call(i.target, i.method);
            }
        }

        internal static void destroyLater(Object o)
        {
            // Outside a frame this stub destroys the object at once, whereas Unity's Destroy
            // always waits until after the current Update loop.
            if (inFrame) { if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o); }
            else destroyNow(o);
        }
        internal static void destroyNow(Object o)
        {
            if ((object)o == null || o.destroyed) return;
            GameObject g = o as GameObject;
            Component comp = o as Component;
            if (comp is Transform) g = comp.go;
            if (g != null)
            {
                foreach (Transform child in g.transform.children.ToArray()) destroyNow(child.go);
                foreach (Component c in g.comps.ToArray()) kill(c);
                g.destroyed = true;
                if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (comp != null) { kill(comp); comp.go.comps.Remove(comp); }
            else o.destroyed = true;
        }
        static void kill(Component c)
        {
            invokes.RemoveAll(i => i.target == (object)c);
            c.destroyed = true;
        }

        internal static void loadLevel(int level) { if (inFrame) pendingLevel = level; else loadLevelNow(level); }
        static void loadLevelNow(int level)
        {
            Action build;
            if (!scenes.TryGetValue(level, out build)) { Debug.LogError("Level " + level + " couldn't be loaded: no scene registered"); return; }
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parent == null && !g.keepOnLoad) destroyNow(g);
            Application.loadedLevelValue = level;
            deferAwake++;
            try { build(); } finally { deferAwake--; }
            foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) refresh(g, true);
        }

        // clones the object tree; fields that pointed inside the original point at the clone
        internal static Object instantiate(Object original)
        {
            GameObject src = original as GameObject ?? ((Component)original).go;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            deferAwake++;
            try
            {
                root = cloneTree(src, null, map);
                root.name = src.name + "(Clone)";
                root.transform.localPosition = src.transform.position;
                root.transform.localRotation = src.transform.rotation;
                foreach (KeyValuePair<Object, Object> p in map)
                    if (p.Key is Component && !(p.Key is Transform)) copyFields((Component)p.Key, (Component)p.Value, map);
            }
            finally { deferAwake--; }
            refresh(root, true);
            return map[original];
        }
        static GameObject cloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(src.name);
            g.activeField = src.activeField; g.layer = src.layer;
            Transform t = g.transform, st = src.transform;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            map[src] = g; map[st] = t;
            foreach (Component c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g; g.comps.Add(n); map[c] = n;
            }
            foreach (Transform child in st.children) cloneTree(child.go, t, map);
            return g;
        }
        // copies what Unity serializes: engine fields, and the game's public fields
        static void copyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || !serializable(f.FieldType)) continue;
                    // Only the game's public, writable fields are copied here. A private game
                    // field marked SerializeField therefore keeps its default in the clone, unlike
                    // Unity, which copies it on Instantiate.
                    if (!engine && (f.IsInitOnly || !f.IsPublic)) continue;
                    f.SetValue(dst, copyValue(f.GetValue(src), map));
                }
            }
        }
        static bool serializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && serializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && serializable(t.GetGenericArguments()[0]);
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"));
        }
        static object copyValue(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if ((object)o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Array a = v as Array;
            if (a != null)
            {
                Array b = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) b.SetValue(copyValue(a.GetValue(i), map), i);
                return b;
            }
            IList l = v as IList;
            if (l != null && v.GetType().IsGenericType)
            {
                IList n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object x in l) n.Add(copyValue(x, map));
                return n;
            }
            return v;
        }
    }
}
