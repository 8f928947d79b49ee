/*
 * Runs typed commands against the game through the Engine and Input calls. run splits a line into
 * words and dispatches on the first one. Commands set touches, keys, mouse or tilt on Input, then
 * advance time through frames. frames stops early once Application.hasQuit is set, and it wraps
 * each Engine.frame in safe, so a thrown exception is printed instead of ending the session. start
 * must come before any run: it clears the held touches, resets the engine, registers the scenes
 * and loads scene 0. show prints the loaded scene's visible buttons and texts along with the saved
 * and race state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

// Typed commands, one a line: each feeds input through the engine stand-in and runs frames.
public static class Host
{
    /// <summary>
    /// Every frame advances time by 1/30 s, and wait turns seconds into frames with it: "wait 0.05"
    /// gives 0.05 / 0.0333, which is 1.5 and rounds up to 2 frames.
    /// </summary>
    public const float FRAME = 1f / 30f;

    public static void start()
    {
        // held is cleared so touch ids from an earlier session are not released again by a bare
        // release.
        held.Clear();
        // reset comes before register, since register adds scenes and prefabs through Engine.
        Engine.reset();
        Scenes.register();
        Application.LoadLevel(0);
        // Two frames run after loading, so scene 0 has already run before the first command.
        frames(2);
    }

    public static void frames(int count)
    {
        // When the game quits partway through, the rest of the count is skipped.
        for (int i = 0; i < count && !Application.hasQuit; i++)
        {
            safe(() => Engine.frame(FRAME));
        }
    }

    // the game's own errors are printed, as Unity logs them, and the session goes on
    static void safe(Action action)
    {
        try { action(); }
        catch (Exception e) { Console.WriteLine("error: " + e); }
    }

    // false once the program should end
    public static bool run(string line)
    {
        // words split at spaces; a name with spaces is quoted: contact "Bip02 Head" ground
        MatchCollection found = Regex.Matches(line, "\"[^\"]*\"|\\S+");
        // A quoted run keeps its spaces and loses its quotes; an unclosed quote is taken by the
        // \S+ branch, and Trim removes the stray quote character.
        string[] w = new string[found.Count];
        for (int i = 0; i < w.Length; i++) w[i] = found[i].Value.Trim('"');
        // A blank line runs no frames and keeps the session going.
        if (w.Length == 0) return true;
        // Any missing word makes w[1] or w[2] throw IndexOutOfRangeException. A bad number
        // (float.Parse) or an unknown key name (Enum.Parse) is reported by the catches below, and
        // the session continues.
        try
        {
            switch (w[0])
            {
                // press runs one frame with the touch down; the release is then followed by one
                // more frame.
                case "tap": release(press(w[1])); frames(1); break;
                // The touch stays down across later commands until release lifts it by name.
                case "press": held[w[1]] = press(w[1]); break;
                // The keys are copied first because entries are removed from held inside the loop.
                // With no name, every held touch is lifted; one frame follows either way.
                case "release": foreach (string name in new List<string>(held.Keys)) if (w.Length == 1 || name == w[1]) { release(held[name]); held.Remove(name); } frames(1); break;
                // Only x is set, and it persists until the next tilt; no frame is run.
                case "tilt": Input.acceleration = new Vector3(number(w[1]), 0, 0); break;
                case "drag": drag(w[1], number(w[2])); break;
                // The key is down for exactly one frame and up for the next.
                case "key": Input.setKey(key(w[1]), true); frames(1); Input.setKey(key(w[1]), false); frames(1); break;
                case "hold": Input.setKey(key(w[1]), true); frames(1); break;
                case "up": Input.setKey(key(w[1]), false); frames(1); break;
                case "wait": frames(Mathf.CeilToInt(number(w[1]) / FRAME)); break;
                case "contact": contact(find(w[1]), find(w[2]), true); break;
                case "part": contact(find(w[1]), find(w[2]), false); break;
                // Both values are truncated to int, so "screen 800.7 480" gives a width of 800.
                case "screen": Screen.width = (int)number(w[1]); Screen.height = (int)number(w[2]); break;
                case "show": show(); break;
                case "quit": return false;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }
        catch (UnknownName e) { Console.WriteLine(e.Message); }
        catch (IndexOutOfRangeException) { Console.WriteLine("missing argument for: " + w[0]); }
        catch (ArgumentException) { Console.WriteLine("unknown key or number in: " + line.Trim()); }
        catch (FormatException) { Console.WriteLine("unknown key or number in: " + line.Trim()); }
        // This catches a quit that happened during any command's frames.
        if (Application.hasQuit) { Console.WriteLine("the game quit"); return false; }
        return true;
    }

    class UnknownName : Exception { public UnknownName(string name) : base("no object named " + name) { } }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same way on every system locale.
    /// </summary>
    static float number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    /// <summary>
    /// The match ignores case, so "space" and "Space" name the same KeyCode.
    /// </summary>
    static KeyCode key(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

    // the live object of that name, an active one first
    public static GameObject find(string name)
    {
        // Among objects with the same name, the first active one in Engine.objects wins; otherwise
        // the first inactive one is returned.
        GameObject found = null;
        foreach (GameObject g in Engine.objects)
        {
            if (g.name != name) continue;
            if (g.activeInHierarchy) return g;
            if (found == null) found = g;
        }
        if (found == null) throw new UnknownName(name);
        return found;
    }

    static Vector3 centre(GameObject g)
    {
        GUIElement e = g.GetComponent<GUIElement>() ?? g.GetComponentInChildren<GUIElement>();
        // An object that is hidden or fully off screen is reported as an unknown name, so tap,
        // press and drag never touch it.
        if (e == null || !e.gameObject.activeInHierarchy || !onScreen(e.gameObject)) throw new UnknownName(g.name + " on screen");
        Rect r = e.GetScreenRect();
        // The point is the centre of the screen rect: x 100, y 40, width 80, height 80 gives (140,
        // 80).
        return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
    }

    static void contact(GameObject a, GameObject b, bool begin)
    {
        safe(() => Engine.contact(a, b, begin));
        frames(1);
    }

    // a finger put down on NAME (each its own touch), and lifted
    static int finger;
    static Dictionary<string, int> held = new Dictionary<string, int>();
    /// <summary>
    /// finger is never reset, so ids keep growing across start calls, and each press gets a new
    /// one, starting at 1.
    /// </summary>
    static int press(string name)
    {
        Input.setTouch(++finger, centre(find(name)), true);
        frames(1);
        return finger;
    }
    /// <summary>
    /// Only the up state matters here, so the position is zeroed.
    /// </summary>
    static void release(int id) { Input.setTouch(id, Vector3.zero, false); }

    // with the mouse
    static void drag(string name, float dx)
    {
        Input.mousePosition = centre(find(name));
        Input.setMouseButton(true);
        frames(1);
        // Five equal steps of one frame each: dx 100 moves the mouse 20 px per frame, which makes
        // seven frames in total with the down and up frames.
        for (int i = 1; i <= 5; i++)
        {
            Input.mousePosition += new Vector3(dx / 5, 0, 0);
            frames(1);
        }
        Input.setMouseButton(false);
        frames(1);
    }

    static bool onScreen(GameObject g)
    {
        // An object without a GUIElement counts as a 1 x 1 rect at the origin, which is on screen
        // whenever the screen has a positive size. Partial overlap counts as on screen.
        Rect r = g.GetComponent<GUIElement>() == null ? new Rect(0, 0, 1, 1) : g.GetComponent<GUIElement>().GetScreenRect();
        return r.xMax > 0 && r.x < Screen.width && r.yMax > 0 && r.y < Screen.height;
    }

    static string colour(Color c) { return string.Format(CultureInfo.InvariantCulture, "{0:0.00} {1:0.00} {2:0.00}", c.r, c.g, c.b); }

    static void show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + "  time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture)
            + "  timeScale " + Time.timeScale);
        List<string> buttons = new List<string>(), texts = new List<string>();
        List<GameObject> seen = Engine.objects.FindAll(g => g.activeInHierarchy && g.GetComponent<BaseButton>() != null && onScreen(g));
        // only what is on screen; a button whose name others share (a level tile's background) goes by its parent
        foreach (GameObject g in seen)
            buttons.Add(seen.FindAll(o => o.name == g.name).Count > 1 && g.transform.parent != null ? g.transform.parent.name : g.name);
        foreach (GameObject g in Engine.objects)
        {
            if (!g.activeInHierarchy) continue;
            GUIText t = g.GetComponent<GUIText>();
            // Texts that are empty are left out.
            if (t != null && !string.IsNullOrEmpty(t.text) && onScreen(g)) texts.Add(g.name + "=\"" + t.text + "\"");
        }
        Console.WriteLine("buttons: " + string.Join(", ", buttons));
        Console.WriteLine("texts: " + string.Join(", ", texts));
        Console.WriteLine("coins " + FileData.coinCount + "  stars " + FileData.starCount + "  level " + GameData.bigMapIndex + "-" + GameData.smallMapIndex
            + "  bike " + GameData.motorIndex);
        Audio audio = UnityEngine.Object.FindObjectOfType<Audio>();
        Console.WriteLine("settings: music " + FileData.music + "  sound " + FileData.sounds + "  tilt " + FileData.isUseGravity + "  music playing "
            + (audio != null && audio.audioSource[(int)Audio.STATE_AUDIO_NAME.GUI_BACKGROUND].isPlaying));
        // The race state and the fog lines are printed only in scene 1.
        if (Application.loadedLevel == 1)
            Console.WriteLine("run: retries " + GamingStorageData.retryCount + "  checkpoint " + GamingStorageData.checkPointMaxIndex
                + "  boost " + GamingStorageData.flamePushTime.ToString("0.0", CultureInfo.InvariantCulture)
                + "  failed " + GameData.isFail + "  over " + GameData.isOver + "  teach " + GameData.isTeach);
        GamingDisplayUI display = UnityEngine.Object.FindObjectOfType<GamingDisplayUI>();
        if (display != null)
            Console.WriteLine("mini-map: checkpoints " + string.Join(" ", Array.ConvertAll(display.checkPoint, m => !m.activeInHierarchy ? "hidden"
                : m.renderer.sharedMaterial == display.checkPointIsReachSign[1] ? "lit" : "unlit")) + "  coins "
                + string.Join(" ", Array.ConvertAll(display.coin, m => m.activeInHierarchy ? "shown" : "hidden")));
        if (Application.loadedLevel == 1)
            Console.WriteLine("fog: " + RenderSettings.fog + "  colour " + colour(RenderSettings.fogColor) + "  from " + RenderSettings.fogStartDistance.ToString(CultureInfo.InvariantCulture)
                + " to " + RenderSettings.fogEndDistance.ToString(CultureInfo.InvariantCulture) + "  light " + colour(RenderSettings.ambientLight));
        PlayGameUIPosition layout = UnityEngine.Object.FindObjectOfType<PlayGameUIPosition>();
        if (layout != null)
            Console.WriteLine("race buttons (px): " + string.Join("  ", Array.ConvertAll(new[] { layout.acc, layout.brake, layout.pitchUp, layout.pitchDown, layout.raise },
                g => g.name + " " + g.guiTexture.GetScreenRect().x.ToString("0", CultureInfo.InvariantCulture) + "," + g.guiTexture.GetScreenRect().y.ToString("0", CultureInfo.InvariantCulture))));
        CT_Motor motor = UnityEngine.Object.FindObjectOfType<CT_Motor>();
        if (motor != null)
            Console.WriteLine("bike: at " + motor.myMotor.motorRigidbody.position + "  speed " + motor.myMotor.motorRigidbody.velocity.magnitude.ToString("0.0", CultureInfo.InvariantCulture)
                + "  turn " + motor.myMotor.motorRigidbody.rotation.eulerAngles.x.ToString("0", CultureInfo.InvariantCulture));
    }
}
