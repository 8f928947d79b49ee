/*
 * Pauses the race to show a help overlay. startHelp sets Time.timeScale to 0, rings the live
 * control buttons taken from gamingClickUI, and points arrows at an uncollected coin and at the
 * first checkpoint on GamingDisplayUI's minimap. endHelp restores timeScale to 1 and hides the
 * overlay. The overlay closes through the stop button, tagged 140 for commonTapButton, or through
 * Escape, which hides that button and calls endHelp a tenth of a real second later. isTeach marks
 * the overlay as open, so a repeated start or end does nothing.
 */
using UnityEngine;

public class HelpUI : BaseUILogic 
{

    public GUITexture stop;
    public ClickButton stopButton;
    public Controler controler;


    //只用到acc,brake,raise,pitchUp,pitchDown
    public GUITexture accCircle;
    public GUITexture brakeCircle;
    public GUITexture pitchDownCircle;
    public GUITexture pitchUpCircle;
    public GUITexture raiseCircle;
    public GameObject gravityObj;
    public GameObject circleObj;
    public GameObject coinObj;
    public GameObject buttonClickObj;

    //说明coin和checkpoint位置的UI

    public GameObject coinArrow;
    public GameObject checkPointArrow;
    public GUIText coinText;
    public GUIText checkPointText;
    public GUITexture coinCircle;
    public GUITexture checkpointCircle;

    public Camera modelUiCamera;

	// Use this for initialization
	void Start () 
    {
        init();


        
        
	}

    public override void findTransform()
    {
        // Attaches the button at runtime; its sign 140 is the value commonTapButton checks.
        stopButton = stop.gameObject.AddComponent<ClickButton>();
        stopButton.sign = 140;
        commonSmallButtonSet(stopButton);
    }

    public void commonSmallButtonSet(ClickButton clickButton)
    {
        commonCubeButtonAnimationSet(clickButton);
        commonClickButtonDelegateSet(clickButton);
    }

    /// <summary>
    /// True while the overlay is open; Update only polls Escape then.
    /// </summary>
    private bool isTeach = false;

    //用于应对在pc平台，GUILayout在一帧中待激活，而按钮检测在undata中的问题.
    public float startInvokeTime = 0;
    /// <summary>
    /// startInvokeTime and invokeFlag defer endHelp after Escape. The timing uses
    /// realtimeSinceStartup because the game clock is frozen while timeScale is 0.
    /// </summary>
    public bool invokeFlag = false;
	void Update () 
    {
        if (isTeach)
        {
            // Requiring the button to be active keeps a second Escape press from restarting the
            // delay.
            if (Input.GetKeyDown(KeyCode.Escape) && stopButton.gameObject.active)
            {
                stopButton.gameObject.active = false;
                invokeFlag = true;
                startInvokeTime = Time.realtimeSinceStartup;
            }
            if (Time.realtimeSinceStartup-startInvokeTime > 0.1f && invokeFlag)
            {
                //调用解除暂停停止操作
                endHelp();
                invokeFlag = false;
            }

        }
	}


    /// <summary>
    /// 点击help按钮调用的方法
    /// </summary>
    public void startHelp()
    {
        if (isTeach)
            return;

        isTeach = true;
        Time.timeScale = 0;
        stop.gameObject.active = true;

        // Gravity mode places only the acc, brake and raise rings and hides the pitch rings.
        if (GameData.isGravity)
        {
            gravityObj.SetActiveRecursively(true);

            circleObj.SetActiveRecursively(true);
            coinObj.SetActiveRecursively(true);

            pitchUpCircle.gameObject.active = false;
            pitchDownCircle.gameObject.active = false;

            accCircle.transform.position = controler.gamingClickUI.accButton.transform.position;
            brakeCircle.transform.position = controler.gamingClickUI.brakeButton.transform.position;
            raiseCircle.transform.position = controler.gamingClickUI.raiseButton.transform.position;



        }
        else
        {
            buttonClickObj.SetActiveRecursively(true);
            coinObj.SetActiveRecursively(true);
            circleObj.SetActiveRecursively(true);

            accCircle.transform.position = controler.gamingClickUI.accButton.transform.position;
            brakeCircle.transform.position = controler.gamingClickUI.brakeButton.transform.position;
            pitchDownCircle.transform.position = controler.gamingClickUI.pitchDownButton.transform.position;
            pitchUpCircle.transform.position = controler.gamingClickUI.pitchUpButton.transform.position;
            raiseCircle.transform.position = controler.gamingClickUI.raiseButton.transform.position;
        }

        //添加说明

        bool hasUncollectedCoin = false;

        // Scans from the last coin down, so the arrow goes to the highest-index coin not yet
        // collected. An empty list leaves every coin helper hidden.
        for (int i = GamingStorageData.pickUpCoin.Count - 1; i > -1; i--)
        {
            //未拾取
            if (!GamingStorageData.pickUpCoin[i])
            {
                // The arrow is a world object offset from the coin marker, while the ring and text
                // are GUI elements placed in viewport coordinates from the model UI camera.
                coinArrow.gameObject.transform.position = controler.gamingDisplayUI.coin[i].transform.position - new Vector3(6.4f, 8.2f, 6);
                coinCircle.gameObject.transform.position = modelUiCamera.WorldToViewportPoint(controler.gamingDisplayUI.coin[i].transform.position) + new Vector3(0, 0.025f, 0);
                coinText.gameObject.transform.position = modelUiCamera.WorldToViewportPoint(controler.gamingDisplayUI.coin[i].transform.position) - new Vector3(0.06f, 0.12f, 0);
                hasUncollectedCoin = true;
                break;
            }
        }

        if (!hasUncollectedCoin)
        {
            coinArrow.gameObject.active = false;
            coinCircle.gameObject.active = false;

            coinText.gameObject.active = false;
        }
        //最先经过的checkPoint
        checkPointArrow.gameObject.transform.position = controler.gamingDisplayUI.checkPoint[1].transform.position - new Vector3(6.4f, 8.2f, 8);
        checkpointCircle.gameObject.transform.position = modelUiCamera.WorldToViewportPoint(controler.gamingDisplayUI.checkPoint[1].transform.position) + new Vector3(0, 0.01f, 0);
        checkPointText.gameObject.transform.position = modelUiCamera.WorldToViewportPoint(controler.gamingDisplayUI.checkPoint[1].transform.position) - new Vector3(0.06f, 0.12f, 0);

    }

    /// <summary>
    /// 点击右上角x调用方法
    /// </summary>
    public void endHelp()
    {
        if (!isTeach)
            return;
        // Clears a pending Escape close so it cannot fire again; gamingClickUI.isTeach is cleared
        // as well.
        invokeFlag = false;
        isTeach = false;
        Time.timeScale = 1;
        buttonClickObj.SetActiveRecursively(false);
        gravityObj.SetActiveRecursively(false);
        circleObj.SetActiveRecursively(false);
        coinObj.SetActiveRecursively(false);
        stop.gameObject.active = false;
        controler.gamingClickUI.isTeach = false;        
    }


    public override bool commonTouchButton(BaseButton obj)
    {
        // Plays the press animation only when it is not already running, and returns true for
        // every button.
        if (!obj.animation.IsPlaying(obj.pressAnimationStr))
        {
            obj.animation.Play(obj.pressAnimationStr);
        }
        return true;
    }

    public override void commonTapButton(BaseButton obj)
    {
        // Only the stop button acts on a tap.
        if (obj.sign == 140)
        {
            endHelp();
        }
    }

    public override void commonLeaveButton(BaseButton obj)
    {


    }
    public override void commonDragButton(BaseButton obj)
    {

    }


}
