using UnityEngine;

/// <summary>
/// Small helpers shared by the game.
/// </summary>
public class Func
{
    /// <summary>
    /// Art index of a level: three per big map, one for each five small maps.
    /// </summary>
    public static int getMapIndex(int big, int small)
    {
        return big * 3 + small / 5;
    }

    public static GameObject resourceLoad(string path)
    {
        return Resources.Load(path) as GameObject;
    }

    /// <summary>
    /// Puts obj and all its children on the named layer.
    /// </summary>
    public static void setLayer(GameObject obj, string layerName)
    {
        int layer = LayerMask.NameToLayer(layerName);
        foreach (Transform tran in obj.GetComponentsInChildren<Transform>())
        {
            tran.gameObject.layer = layer;
        }
    }

    /// <summary>
    /// Mask of the first n levels: firstLevelsMask(5) = 31.
    /// </summary>
    public static int firstLevelsMask(int n)
    {
        return (1 << n) - 1;
    }

    /// <summary>
    /// Coin price of one paid continue.
    /// </summary>
    public static int getDieCoin()
    {
        return AdjustData.dieCoin;
    }
}
