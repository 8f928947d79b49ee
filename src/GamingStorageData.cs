using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// State of one run of a level. It lives through the in-place restarts at a checkpoint and is
/// wiped by reset() when the run starts again from scratch or the level is left.
/// </summary>
public class GamingStorageData
{
    //boost seconds left
    public static float flamePushTime;
    //boost burning
    public static bool isFlamePushing;
    //Time.time when the run started
    public static float startTime;
    //the run has started (set by the first attempt)
    public static bool isStartPlay;
    //crashes of this run
    public static int retryCount;

    //last checkpoint reached, -1 before the first one
    public static int checkPointMaxIndex = -1;
    //where the next attempt starts
    public static Vector3 checkPointStartPosition;
    //picked flag of each coin of the level
    public static List<bool> pickUpCoin = new List<bool>();
    //pickUpCoin as it was at the last checkpoint
    public static List<bool> checkPointPickUpCoin = new List<bool>();

    //stunts
    public static float inAirTime;
    public static List<float> inAirTimeOnce = new List<float>();
    public static int forwardRotationCount;
    public static int negativeRotationCount;
    public static List<int> forwardRotationCountOnce = new List<int>();
    public static List<int> negativeRotationCountOnce = new List<int>();

    public static void reset()
    {
        flamePushTime = 0;
        isFlamePushing = false;
        startTime = 0;
        isStartPlay = false;
        retryCount = 0;
        checkPointMaxIndex = -1;
        checkPointStartPosition = Vector3.zero;
        pickUpCoin = new List<bool>();
        checkPointPickUpCoin = new List<bool>();
        inAirTime = 0;
        inAirTimeOnce = new List<float>();
        forwardRotationCount = 0;
        negativeRotationCount = 0;
        forwardRotationCountOnce = new List<int>();
        negativeRotationCountOnce = new List<int>();
    }

    /// <summary>
    /// Adds boost seconds; the gauge stops at AdjustData.maxFlameTime.
    /// </summary>
    public static void addFlamePush(float time)
    {
        flamePushTime += time;
        if (flamePushTime > AdjustData.maxFlameTime)
        {
            flamePushTime = AdjustData.maxFlameTime;
        }
    }
}
