/*
 * Runs a step-by-step tutorial on top of live gameplay, one lesson at a time. Each lesson's Start
 * method stops sound and freezes game time. It shows an overlay, often with an animated finger
 * placed at a control, calls ct_motor.teachSetNoUse and records the stage in myState. The matching
 * End method resumes audio, restores timeScale 1, hides the overlay and moves to the next "To"
 * stage. Taps reach commonTapButton through the ClickButton signs that findTransform assigns, and
 * most stages are also copied into controler.gamingClickUI.teachState.
 */
using UnityEngine;

public class TeachUI : BaseUILogic {
	/// <summary>
	/// Stages in tutorial order; each "XToY" value means play has resumed after lesson X and is
	/// waiting for lesson Y.
	/// </summary>
	public enum STATE{
		chooseMode,
		Acc,
		AccToBrake,
		Brake,
		BrakeToTitl,
		Titl,
		TitlToNitroTips,
		NitroTips,
		NitroTipsToPoint,
		Point,
		PointToNitro,
		Nitro,
		NitroToHandle,
		Handle,
		HandleToResult
	}
	
	public Controler controler;
	public STATE myState;
	
	public GameObject chooseModeObj;
	public GUITexture modeGravityPic;
	public GUITexture modeButtonPic;
	public ClickButton modeGravityButton;
	public ClickButton modeButtonButton;
	public GUITexture okPic;
	public ClickButton okButton;
	public GUITexture buttonDuihao;
	public GUITexture gravityDuihao;
	
	public GameObject accObj;
	public GameObject accFinger;
	
	public GameObject brakeObj;
	public GameObject brakeFinger;
	
	public GameObject titlButtonobj;
	public GameObject titlGravityobj;
	public GameObject titlFinger;
	public GameObject titlGravity;
	/// <summary>
	/// Taken from realtimeSinceStartup because titlStart sets timeScale to 0, and scaled game time
	/// does not advance while frozen.
	/// </summary>
	public float titlStartTime;
	
	/// <summary>
	/// Cleared by reset; nothing in this class sets it true.
	/// </summary>
	public bool isFirstDropGround;
	
	public GameObject nitroButtonObj;
	public GameObject nitroFinger;
	public GameObject nitroTipsObj;
	public GameObject nitroHandPic;
	public GUITexture nitroTipsPic;
	public ClickButton nitroTipsButton;
	
	public GameObject pointObj;
	public GUITexture pointPic;
	public ClickButton pointButton;
	/// <summary>
	/// Becomes true on the first pointStart, so the point lesson appears once; reset leaves it set.
	/// </summary>
	public bool isReachPoint;
	public GUITexture pointTipsPic;
	
	public GameObject handleButtonObj;
	public GameObject handleGravityObj;
	public GameObject handleButtonFinger;
	public GameObject handleGravityFinger;
	
	/// <summary>
	/// Rewinds an in-between stage so earlier lessons repeat. For example, NitroToHandle becomes
	/// PointToNitro, and TitlToNitroTips or NitroTipsToPoint becomes AccToBrake. Other states are
	/// left unchanged.
	/// </summary>
	public void reset(){
		isFirstDropGround = false;
		if(myState==STATE.NitroToHandle){
			myState = STATE.PointToNitro;
		}
		
		if(myState==STATE.TitlToNitroTips || myState==STATE.NitroTipsToPoint){
			myState = STATE.AccToBrake;
		}
	}
	
	void Start () {
		init();
	}
	
