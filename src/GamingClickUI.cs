/*
 * Connects the on-screen motorbike controls to the motor controller ct_motor. findTransform scans
 * child objects by lower-cased name, adds a ClickButton to each match, tags it with a numeric sign
 * and stores its idle texture. The inherited touch, leave and tap callbacks switch on that sign to
 * start or stop accelerating, braking, pitching, raising, flame push, pause, help and skip, and
 * they swap pressed and idle textures. During a tutorial run (GameData.isTeach), teachState limits
 * which actions work and lets a press advance the lesson. reset, teachDisplayUI and the pause pair
 * show or hide buttons and move the raise button; off Android, Update also reads keys.
 */
using UnityEngine;
using System;
public class GamingClickUI : BaseUILogic
{

    /// <summary>
    /// Each name is compared with a child's name after ToLower, so a scene object called "Acc" or
    /// "ACC" both become the accelerate button.
    /// </summary>
    private const string ACC = "acc";
    private const string BRAKE = "brake";
    private const string PITCH_UP = "pitchup";
    private const string PITCH_DOWN = "pitchdown";
    private const string RAISE = "raise";
    private const string RESET = "reset";
    private const string FLAME_PUSH = "flamepush";
    private const string HELP = "help";
    /// <summary>
    /// ct_motor receives every driving command from touches and keys; ct_biker is not used in this
    /// class.
    /// </summary>
    public CT_Motor ct_motor;
    public CT_Biker ct_biker;
    /// <summary>
    /// controler gives access to ct_game.isGetReady, teachUI, helpUI, ct_pause, myAudio and
    /// gamingDisplayUI, all of which the handlers rely on.
    /// </summary>
    public Controler controler;
    public GameObject GuiParent;

    public ClickButton accButton;
    public ClickButton brakeButton;
    public ClickButton pitchUpButton;
    public ClickButton pitchDownButton;
    public ClickButton raiseButton;
    public ClickButton resetButton;
    public ClickButton flamePushButton;
    public ClickButton helpButton;
    public ClickButton skipButton;
    public GUITexture skipPic;

    /// <summary>
    /// Idle textures are captured from each button's GUITexture in findTransform and put back on
    /// release and in over().
    /// </summary>
    public Texture accButtonPic;
    public Texture brakeButtonPic;
    public Texture pitchUpButtonPic;
    public Texture pitchDownButtonPic;
    public Texture raiseButtonPic;
    public Texture resetButtonPic;

    /// <summary>
    /// Pressed textures are never assigned in this class; touch handlers swap them in, so they must
    /// be set on the component.
    /// </summary>
    public Texture accButtonClickPic;
    public Texture brakeButtonClickPic;
    public Texture pitchUpButtonClickPic;
    public Texture pitchDownButtonClickPic;
    public Texture raiseButtonClickPic;

    /// <summary>
    /// Set in findTransform; Update compares Time.time against it to end the 1.2 second start
    /// delay.
    /// </summary>
    private float startTime;
    /// <summary>
    /// While false, every touch, leave, tap and keyboard handler returns early; it becomes true at
    /// once when GamingStorageData.isStartPlay is set, else after the delay in Update.
    /// </summary>
    private bool isStart = false;

    /// <summary>
    /// Set when help opens (tap on sign 7) and cleared in reset; while true all button handlers
    /// ignore input. This is separate from GameData.isTeach, which marks a tutorial run.
    /// </summary>
    public bool isTeach = false;
    /// <summary>
    /// Tutorial step checked by the handlers; teachDisplayUI sets it, and presses advance it to
    /// AccToBrake, BrakeToTitl or TitlToNitroTips once a lesson's button is used.
    /// </summary>
    public TeachUI.STATE teachState;

