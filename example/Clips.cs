using System.Collections.Generic;
using UnityEngine;

// The panels' clips' data, which the engine stand-in's clips lack (Animation.clipData): a "...Appear" clip
// (Right, Up, Down, Gray; a plain "Appear" plays in place) holds its object at its laid-out place; so does a
// "...Disappear" clip, whose last frame leaves it off screen and switched off, as nothing of it can be seen or
// touched. Objects named in offScreen are saved off screen (the store's panels, which slide in).
public class Clips : MonoBehaviour
{
    public static HashSet<string> offScreen = new HashSet<string>();
    static readonly Vector3 OFF = new Vector3(-2, 1, 0);
    Dictionary<Transform, Vector3> place = new Dictionary<Transform, Vector3>();

    // the places the scene was built with, before any Start moves a panel for its appear clip
    void Awake()
    {
        Animation.clipData = pose;
        LateUpdate();
    }

    // objects made since stand where they were made
    void LateUpdate()
    {
        foreach (GameObject g in Engine.objects)
        {
            Transform t = g.transform;
            if (place.ContainsKey(t)) continue;
            place[t] = t.localPosition;
            if (offScreen.Contains(g.name)) t.localPosition = place[t] + OFF;
        }
    }

    void pose(Animation a, AnimationState clip)
    {
        Transform t = a.transform;
        bool leaves = clip.name.EndsWith("Disappear");
        if (!leaves && (!clip.name.EndsWith("Appear") || clip.name == "Appear") || !place.ContainsKey(t)) return;
        bool gone = leaves && clip.time >= clip.length;
        t.localPosition = gone ? place[t] + OFF : place[t];
        if (gone) a.gameObject.SetActive(false);
    }
}
