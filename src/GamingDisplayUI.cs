/*
 * Drives the in-race HUD: elapsed time, remaining retries, flip and air-time pop-ups, the
 * flame-push gauge and a minimap strip with checkpoint, coin and rider markers. A level is set up
 * by calling reset(), which clones the first checkpoint and coin markers as templates and destroys
 * the old ones. Then displayRoadMessage() builds fresh markers from those templates, places them
 * by mapping world z onto the strip and destroys the templates. Later calls read progress from
 * GamingStorageData. unDisplayUI and diplayUI hide and restore the whole HUD, and isUnDisplayState
 * keeps the flame gauge hidden in between.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 游戏中UI和动态元素的显示管理
/// </summary>
public class GamingDisplayUI : MonoBehaviour {

    //控制器引用
    public Controler controler;

    /// <summary>
    /// 是否处于关闭UI的状态
    /// </summary>
    public bool isUnDisplayState = false;

    /// <summary>
    /// 可剩余继续关卡的次数
    /// </summary>
    public GUIText retryCount;

    public GUITexture retryCountSign;

    /// <summary>
    /// 已经用去的时间
    /// </summary>
    public GUIText spendAllTime;

    /// <summary>
    /// 附加时间
    /// </summary>
    public GUIText extraSpendTime;

    /// <summary>
    /// 游戏关卡
    /// </summary>
    public GUIText levelCount;

    /// <summary>
    /// 滑行时间
    /// </summary>
    public GUIText inAirTime;

    public GUITexture inAirTimeSign;

    /// <summary>
    /// 翻滚次数
    /// </summary>
    public GUIText rotateCount;
    /// <summary>
    /// Index 0 is shown for forward flips and index 1 for backward flips.
    /// </summary>
    public GUITexture[] rotateCountSign = new GUITexture[2];

    public GUIText reachPointTips;

    public GUITexture reachPointTipsSign;

    /// <summary>
    /// 火焰推进图标背景
    /// </summary>
    public GameObject flameFullBackground;

    /// <summary>
    /// 火焰推进背景
    /// </summary>
    public GameObject flamePushBackground;

    /// <summary>
    /// 火焰震动
    /// </summary>
    public GameObject shakeBackground;

    /// <summary>
    /// 火焰面板
    /// 关卡失去时就消失
    /// </summary>
    public GameObject flamePlane;
    /// <summary>
    /// Mesh of flamePlane whose UVs displayFlamePush rewrites. flamePlaneMeshUV is sized to its
    /// vertex count in displayRoadMessage, so that method must run before the first gauge update.
    /// </summary>
    public Mesh flamePlameMesh;
    public Vector2[] flamePlaneMeshUV;
    public GUITexture flameClickBackground;

    public GUITexture dieGray;

    /// <summary>
    /// Parent of every minimap marker; toggling it recursively shows or hides the whole strip,
    /// coins included.
    /// </summary>
    public GameObject RoadAllObj;
    public GameObject checkPointBase;
    /// <summary>
    /// Minimap checkpoint markers: slot 0 is the road start, the last slot is the road end, and the
    /// slots between follow the level's checkpoints in order.
    /// </summary>
    public GameObject[] checkPoint;
    public GUITexture[] taskList = new GUITexture[3];
    public GUIText[] taskDestribeList = new GUIText[3];
    public GameObject coinBase;
    public GameObject[] coin;
    public GUITexture biker;
    public Texture[] taskSignPic = new Texture[2];
    /// <summary>
    /// Index 0 marks a checkpoint not yet reached and index 1 one that has been reached;
    /// taskSignPic uses the same order for tasks.
    /// </summary>
    public Material[] checkPointIsReachSign = new Material[2];

    /// <summary>
    /// 道路起始点和结束点
    /// </summary>
    private float roadStartPositionZ = 0.3812499f;
    /// <summary>
    /// roadStartPositionZ and this value bound the viewport x range of the minimap strip, and every
    /// marker and the rider are mapped into that range.
    /// </summary>
    private float roadEndPositionZ = 0.7562498f;
    /// <summary>
    /// World-space ends of the road, set by displayRoadMessage; they must be set before
    /// displayBikerLocation runs.
    /// </summary>
    public Transform startTran;
    public Transform endTran;

    /// <summary>
    /// Ui 显示前初始化工作
    /// </summary>
    public void init()
    {
        // Hides pop-ups that belong to a single moment of a run so none carries over into the new
        // one.
        shakeBackground.gameObject.active = false;
        inAirTime.gameObject.active = false;
        inAirTimeSign.gameObject.active = false;
        rotateCount.gameObject.active = false;
        rotateCountSign[0].gameObject.active = false;
        rotateCountSign[1].gameObject.active = false;
        dieGray.gameObject.active = false;
        flameFullBackground.active = false;

        // The level banner is only shown and animated when play starts.
        if (GamingStorageData.isStartPlay)
        {
            levelCount.gameObject.active = true;
            if (GameData.isTeach)
            {
                levelCount.text = "Teach Mode";
            }
            else
            {
                // Levels count from 1 across all maps: with SMALL_MAP_COUNT of 8, bigMapIndex 1
                // and smallMapIndex 2 give "Level : 11".
                levelCount.text = "Level : " + ((GameData.bigMapIndex * AdjustData.SMALL_MAP_COUNT) + (GameData.smallMapIndex + 1));                
            }
            levelCount.gameObject.animation.Play("levelDisplay");
        }

        spendAllTime.gameObject.active = true;
        flamePushBackground.gameObject.active = true;
        flamePlane.gameObject.active = true;
        // Reactivates the minimap strip and every marker under it.
        RoadAllObj.gameObject.SetActiveRecursively(true);
        retryCount.gameObject.active = true;
        retryCountSign.gameObject.active = true;
    }

    /// <summary>
    /// Must run before each displayRoadMessage, because that method builds its markers from the
    /// templates cloned here and destroys them at its end.
    /// </summary>
    public void reset()
    {
        spendAllTime.text = "00:00";

        //初始化当前关卡使用的checkpoint和coin
        if (coin.Length != 0)
        {
            // The template is cloned before the originals are destroyed below, so it survives
            // them. Coins are optional, so a level without coins gets no new coin template.
            coinBase = Instantiate(coin[0]) as GameObject;
            coinBase.transform.localScale = new Vector3(9.0f, 1.0f, 9.0f);
        }
        // Needs at least one existing checkpoint marker to clone.
        checkPointBase = Instantiate(checkPoint[0]) as GameObject;
        //删除所有checkpoint和coin
        for (int i = 0; i < checkPoint.Length; i++)
        {
            // DestroyImmediate removes the old markers at once rather than at the end of the
            // frame.
            DestroyImmediate(checkPoint[i]);
        }

        for (int i = 0; i < coin.Length; i++)
        {
            DestroyImmediate(coin[i]);
        }
        isUnDisplayState = false;

        // Zero means displaySpendTime rewrites the label only once the run time reaches a full
        // second; until then the label shows "00:00".
        timeCount = 0;
    }

    /// <summary>
    /// 展示道路信息及路上物品信息 在游戏开始前调用
    /// </summary>
    /// <param name="startTran"></param>
    /// <param name="checkPointTran"></param>
    /// <param name="coinTran"></param>
    /// <param name="endTran"></param>
    public void displayRoadMessage(Transform startTran, Transform[] checkPointTran, Transform[] coinTran, Transform endTran)
    {

        // init runs first so the strip is active before markers are added to it; collected coins
        // are hidden again below.
        init();
        this.startTran = startTran;
        this.endTran = endTran;

        //重新加载checkPoint 重新加载coin
        checkPoint = new GameObject[checkPointTran.Length + 2];
        // Two extra slots hold the start and end markers around the level's checkpoints.
        for (int i = 0; i < checkPointTran.Length + 2; i++)
        {
            checkPoint[i] = Instantiate(checkPointBase) as GameObject;
            float x = 0;
            if (i == 0)
            {
                x = roadStartPositionZ;
            }
            else if (i == checkPointTran.Length + 1)
            {
                x = roadEndPositionZ;
            }
            else
            {
                // Maps a world z onto the strip by its distance from the road end. With the start
                // at z 0, the end at z 100 and a checkpoint at z 50, the fraction is 0.5 and x is
                // 0.75625 - 0.5 × 0.375 ≈ 0.569.
                x = roadEndPositionZ - ((endTran.position.z - checkPointTran[i - 1].position.z) / (endTran.position.z - startTran.position.z)) * (roadEndPositionZ - roadStartPositionZ);
            }
            // Converts the viewport point to a world position through the model camera so the 3D
            // marker sits over the strip.
            checkPoint[i].transform.position = controler.followMotor.guiModelCamera.ViewportToWorldPoint(new Vector3(x, 0.9169999f, 0) + new Vector3(0.0055f, 0.001f, 10.0f));
            checkPoint[i].transform.parent = RoadAllObj.transform;
        }

        // Adds one because slot 0 is the start marker, so stored checkpoint index k lands on
        // marker k+1. No tip is shown when restoring.
        reachCheckPoint(GamingStorageData.checkPointMaxIndex+1, false);

        //重新加载coin
        coin = new GameObject[coinTran.Length];

        for (int i = 0; i < coinTran.Length; i++)
        {
            coin[i] = Instantiate(coinBase) as GameObject;
            // Same distance-from-end mapping as for checkpoints.
            float x = roadEndPositionZ - ((endTran.position.z - coinTran[i].position.z) / (endTran.position.z - startTran.position.z)) * (roadEndPositionZ - roadStartPositionZ);
            coin[i].transform.position = controler.followMotor.guiModelCamera.ViewportToWorldPoint(new Vector3(x, 0.9023299f, 0) + new Vector3(0.0135f, 0.001f, 12.0f));
            coin[i].transform.parent = RoadAllObj.transform;
            // Coins already collected as of the saved checkpoint are hidden straight away; an
            // empty saved list leaves every coin visible.
            if (checkPickupCoin(GamingStorageData.checkPointPickUpCoin, i))
            {
                pickUpCoin(i, false);
            }
        }
        // The templates are single-use, so a later displayRoadMessage needs a new reset first.
        DestroyImmediate(coinBase);
        DestroyImmediate(checkPointBase);



        //flame 的坐标设置

        flamePlane.transform.position = controler.followMotor.guiModelCamera.ViewportToWorldPoint(new Vector3(0.9586999f, 0.32f, 10));
        // Reading MeshFilter.mesh gives this filter its own mesh instance, so the UV edits only
        // affect this plane.
        flamePlameMesh = flamePlane.GetComponent<MeshFilter>().mesh;
        flamePlaneMeshUV = new Vector2[flamePlameMesh.vertices.Length];

    }

    /// <summary>
    /// 游戏开始时 第一次初始化UI调用 之后不会反复调用
    /// </summary>
    public void initUIOnce()
    {
        // Remaining lives are the motor's allowed retries minus those already counted in
        // GamingStorageData.
        displayLifves(controler.ct_motor.myMotor.retryCount - GamingStorageData.retryCount);
    }

    /// <summary>
    /// 游戏开始时 初始化UI
    /// </summary>
    public void initUI()
    {
        displaySpendTime(controler.ct_game.getRunTime());
        displayFlamePush(GamingStorageData.flamePushTime);
        displayBikerLocation(controler.ct_biker.myBiker.root.position);
    }

    /// <summary>
    /// 经过一个checkpoint点时 调用
    /// </summary>
    /// <param name="index"></param>
    /// <param name="isTips"></param>
    public void reachCheckPoint(int index, bool isTips)
    {
        // index is a marker slot and must be below checkPoint.Length. Slots 0 through index take
        // the reached material and the rest revert, so a call with a lower index also unmarks
        // later ones.
        for (int i = 0; i < index+1; i++)
        {
            checkPoint[i].renderer.sharedMaterial = this.checkPointIsReachSign[1];
        }

        for (int i = index+1; i < checkPoint.Length; i++)
        {
            checkPoint[i].renderer.sharedMaterial = this.checkPointIsReachSign[0];
        }

        checkPoint[index].animation.Play("ReachCheckpoint");

        if (isTips)
        {
            reachPointTips.gameObject.active = true;
            reachPointTips.animation.Play("reachCheckPointDisplay");
            reachPointTipsSign.gameObject.active = true;
            reachPointTipsSign.animation.Play("reachCheckPointSignDisplay");
        }

        //教学前4章需要的UI关闭
        if (GameData.isTeach && !controler.teachUI.isReachPoint && index!=0)
        {
            // In teaching mode, until the teaching UI records a checkpoint, reaching any marker
            // past the start hides the flip, air-time and checkpoint pop-ups.
            inAirTime.gameObject.active = false;
            inAirTimeSign.gameObject.active = false;
            rotateCount.gameObject.active = false;
            rotateCountSign[0].gameObject.active = false;
            rotateCountSign[1].gameObject.active = false;
            reachPointTips.gameObject.active = false;
            reachPointTipsSign.gameObject.active = false;
        }
    }

    /// <summary>
    /// 收集到一个coin时调用
    /// </summary>
    /// <param name="index"></param>
    public void pickUpCoin(int index, bool isAnimation)
    {
        // Hides the marker at index; GamingStorageData.pickUpCoin is read below but not changed.
        coin[index].gameObject.active = false;
        int count = 0;
        for (int i = 0; i < GamingStorageData.pickUpCoin.Count; i++)
        {
            if (GamingStorageData.pickUpCoin[i])
            {
                count++;
            }
        }
    }

    public bool checkPickupCoin(List<bool> list, int index)
    {
        // An empty list means no pickup state has been saved, so every coin counts as not
        // collected. A non-empty list must cover index.
        if (list.Count == 0)
        {
            return false;
        }
        return list[index];
    }

    /// <summary>
    /// 当checkpoint和coin稍稍变化时调用
    /// </summary>
    /// <param name="destribe"></param>
    /// <param name="isReach"></param>
    public void displayTask(string[] destribe, bool[] isReach)
    {
        // There are exactly three task slots, so both arrays passed in need at least three
        // entries.
        for (int i = 0; i < 3; i++)
        {
            if (isReach[i])
            {
                taskList[i].guiTexture.texture = taskSignPic[1];
            }
            else
            {
                taskList[i].guiTexture.texture = taskSignPic[0];
            }
            taskDestribeList[i].text = destribe[i];
        }
    }

    /// <summary>
    /// 每隔指定时间调用一次，显示在道路地图上biker的位置
    /// </summary>
    /// <param name="position"></param>
    public void displayBikerLocation(Vector3 position)
    {
        // Uses the same mapping as the markers, clamped to the strip so a rider behind the start
        // or past the end stays at its edge.
        float x = roadEndPositionZ - ((endTran.position.z - position.z) / (endTran.position.z - startTran.position.z)) * (roadEndPositionZ - roadStartPositionZ);

        if (x < roadStartPositionZ)
        {
            x = roadStartPositionZ;
        }
        else if (x > roadEndPositionZ)
        {
            x = roadEndPositionZ;
        }

        // The rider icon is a GUITexture, so its position is already in viewport units and x can
        // be set directly.
        biker.transform.position = new Vector3(x, biker.transform.position.y, biker.transform.position.z);
    }

    /// <summary>
    /// Minimum fill drawn for any positive push time. A time of zero hides the plane instead.
    /// </summary>
    public float flameMin = 0.24f;
    /// <summary>
    /// Full-gauge z scale of flamePlane; it is multiplied by the same fraction as the top UV row.
    /// </summary>
    public float flamePlaneStartScale = 76;

    public void displayFlamePush(float time)
    {
        // percent is 1 only when time equals AdjustData.maxFlameTime exactly.
        float percent = time / AdjustData.maxFlameTime;


        // Visibility is updated on every call, before the unchanged-value early return below.
        if (percent == 0 || isUnDisplayState)
        {
            flamePlane.gameObject.active = false;
        }
        else
        {
            flamePlane.gameObject.active = true;
        }

        if (percent == 1)
        {
            flameFullBackground.gameObject.active = true;
            // Starting the animation only when it is idle keeps repeated calls at a full gauge
            // from restarting it.
            if (!flameFullBackground.animation.isPlaying)
            {
                flameFullBackground.animation.Play("FlameFull");
            }
        }
        else
        {
            flameFullBackground.gameObject.active = false;
        }

        // Skips the mesh and scale rewrite when the fill has not changed. Because the cache starts
        // at 0, an initial call with 0 rewrites nothing.
        if (oldFlamePushPercent == percent)
        {
            return;
        }
        oldFlamePushPercent = percent;



        flamePlaneMeshUV[0] = new Vector2(0, 0);
        flamePlaneMeshUV[1] = new Vector2(1, 0);
        // The top row's v runs from flameMin to 1: at percent 0.5 it is 0.24 + 0.5 × 0.76 = 0.62,
        // and the z scale below becomes 76 × 0.62 = 47.12. The mesh needs at least four vertices.
        flamePlaneMeshUV[2] = new Vector2(0, flameMin + percent * (1-flameMin));
        flamePlaneMeshUV[3] = new Vector2(1, flameMin + percent * (1-flameMin));
        flamePlameMesh.uv = flamePlaneMeshUV;

        flamePlane.transform.localScale = new Vector3(flamePlane.transform.localScale.x, flamePlane.transform.localScale.y, flamePlaneStartScale*(flameMin  + percent * (1-flameMin)));
    }

    /// <summary>
    /// Last percent applied to the mesh.
    /// </summary>
    public float oldFlamePushPercent = 0;

    /// <summary>
    /// 滑行时间
    /// </summary>
    /// <param name="time"></param>
    public void displayInAirTime(float time)
    {
        string timeOut = "Soar time:" + time.ToString("0.0######", System.Globalization.CultureInfo.InvariantCulture);

        // Keeps one digit after the decimal point: "Soar time:3.14159" becomes "Soar time:3.1". The
        // time is written with a '.' and at least one decimal in every culture, "Soar time:3.0".
        timeOut = timeOut.Substring(0, timeOut.IndexOf('.') + 2);

        // Caps the text at 14 characters, which is the label plus four characters.
        if (timeOut.Length > 14)
        {
            timeOut = timeOut.Substring(0, 14);
        }
        inAirTime.gameObject.active = true;
        inAirTimeSign.gameObject.active = true;
        inAirTime.text = timeOut;
    }

    public void unDisplayInAirTime()
    {
        inAirTime.gameObject.active = false;
        inAirTimeSign.gameObject.active = false;
    }


    /// <summary>
    /// 翻滚次数
    /// </summary>
    /// <param name="count"></param>
    /// <param name="isForward"></param>
    public void displsyRatateCount(int count, bool isForward)
    {
        // Each call plays the sound and rewrites the shared label. The forward and backward signs
        // are switched on separately, and neither is turned off here.
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_HAPPY);
        rotateCount.gameObject.active = true;
        if (isForward)
        {
            rotateCount.text = "frontflips + " + count;
            rotateCountSign[0].gameObject.active = true;
            rotateCountSign[0].animation.Play("rotateCountSignDisplay");
        }
        else
        {
            rotateCount.text = "backflips + " + count;
            rotateCountSign[1].gameObject.active = true;
            rotateCountSign[1].animation.Play("rotateCountSignDisplay");
        }
        rotateCount.animation.Play("rotateCountDisplay");
    }



    /// <summary>
    /// Parameterless overload so that Invoke, which calls by name without arguments, can refresh
    /// the count after dieAddDisplay's delay.
    /// </summary>
    public void displayLifves()
    {
        displayLifves(controler.ct_motor.myMotor.retryCount - GamingStorageData.retryCount);       
    }



    public void displayLifves(int count)
    {
        // The label never drops below 1: a computed 0 or -2 shows "1".
        if (count <= 1)
        {
            count = 1;
        }
        retryCount.text = string.Empty + count;
    }

    /// <summary>
    /// Last whole second written to the label. It is -1 until reset sets it to 0, so before any
    /// reset the label is first written at second 0.
    /// </summary>
    private int timeCount = -1;

    public void displaySpendTime(float time)
    {
        // Rewrites only when the whole-second count grows, so calls within the same second, or
        // with an earlier time, change nothing.
        if (timeCount < (int)time)
        {
            timeCount = (int)time;
            int min = timeCount / 60;
            int sec = timeCount % 60;
            string timeOut = string.Empty;
            // Pads minutes and seconds to two digits: 65 s gives "01:05" and 605 s gives "10:05".
            // From 100 minutes on, the minutes take three digits.
            if (min < 10 && sec < 10)
            {
                timeOut = "0" + min + ":0" + sec;
            }
            else if (min < 10 && sec >= 10)
            {
                timeOut = "0" + min + ":" + sec;
            }
            else
            {
                timeOut = min + ":" + (sec < 10 ? "0" : string.Empty) + sec;
            }
            spendAllTime.text = timeOut;
        }
    }

    /// <summary>
    /// Sets isUnDisplayState so later displayFlamePush calls keep the gauge hidden until diplayUI
    /// or teachDisplayUI in the Acc state clears it.
    /// </summary>
    public void unDisplayUI()
    {
        extraSpendTime.gameObject.active = false;
        spendAllTime.gameObject.active = false;
        retryCount.gameObject.active = false;
        rotateCount.gameObject.active = false;
        rotateCountSign[0].gameObject.active = false;
        rotateCountSign[1].gameObject.active = false;
        inAirTime.gameObject.active = false;
        inAirTimeSign.gameObject.active = false;
        shakeBackground.gameObject.active = false;
        flamePushBackground.gameObject.active = false;
        flameFullBackground.active = false;
        retryCountSign.gameObject.active = false;
        flamePlane.gameObject.active = false;
        flameClickBackground.gameObject.active = false;
        RoadAllObj.SetActiveRecursively(false);
        isUnDisplayState = true;
        inAirTime.gameObject.active = false;
        inAirTimeSign.gameObject.active = false;
        reachPointTips.gameObject.active = false;
        reachPointTipsSign.gameObject.active = false;
        rotateCount.gameObject.active = false;
        rotateCountSign[0].gameObject.active = false;
        rotateCountSign[1].gameObject.active = false;
    }

    /// <summary>
    /// Acc restores time, retries and the minimap; any other state only shows the flame gauge
    /// controls.
    /// </summary>
    public void teachDisplayUI(TeachUI.STATE state)
    {
        if (state == TeachUI.STATE.Acc)
        {
            spendAllTime.gameObject.active = true;
            retryCount.gameObject.active = true;
            retryCountSign.gameObject.active = true;
            RoadAllObj.SetActiveRecursively(true);
            isUnDisplayState = false;
            // Reactivating the strip recursively also shows collected coins, so the first three
            // are hidden again. The coin array and a non-empty pickup list need at least three
            // entries.
            for (int i = 0; i < 3; i++)
            {
                if (checkPickupCoin(GamingStorageData.pickUpCoin, i))
                {
                    pickUpCoin(i, false);
                }
            }
          
        }
        else
        {
            flamePushBackground.gameObject.active = true;
            flameClickBackground.gameObject.active = true;
            flamePlane.gameObject.active = true;
        }
    }

    public void diplayUI()
    {
        spendAllTime.gameObject.active = true;
        retryCount.gameObject.active = true;
        retryCountSign.gameObject.active = true;
        RoadAllObj.SetActiveRecursively(true);
        isUnDisplayState = false;

        bool showFlame = true;
        //教学模式前面章节不需要下列UI
        if (GameData.isTeach && controler.teachUI.myState <= TeachUI.STATE.Point)
        {
            // In teaching mode, states up to and including Point by enum order keep the flame
            // gauge hidden.
            showFlame = false;
        }

        if (showFlame)
        {
            flamePushBackground.gameObject.active = true;
            flameClickBackground.gameObject.active = true;
            flamePlane.gameObject.active = true;
            displayFlamePush(GamingStorageData.flamePushTime);
            // Restores the shake backdrop only while a push is active.
            if (GamingStorageData.isFlamePushing)
            {
                shakeBackground.gameObject.active = true;
            }
            // Starts the full-gauge animation without the idle check used in displayFlamePush.
            if (GamingStorageData.flamePushTime == AdjustData.maxFlameTime)
            {
                flameFullBackground.gameObject.active = true;
                flameFullBackground.animation.Play("FlameFull");
            }
        }

        // Re-hides collected coins after the recursive reactivation above; as in teachDisplayUI,
        // three entries are needed.
        for (int i = 0; i < 3; i++)
        {
            if (checkPickupCoin(GamingStorageData.pickUpCoin, i))
            {
                pickUpCoin(i, false);
            }
        }
    }


    public void dieAddDisplay()
    {
        retryCountSign.animation.Play("DieCountAdd");
        // Refreshes the lives label after the delay through the parameterless overload; Invoke's
        // delay follows Time.timeScale.
        Invoke("displayLifves", 0.6666667f);
    }

    public void grayDisplay()
    {
        flameFullBackground.active = false;
        dieGray.gameObject.active = true;
        dieGray.gameObject.animation.Play("DieGray");
    }

    public void shakeDisappear()
    {
        // Only plays the disappear animation; the backdrop itself stays active.
        shakeBackground.gameObject.animation.Play("ShakeDisappear");
    }

    public void shakeAppear()
    {
        shakeBackground.gameObject.active = true;
        shakeBackground.gameObject.animation.Play("ShakeAppear");
    }

    public void extraAddTime()
    {
        extraSpendTime.gameObject.active = true;
        extraSpendTime.animation.Play("ExtraAddTime");
        // Refreshes the time label after the delay through displaySpendTimeInvoke.
        Invoke("displaySpendTimeInvoke", 0.6666667f);
    }

    public void displaySpendTimeInvoke()
    {
        // Refreshes only when the motor has not started and GamingStorageData.retryCount is above
        // zero; displaySpendTime still ignores times that do not pass a new whole second.
        if (!controler.ct_motor.isStart && GamingStorageData.retryCount > 0)
        {
            displaySpendTime(controler.ct_game.getRunTime());
        }
    }

    public void over()
    {
        // Only switches off the full-gauge backdrop; the other HUD elements keep their state.
        flameFullBackground.active = false;
    }

    
}
