using UnityEngine;
using System;

/// <summary>
/// Tuning values for the whole game; arrays stay empty until init runs.
/// </summary>
public class AdjustData {

    public static int BIKE_ALL_NUMBER = 2;
    public static int MOTOR_ALL_NUMBER = 5;

    public static int BIG_MAP_COUNT = 4;
    public static int SMALL_MAP_COUNT = 15;
    public static int EVERY_MAP_MISSION = 2;

    /// <summary>
    /// Stars needed per big map: 0, 35, 70, 105, indexed by big map.
    /// </summary>
    public static int[] mapLockStar = new int[AdjustData.BIG_MAP_COUNT];
    public static int[,] motorLevel = new int[4, 4];
    public static String[] smallMapDestribe = new String[AdjustData.BIG_MAP_COUNT];

    /// <summary>
    /// Seconds airborne before a jump counts as airtime and starts filling boost.
    /// </summary>
    public static float limitInAirTime = 2;
    public static float retryExtraTime = 5;

    public static float maxFlameTime = 3;
    /// <summary>
    /// Seconds of airtime or flips needed to earn maxFlameTime of boost.
    /// </summary>
    public static float maxInAirTimeToMaxFlameTime = 6;
    public static float maxRotateCountToMaxFlameTime = 3;

    public static int limitDay = 3;

    public static void init() {
        AdjustData.motorLevel[0, 0] = 4;
        AdjustData.motorLevel[0, 1] = 4;
        AdjustData.motorLevel[0, 2] = 4;
        AdjustData.motorLevel[0, 3] = 2;
        AdjustData.motorLevel[1, 0] = 4;
        AdjustData.motorLevel[1, 1] = 4;
        AdjustData.motorLevel[1, 2] = 4;
        AdjustData.motorLevel[1, 3] = 2;
        AdjustData.motorLevel[2, 0] = 4;
        AdjustData.motorLevel[2, 1] = 4;
        AdjustData.motorLevel[2, 2] = 4;
        AdjustData.motorLevel[2, 3] = 2;
        AdjustData.motorLevel[3, 0] = 4;
        AdjustData.motorLevel[3, 1] = 4;
        AdjustData.motorLevel[3, 2] = 4;
        AdjustData.motorLevel[3, 3] = 2;

        AdjustData.mapLockStar[0] = 0;
        AdjustData.mapLockStar[1] = 35;
        AdjustData.mapLockStar[2] = 70;
        AdjustData.mapLockStar[3] = 105;

        AdjustData.smallMapDestribe[0] = "PORT";
        AdjustData.smallMapDestribe[1] = "GORGE";
        AdjustData.smallMapDestribe[2] = "DESERT";
        AdjustData.smallMapDestribe[3] = "SNOW MOUNTAIN";
    }
}
