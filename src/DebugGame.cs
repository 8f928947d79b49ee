using UnityEngine;

/// <summary>
/// Debug switches.
/// </summary>
public class DebugGame
{
    //particle effects on
    public static bool isParticleSystemHave = true;
}