    /// <summary>
    /// Restores the HUD for a new run: clears isTeach, reactivates every child, hides the reset
    /// button, places the raise button for the current steering mode, then applies tutorial
    /// visibility or hides the skip picture.
    /// </summary>
    public void reset()
    {
        isTeach = false;

        gameObject.SetActiveRecursively(true);
        // A zero scale hides the reset button while its object stays active.
        resetButton.gameObject.transform.localScale = new Vector3(0, 0, 0);

        // In gravity mode the raise button drops to y 0.05 and the pitch buttons are turned off.
        // Otherwise it sits at 0.26 on screens up to 400 pixels wide and at 0.22 on wider ones; a
        // 480 wide screen, for example, gets 0.22.
        if (GameData.isGravity)
        {
            raiseButton.transform.position = new Vector3(
                raiseButton.transform.position.x,
                0.05f,
                raiseButton.transform.position.z);
            // resetRect is called after every move of the raise button, here and in the other
            // methods that place it.
            raiseButton.resetRect();
            pitchDownButton.gameObject.active = false;
            pitchUpButton.gameObject.active = false;
        }
        else
        {
            if (Screen.width <= 400)
            {
                raiseButton.transform.position = new Vector3(
                    raiseButton.transform.position.x,
                    0.26f,
                    raiseButton.transform.position.z);
            }
            else
            {
                raiseButton.transform.position = new Vector3(
                    raiseButton.transform.position.x,
                    0.22f,
                    raiseButton.transform.position.z);
            }
            raiseButton.resetRect();
        }
        // In a tutorial run, teachDisplayUI reapplies visibility for teachUI's current step and
        // shows skipPic again after SetActiveRecursively.
        if (GameData.isTeach)
        {
            teachDisplayUI(controler.teachUI.myState);
        }
        if (!GameData.isTeach)
        {
            skipPic.gameObject.active = false;
        }
    }

