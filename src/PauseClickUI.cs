/*
 * Runs the in-game pause panel. findTransform gives each button a PauseButtonAnimation and a
 * ClickButton tagged with a sign, and the shared handlers dispatch on that sign. Menu, restart and
 * skip-yes end the pause through ct_pause.resumeState and load another scene; resume and skip-no
 * hand control back to ct_pause; setting swaps the panel for a settings screen created on first
 * use. displayUI and unDisplayUI take isToSetting, so switching to or from settings skips the gray
 * overlay and the side slide animations.
 */
using UnityEngine;

public class PauseClickUI : BaseUILogic  {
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
	public GUIText tipSign;
	public GUIText pauseSign;
	public GUIText resumeSign;
	public GUIText restartSign;
	public GUIText menuSign;
	public GUIText settingSign;
	public GUITexture gray;
	public GUITexture whiteDown;
	public GUITexture whiteUp;
	public GUITexture[] countDown;
	
	public GUITexture restartButtonPic;
	public GUITexture resumeButtonPic;
	public GUITexture menuButtonPic;
	public GUITexture settingButtonPic;
	public GUITexture skipNoButtonPic;
	public GUITexture skipYesButtonPic;
	public ClickButton settingButton;
	public ClickButton restartButton;
	public ClickButton resumeButton;
	public ClickButton menuButton;
	public ClickButton skipNoButton;
	public ClickButton skipYesButton;

	public GameObject left;
	public GameObject right;
	public GameObject skipObj;

	public void reset(){
		allObj.SetActiveRecursively(false);
	}
	// Use this for initialization
	void Start () {
		init();
	}

	public override void findTransform ()
	{
		restartButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		restartButton = restartButtonPic.gameObject.AddComponent<ClickButton>();
		restartButton.sign = ConstData.BUTTON_PAUSE_RESTART;
		commonButtonSet(restartButton);

		resumeButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		resumeButton = resumeButtonPic.gameObject.AddComponent<ClickButton>();
		resumeButton.sign = ConstData.BUTTON_PAUSE_RESUME ;
		commonButtonSet(resumeButton);

		menuButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		menuButton = menuButtonPic.gameObject.AddComponent<ClickButton>();
		menuButton.sign = ConstData.BUTTON_PAUSE_MENU;
		commonButtonSet(menuButton);

		settingButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		settingButton = settingButtonPic.gameObject.AddComponent<ClickButton>();
		settingButton.sign = ConstData.BUTTON_PAUSE_SETTING;
		commonButtonSet(settingButton);

		skipNoButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		skipNoButton = skipNoButtonPic.gameObject.AddComponent<ClickButton>();
		skipNoButton.sign = ConstData.BUTTON_PAUSE_SKIPNO;
		commonButtonSet(skipNoButton);

		skipYesButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		skipYesButton = skipYesButtonPic.gameObject.AddComponent<ClickButton>();
		skipYesButton.sign = ConstData.BUTTON_PAUSE_SKIPYES;
		commonButtonSet(skipYesButton);

		// left and right get a PauseButtonAnimation too, because the show and hide paths play
		// their slide animations through it.
		left.AddComponent<PauseButtonAnimation>();
		right.AddComponent<PauseButtonAnimation>();
	}

	public void commonButtonSet(ClickButton clickButton){
		commonPauseButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}

