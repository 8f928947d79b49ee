/*
 * Runs the game-over screen after the player dies. dieStartUI opens a listen window: the listen
 * button appears after 0.4 s and displayUI is scheduled for 3 s, but a tap on that button or the
 * Escape key can call it sooner, and the isListen flag lets only the first call do anything.
 * displayUI then either reloads the level at once while the motor still allows retries, or slides
 * in a panel with continue, restart, menu and garage buttons plus mission or tip text. Buttons are
 * dispatched by their sign, and isLimit decides whether the main buttons or the limit panel's
 * check and no buttons respond.
 */
using UnityEngine;
using System;

public partial class DieClickUI : BaseUILogic {
	public const string LEFT_APPEAR = "LeftAppear";
	public const string RIGHT_APPEAR = "RightAppear";
	public const string LEFT_DIS_APPEAR = "LeftDisappear";
	public const string RIGHT_DIS_APPEAR = "RightDisappear";
	public Controler controler;
	public GameObject allObj;
	public GUIText[] missionText;
	public GUITexture[] missionIsDone;
	public Texture[] missionPic;
	public GUIText[] tipsText;
	public GUIText continueSign_haveNoRetry;
	public GUITexture continueGui;
	public GUIText continueCost;
	public GUIText continueSign_haveRetry;
	public GUIText restartSign;
	public GUIText menuSign;
	public GUIText garageSign;
	public GUITexture gray;
	public GUITexture whiteDown;
	public GUITexture whiteUp;
	public GUIText failedText;
	public GUIText tipsSignText;
	
	public GUITexture restartButtonPic;
	public GUITexture continueButtonPic;
	public GUITexture menuButtonPic;
	public GUITexture listenButtonPic;
	public GUITexture garageButtonPic;
	/// <summary>
	/// Per-mission result read by displayMissionUI after checkMission runs: 0 shows missionPic[0],
	/// any other value shows missionPic[1].
	/// </summary>
	public int[] completeSituation;
	public int situation;

	public ClickButton listenButton;
	public ClickButton restartButton;
	public ClickButton continueButton;
	public ClickButton menuButton;
	public ClickButton garageButton;
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	/// <summary>
	/// True from dieStartUI until the first displayUI call. While it is true, Escape and the listen
	/// button can bring the panel up early; once cleared, any later scheduled displayUI call does
	/// nothing.
	/// </summary>
	public bool isListen;

	public GameObject left;
	public GameObject right;

	/// <summary>
	/// Set by limitUIDisplay and cleared by limitUIUnDisplay. While it is true, the continue,
	/// restart, menu and garage buttons neither animate nor act, and only check and no respond.
	/// </summary>
	public bool isLimit ;
	public GameObject limitObj;
	public GUITexture checkButtonPic;
	public GUITexture noButtonPic;
	public ClickButton checkButton;
	public ClickButton noButton;


	/// <summary>
	/// CancelInvoke drops any pending displayUI, invokeListenStart or setAllStateFalse call, so a
	/// queued timer cannot reopen or hide parts of the panel after it has been switched off.
	/// </summary>
	public void reset(){
		CancelInvoke();
		allObj.SetActiveRecursively(false);
	}
	void Start(){

		init();
	}

	/// <summary>
	/// Each button object gets both a PauseButtonAnimation and a ClickButton, because the touch and
	/// leave handlers look the animation up on the same object. The sign set here is the key every
	/// handler switch dispatches on. makeCommon runs last, so the shared panel exists before any
	/// display call.
	/// </summary>
	public override void findTransform ()
	{
		restartButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		restartButton = restartButtonPic.gameObject.AddComponent<ClickButton>();
		restartButton.sign = ConstData.BUTTON_RESTART;
		commonButtonSet(restartButton);

		continueButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		continueButton = continueButtonPic.gameObject.AddComponent<ClickButton>();
		continueButton.sign = ConstData.BUTTON_CONTINUE ;
		commonButtonSet(continueButton);

		listenButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		listenButton = listenButtonPic.gameObject.AddComponent<ClickButton>();
		listenButton.sign = ConstData.BUTTON_LISTEN;
		commonButtonSet(listenButton);

		menuButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		menuButton = menuButtonPic.gameObject.AddComponent<ClickButton>();
		menuButton.sign = ConstData.BUTTON_MENU;
		commonButtonSet(menuButton);

		garageButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		garageButton = garageButtonPic.gameObject.AddComponent<ClickButton>();
		garageButton.sign = ConstData.BUTTON_GARAGE;
		commonButtonSet(garageButton);

		checkButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		checkButton = checkButtonPic.gameObject.AddComponent<ClickButton>();
		checkButton.sign = ConstData.BUTTON_LIMIT_CHECK;
		commonButtonSet(checkButton);

		noButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		noButton = noButtonPic.gameObject.AddComponent<ClickButton>();
		noButton.sign = ConstData.BUTTON_LIMIT_NO;
		commonButtonSet(noButton);

		makeCommon();
	}

