using UnityEngine;

/// <summary>
/// Light set-up of the chosen level: the ambient light of its big map.
/// </summary>
public class MapCastLightMap
{
    public static void init()
    {
        RenderSettings.ambientLight = AdjustData.mapAmbientLight[GameData.bigMapIndex];
    }
}
