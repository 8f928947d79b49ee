using System.Collections.Generic;
using UnityEngine;

// The end pose of the panels' clips, which the engine stand-in does not sample (its clips have no curves):
// a "...Appear" clip (Right, Up, Down, Gray; a plain "Appear" plays in place) brings its object to its laid-out
// place, a "...Disappear" clip leaves it off screen. Both through Animation and through PauseButtonAnimation.
// Objects named in offScreen are saved off screen (the store's panels, which slide in).
public class Clips : MonoBehaviour
{
    public static HashSet<string> offScreen = new HashSet<string>();
    static readonly Vector3 OFF = new Vector3(-2, 1, 0);
    Dictionary<Transform, Vector3> place = new Dictionary<Transform, Vector3>();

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
            if (!g.activeInHierarchy) continue;
            string clip = playing(g);
            if (clip == null) continue;
            if (clip.EndsWith("Disappear")) t.localPosition = place[t] + OFF;
            else if (clip.EndsWith("Appear") && clip != "Appear") t.localPosition = place[t];
        }
    }

    static string playing(GameObject g)
    {
        PauseButtonAnimation p = g.GetComponent<PauseButtonAnimation>();
        if (p != null && p.isPlayAnimation(p.playingName)) return p.playingName;
        Animation a = g.GetComponent<Animation>();
        if (a != null) foreach (AnimationState s in a) if (s.enabled) return s.name;
        return null;
    }
}
