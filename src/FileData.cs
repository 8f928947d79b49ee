/*
 * Keeps saved progress and settings as static fields, each paired with the PlayerPrefs key it is
 * stored under. The static constructor builds the keys for values kept per big map, per level and
 * per motor. loadData reads every key back and copies the chosen motor, rider and gravity setting
 * into GameData. Until loadData runs, the fields hold their starting values. The set and save
 * methods change a field, write its key and call PlayerPrefs.Save right away, so a change is on
 * disk before the method returns. Ownership and unlock flags are tested and set by shifting 1 left
 * by the item index.
 */
using UnityEngine;
using System;

/// <summary>
/// Saved progress and settings kept as static fields and written to PlayerPrefs under the key
/// strings beside them. Ownership flags are bit masks, bit i for item i.
/// </summary>
public class FileData : MonoBehaviour {
    public static String USING_MOTOR = "useMotor";
    public static String HAVE_MOTOR = "haveMotor";
    /// <summary>
    /// Filled by the static constructor as "motorProperty" + motor + "_" + column; motor 2, column
    /// 1 gives "motorProperty2_1".
    /// </summary>
    public static String[,] MOTOR_PROPERTY = new String[AdjustData.MOTOR_ALL_NUMBER, 5];

    public static String USING_PERSON = "usePerson";
    public static String HAVE_PERSON = "havePerson";

    /// <summary>
    /// Index of the motor in use; loadData and chooseMotor copy it into GameData.motorIndex.
    /// </summary>
    public static int usingMotor = 0;
    /// <summary>
    /// Starts as bits 0..2, so the first three motors are owned.
    /// </summary>
    public static int haveMotor = 7;

    /// <summary>
    /// Index of the rider in use; loadData and choosePerson copy it into GameData.bikerIndex.
    /// </summary>
    public static int usingPerson = 1;
    /// <summary>
    /// Only bit 1 set, so rider 1 is owned at first, matching usingPerson.
    /// </summary>
    public static int havePerson = 2;

    //速度，加速，延长爆气时间
    public static int[,] motorProperty = new int[AdjustData.MOTOR_ALL_NUMBER, 5];


    public static String BIG_MAP_PASSED = "bigMapPass";
    /// <summary>
    /// One key per big map, "smallMapPass" + index, holding that map's level unlock mask.
    /// </summary>
    public static String[] SMALL_MAP_PASSED = new String[AdjustData.BIG_MAP_COUNT];