	/// <summary>
	/// The press animation starts only if it is not already running, but the click sound plays on
	/// every touch. The method always returns true.
	/// </summary>
	public override bool commonTouchButton(BaseButton obj){

		if(!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr)){
			obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
		}
		controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;

	}

	public override void commonTapButton(BaseButton obj){
		// The platform feature view is hidden on every tap, including resume and skip-no, which
		// stay in the level.
		Platform.hideFreatureView();
		switch(obj.sign){
		// Only menu sets the destination flags; skip-yes below leaves isToLevel, isToGarage and
		// isToLimit as they already are.
		case ConstData.BUTTON_PAUSE_MENU:
			GameData.isToLevel = true;
			GameData.isToGarage = false;
			GameData.isToLimit = false;
			controler.ct_pause.resumeState();
			GamingStorageData.reset();
			GameData.isRestartScene = ConstData.ISRESTARTSCENE_NOT;
			controler.loadingUI.displyLoading(ConstData.SELECTLEVEL);
			controler.myAudio.stopAllSound();
			break;
		// Restart hides the panel through controler.pauseDisplayUI, then reloads with the restart
		// flag after clearing the stored run.
		case ConstData.BUTTON_PAUSE_RESTART:
			controler.ct_pause.resumeState();
			Adunion4Unity.Instance.ShowFullScreenAd("24");
			GamingStorageData.reset();
			controler.pauseDisplayUI.unDisplayUI(false);
			GameData.isRestartScene = ConstData.ISRESTARTSCENE;
			controler.loadingUI.displyLoading(ConstData.LOADINGLEVEL);
			controler.myAudio.stopAllSound();
			break;
		case ConstData.BUTTON_PAUSE_RESUME:
			controler.ct_pause.resume();
			break;
		// isInSetting is raised here and cleared again by displayBaseUI when the panel returns.
		// The panel hides with isToSetting true so the overlay stays, and loadSetting must run
		// before controler.settingClickUI is used.
		case ConstData.BUTTON_PAUSE_SETTING:
			controler.ct_pause.isInSetting = true;
			Debug.Log("+++   PauseClickUi 3");
			unDisplayUI(true);
			loadSetting();
			controler.settingClickUI.displayUI(1);
			break;
		case ConstData.BUTTON_PAUSE_SKIPNO:
			controler.ct_pause.skipResume();
			break;
		case ConstData.BUTTON_PAUSE_SKIPYES:
			GamingStorageData.reset();
			Debug.Log("+++   PauseClickUi  4");
			GameData.isRestartScene = ConstData.ISRESTARTSCENE_NOT;
			controler.ct_pause.resumeState();
			controler.loadingUI.displyLoading(ConstData.SELECTLEVEL);
			controler.myAudio.stopAllSound();
			skipObj.SetActiveRecursively(false);
			break;
		}
	}

	/// <summary>
	/// Creates the settings screen once from its Resources prefab and stores it on controler, so
	/// later calls reuse the same instance.
	/// </summary>
	public void loadSetting(){
		if(controler.settingClickUI == null){
			GameObject setting = Resources.Load("GUI/Common/SettingUI") as GameObject;
			setting = Instantiate(setting)  as GameObject;
			controler.settingClickUI = setting.GetComponent<SettingClickUI>();
			controler.settingClickUI.controler = controler;
			controler.settingClickUI.init();
		}
	}

	public override void commonLeaveButton(BaseButton obj){
		obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.unPressAnimationStr);
	}
	public override void commonDragButton(BaseButton obj){
		
	}

	/// <summary>
	/// After hiding, the restart button's scale is also set to zero.
	/// </summary>
	public void setAllStateFalse(){
		setAllState(false);
		restartButtonPic.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
	}
	public void setAllState(bool state){
		restartButtonPic.gameObject.active = state;
		resumeButtonPic.gameObject.active = state;
		menuButtonPic.gameObject.active = state;
		settingButtonPic.gameObject.active = state;
		
		resumeSign.gameObject.active = state;
		restartSign.gameObject.active = state;
		menuSign.gameObject.active = state;
		settingSign.gameObject.active = state;
		left.active = state;
		right.active = state;
		if(GameData.isTeach){
			tipSign.gameObject.active = state;
		}else{
			pauseSign.gameObject.active = state;
		}
	}

	/// <summary>
	/// With isToSetting false, the overlay fades and the sides play their exit animations, and
	/// widgets switch off after about 0.33 s. With true, they switch off at once. Mission and tip
	/// labels hide either way, which needs at least 3 mission entries and 2 tip labels.
	/// </summary>
	public void unDisplayUI(bool isToSetting){
		if(!isToSetting){
			gray.animation.Play(ConstData.GRAY_DISAPPEAR);
			whiteUp.gameObject.active = false;
			whiteDown.gameObject.active = false;
			left.GetComponent<PauseButtonAnimation>().playAniamtion(LEFT_DIS_APPEAR);
			right.GetComponent<PauseButtonAnimation>().playAniamtion(RIGHT_DIS_APPEAR);
			Invoke("setAllStateFalse",0.33333334f);
		}else{
			setAllState(false);
		}

		for(int i = 0 ; i < 3 ; i ++){
			missionText[i].gameObject.active = false;
			missionIsDone[i].gameObject.active = false;
		}

		tipsText[0].gameObject.active = false;
		tipsText[1].gameObject.active = false;
	}

	public void displayUI(bool isToSetting){
		Platform.showFreatureView(ConstData.BTN_CENTER_DOWN);
		displayBaseUI(isToSetting);
		if(GameData.isTeach){
			displayTipsUI();
		}else{
			displayMissionUI();
		}
	}

	public void displayTipsUI(){
		tipsText[0].text = "1."+Tips.tipsArray[Tips.tipOne];
		tipsText[1].text = "2."+Tips.tipsArray[Tips.tipTwo];
		tipsText[0].gameObject.active = true;
		tipsText[1].gameObject.active = true;
	}
	/// <summary>
	/// The completion flags come from controler.ct_pause.completeSituation: 0 shows missionPic[0],
	/// anything else shows missionPic[1].
	/// </summary>
	public void displayMissionUI(){
		for(int i = 0 ; i < 3 ; i ++){
			missionIsDone[i].gameObject.active = true;
			missionText[i].gameObject.active = true;
			if(controler.ct_pause.completeSituation[i] == 0){
				missionIsDone[i].texture = missionPic[0];
			}else{
				missionIsDone[i].texture = missionPic[1];
			}
			missionText[i].text = controler.ct_mission.missionDestribe[i];
		}
	}
	/// <summary>
	/// Always clears ct_pause.isInSetting, so coming back from settings through displayUI(true)
	/// ends the setting state. The overlay and slide-in animations play only on a fresh pause.
	/// </summary>
	public void displayBaseUI(bool isToSetting){
		whiteUp.gameObject.active = true;
		whiteDown.gameObject.active = true;
		setAllState(true);
		
		controler.ct_pause.isInSetting = false;
		if(!isToSetting){
			gray.gameObject.active = true;
			gray.GetComponent<PauseButtonAnimation>().playAniamtion(ConstData.GRAY_APPEAR);
			left.GetComponent<PauseButtonAnimation>().playAniamtion(LEFT_APPEAR);
			right.GetComponent<PauseButtonAnimation>().playAniamtion(RIGHT_APPEAR);
		}

	}
}
