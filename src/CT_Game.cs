using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The race flow: sets up each attempt of the chosen level, keeps the HUD current while racing,
/// handles checkpoints, coins and the finish, and starts the tutorial steps as the run reaches
/// them.
/// </summary>
public class CT_Game : MonoBehaviour
{
    public Controler controler;
    public CT_Particle ct_particle;
    public CT_MotorCheck ct_motorCheck;

    /// <summary>
    /// The level content of this attempt and its root object.
    /// </summary>
    public GameScene scene;
    public GameObject sceneObj;

    /// <summary>
    /// The attempt is set up; until then the race buttons do nothing.
    /// </summary>
    public bool isGetReady;

    //tutorial: not started yet in this run, the step seen last frame, when it began, and whether
    //the bike is off the ground
    public bool isTeachWait;
    public TeachUI.STATE teachState;
    public float teachStateTime;
    public bool isInAir;

    /// <summary>
    /// Sets up one attempt. The first attempt of a run starts at the level start; later ones
    /// start at the last checkpoint with the coins picked before it.
    /// </summary>
    public void init()
    {
        sceneObj = Instantiate(Func.resourceLoad("Scene/Level/level_" + GameData.bigMapIndex + "_" + GameData.smallMapIndex)) as GameObject;
        scene = sceneObj.GetComponent<GameScene>();
        scene.init(this);

        bool isFirst = !GamingStorageData.isStartPlay;
        if (isFirst)
        {
            GamingStorageData.checkPointStartPosition = scene.startPoint.position;
            GamingStorageData.startTime = Time.time;
            GamingStorageData.isStartPlay = true;
            GamingStorageData.checkPointPickUpCoin = new List<bool>();
            for (int i = 0; i < scene.coinList.Count; i++)
            {
                GamingStorageData.checkPointPickUpCoin.Add(false);
            }
        }
        GamingStorageData.pickUpCoin = new List<bool>(GamingStorageData.checkPointPickUpCoin);
        for (int i = 0; i < scene.coinList.Count; i++)
        {
            if (GamingStorageData.pickUpCoin[i])
            {
                scene.coinList[i].gameObject.active = false;
            }
        }

        controler.ct_motor.init();
        controler.ct_biker.init();
        ct_motorCheck.reset();
        ct_motorCheck.isStart = true;

        controler.gamingDisplayUI.reset();
        controler.gamingDisplayUI.displayRoadMessage(scene.startPoint, scene.getCheckPointTran(), scene.getCoinTran(), scene.endPoint.transform);
        // The marks come back as the run left them, whatever the templates were.
        controler.gamingDisplayUI.diplayUI();
        controler.gamingDisplayUI.initUIOnce();
        controler.ct_mission.init();

        isInAir = false;
        isGetReady = true;
        if (GameData.isTeach && isFirst)
        {
            isTeachWait = true;
        }
    }

    /// <summary>
    /// Clears the last attempt before init() sets up the next one in place (LoadingUI.invokeLoad
    /// after a crash or a restart).
    /// </summary>
    public void reset()
    {
        CancelInvoke();
        isGetReady = false;
        GameData.isFail = false;
        GameData.isOver = false;
        controler.ct_pause.resumeState();

        DestroyImmediate(sceneObj);
        controler.ct_biker.reset();
        ct_particle.reset();
        controler.followMotor.reset();

        controler.dieClickUI.reset();
        // The die screen shows its pieces one by one, so they are hidden the same way; one that
        // never showed stays where it was laid out.
        if (controler.dieClickUI.right.active)
        {
            controler.dieClickUI.unDisplayUI();
        }
        controler.dieClickUI.listenButtonPic.gameObject.active = false;
        controler.pauseDisplayUI.reset();
        controler.loadingUI.unDisplayLoading();
        controler.teachUI.reset();
        controler.gamingClickUI.reset();
    }

    void Update()
    {
        if (!isGetReady)
            return;
        if (GameData.isFail || GameData.isOver)
            return;
        controler.gamingDisplayUI.initUI();
        if (GameData.isTeach)
        {
            teachCheck();
        }
    }

    /// <summary>
    /// Starts the tutorial a little after the run starts, then each next step once the one before
    /// it has ended: brake, boost tips, boost and raise a little while after the step before; tilt
    /// at the first landing after the brake step; the checkpoint step once the first checkpoint is
    /// reached.
    /// </summary>
    public void teachCheck()
    {
        TeachUI teachUI = controler.teachUI;
        // The tutorial starts a little after the run, once the race buttons have unlocked: its
        // steps freeze the game time that unlocks them.
        if (isTeachWait)
        {
            if (Time.time - GamingStorageData.startTime > AdjustData.teachStepTime)
            {
                isTeachWait = false;
                teachUI.startTeach();
            }
            return;
        }
        if (teachUI.myState != teachState)
        {
            teachState = teachUI.myState;
            teachStateTime = Time.time;
        }
        Motor motor = controler.ct_motor.myMotor;
        bool isLand = false;
        if (!motor.frontWheel.isContact && !motor.backWheel.isContact && !motor.motorBody.isContact)
        {
            isInAir = true;
        }
        else if (isInAir)
        {
            isInAir = false;
            isLand = true;
        }
        bool isStepTime = Time.time - teachStateTime > AdjustData.teachStepTime;

        switch (teachUI.myState)
        {
            case TeachUI.STATE.AccToBrake:
                if (isStepTime)
                {
                    teachUI.brakeStart();
                }
                break;
            case TeachUI.STATE.BrakeToTitl:
                if (isLand && !teachUI.isFirstDropGround)
                {
                    teachUI.isFirstDropGround = true;
                    teachUI.titlStart();
                }
                break;
            case TeachUI.STATE.Titl:
                // With tilt steering there is no button to press: the step ends once its
                // animation has shown for a while (real time, the game is frozen).
                if (GameData.isGravity && Time.realtimeSinceStartup - teachUI.titlStartTime > AdjustData.teachStepTime)
                {
                    teachUI.titlEnd();
                }
                break;
            case TeachUI.STATE.TitlToNitroTips:
                if (isStepTime)
                {
                    teachUI.NitroTipsStart();
                }
                break;
            case TeachUI.STATE.NitroTipsToPoint:
                if (GamingStorageData.checkPointMaxIndex >= 0)
                {
                    teachUI.pointStart();
                }
                break;
            case TeachUI.STATE.PointToNitro:
                if (isStepTime)
                {
                    teachUI.NitroStart();
                    // The step's own control: the race buttons of the late steps and the boost.
                    controler.gamingClickUI.teachDisplayUI(teachUI.myState);
                    controler.gamingClickUI.flamePushButton.gameObject.active = true;
                }
                break;
            case TeachUI.STATE.NitroToHandle:
                if (isStepTime)
                {
                    teachUI.handleStart();
                    controler.gamingClickUI.teachDisplayUI(teachUI.myState);
                }
                break;
        }
    }