    /// <summary>
    /// One key per level of each big map, for example "smallMapSituation1_4" for big map 1, level
    /// 4.
    /// </summary>
    public static String[,] SMALL_MAP_SITUATION = new String[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
    public static String[,] SMALL_MAP_LESS_TIME = new String[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
    public static String[,] SMALL_MAP_LESS_COUNT = new String[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];

    /// <summary>
    /// Bit i set means big map i is open; the starting value 1 sets only bit 0, so only the first
    /// big map is open.
    /// </summary>
    public static int bigMapPassed = 1;
    /// <summary>
    /// One mask per big map, with bit j for level j; 15 levels fit in the 32 bits of an int.
    /// </summary>
    public static int[] smallMapPassed = new int[AdjustData.BIG_MAP_COUNT];

    public static int[,] smallMapSituation = new int[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
    /// <summary>
    /// Stored through GetFloat and SetFloat, while the two arrays beside it are stored as ints.
    /// </summary>
    public static float[,] smallMapLessTime = new float[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
    public static int[,] smallMapLessCount = new int[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];


    public static String STAR_COUNT = "starCount";
    public static String COIN_COUNT = "coinCount";

    public static int starCount;
    public static int coinCount;

    //设置声音
    public static String MUSIC = "music";
    public static String SOUNDS = "sound";
    public static String IS_USE_GRAVITY = "isUseGravity";

    public static int music = 1;
    public static int sounds = 1;
    public static int isUseGravity = 1;

    public static String LOADING_TIME = "loadingTime";
    /// <summary>
    /// Kept as a string; loadData uses "-10" when the key was never saved.
    /// </summary>
    public static String loadingTime;

    public static String GARAGE_IS_NEW = "garageIsNew";
    public static int garageIsNew = 0;
    public static String REMIND_BUY_NEW_BIKE = "remindBuyNewBike";
    public static int remindBuyNewBike = 0;
    public static String RATE_ADD_COUNT = "rateAddCount";
    public static int rateAddCount = 0;
    
    public static String IS_RATE = "isRate";
    public static int isRate = 0;

    public static int loadingCount = 0;
    public static String LOADING_COUNT = "loadingCount";

    public static int dailyLoadingCount = 0;
    public static String DAILY_LOADING_COUNT = "dailyLoadingCount";

    /// <summary>
    /// Written only through setBounds.
    /// </summary>
    public static float bounds = 0;
    public static string BOUNDS = "bounds";

    public static int adFree = 0;
    public static string ADFREE = "adFree";

    /// <summary>
    /// One flag per big map; setRecord sets it to 1, and no method here sets it back to 0.
    /// </summary>
    public static int[] limitRecormd = new int[AdjustData.BIG_MAP_COUNT];
    public static String[] LIMIT_RECORDM = new string[AdjustData.BIG_MAP_COUNT];
   
    // PlayerPrefs keys of the per-map, per-level and per-motor values.
    static FileData() {
        // The static constructor runs before FileData is first used, so every key exists before
        // loadData or any save method reads it.
        for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i++)
        {
            SMALL_MAP_PASSED[i] = "smallMapPass" + i;
            LIMIT_RECORDM[i] = "limitRecordm" + i;
            for (int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++)
            {
                SMALL_MAP_SITUATION[i, j] = "smallMapSituation" + i + "_" + j;
                SMALL_MAP_LESS_TIME[i, j] = "smallMapLessTime" + i + "_" + j;
                SMALL_MAP_LESS_COUNT[i, j] = "smallMapLessCount" + i + "_" + j;
            }
        }
        for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                MOTOR_PROPERTY[i, j] = "motorProperty" + i + "_" + j;
            }
        }
    }

    // Reads every saved value back; a value never saved keeps its starting default.
    public static void loadData() {
        // The fallbacks repeat the field initializers, so a missing key gives the same value as a
        // fresh start.
        usingMotor = PlayerPrefs.GetInt(USING_MOTOR, 0);
        haveMotor = PlayerPrefs.GetInt(HAVE_MOTOR, 7);
        usingPerson = PlayerPrefs.GetInt(USING_PERSON, 1);
        havePerson = PlayerPrefs.GetInt(HAVE_PERSON, 2);
        for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                // A motor with no saved upgrades reads level 0 in all five columns.
                motorProperty[i, j] = PlayerPrefs.GetInt(MOTOR_PROPERTY[i, j], 0);
            }
        }
        // The fallback 1 leaves only the first big map open.
        bigMapPassed = PlayerPrefs.GetInt(BIG_MAP_PASSED, 1);
        for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i++)
        {
            // The first five levels of the first map are open from the start.
            smallMapPassed[i] = PlayerPrefs.GetInt(SMALL_MAP_PASSED[i], i == 0 ? Func.firstLevelsMask(5) : 0);
            limitRecormd[i] = PlayerPrefs.GetInt(LIMIT_RECORDM[i], 0);
            for (int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++)
            {
                smallMapSituation[i, j] = PlayerPrefs.GetInt(SMALL_MAP_SITUATION[i, j], 0);
                smallMapLessTime[i, j] = PlayerPrefs.GetFloat(SMALL_MAP_LESS_TIME[i, j], 0);
                smallMapLessCount[i, j] = PlayerPrefs.GetInt(SMALL_MAP_LESS_COUNT[i, j], 0);
            }
        }
        starCount = PlayerPrefs.GetInt(STAR_COUNT, 0);
        coinCount = PlayerPrefs.GetInt(COIN_COUNT, 0);
        music = PlayerPrefs.GetInt(MUSIC, 1);
        sounds = PlayerPrefs.GetInt(SOUNDS, 1);
        isUseGravity = PlayerPrefs.GetInt(IS_USE_GRAVITY, 1);
        // Any nonzero stored value turns gravity control on.
        GameData.isGravity = isUseGravity != 0;
        loadingTime = PlayerPrefs.GetString(LOADING_TIME, "-10");
        garageIsNew = PlayerPrefs.GetInt(GARAGE_IS_NEW, 0);
        remindBuyNewBike = PlayerPrefs.GetInt(REMIND_BUY_NEW_BIKE, 0);
        rateAddCount = PlayerPrefs.GetInt(RATE_ADD_COUNT, 0);
        isRate = PlayerPrefs.GetInt(IS_RATE, 0);
        loadingCount = PlayerPrefs.GetInt(LOADING_COUNT, 0);
        dailyLoadingCount = PlayerPrefs.GetInt(DAILY_LOADING_COUNT, 0);
        bounds = PlayerPrefs.GetFloat(BOUNDS, 0);
        adFree = PlayerPrefs.GetInt(ADFREE, 0);
        // Without these copies GameData would keep its own indices rather than the saved choice.
        GameData.motorIndex = usingMotor;
        GameData.bikerIndex = usingPerson;
    }
    public static void debugLogMessage() {
    }
    //选择骑手
    public static void choosePerson(int index)
    {
        usingPerson = index;
        // Save is called right away, so the choice survives even if the app closes before the next
        // save.
        PlayerPrefs.SetInt(USING_PERSON, usingPerson);
        PlayerPrefs.Save();
        GameData.bikerIndex = usingPerson;
    }
    // Chooses the motor used in the race.
    public static void chooseMotor(int index)
    {
        usingMotor = index;
        PlayerPrefs.SetInt(USING_MOTOR, usingMotor);
        PlayerPrefs.Save();
        GameData.motorIndex = usingMotor;
    }
    // Saves the upgrade levels of one motor.
    public static void saveMotorProperty(int motor)
    {
        for (int i = 0; i < 5; i++)
        {
            // Writes all five columns of this motor, so a caller changes motorProperty first and
            // then calls this. The motor index must lie between 0 and 4.
            PlayerPrefs.SetInt(MOTOR_PROPERTY[motor, i], motorProperty[motor, i]);
        }
        PlayerPrefs.Save();
    }
    //获得骑手
    public static void getPerson(int index)
    {
        // Setting a bit that is already set leaves the mask unchanged, so repeats are harmless.
        havePerson |= 1 << index;
        PlayerPrefs.SetInt(HAVE_PERSON, havePerson);
        PlayerPrefs.Save();
    }
    //摩托是否购买
    public static Boolean isMotorBuy(int index)
    {
        // The shift binds tighter than the &, so this tests haveMotor & (1 << index); with the
        // starting mask 7 and index 3, 7 & 8 = 0 and the motor counts as not owned.
        if ((haveMotor & 1 << index) == 0)
        {
            return false;
        }
        return true;
    }
    //购买摩托
    public static void getMotor(int index)
    {
        // Only the ownership bit is set and saved here; coinCount is not changed by this method.
        haveMotor |= 1 << index;
        PlayerPrefs.SetInt(HAVE_MOTOR, haveMotor);
        PlayerPrefs.Save();
    }
    //解锁大地图
    public static void lockBigMap(int bigMapIndex){
        // Small map flags are set from Func.firstLevelsMask only the first time this big map unlocks, so
        // progress is not wiped when it is unlocked again.
        if ((FileData.bigMapPassed & (1 << bigMapIndex)) == 0)
        {
            FileData.smallMapPassed[bigMapIndex] = Func.firstLevelsMask(5);
        }
        // The bit is set after the test above, so that test still sees the mask from before this
        // unlock.
        FileData.bigMapPassed |= 1 << bigMapIndex;
        // Both keys are written before the single Save, so they are saved together.
        PlayerPrefs.SetInt(FileData.SMALL_MAP_PASSED[bigMapIndex], smallMapPassed[bigMapIndex]);
        PlayerPrefs.SetInt(BIG_MAP_PASSED, bigMapPassed);
        PlayerPrefs.Save();
    }
    //获取解锁的最大地图
    public static int getBigMapMax()
    {
        // Returns the highest set bit below BIG_MAP_COUNT, or 0 when none is set.
        int maxIndex = 0;
        for (int i = 0; i < AdjustData.BIG_MAP_COUNT; i ++ )
        {
            // Later bits overwrite earlier ones; for a mask of 1011 in binary the loop returns 3
            // and ignores the gap at bit 2.
            if ((FileData.bigMapPassed & (1 << i)) != 0)
            {
                maxIndex = i;
            }
        }
        return maxIndex;
    }
    //大地图是否可玩
    public static bool checkBigMapCanPlay(int bigMapIndex)
    {
        if ((FileData.bigMapPassed & (1 << bigMapIndex)) == 0)
        {
            return false;
        }
        return true;
    }
    //解锁小地图
    public static void lockSmallMap(int bigMapIndex, int smallMapIndex){
        // Opens the five levels after the given one. Bits wrap through i % 32 because an int mask
        // holds 32 flags.
        for (int i = smallMapIndex + 1; i < smallMapIndex + 1 + 5; i++)
        {
            // For smallMapIndex 4 the loop sets bits 5 to 9 and leaves the lower bits as they
            // were.
            FileData.smallMapPassed[bigMapIndex] |= 1 << (i%32); //mod(32)
        }
        PlayerPrefs.SetInt(SMALL_MAP_PASSED[bigMapIndex], smallMapPassed[bigMapIndex]);
        PlayerPrefs.Save();
    }
    //小地图是否可玩
    public static bool checkSmallMapCanPlay(int bigMapIndex, int smallMapIndex)
    {
        // Bit smallMapIndex of this big map's mask; levels run from 0 to 14.
        if((FileData.smallMapPassed[bigMapIndex] & (1 << smallMapIndex)) == 0)
        {
            return false;
        }
        return true;
    }


    // Saves one level's mission mask, best time and least retries.
    public static void saveSmallMap(int big, int small)
    {
        // Writes all three values of the level together, so a caller updates the three arrays
        // before calling.
        PlayerPrefs.SetInt(SMALL_MAP_SITUATION[big, small], smallMapSituation[big, small]);
        PlayerPrefs.SetFloat(SMALL_MAP_LESS_TIME[big, small], smallMapLessTime[big, small]);
        PlayerPrefs.SetInt(SMALL_MAP_LESS_COUNT[big, small], smallMapLessCount[big, small]);
        PlayerPrefs.Save();
    }
    //存储星星
    public static void saveStar()
    {
        PlayerPrefs.SetInt(STAR_COUNT, starCount);
        PlayerPrefs.Save();
    }
    //存储金币
    public static void saveCoin()
    {
        PlayerPrefs.SetInt(COIN_COUNT, coinCount);
        PlayerPrefs.Save();
    }


    //设置声音
    public static void resetSetting()
    {
        music = 1;
        sounds = 1;
        // Reset turns gravity control off even though its starting default is 1.
        isUseGravity = 0;
        // Each save method calls PlayerPrefs.Save itself; saveIsUseGravity also sets
        // GameData.isGravity to false here.
        FileData.saveSound();
        FileData.saveMusic();
        FileData.saveIsUseGravity();
    }
    public static void saveSound()
    {
        PlayerPrefs.SetInt(SOUNDS, sounds);
        PlayerPrefs.Save();
    }

    public static void saveIsUseGravity() {
        PlayerPrefs.SetInt(IS_USE_GRAVITY, isUseGravity);
        PlayerPrefs.Save();
        // Uses the same rule as loadData: 0 is off and any other value is on.
        if (isUseGravity == 0) {
            GameData.isGravity = false;
        } else {
            GameData.isGravity = true;
        }
    }

    public static void saveMusic()
    {
        PlayerPrefs.SetInt(MUSIC, music);
        PlayerPrefs.Save();
    }
    public static void saveLoadTime() {
        PlayerPrefs.SetString(LOADING_TIME, loadingTime);
        PlayerPrefs.Save();
    }

    //存储commingsoon车库标记
    public static void setGarageIsNew(int index) {
        // The index is stored exactly as given.
        garageIsNew = index;
        PlayerPrefs.SetInt(GARAGE_IS_NEW, garageIsNew);
        PlayerPrefs.Save();
    }

    public static void saveRemindBuyNewBike() {
        PlayerPrefs.SetInt(REMIND_BUY_NEW_BIKE, remindBuyNewBike);
        PlayerPrefs.Save();
    }

    public static void setRateAddCount() {
        // Raised once per call and saved at once.
        rateAddCount += 1;
        // Capped at 20 so the stored count stays bounded.
        if (rateAddCount >= 20) {
            rateAddCount = 20;
        }
        PlayerPrefs.SetInt(RATE_ADD_COUNT, rateAddCount);
        PlayerPrefs.Save();
    }

    public static void saveRate() {
        // Only ever set to 1; no method here clears it.
        isRate = 1;
        PlayerPrefs.SetInt(IS_RATE, isRate);
        PlayerPrefs.Save();
    }

    public static void setLoadingCount() {
        // Stops at 10, so later calls keep saving 10.
        loadingCount += 1;
        if (loadingCount >= 10) {
            loadingCount = 10;
        }
        PlayerPrefs.SetInt(LOADING_COUNT, loadingCount);
        PlayerPrefs.Save();
    }

    public static void setAddFree() {
        // Set to 1 and saved; no method here sets it back to 0.
        adFree = 1;
        PlayerPrefs.SetInt(ADFREE, adFree);
        PlayerPrefs.Save();
    }

    public static void setDailyLoadingCount() {
        dailyLoadingCount += 1;
        // Unlike the other counters this compares with >, but both clamp at 10.
        if (dailyLoadingCount > 10) {
            dailyLoadingCount = 10;
        }

        PlayerPrefs.SetInt(DAILY_LOADING_COUNT, dailyLoadingCount);
        PlayerPrefs.Save();
    }

    public static void setBounds(float bounds) {
        // The parameter has the same name as the field, so the field has to be named as
        // FileData.bounds.
        FileData.bounds = bounds;
        PlayerPrefs.SetFloat(BOUNDS, bounds);
        PlayerPrefs.Save();
    }

    //设置每周排行榜未结算
    public static void setRecord(int index) {
        // Marks the record of big map index; index must be below BIG_MAP_COUNT.
        limitRecormd[index] = 1;
        PlayerPrefs.SetInt(LIMIT_RECORDM[index], limitRecormd[index]);
        PlayerPrefs.Save();
    }
}