	/// <summary>
	/// Loads the shared prefab from Resources, instantiates it, gives it the same controler and
	/// initialises it, then keeps it inactive until displayBaseUI turns it on. The handlers check
	/// commonClickUI for null and for isPurchase.
	/// </summary>
	public void makeCommon(){
		commonClickObj = Resources.Load("GUI/Common/Common") as GameObject;
		commonClickObj = Instantiate(commonClickObj) as GameObject;
		commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
		commonClickUI.controler = controler;
		commonClickUI.init();
		commonClickObj.SetActiveRecursively(false);
	}

	public void commonButtonSet(ClickButton clickButton){
		commonPauseButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}

	/// <summary>
	/// Touches are ignored while the shared panel is missing or in purchase mode. Otherwise the
	/// press animation and click sound play only when that animation is not already running and the
	/// button belongs to the active group: the main four when isLimit is false, check and no when
	/// it is true. The listen button matches no case and gets no feedback.
	/// </summary>
	public override bool commonTouchButton(BaseButton obj){
		if(commonClickUI == null){
			return true;
		}
		if(commonClickUI.isPurchase){
			return true;
		}
		switch(obj.sign){
		case ConstData.BUTTON_CONTINUE:
		case ConstData.BUTTON_RESTART:
		case ConstData.BUTTON_MENU:
		case ConstData.BUTTON_GARAGE:
			if(!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr)){
				if(!isLimit){
					obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
					controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);	
				}
			}
			break;
		case ConstData.BUTTON_LIMIT_CHECK:
		case ConstData.BUTTON_LIMIT_NO:
			if(!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr)){
				if(isLimit){
					obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
					controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);	
				}
			}
			break;
		}
		return true;
	}

	/// <summary>
	/// Escape during the listen window, once the listen button is visible, hides that button and
	/// brings the panel up after 0.1 s. Outside the listen window it closes the platform screen
	/// view if one is showing.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(isListen && listenButtonPic.gameObject.active){
				Invoke("displayUI",0.1f);
				listenButtonPic.gameObject.active = false;
			}
			if(!isListen && Platform.checkScreenViewIsShowing()){
				Platform.closeScreenView();
			}
		}
	}

	public override void commonTapButton(BaseButton obj){
		switch(obj.sign){
		// This runs before the purchase checks below, so tapping the listen button opens the panel
		// even when the shared panel is missing or busy with a purchase.
		case ConstData.BUTTON_LISTEN:
			if(isListen){
				displayUI();
			}
			break;
		}
		// All other buttons are ignored while the shared panel is absent or a purchase is in
		// progress.
		if(commonClickUI == null){
			return ;
		}
		if(commonClickUI.isPurchase){
			return ;
		}
		switch(obj.sign){
		// Continue does not reset GamingStorageData, so the retry count carries into the reloaded
		// level. Restart, menu and garage all clear it.
		case ConstData.BUTTON_CONTINUE:
			if(isLimit){
				return ;
			}
			Adunion4Unity.Instance.ShowFullScreenAd("28");
			// Once the stored retry count reaches the motor's allowance, each continue costs
			// coins, one Func.getDieCoin() unit more per extra retry. With an allowance of 2 and a
			// stored count of 3 the price is (3 - 2 + 1) = 2 units. setAllState shows the same
			// figure on continueCost.
			if(GamingStorageData.retryCount >=  controler.ct_motor.myMotor.retryCount){
				if(FileData.coinCount >= (GamingStorageData.retryCount - controler.ct_motor.myMotor.retryCount + 1)*Func.getDieCoin()){
					FileData.coinCount = FileData.coinCount - (GamingStorageData.retryCount - controler.ct_motor.myMotor.retryCount + 1)*Func.getDieCoin();
					FileData.saveCoin();
					GameData.isRestartScene = ConstData.ISRESTARTSCENE;
					controler.loadingUI.displyLoading(ConstData.LOADINGLEVEL);
					controler.myAudio.stopAllSound();
					// The level number shown is 1-based, with SMALL_MAP_COUNT small levels per big map;
					// for example, big 1 and small 3 gives level 19.
					Platform.continueLevelFlurrySend("level "+(GameData.bigMapIndex*AdjustData.SMALL_MAP_COUNT+GameData.smallMapIndex+1)+"  die continue");
				}else{
					// With too few coins the store opens and isPurchase is set, which blocks every
					// button here except listen.
					commonClickUI.isPurchase = true;
					commonClickUI.storeUi.displayStoreUi();
					Platform.clickStoreFlurrySend("click store from level die continue!");
				}
			}else{
				// Retries still within the allowance reload the level at no cost.
				GameData.isRestartScene = ConstData.ISRESTARTSCENE;
				controler.loadingUI.displyLoading(ConstData.LOADINGLEVEL);
				controler.myAudio.stopAllSound();
			}
			Platform.hideFreatureView();
			break;
		case ConstData.BUTTON_MENU:
			if(isLimit){
				return;
			}
			// Menu, garage and limit check each set exactly one of isToLevel, isToGarage and
			// isToLimit, clear the stored run, and load the selection scene without the restart
			// flag.
			GameData.isToLevel = true;
			GameData.isToGarage = false;
			GameData.isToLimit= false ;
			GamingStorageData.reset();
			GameData.isRestartScene = ConstData.ISRESTARTSCENE_NOT;
			controler.loadingUI.displyLoading(ConstData.SELECTLEVEL);
			Platform.hideFreatureView();
			break;
		// Restart clears the stored run, so retry counting starts over, then reloads the level
		// with the restart flag.
		case ConstData.BUTTON_RESTART:
			if(isLimit){
				return;
			}
			Adunion4Unity.Instance.ShowFullScreenAd("25");
			GamingStorageData.reset();
			GameData.isRestartScene = ConstData.ISRESTARTSCENE;
			controler.loadingUI.displyLoading(ConstData.LOADINGLEVEL);
			Platform.hideFreatureView();
			controler.myAudio.stopAllSound();
			break;
		case ConstData.BUTTON_GARAGE:
			if(isLimit){
				return;
			}
			Adunion4Unity.Instance.ShowFullScreenAd("27");
			GameData.isToLevel = false;
			GameData.isToLimit= false ;
			GameData.isToGarage = true;
			GamingStorageData.reset();
			GameData.isRestartScene = ConstData.ISRESTARTSCENE_NOT;
			controler.loadingUI.displyLoading(ConstData.SELECTLEVEL);
			Platform.hideFreatureView();
			break;
		// No only closes the limit panel, which lets the main buttons respond again.
		case ConstData.BUTTON_LIMIT_NO:
			if(!isLimit){
				return;
			}
			Debug.Log("+++  dieclickUI   6");
			limitUIUnDisplay();
			break;
		// Check closes the limit panel first, then leaves for the selection scene with isToLimit
		// set.
		case ConstData.BUTTON_LIMIT_CHECK:
			if(!isLimit){
				return;
			}
			Debug.Log("+++  dieclickUI  5");
			limitUIUnDisplay();
			GameData.isToLevel = false;
			GameData.isToGarage = false;
			GameData.isToLimit= true;
			GamingStorageData.reset();
			GameData.isRestartScene = ConstData.ISRESTARTSCENE_NOT;
			controler.loadingUI.displyLoading(ConstData.SELECTLEVEL);
			Platform.hideFreatureView();
			break;
		}
	}

	public override void commonLeaveButton(BaseButton obj){
		if(commonClickUI == null){
			return ;
		}
		if(commonClickUI.isPurchase){
			return ;
		}
		obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.unPressAnimationStr);
	}
	public override void commonDragButton(BaseButton obj){
		
	}

	/// <summary>
	/// isListen is set at once while both Invokes fire later, so during the first 3 s Escape or the
	/// listen button can open the panel early.
	/// </summary>
	public void dieStartUI(){
		Invoke("invokeListenStart",0.4f);
		Invoke("displayUI",3.0f);
		isListen = true;
	}

	public void invokeListenStart(){
		listenButtonPic.gameObject.active = true;
	}

	/// <summary>
	/// The side panels start their exit animations before setAllStateFalse deactivates them 0.1 s
	/// later. The loop assumes missionText and missionIsDone hold at least 3 entries.
	/// </summary>
	public void unDisplayUI(){
		gray.animation.Play(ConstData.GRAY_DISAPPEAR);
		whiteUp.gameObject.active = false;
		whiteDown.gameObject.active = false;
		left.animation.Play(LEFT_DIS_APPEAR);
		right.animation.Play(RIGHT_DIS_APPEAR);
		Invoke("setAllStateFalse",0.1f);
		for(int i = 0 ; i < 3 ; i ++){
			missionText[i].gameObject.active = false;
			missionIsDone[i].gameObject.active = false;
		}
	}

	/// <summary>
	/// While retries remain, the level reloads with the restart flag and the panel is never shown.
	/// Otherwise the gameplay buttons and display are hidden and the panel appears, with tips
	/// during teaching and missions otherwise. successCount then rises, and on every even count
	/// outside teaching Platform.overScreenShowView runs: going from 1 to 2 calls it, going from 2
	/// to 3 does not. On big map 0, dying at one of the four listed small levels can also open the
	/// limit panel.
	/// </summary>
	public void displayUI(){
		if(isListen){
			isListen = false;
			if(controler.ct_motor.myMotor.retryCount > GamingStorageData.retryCount){
				GameData.isRestartScene = ConstData.ISRESTARTSCENE;
				controler.loadingUI.displyLoading(ConstData.LOADINGLEVEL);
			}else{
				controler.gamingClickUI.unDisplayButton();
				controler.gamingDisplayUI.unDisplayUI();
				displayBaseUI();
				if(GameData.isTeach){
					displayTipsUI();
				}else{
					displayMissionUI();
				}
				
				Platform.showFreatureView(ConstData.BTN_CENTER_DOWN);
				
				Adunion4Unity.Instance.ShowFullScreenAd("12");
				GameData.successCount ++;
				if(GameData.successCount%2 == 0&&!GameData.isTeach){
					Platform.overScreenShowView();
				}

				if(GameData.bigMapIndex == 0){
					if(GameData.smallMapIndex == ConstData.FIND_SMALLLEVEL_4 || 
					   GameData.smallMapIndex == ConstData.FIND_SMALLLEVEL_6 || 
					   GameData.smallMapIndex == ConstData.FIND_SMALLLEVEL_11 || 
					   GameData.smallMapIndex == ConstData.FIND_SMALLLEVEL_15){
						if(checkAppearLimit(GameData.smallMapIndex)){
							Platform.limitFlurrySend("limit click from level "+(GameData.smallMapIndex+1));
							limitUIDisplay();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns true until a stored deadline passes. The first call that finds the "-10" marker in
	/// FileData.loadingTime replaces it with now plus AdjustData.limitDay days and saves it. Later
	/// calls parse the saved time and compare it with the current time.
	/// </summary>
	public bool checkLimit(){
		if(FileData.loadingTime.Equals("-10")){
			FileData.loadingTime = DateTime.Now.AddDays(AdjustData.limitDay).ToString();
			FileData.saveLoadTime();
		}
		if(DateTime.Compare(DateTime.Parse(FileData.loadingTime),DateTime.Now) < 0){
			return false;			
		}
		return true;
	}
	//这里监测第X个记录是否显示。
	public bool checkAppearLimit(int small){
		if(!checkLimit()){
			return false;
		}
		if(small == ConstData.FIND_SMALLLEVEL_4){
			if(FileData.limitRecormd[0] == 0){
				FileData.setRecord(0);
				return true;
			}else{
				return false;
			}
		}else if(small == ConstData.FIND_SMALLLEVEL_6){
			if(FileData.limitRecormd[1] == 0){
				FileData.setRecord(1);
				return true;
			}else{
				return false;
			}
		}else if(small == ConstData.FIND_SMALLLEVEL_11){
			if(FileData.limitRecormd[2] == 0){
				FileData.setRecord(2);
				return true;
			}else{
				return false;
			}
		}else if(small == ConstData.FIND_SMALLLEVEL_15){
			if(FileData.limitRecormd[3] == 0){
				FileData.setRecord(3);
				return true;
			}else{
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Shows the limit panel and switches button input over to its check and no buttons.
	/// </summary>
	public void limitUIDisplay(){
		limitObj.SetActiveRecursively(true);
		isLimit = true;
	}

	public void limitUIUnDisplay(){
		limitObj.SetActiveRecursively(false);
		isLimit = false;
	}

	/// <summary>
	/// Tips.tipOne and Tips.tipTwo index into Tips.tipsArray, and the two labels are prefixed "1."
	/// and "2.".
	/// </summary>
	public void displayTipsUI(){
		tipsText[0].text = "1."+Tips.tipsArray[Tips.tipOne];
		tipsText[1].text = "2."+Tips.tipsArray[Tips.tipTwo];
		tipsText[0].gameObject.active = true;
		tipsText[1].gameObject.active = true;
	}

	/// <summary>
	/// Fills three labels from controler.ct_mission.missionDestribe and picks a done or not-done
	/// picture for each from completeSituation.
	/// </summary>
	public void displayMissionUI(){
		checkMission();
		for(int i = 0 ; i < 3 ; i ++){
			missionIsDone[i].gameObject.active = true;
			missionText[i].gameObject.active = true;
			if(completeSituation[i] == 0){
				missionIsDone[i].texture = missionPic[0];
			}else{
				missionIsDone[i].texture = missionPic[1];
			}
			missionText[i].text = controler.ct_mission.missionDestribe[i];
		}
	}

	/// <summary>
	/// The shared panel is reparented under right, so it moves with the right side's appear
	/// animation. setAllState(true) runs before the appear animations so the objects they animate
	/// are active.
	/// </summary>
	public void displayBaseUI(){
		commonClickObj.SetActiveRecursively(true);
		commonClickUI.display();
		commonClickUI.setSign(ConstData.ENGINESYNC);
		commonClickObj.transform.parent = right.gameObject.transform;
		
		gray.gameObject.active = true;
		gray.GetComponent<PauseButtonAnimation>().playAniamtion(ConstData.GRAY_APPEAR);
		whiteUp.gameObject.active = true;
		whiteDown.gameObject.active = true;
		setAllState(true);
		
		left.animation.Play(LEFT_APPEAR);
		right.animation.Play(RIGHT_APPEAR);
	}

	public void setAllStateFalse(){
		setAllState(false);
	}
	/// <summary>
	/// The heading is tipsSignText during teaching and failedText otherwise. When showing, past the
	/// motor's retry allowance the coin icon and cost appear, priced as in the continue tap;
	/// otherwise the free-retry label appears. Hiding turns off both variants.
	/// </summary>
	public void setAllState(bool state){
		garageButtonPic.gameObject.active = state;
		restartButtonPic.gameObject.active = state;
		continueButtonPic.gameObject.active = state;
		menuButtonPic.gameObject.active = state;

		restartSign.gameObject.active = state;
		menuSign.gameObject.active = state;
		garageSign.gameObject.active = state;
		left.gameObject.active = state;
		right.gameObject.active = state;
		continueButtonPic.gameObject.transform.localScale = Vector3.zero;
		if(GameData.isTeach){
			tipsSignText.gameObject.active = state;
		}else{
			failedText.gameObject.active = state;
		}
		if(state){
			if(GamingStorageData.retryCount >= controler.ct_motor.myMotor.retryCount){
				continueSign_haveNoRetry.gameObject.active = state;
				continueGui.gameObject.active = state;
				continueCost.gameObject.active = state;
				continueCost.text = ((GamingStorageData.retryCount - controler.ct_motor.myMotor.retryCount + 1)*Func.getDieCoin()).ToString();
			}else{
				continueSign_haveRetry.gameObject.active = state;
			}
		}else{
			continueSign_haveRetry.gameObject.active = state;
			continueSign_haveNoRetry.gameObject.active = state;
			continueGui.gameObject.active = state;
			continueCost.gameObject.active = state;
		}
	}
}