    // Use this for initialization
    void Start()
    {
        init();
    }
    /// <summary>
    /// Builds the button set once: it records the start time, attaches and configures a ClickButton
    /// per named child, and adds the skip button only in a tutorial run.
    /// </summary>
    public override void findTransform()
    {
        startTime = Time.time;
        if (GamingStorageData.isStartPlay)
        {
            isStart = true;
        }
        // GetComponentsInChildren without arguments skips inactive objects, so everything is
        // activated first; otherwise hidden buttons would never be found or wired.
        gameObject.SetActiveRecursively(true);
        foreach (Transform child in this.GetComponentsInChildren<Transform>())
        {
            if (child.name.ToLower().Equals(ACC))
            {
                accButton = child.gameObject.AddComponent<ClickButton>();
                // Sign values used by every handler: 0 accelerate, 1 brake, 2 pitch up, 3 pitch
                // down, 4 raise, 5 reset, 6 flame push, 7 help, 8 skip.
                accButton.sign = 0;
                accButtonPic = accButton.guiTexture.texture;
                commonButtonSet(accButton);
            }
            if (child.name.ToLower().Equals(BRAKE))
            {
                brakeButton = child.gameObject.AddComponent<ClickButton>();
                // The brake button gets an extra Rect scaled by GlobalDefine.screenScale.x; at a
                // scale of 2 this is (-80, 0, 60, 0).
                brakeButton.addExtarRect(new Rect(-40 * GlobalDefine.screenScale.x, 0, 30 * GlobalDefine.screenScale.x, 0));
                brakeButton.sign = 1;
                brakeButtonPic = brakeButton.guiTexture.texture;
                commonButtonSet(brakeButton);
            }
            if (child.name.ToLower().Equals(PITCH_UP))
            {
                pitchUpButton = child.gameObject.AddComponent<ClickButton>();
                pitchUpButton.sign = 2;
                pitchUpButtonPic = pitchUpButton.guiTexture.texture;
                commonButtonSet(pitchUpButton);
                // In gravity mode the pitch buttons are turned off as soon as they are set up.
                if (GameData.isGravity)
                {
                    child.gameObject.active = false;
                }
            }
            if (child.name.ToLower().Equals(PITCH_DOWN))
            {
                pitchDownButton = child.gameObject.AddComponent<ClickButton>();
                pitchDownButton.addExtarRect(new Rect(0, 0, 80 * GlobalDefine.screenScale.x, 0));
                pitchDownButton.sign = 3;
                pitchDownButtonPic = pitchDownButton.guiTexture.texture;
                commonButtonSet(pitchDownButton);
                if (GameData.isGravity)
                {
                    child.gameObject.active = false;
                }
            }
            if (child.name.ToLower().Equals(RAISE))
            {
                raiseButton = child.gameObject.AddComponent<ClickButton>();
                // The raise button's extra Rect scales on both axes; at a scale of 1.5 by 2 it
                // becomes (0, 0, 60, 120).
                raiseButton.addExtarRect(new Rect(0, 0, 40 * GlobalDefine.screenScale.x, 60 * GlobalDefine.screenScale.y));
                raiseButton.sign = 4;
                raiseButtonPic = raiseButton.guiTexture.texture;
                commonButtonSet(raiseButton);
                if (GameData.isGravity)
                {
                    child.position = new Vector3(
                        child.gameObject.transform.position.x,
                        0.05f,
                        child.gameObject.transform.position.z);
                    raiseButton.resetRect();
                }
                else
                {
                    if (Screen.width <= 400)
                    {
                        raiseButton.transform.position = new Vector3(
                            raiseButton.transform.position.x,
                            0.26f,
                            raiseButton.transform.position.z);
                    }
                    else
                    {
                        raiseButton.transform.position = new Vector3(
                            raiseButton.transform.position.x,
                            0.22f,
                            raiseButton.transform.position.z);
                    }
                    raiseButton.resetRect();
                }
            }

            if (child.name.ToLower().Equals(RESET))
            {
                resetButton = child.gameObject.AddComponent<ClickButton>();
                resetButton.sign = 5;
                resetButtonPic = resetButton.guiTexture.texture;
                // Reset gets the pause-button animation setup instead of the cube animation that
                // commonButtonSet applies, but it is wired to the same delegates.
                commonPauseButtonAnimationSet(resetButton);
                commonClickButtonDelegateSet(resetButton);
            }


            if (child.name.ToLower().Equals(FLAME_PUSH))
            {
                // Flame push and help store no idle texture, because the handlers never swap their
                // textures.
                flamePushButton = child.gameObject.AddComponent<ClickButton>();
                flamePushButton.sign = 6;
                commonButtonSet(flamePushButton);
            }

            if (child.name.ToLower().Equals(HELP))
            {
                helpButton = child.gameObject.AddComponent<ClickButton>();
                helpButton.sign = 7;
                commonButtonSet(helpButton);
            }
        }
        // skipButton exists only when the run is a tutorial at this point; skipPic is hidden in
        // every case until teachDisplayUI shows it.
        if (GameData.isTeach)
        {
            skipButton = skipPic.gameObject.AddComponent<ClickButton>();
            skipButton.sign = 8;
            commonButtonSet(skipButton);
        }
        skipPic.gameObject.active = false;
    }
    /// <summary>
    /// Standard setup for gameplay buttons: cube animation, then the shared click delegates.
    /// </summary>
    public void commonButtonSet(ClickButton clickButton)
    {
        commonCubeButtonAnimationSet(clickButton);
        commonClickButtonDelegateSet(clickButton);
    }
    /// <summary>
    /// Called for a touch on a button. It returns false before the start delay ends, while help is
    /// open, or before ct_game.isGetReady. In every other case it returns true, even when the run
    /// has failed or ended, or when a tutorial step blocks the action.
    /// </summary>
    public override bool commonTouchButton(BaseButton obj)
    {
        if (!isStart)
        {
            return false;
        }
        if (isTeach)
        {
            return false;
        }
        if (!controler.ct_game.isGetReady) return false;
        if (!GameData.isFail && !GameData.isOver)
        {
            // A break inside a case leaves the switch, so a blocked tutorial step skips the motor
            // call, texture swap and animation for that press.
            switch (obj.sign)
            {
                // Raise works in a tutorial only outside the Titl, Nitro, NitroTips and Point
                // steps. In the Handle step the press first ends that lesson and then raises.
                case 4:
                    if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                    {
                        controler.teachUI.handleEnd();
                    }
                    if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                        break;

                    ct_motor.raise();
                    raiseButton.guiTexture.texture = raiseButtonClickPic;

                    // The IsPlaying check keeps repeated touch calls from restarting the press
                    // animation while it is still running.
                    if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                    {
                        obj.animation.Play(obj.pressAnimationStr);
                    }
                    break;
                case 0:
                    // In the Acc step, pressing accelerate ends the lesson and moves teachState to
                    // AccToBrake before the blocking checks, so acceleration still starts on this
                    // press.
                    if (GameData.isTeach && teachState == TeachUI.STATE.Acc)
                    {
                        controler.teachUI.accEnd();
                        teachState = TeachUI.STATE.AccToBrake;

                    }
                    if (GameData.isTeach && teachState == TeachUI.STATE.Brake)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                        break;

                    ct_motor.startAcc();
                    accButton.guiTexture.texture = accButtonClickPic;

                    if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                    {
                        obj.animation.Play(obj.pressAnimationStr);
                    }
                    break;
                case 1:
                    if (GameData.isTeach && teachState == TeachUI.STATE.Acc)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                        break;
                    // The Brake step is tested after the blocking checks; pressing brake ends that
                    // lesson, sets BrakeToTitl and then brakes.
                    if (GameData.isTeach && teachState == TeachUI.STATE.Brake)
                    {
                        controler.teachUI.brakeEnd();
                        teachState = TeachUI.STATE.BrakeToTitl;
                    }

                    ct_motor.startBrake();
                    brakeButton.guiTexture.texture = brakeButtonClickPic;

                    if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                    {
                        obj.animation.Play(obj.pressAnimationStr);
                    }
                    break;
                case 2:
                    // Either pitch button ends the Titl step, which moves to TitlToNitroTips, and
                    // the pitch command still runs on the same press.
                    if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                    {
                        controler.teachUI.titlEnd();
                        teachState = TeachUI.STATE.TitlToNitroTips;
                    }
                    if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                        break;
                    
                    ct_motor.startPitchUp();
                    pitchUpButton.guiTexture.texture = pitchUpButtonClickPic;

                    if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                    {
                        obj.animation.Play(obj.pressAnimationStr);
                    }
                    break;
                case 3:
                    if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                    {
                        controler.teachUI.titlEnd();
                        teachState = TeachUI.STATE.TitlToNitroTips;
                    }
                    if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                        break;
                    
                    ct_motor.startPitchDown();
                    pitchDownButton.guiTexture.texture = pitchDownButtonClickPic;

                    if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                    {
                        obj.animation.Play(obj.pressAnimationStr);
                    }
                    break;
                // On touch, reset and help only animate and play the button sound, and in a
                // tutorial run they do nothing; their real action happens on tap.
                case 5:
                case 7:
                    if (GameData.isTeach)
                        break;
                    if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                    {
                        obj.animation.Play(obj.pressAnimationStr);
                    }
                    controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                    break;
            }
        }
        return true;
    }

