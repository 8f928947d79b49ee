using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

// The one filler: every field a component leaves to the scene gets a blank object of its type, named after
// its owner and field, with a small on-screen size and a place of its own; game-type fields point at the
// scene's one instance of that type.
public static class Filler
{
    static int cell;
    // "Owner.field" -> the object that holds it (a panel shows and hides its pieces with it)
    public static Dictionary<string, string> holders = new Dictionary<string, string>();
    // "Owner.field" -> array size where the code leaves the array null or empty
    public static Dictionary<string, int> sizes = new Dictionary<string, int>();
    // fields (by name, or "Owner.field") the code fills itself when they are null: left empty
    public static HashSet<string> skip = new HashSet<string>();
    // objects (by name) that start hidden: the panels a scene is saved with switched off
    public static HashSet<string> hidden = new HashSet<string>();

    public static void reset() { cell = 0; }

    public static GameObject make(string name, Transform parent)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent;
        g.AddComponent<Animation>();
        g.AddComponent<PauseButtonAnimation>();
        return g;
    }

    public static T add<T>(string name, Transform parent) where T : Component
    {
        return make(name, parent).AddComponent<T>();
    }

    // a place of its own on an 800 x 480 layout: 80 x 60 px cells, wide enough for the hit areas the buttons add
    // (up to 60 px aside); each further round of 80 cells is shifted by half a cell
    static void place(GameObject g)
    {
        int c = cell++, round = c / 80 % 2;
        g.transform.position = new Vector3((c % 10) * 0.1f + 0.005f + round * 0.05f, 1 - (c / 10 % 8 + 1) / 8f + 0.005f + round * 0.0625f, 0);
        GUITexture t = g.GetComponent<GUITexture>();
        if (t != null) t.pixelInset = new Rect(0, 0, 30, 30);
    }

    static bool blankable(Type t)
    {
        if (typeof(BaseButton).IsAssignableFrom(t)) return false;
        if (t.Assembly != typeof(GameObject).Assembly) return false;
        return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || typeof(Texture).IsAssignableFrom(t)
            || t == typeof(Material) || t == typeof(Mesh) || t == typeof(PhysicMaterial) || t == typeof(AudioClip);
    }

    static object blank(Type t, Component owner, string field)
    {
        string name = owner.GetType().Name + "." + field;
        if (!(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)))
        {
            Object o = t == typeof(Material) ? new Material((Shader)null) : (Object)Activator.CreateInstance(t);
            o.name = name;
            return o;
        }
        string holder;
        Transform parent = owner.transform;
        if (holders.TryGetValue(name, out holder)) parent = find(holder, owner).transform;
        GameObject g = make(name, parent);
        if (t == typeof(Transform) || t == typeof(GameObject)) g.AddComponent<GUITexture>();
        else if (t != typeof(Animation)) g.AddComponent(t);
        if (t == typeof(GUIText)) g.AddComponent<GUITexture>();
        place(g);
        if (t == typeof(GameObject)) return g;
        if (t == typeof(Transform)) return g.transform;
        return g.GetComponent(t);
    }

    // a holder is another field's object: of the same owner (filled first when it is not yet), or of the scene
    static GameObject find(string name, Component owner)
    {
        foreach (Transform t in owner.transform.root.GetComponentsInChildren<Transform>(true)) if (t.name == name) return t.gameObject;
        foreach (GameObject g in Engine.objects) if (g.name == name) return g;
        Component holder = owner;
        foreach (Component c in owner.GetComponents<Component>()) if (c.GetType().Name == name.Substring(0, name.IndexOf('.'))) holder = c;
        FieldInfo f = holder.GetType().GetField(name.Substring(name.IndexOf('.') + 1));
        f.SetValue(holder, blank(f.FieldType, holder, f.Name));
        return find(name, owner);
    }

    // fills every component of the given objects (and their children)
    public static void fill(params GameObject[] roots)
    {
        List<Component> all = new List<Component>();
        foreach (GameObject r in roots) all.AddRange(r.GetComponentsInChildren<Component>(true));
        foreach (Component c in all) if (c is MonoBehaviour && c.GetType().Assembly != typeof(GameObject).Assembly) fill(c);
        foreach (GameObject r in roots)
            foreach (Transform t in r.GetComponentsInChildren<Transform>(true)) if (hidden.Contains(t.name)) t.gameObject.SetActive(false);
    }

    public static void fill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            object v = f.GetValue(c);
            string key = c.GetType().Name + "." + f.Name;
            if (skip.Contains(key) || skip.Contains(f.Name)) continue;
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                Type e = t.GetElementType();
                Array a = (Array)v;
                int size;
                if (sizes.TryGetValue(key, out size) && (a == null || a.Length < size)) a = Array.CreateInstance(e, size);
                if (a == null) continue;
                for (int i = 0; i < a.Length; i++)
                {
                    if (a.GetValue(i) as Object != null) continue;
                    if (blankable(e)) a.SetValue(blank(e, c, f.Name + i), i);
                    else if (typeof(Component).IsAssignableFrom(e) && e.Assembly != typeof(GameObject).Assembly && !typeof(BaseButton).IsAssignableFrom(e)) a.SetValue(instance(e), i);
                }
                if (a.Length > 0 && typeof(Object).IsAssignableFrom(e) || sizes.ContainsKey(key)) f.SetValue(c, a);
                continue;
            }
            if (v is Object && (Object)v != null) continue;
            if (v != null && !(v is Object)) continue;
            if (blankable(t)) f.SetValue(c, blank(t, c, f.Name));
            else if (typeof(Component).IsAssignableFrom(t) && !typeof(BaseButton).IsAssignableFrom(t)) f.SetValue(c, instance(t));
            else if (t == typeof(AnimationCurve)) f.SetValue(c, AnimationCurve.EaseInOut(0, 0, 1, 1));
        }
    }

    // the scene's one instance of a game type, or null
    static Object instance(Type t)
    {
        foreach (GameObject g in Engine.objects)
        {
            Component found = g.GetComponent(t);
            if (found != null) return found;
        }
        return null;
    }
}