	override public void findTransform(){
		// Each picture gets a ClickButton at runtime, and its sign is what commonTapButton
		// switches on to pick the action.
		modeGravityButton = modeGravityPic.gameObject.AddComponent<ClickButton>();
		modeGravityButton.sign = (int)SIGN.CHOOSE_GRAVITY;
		commonSmallButtonSet(modeGravityButton);
		
		modeButtonButton = modeButtonPic.gameObject.AddComponent<ClickButton>();
		modeButtonButton.sign = (int)SIGN.CHOOSE_BUTTON;
		commonSmallButtonSet(modeButtonButton);
		
		okButton = okPic.gameObject.AddComponent<ClickButton>();
		okButton.sign = (int)SIGN.TEACH_CHOOSE_OK;
		commonSmallButtonSet(okButton);
		
		nitroTipsButton = nitroTipsPic.gameObject.AddComponent<ClickButton>();
		nitroTipsButton.sign = (int)SIGN.TEACH_NITRO_OK;
		commonSmallButtonSet(nitroTipsButton);
		
		pointButton = pointPic.gameObject.AddComponent<ClickButton>();
		pointButton.sign = (int)SIGN.TEACH_POINT_OK;
		commonSmallButtonSet(pointButton);
	}
	
	/// <summary>
	/// Applies the base class's press animation and delegate wiring, so taps are routed back to
	/// this class's common*Button overrides.
	/// </summary>
	public void commonSmallButtonSet(ClickButton clickButton){
		commonCubeButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}
	
	public void startTeach(){
		chooseModeStart();
	}
	
	public void chooseModeStart(){
		// Game time stays frozen for the whole mode-choice screen. It is released only by the OK
		// tap.
		Time.timeScale = 0.0f;
		myState = STATE.chooseMode;
		
		chooseModeObj.SetActiveRecursively(true);
		controler.gamingDisplayUI.unDisplayUI();
		controler.gamingClickUI.unDisplayButton();
		
		// The stored value picks which check mark shows: 0 means button mode and any other value
		// means gravity.
		setDuihao(FileData.isUseGravity);
		controler.myAudio.stopAllSound();
	}
	
	/// <summary>
	/// Any index other than 0, not only 1, shows the gravity check mark.
	/// </summary>
	public void setDuihao(int index){
		if(index == 0){
			buttonDuihao.gameObject.active = true;
			gravityDuihao.gameObject.active = false;
		}else{
			buttonDuihao.gameObject.active = false;
			gravityDuihao.gameObject.active = true;
		}
	}
	
	public void chooseModeEnd(int index){
		// Saved at once on each mode tap, while the choice screen stays open until OK is pressed.
		FileData.isUseGravity = index;
		FileData.saveIsUseGravity();
		setDuihao(index);
	}
	
	public void accStart(){
		controler.myAudio.stopAllSound();
		controler.gamingClickUI.isTeach = false;
		myState = STATE.Acc;
		
		accObj.SetActiveRecursively(true);
		// The finger is offset from the accelerator button by (0.06, -0.12, 10). Later lessons use
		// -0.16 for y.
		accFinger.gameObject.transform.position = controler.gamingClickUI.accButton.gameObject.transform.position + new Vector3(0.06f,-0.12f,10);
		accFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		
		// Only this lesson passes the stage through teachDisplayUI on both UIs. Later lessons set
		// gamingClickUI.teachState directly.
		controler.gamingDisplayUI.teachDisplayUI(myState);
		controler.gamingClickUI.teachDisplayUI(myState);
		controler.ct_motor.teachSetNoUse();
		Time.timeScale = 0.0f;
	}
	
	public void accEnd(){
		
		controler.myAudio.resume();
		myState = STATE.AccToBrake; 
		
		accObj.SetActiveRecursively(false);
		// Unfreezes play so the rider can move until the brake lesson is triggered.
		Time.timeScale = 1.0f;
	}
	
	public void brakeStart(){
		controler.myAudio.stopAllSound();
		myState = STATE.Brake;
		
		brakeObj.SetActiveRecursively(true);
		brakeFinger.gameObject.transform.position = controler.gamingClickUI.brakeButton.gameObject.transform.position + new Vector3(0.06f,-0.16f,10);
		brakeFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		controler.gamingClickUI.teachState = myState;
		controler.ct_motor.teachSetNoUse();
		Time.timeScale = 0.0f;
	}
	
	public void brakeEnd(){
		controler.myAudio.resume();
		myState = STATE.BrakeToTitl;
		
		brakeObj.SetActiveRecursively(false);
		Time.timeScale = 1.0f;
	}
	
