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
    public static int[,] motorLevel = new int[AdjustData.MOTOR_ALL_NUMBER, 4];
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

    /// <summary>
    /// Bike driving by GameData.motorIndex: top speed (units/s) and push (units/s per second) at
    /// upgrade level 0. Each level of FileData.motorProperty row 0 (speed) or row 1 (acceleration)
    /// adds the LevelAdd value: bike 0 at speed level 2 tops out at 16 + 2 * 1 = 18.
    /// </summary>
    public static float[] motorTopSpeed = { 16, 18, 20, 22, 24 };
    public static float[] motorAcc = { 8, 9, 10, 11, 12 };
    public static float topSpeedLevelAdd = 1;
    public static float accLevelAdd = 1;
    public static float brakeAcc = 15;
    /// <summary>
    /// Turn (radians/s per second) while a pitch input is held; raise sets the nose-up turn rate.
    /// </summary>
    public static float pitchAcc = 5;
    public static float raiseSpeed = 2;
    /// <summary>
    /// Tilt steering: past the dead zone, each g the device leans (Input.acceleration.x) turns the
    /// bike by tiltPitchAcc, leaning right nose down; half a g turns it as a held pitch button.
    /// </summary>
    public static float tiltDeadZone = 0.1f;
    public static float tiltPitchAcc = 10;
    /// <summary>
    /// Boost push and the speed it may add over the top speed. Each level of row 2 (boost) makes
    /// a second of boost last flameLevelAdd longer: level 2 burns 1 s of boost in 1.5 s.
    /// </summary>
    public static float flamePushAcc = 15;
    public static float flameAddSpeed = 8;
    public static float flameLevelAdd = 0.25f;
    /// <summary>
    /// Free retries of each bike; each level of row 3 (retry) adds one.
    /// </summary>
    public static int[] motorRetryCount = { 3, 3, 4, 4, 5 };
    /// <summary>
    /// Snow falls on the SNOW MOUNTAIN map; rain on the night level of the first map
    /// (Func.getMapIndex 2, the dark fog in Fog.init).
    /// </summary>
    public static int snowBigMapIndex = 3;
    public static int rainMapIndex = 2;

    public static int limitDay = 3;

    /// <summary>
    /// Garage: coins for each motor (the first three are owned from the start) and for one upgrade
    /// level.
    /// </summary>
    public static int[] motorPrice = { 0, 0, 0, 30000, 60000 };
    public static int motorLevelUpCost = 1000;
    /// <summary>
    /// Coins for a finished video ad.
    /// </summary>
    public static int videoRewardCoin = 1000;

    /// <summary>
    /// Race: coins won for each coin picked in a level, coin price of one paid continue, seconds the
    /// result screen stays before level select, upward push of a fan's wind (units/s per second),
    /// seconds from the start of the tutorial run to its first step and from the end of a tutorial
    /// step to the start of the next timed one.
    /// </summary>
    public static int pickUpCoinValue = 1000;
    public static int dieCoin = 500;
    public static float resultShowTime = 3;
    public static float fanForce = 30;
    public static float teachStepTime = 2;
    /// <summary>
    /// Missions of a level: finish within missionTime + missionAddTime * small map index seconds,
    /// crash at most missionRetryCount times.
    /// </summary>
    public static int missionTime = 60;
    public static int missionAddTime = 5;
    public static int missionRetryCount = 3;
    /// <summary>
    /// Ambient light of each big map.
    /// </summary>
    public static Color[] mapAmbientLight = {
        new Color(135f / 255f, 135f / 255f, 135f / 255f, 1),
        new Color(150f / 255f, 130f / 255f, 110f / 255f, 1),
        new Color(160f / 255f, 140f / 255f, 110f / 255f, 1),
        new Color(140f / 255f, 150f / 255f, 165f / 255f, 1) };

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
        AdjustData.motorLevel[4, 0] = 4;
        AdjustData.motorLevel[4, 1] = 4;
        AdjustData.motorLevel[4, 2] = 4;
        AdjustData.motorLevel[4, 3] = 2;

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