    /// <summary>
    /// Handles release: it restores the idle texture, stops the matching motor action and plays the
    /// unpress animation. It uses the same readiness, help, start and failed-or-over gates as
    /// touch, and the tutorial blocks mirror those of the press.
    /// </summary>
    public override void commonLeaveButton(BaseButton obj)
    {
        if (!controler.ct_game.isGetReady) return;
        if (isTeach) return;
        if (!isStart) return;
        if (GameData.isFail || GameData.isOver) return;
        switch (obj.sign)
        {
            // Acc is not blocked here; after an Acc-step press, teachState is already AccToBrake,
            // so the release always stops acceleration.
            case 0:
                if (GameData.isTeach && teachState == TeachUI.STATE.Brake)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                    break;

                accButton.guiTexture.texture = accButtonPic;
                ct_motor.endAcc();
                obj.animation.Play(obj.unPressAnimationStr);
            	break;
            case 1:
                if (GameData.isTeach && teachState == TeachUI.STATE.Acc)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                    break;

                brakeButton.guiTexture.texture = brakeButtonPic;
                ct_motor.endBrake();
                obj.animation.Play(obj.unPressAnimationStr);
                break;
            case 2:
                if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                    break;

                pitchUpButton.guiTexture.texture = pitchUpButtonPic;
                ct_motor.endPitchUp();
                obj.animation.Play(obj.unPressAnimationStr);
                break;
            case 3:
                if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                    break;

                pitchDownButton.guiTexture.texture = pitchDownButtonPic;
                ct_motor.endPitchDown();
                obj.animation.Play(obj.unPressAnimationStr);
                break;
            // Raise has no end command on the motor, so release only restores its texture and
            // animation; the Handle step is not blocked on release.
            case 4:
                if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                    break;

                raiseButton.guiTexture.texture = raiseButtonPic;
                obj.animation.Play(obj.unPressAnimationStr);
                break;
            case 5:
                if (GameData.isTeach)
                    break;
                // Animation.Play with the default mode stops other clips on the same layer, so the
                // unpress clip replaces the press clip started just before.
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                obj.animation.Play(obj.unPressAnimationStr);
            	break;            
            case 7:
                if (GameData.isTeach)
                    break;
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                obj.animation.Play(obj.unPressAnimationStr);
                break;
        }
    }