	public void titlStart(){
		controler.myAudio.stopAllSound();
		Time.timeScale = 0.0f;
		
		
		myState = STATE.Titl;
		
		//if use button type
		if(!GameData.isGravity){
			titlButtonobj.SetActiveRecursively(true);
			titlFinger.gameObject.transform.position = controler.gamingClickUI.pitchUpButton.gameObject.transform.position + new Vector3(0.06f,-0.16f,10);
			titlFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		}else{
			titlGravityobj.SetActiveRecursively(true);
			titlGravity.GetComponent<PauseButtonAnimation>().playAniamtion("TitlGravity");
			// Recorded only in gravity mode. The button branch leaves the previous value.
			titlStartTime = Time.realtimeSinceStartup;
		}
		controler.ct_motor.teachSetNoUse();
		
		
		controler.gamingClickUI.teachDisplayUI(myState);
	}
	
	public void titlEnd(){
		controler.myAudio.resume();
		myState = STATE.TitlToNitroTips;
		controler.gamingClickUI.teachState = myState;
		
		// Both overlays are hidden, then the matching hint is turned back on below. It stays
		// animated during TitlToNitroTips until NitroTipsStart calls titlTipsEnd.
		titlButtonobj.SetActiveRecursively(false);
		titlGravityobj.SetActiveRecursively(false);
		Time.timeScale = 1.0f;
		
		if(!GameData.isGravity){
			titlFinger.gameObject.active = true;
			titlFinger.gameObject.transform.position = controler.gamingClickUI.pitchUpButton.gameObject.transform.position + new Vector3(0.06f,-0.16f,10);
			titlFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		}else{
			titlGravity.gameObject.active = true;
			titlGravity.GetComponent<PauseButtonAnimation>().playAniamtion("TitlGravity");
		}
	}
	
	public void titlTipsEnd(){
		titlButtonobj.SetActiveRecursively(false);
		titlGravityobj.SetActiveRecursively(false);
	}
	
	public void NitroStart(){
		controler.myAudio.stopAllSound();
		Time.timeScale = 0.0f;
		myState = STATE.Nitro;
		controler.gamingClickUI.teachState = myState;
		nitroButtonObj.SetActiveRecursively(true);
		nitroFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
		
		controler.ct_motor.teachSetNoUse();
	}
	
	public void NitroEnd(){
		controler.myAudio.resume();
		myState = STATE.NitroToHandle;
		controler.gamingClickUI.teachState = myState;
		nitroButtonObj.SetActiveRecursively(false);
		Time.timeScale = 1.0f;
	}
	
	public void NitroTipsStart(){
		titlTipsEnd();
		
		// A count of zero or less is replaced by 2, so the flame-push display never starts empty.
		if(GamingStorageData.flamePushTime <= 0){
			GamingStorageData.flamePushTime = 2;
		}
		
		controler.gamingDisplayUI.displayFlamePush( GamingStorageData.flamePushTime );
		
		
		controler.myAudio.stopAllSound();
		Time.timeScale = 0.0f;
		myState = STATE.NitroTips;
		nitroTipsObj.SetActiveRecursively(true);
		controler.gamingClickUI.teachState = myState;
		controler.ct_motor.teachSetNoUse();
		nitroHandPic.GetComponent<PauseButtonAnimation>().playAniamtion("notirTips");
		
		
		// Hides the air-time and rotation counters, including both rotateCountSign entries, so
		// they don't cover the nitro tips.
		controler.gamingDisplayUI.inAirTime.gameObject.active = false;
		controler.gamingDisplayUI.inAirTimeSign.gameObject.active = false;
		controler.gamingDisplayUI.rotateCount.gameObject.active = false;
		controler.gamingDisplayUI.rotateCountSign[0].gameObject.active = false;
		controler.gamingDisplayUI.rotateCountSign[1].gameObject.active = false;
	}
	