    /// <summary>
    /// Time of the run so far: every crash adds AdjustData.retryExtraTime.
    /// </summary>
    public float getRunTime()
    {
        return Time.time - GamingStorageData.startTime + GamingStorageData.retryCount * AdjustData.retryExtraTime;
    }

    /// <summary>
    /// The bike touched a level object while the attempt still runs.
    /// </summary>
    public bool isMotorRacing(Collider other)
    {
        return other.gameObject.layer == LayerMask.NameToLayer("motor") && !GameData.isFail && !GameData.isOver;
    }

    public void reachCheckPoint(CheckPoint checkPoint)
    {
        GamingStorageData.checkPointMaxIndex = checkPoint.index;
        GamingStorageData.checkPointStartPosition = checkPoint.transform.position;
        GamingStorageData.checkPointPickUpCoin = new List<bool>(GamingStorageData.pickUpCoin);
        controler.gamingDisplayUI.reachCheckPoint(checkPoint.index + 1, true);
    }

    public void pickUpCoin(Coin coin)
    {
        GamingStorageData.pickUpCoin[coin.index] = true;
        controler.gamingDisplayUI.pickUpCoin(coin.index, true);
        coin.gameObject.active = false;
    }

    /// <summary>
    /// The bike reached the end. A finished tutorial goes to the menu; a finished level saves its
    /// missions, best time, least crashes, stars and coins, opens the next levels, shows the
    /// result and then goes to level select.
    /// </summary>
    public void finish()
    {
        GameData.isOver = true;
        controler.ct_motor.over();
        controler.gamingClickUI.over();
        controler.gamingClickUI.unDisplayButton();
        controler.gamingDisplayUI.unDisplayUI();

        if (GameData.isTeach)
        {
            GameData.isTeach = false;
            GameData.isToLevel = false;
            leaveLevel();
            return;
        }

        int big = GameData.bigMapIndex;
        int small = GameData.smallMapIndex;
        float time = getRunTime();
        int retry = GamingStorageData.retryCount;
        controler.ct_mission.finishMission(time, retry);

        int situation = FileData.smallMapSituation[big, small];
        bool isPassed = (situation & 1) != 0;
        int newStar = 0;
        for (int i = 0; i < 3; i++)
        {
            if (controler.ct_mission.completeSituation[i] == 1)
            {
                situation |= 1 << i;
            }
            newStar += controler.ct_mission.newComplete[i];
        }
        FileData.smallMapSituation[big, small] = situation;
        if (FileData.smallMapLessTime[big, small] == 0 || time < FileData.smallMapLessTime[big, small])
        {
            FileData.smallMapLessTime[big, small] = time;
        }
        if (!isPassed || retry < FileData.smallMapLessCount[big, small])
        {
            FileData.smallMapLessCount[big, small] = retry;
        }
        FileData.saveSmallMap(big, small);

        FileData.starCount += newStar;
        FileData.saveStar();

        int coinCount = 0;
        for (int i = 0; i < GamingStorageData.pickUpCoin.Count; i++)
        {
            if (GamingStorageData.pickUpCoin[i])
            {
                coinCount += AdjustData.pickUpCoinValue;
            }
        }
        // The daily bonus adds its percent: 1000 coins with a bonus of 0.08 (8 percent) give 1080.
        coinCount += (int)(coinCount * GameData.addBounds);
        FileData.coinCount += coinCount;
        FileData.saveCoin();

        FileData.lockSmallMap(big, small);
        if (big + 1 < AdjustData.BIG_MAP_COUNT && FileData.starCount >= AdjustData.mapLockStar[big + 1])
        {
            FileData.lockBigMap(big + 1);
        }

        controler.loadingUI.resultMissionDisplay();
        Invoke("toLevelSelect", AdjustData.resultShowTime);
    }

    /// <summary>
    /// Invoked by name from finish.
    /// </summary>
    public void toLevelSelect()
    {
        GameData.isToLevel = true;
        leaveLevel();
    }

    public void leaveLevel()
    {
        GameData.isToGarage = false;
        GameData.isToLimit = false;
        GamingStorageData.reset();
        GameData.isRestartScene = ConstData.ISRESTARTSCENE_NOT;
        controler.loadingUI.displyLoading(ConstData.SELECTLEVEL);
        controler.myAudio.stopAllSound();
    }
}