    /// <summary>
    /// Handles taps for reset (pause), skip, flame push and help, behind the readiness, help and
    /// start gates.
    /// </summary>
    public override void commonTapButton(BaseButton obj)
    {
        if (!controler.ct_game.isGetReady) return;
        if (isTeach) return;
        if (!isStart) return;
        switch (obj.sign)
        {
            case 5:
                if (GameData.isTeach)
                    break;
                if (!GameData.isFail && !GameData.isOver)
                {
                    // Pause runs through Invoke after 1/60 of a second, about 0.0167 s, while a
                    // full-screen ad is requested at the same time.
                    Invoke("pause", 1.0f / 60);
                    Adunion4Unity.Instance.ShowFullScreenAd("11");
                }
            	break;
            case 8:
                // Skip works only in a tutorial run, and only in steps not listed below, such as
                // the transition steps AccToBrake or BrakeToTitl.
                if (!GameData.isTeach)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Acc)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Brake)
                    break;

                // After ct_pause.skip, the skip picture is hidden; the tutorial state itself is
                // left to ct_pause.
                controler.ct_pause.skip();
                skipPic.gameObject.active = false;
                break;
            case 6:
                // Flame push fires on a tap rather than a hold. In a tutorial run it is blocked in
                // the listed steps; in the Nitro step the tap ends the lesson and then fires.
                if (!GameData.isFail && !GameData.isOver)
                {
                    if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.TitlToNitroTips)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.NitroTipsToPoint)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.PointToNitro)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    {
                        controler.teachUI.NitroEnd();
                    }
                    ct_motor.startFlamePush();
                }
                break;
            case 7:
                if (GameData.isTeach)
                    break;
                if (!GameData.isFail && !GameData.isOver)
                {
                    controler.helpUI.startHelp();
                    // Setting isTeach blocks every button handler until reset clears it.
                    isTeach = true;
                }
            	break;
        }
    }
    public override void commonDragButton(BaseButton obj)
    {
		
	}
    /// <summary>
    /// Kept as a named public method so Invoke can call it by name from the reset tap.
    /// </summary>
    public void pause()
    {
        controler.ct_pause.pause();
    }
    /// <summary>
    /// Hides every gameplay button. The skip picture, which also carries skipButton, is hidden only
    /// in a tutorial run.
    /// </summary>
    public void unDisplayButton()
    {
        accButton.gameObject.active = false;
        brakeButton.gameObject.active = false;
        pitchUpButton.gameObject.active = false;
        pitchDownButton.gameObject.active = false;
        raiseButton.gameObject.active = false;
        resetButton.gameObject.active = false;
        helpButton.gameObject.active = false;
        flamePushButton.gameObject.active = false;
        if (GameData.isTeach)
        {
            skipPic.gameObject.active = false;
        }
    }
    /// <summary>
    /// Records the tutorial step, hides everything, shows skipPic, then turns on the controls for
    /// that step. It relies on the enum order: chooseMode through Titl, then Nitro and later. A
    /// state before chooseMode, or one that falls between Titl and Nitro in the enum, leaves only
    /// skipPic shown.
    /// </summary>
    public void teachDisplayUI(TeachUI.STATE state)
    {
        teachState = state;
        unDisplayButton();
        skipPic.gameObject.active = true;
        // The early steps show only accelerate and brake, and with buttons steering the tilt step
        // its pitch buttons.
        if (state >= TeachUI.STATE.chooseMode && state <= TeachUI.STATE.Titl)
        {
            accButton.gameObject.active = true;
            brakeButton.gameObject.active = true;
            pitchUpButton.gameObject.active = state == TeachUI.STATE.Titl && !GameData.isGravity;
            pitchDownButton.gameObject.active = state == TeachUI.STATE.Titl && !GameData.isGravity;
        }
        else if (state >= TeachUI.STATE.Nitro)
        {
            resetButton.gameObject.active = true;
            helpButton.gameObject.active = false;
            resetButton.gameObject.active = false;
            accButton.gameObject.active = true;
            brakeButton.gameObject.active = true;
            if (!GameData.isGravity)
            {
                pitchUpButton.gameObject.active = true;
                pitchDownButton.gameObject.active = true;
                if (Screen.width <= 400)
                {
                    raiseButton.transform.position = new Vector3(
                        raiseButton.transform.position.x,
                        0.26f,
                        raiseButton.transform.position.z);
                }
                else
                {
                    raiseButton.transform.position = new Vector3(
                        raiseButton.transform.position.x,
                        0.22f,
                        raiseButton.transform.position.z);
                }
                raiseButton.resetRect();
            }
            else
            {
                raiseButton.transform.position = new Vector3(
                    raiseButton.transform.position.x,
                    0.05f,
                    raiseButton.transform.position.z);
                raiseButton.resetRect();
            }
            raiseButton.gameObject.active = true;
            controler.gamingDisplayUI.teachDisplayUI(teachState);
        }
    }
    /// <summary>
    /// Hides the same buttons as unDisplayButton; it is called when the game pauses.
    /// </summary>
    public void pauseUnDisplayButton()
    {
        accButton.gameObject.active = false;
        brakeButton.gameObject.active = false;
        pitchUpButton.gameObject.active = false;
        pitchDownButton.gameObject.active = false;
        raiseButton.gameObject.active = false;
        resetButton.gameObject.active = false;
        helpButton.gameObject.active = false;
        flamePushButton.gameObject.active = false;
        if (GameData.isTeach)
        {
            skipPic.gameObject.active = false;
        }
    }
    /// <summary>
    /// Brings the controls back after a pause. A tutorial run goes back through teachDisplayUI; a
    /// normal run shows every control with the raise button placed for the steering mode.
    /// </summary>
    public void pauseDisplayButton()
    {
        if (GameData.isTeach)
        {
            teachDisplayUI(controler.teachUI.myState);
            // skipButton is set only if the run was a tutorial when findTransform ran.
            skipButton.gameObject.active = true;
        }
        else
        {
            accButton.gameObject.active = true;
            brakeButton.gameObject.active = true;
            if (!GameData.isGravity)
            {
                pitchUpButton.gameObject.active = true;
                pitchDownButton.gameObject.active = true;
                if (Screen.width <= 400)
                {
                    raiseButton.transform.position = new Vector3(
                        raiseButton.transform.position.x,
                        0.26f,
                        raiseButton.transform.position.z);
                }
                else
                {
                    raiseButton.transform.position = new Vector3(
                        raiseButton.transform.position.x,
                        0.22f,
                        raiseButton.transform.position.z);
                }
                raiseButton.resetRect();
            }
            else
            {
                raiseButton.transform.position = new Vector3(
                    raiseButton.transform.position.x,
                    0.05f,
                    raiseButton.transform.position.z);
                raiseButton.resetRect();
            }
            raiseButton.gameObject.active = true;
            resetButton.gameObject.active = true;
            helpButton.gameObject.active = true;
            flamePushButton.gameObject.active = true;
        }
        // The reset button's unpress animation plays in both branches, after the visibility
        // changes.
        resetButton.animation.Play(resetButton.unPressAnimationStr);
    }
    /// <summary>
    /// Puts the idle texture back on the five buttons that have pressed textures, so none of them
    /// stays in the pressed look after the run ends.
    /// </summary>
    public void over()
    {
        accButton.guiTexture.texture = accButtonPic;
        brakeButton.guiTexture.texture = brakeButtonPic ;
        pitchUpButton.guiTexture.texture = pitchUpButtonPic ;
        pitchDownButton.guiTexture.texture = pitchDownButtonPic ;
        raiseButton.guiTexture.texture = raiseButtonPic ;
    }
    // Update is called once per frame
    void Update()
    { 
        // Ends the start delay and, off Android, drives the motor from the keyboard each frame. It
        // does not check isTeach or the tutorial step.
        if (
            !controler.ct_game.isGetReady) return;
        // For example, with startTime 10.0, at Time.time 11.3 the elapsed 1.3 s exceeds 1.2 and
        // input is enabled from then on.
        if (Time.time - startTime > 1.2f)
        {
            isStart = true;
        }
        if (!isStart) return;
        if (Application.platform == RuntimePlatform.Android) return;
        if (GameData.isOver || GameData.isFail)
            return;
        // Each arrow key calls start while held and end otherwise, so the end calls also run on
        // every frame with no key down.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            ct_motor.startAcc();
        }
        else
        {
            ct_motor.endAcc();
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            ct_motor.startBrake();
        }
        else
        {
            ct_motor.endBrake();
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            ct_motor.startPitchUp();
        }
        else
        {
            ct_motor.endPitchUp();
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            ct_motor.startPitchDown();
        }
        else
        {
            ct_motor.endPitchDown();
        }
        // Space only calls raise while held; there is no matching release call.
        if (Input.GetKey(KeyCode.Space))
        {
            ct_motor.raise();
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            ct_motor.startAcc();
        }
        else
        {
            ct_motor.endAcc();
        }
        // Holding F2 sets flamePushTime to 3 and starts flame push again on every frame.
        if (Input.GetKey(KeyCode.F2))
        {
            GamingStorageData.flamePushTime = 3f;
            ct_motor.startFlamePush();
        }
    }
}
