using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// One session of the example host per test: its own PlayerPrefs file, the game's static state as at
// program start, the log captured, commands typed through Host.run.
public abstract class Play : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".txt");

    protected Play()
    {
        Statics.restore();
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    // starts the program on a save holding these "key type value" lines (scene 0 first)
    protected void start(params string[] saved)
    {
        List<string> lines = new List<string>();
        foreach (string s in saved) lines.Add(string.Join("\t", s.Split(new[] { ' ' }, 3)));
        File.WriteAllLines(prefs, lines);
        Host.start();
        check("start");
    }

    // a later launch: the tutorial was played once, so the main menu opens
    protected void menu(params string[] saved)
    {
        List<string> all = new List<string> { "loadingCount int 1" };
        all.AddRange(saved);
        start(all.ToArray());
    }

    // from the main menu to the race on level 0-LEVEL with the owned first bike
    protected void race(int level = 0, params string[] saved)
    {
        menu(saved);
        toRace(level);
    }

    // from the main menu through the level select, task screen and garage; the bike lands on the ground
    protected void toRace(int level)
    {
        run("tap MainUI.playPic", "wait 1", "tap smalllevel_0_" + level, "wait 0.5", "tap LoadingUI.nextPic", "wait 0.5",
            "tap GarageClickUI.ok_nextPic", "wait 0.5");
        Assert.Equal(1, Application.loadedLevel);
        run("contact frontWheel ground", "contact backWheel ground", "wait 1");
    }

    protected void run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.run(line);
            check(line);
        }
    }

    // the game's own errors and unknown names fail the test where they happen
    void check(string line)
    {
        string all = log.ToString();
        foreach (string bad in new[] { "error: ", "no object named ", "unknown command", "missing argument", "unknown key" })
            if (all.Contains(bad)) Assert.Fail("after \"" + line + "\":\n" + all.Substring(Math.Max(0, all.IndexOf(bad) - 300)));
    }

    protected static GameObject obj(string name) { return Host.find(name); }
    protected static bool shown(string name) { return Host.find(name).activeInHierarchy; }
    protected static string text(string name) { return Host.find(name).GetComponent<GUIText>().text; }
    protected static T one<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    // what the save file holds for key, or null
    protected string saved(string key)
    {
        if (!File.Exists(prefs)) return null;
        foreach (string line in File.ReadAllLines(prefs))
        {
            string[] p = line.Split('\t');
            if (p[0] == key) return p[2];
        }
        return null;
    }

    // the log written since mark (a length of log.ToString())
    protected string since(int mark) { return log.ToString().Substring(mark); }
    protected int mark() { return log.ToString().Length; }
}

// The static fields of the game's types as they are when the program starts.
static class Statics
{
    static readonly List<KeyValuePair<FieldInfo, object>> start = new List<KeyValuePair<FieldInfo, object>>();

    static Statics()
    {
        foreach (Type t in typeof(MainUI).Assembly.GetTypes())
        {
            if (t.IsGenericTypeDefinition) continue;
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsLiteral) continue;
                object v = f.GetValue(null);
                if (v is Array) v = ((Array)v).Clone();
                else if (v is IList) v = new ArrayList((IList)v);
                start.Add(new KeyValuePair<FieldInfo, object>(f, v));
            }
        }
    }

    public static void restore()
    {
        foreach (KeyValuePair<FieldInfo, object> p in start)
        {
            FieldInfo f = p.Key;
            object now = f.GetValue(null);
            if (p.Value is Array && f.IsInitOnly) Array.Copy((Array)p.Value, (Array)now, ((Array)now).Length);
            else if (p.Value is Array) f.SetValue(null, ((Array)p.Value).Clone());
            else if (p.Value is ArrayList) { IList l = (IList)now; l.Clear(); foreach (object x in (ArrayList)p.Value) l.Add(x); }
            else if (f.IsInitOnly) continue;
            else if (p.Value != null && p.Value.GetType().Assembly == typeof(MainUI).Assembly && !(p.Value is UnityEngine.Object))
                f.SetValue(null, Activator.CreateInstance(p.Value.GetType(), true));
            else f.SetValue(null, p.Value);
        }
    }
}