	public void NitroTipsEnd(){
		controler.myAudio.resume();
		Time.timeScale = 1.0f;
		myState = STATE.NitroTipsToPoint;
		controler.gamingClickUI.teachState = myState;
		nitroTipsObj.SetActiveRecursively(false);
	}
	
	
	public void pointStart(){
		// Repeated triggers are ignored, so the point overlay and pause happen at most once.
		if(isReachPoint){
			return ;
		}
		controler.myAudio.stopAllSound();
		isReachPoint = true;
		Time.timeScale = 0.0f;
		myState = STATE.Point;
		pointObj.SetActiveRecursively(true);
		pointTipsPic.GetComponent<PauseButtonAnimation>().playAniamtion("point");
		controler.gamingClickUI.teachState = myState;
		controler.ct_motor.teachSetNoUse();
	}
	
	public void pointEnd(){
		controler.myAudio.resume();
		Time.timeScale = 1.0f;
		// Play resumes in PointToNitro; reset rewinds to this stage from NitroToHandle.
		myState = STATE.PointToNitro;
		controler.gamingClickUI.teachState = myState;
		pointObj.SetActiveRecursively(false);
	}
	
	public void handleStart(){
		controler.myAudio.stopAllSound();
		Time.timeScale = 0.0f;
		myState = STATE.Handle;
		controler.gamingClickUI.teachState = myState;
		// Both branches point the finger at raiseButton with the same offset and differ only in
		// which overlay is shown.
		if(!GameData.isGravity){
			handleButtonObj.SetActiveRecursively(true);
			handleButtonFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
			handleButtonFinger.gameObject.transform.position = controler.gamingClickUI.raiseButton.gameObject.transform.position + new Vector3(0.06f,-0.16f,10);
		}else{
			handleGravityObj.SetActiveRecursively(true);
			handleGravityFinger.GetComponent<PauseButtonAnimation>().playAniamtion("finger");
			handleGravityFinger.gameObject.transform.position = controler.gamingClickUI.raiseButton.gameObject.transform.position + new Vector3(0.06f,-0.16f,10);
		}
		controler.ct_motor.teachSetNoUse();
	}
	
	public void handleEnd(){
		controler.myAudio.resume();
		myState = STATE.HandleToResult;
		controler.gamingClickUI.teachState = myState;
		// Both overlays are hidden without checking the mode, since only one of them was shown.
		handleButtonObj.SetActiveRecursively(false);
		handleGravityObj.SetActiveRecursively(false);
		Time.timeScale = 1.0f;
	}
	
	
	override public bool commonTouchButton(BaseButton obj){
		// The press animation is started only if it isn't already playing, so holding a button
		// doesn't restart it. The result is always true.
		if(!obj.animation.IsPlaying(obj.pressAnimationStr)){
			obj.animation.Play(obj.pressAnimationStr);
		}
		return true;
	}
	
	
	override public void commonTapButton(BaseButton obj){
		switch(obj.sign){
		case (int)SIGN.CHOOSE_BUTTON:
			chooseModeEnd(0);
			break;
		case (int)SIGN.CHOOSE_GRAVITY:
			chooseModeEnd(1);
			break;
		case (int)SIGN.TEACH_CHOOSE_OK:
			// Time is unfrozen before accStart, which freezes it again after setting up the
			// accelerator lesson.
			Time.timeScale = 1.0f;
			chooseModeObj.SetActiveRecursively(false);
			accStart();
			break;
		// Only these three lessons end from a tap on this UI. The other End methods are not called
		// within this class.
		case (int)SIGN.TEACH_NITRO_OK:
			NitroTipsEnd();
			break;
		case (int)SIGN.TEACH_POINT_OK:
			pointEnd();			
			break;
		}
	}
	
	
	/// <summary>
	/// Leave and drag events are ignored by tutorial buttons.
	/// </summary>
	override public void commonLeaveButton(BaseButton obj){
		
	}
	
	override public void commonDragButton(BaseButton obj){
		
	}
	
	
	
}
