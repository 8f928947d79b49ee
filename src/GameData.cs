/*
 * Holds shared static race state: the chosen map, bike and upgrade levels, plus per-race flags and
 * counters that other scripts read and set. init restores the per-race flags and counters, loads
 * gravity steering and bounds from FileData, runs MapCastLightMap.init and flags screens narrower
 * than 500 pixels.
 */
using UnityEngine;

public class GameData {
	//判断是否已经载入大小关卡
	public static bool isToLevel = false;
    public static bool isToGarage = false;
    public static bool isToLimit = false;

	//大地图选关
	public static int bigMapIndex;
	//小地图选关
	public static int smallMapIndex = 0;
	//打点选关
	public static int checkPointIndex;

	//摩托车类型
	public static int motorIndex = 0;
	//骑手类型
	public static int bikerIndex = 0;

	//速度等级
	public static int motorSpeedLevel;
	//加速度等级
	public static int motorAccLevel;
	//耐久度等级
	public static int motorFixbleLevel;
	//重试次数等级
	public static int retryCountLevel;
	//防护性等级
	public static int stablityLevel;

	//游戏是否结束
	public static bool isOver = false;
	//是否失败
	public static bool isFail = false;
	//是否开始
	public static bool isStart;
	
	//list是否使用
	public static bool isListUse = false;
	//是否play
	public static bool isPlay = false;
    
	//是否新手
	public static bool isTeach = false;
	//是否重载关卡
	public static int isRestartScene;

	//是否全屏显示
	public static bool isAllScreen = false;

    //海星场景
    public static bool isInSea = false;

    public static bool isGravity = true;
	
	//是否重载重物场景
	public static bool isHeavyObj;

    public static bool isFirstLoading;
    //fire
    public static int fireCount;
    public static int fanCount;
    public static int liftCount;
    public static int rollCount;
    public static int revolute;

    public static bool isSmallScreen;

    public static float addBounds;
    public static int successCount = 0;
	//初始化
	public static void init(){
        // Only these counters and flags reset here; map, bike and level choices, isStart, isTeach
        // and successCount keep their values across races.
        revolute = 0;
        rollCount = 0;
        liftCount = 0;
        fireCount = 0;
        fanCount = 0;
		isOver = false;
		isFail = false;
        isHeavyObj = false;
        isInSea = false;

        // False only when the saved isUseGravity is 0; any other value turns it on.
        if (FileData.isUseGravity == 0) {
            GameData.isGravity = false;
        }else{
            GameData.isGravity = true;
        }

        GameData.addBounds = FileData.bounds;

		MapCastLightMap.init();

        GameData.isSmallScreen = false;
        // Screen width is in pixels and is read at each init, so a width of 480 marks a small
        // screen.
        if(Screen.width < 500){
            GameData.isSmallScreen = true;
        }
	}
	//选择大地图
	public static void chooseBigMap(int index){
		GameData.bigMapIndex = index;
	}
	//选择小地图
	public static void chooseSmallMap(int index){
		GameData.smallMapIndex = index;
	}
}
