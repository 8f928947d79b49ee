using System.Collections.Generic;
using UnityEngine;

// The end pose of the panels' clips, which the engine stand-in does not sample (its clips have no curves):
// a "...Appear" clip (Right, Up, Down, Gray; a plain "Appear" plays in place) brings its object to its laid-out
// place, a "...Disappear" clip ends with it off screen (and switched off).
// Both through Animation and through PauseButtonAnimation.
// Objects named in offScreen are saved off screen (the store's panels, which slide in).
public class Clips : MonoBehaviour
{
    public static HashSet<string> offScreen = new HashSet<string>();
    static readonly Vector3 OFF = new Vector3(-2, 1, 0);
    Dictionary<Transform, Vector3> place = new Dictionary<Transform, Vector3>();
    HashSet<GameObject> leaving = new HashSet<GameObject>();

    // the places the scene was built with, before any Start moves a panel for its appear clip
    void Awake() { LateUpdate(); }

    void LateUpdate()
    {
        foreach (GameObject g in new List<GameObject>(Engine.objects))
        {
            Transform t = g.transform;
            if (!place.ContainsKey(t))
            {
                place[t] = t.localPosition;
                if (offScreen.Contains(g.name)) t.localPosition = place[t] + OFF;
            }
            string clip = playing(g);
            bool seen = g.activeInHierarchy, leaves = clip != null && clip.EndsWith("Disappear");
            if (leaves && seen) { leaving.Add(g); continue; }
            // once over (or unseen anyway) it is off screen, and switched off, as nothing of it can be seen or touched
            if (leaves || (clip == null || !seen) && leaving.Remove(g))
            {
                t.localPosition = place[t] + OFF;
                if (seen) g.SetActive(false);
                continue;
            }
            if (!seen || clip == null) continue;
            leaving.Remove(g);
            if (clip.EndsWith("Appear") && clip != "Appear") t.localPosition = place[t];
        }
    }

    static string playing(GameObject g)
    {
        PauseButtonAnimation p = g.GetComponent<PauseButtonAnimation>();
        if (p != null && p.playingName != null && p.isPlayAnimation(p.playingName)) return p.playingName;
        Animation a = g.GetComponent<Animation>();
        if (a != null) foreach (AnimationState s in a) if (s.enabled) return s.name;
        return null;
    }
}
