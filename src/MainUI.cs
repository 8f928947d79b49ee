using UnityEngine;

/// <summary>
/// Root of the menu scene: reads the save, sets up the game, and opens the main menu (up and down
/// with the coin bar), the page a race asked for, or the tutorial race on the first launch.
/// </summary>
public class MainUI : BaseUILogic
{
	public enum STATE
	{
		main,
		exit,
		panel
	}
	
	public STATE state = STATE.panel;
	
	public Audio myAudio;
	
	public ChooseLevelDisplay chooseLevelDisplay;
	public GarageDisplayUI garageDisplayUi;
	public SettingClickUI settingClickUI;
	public LimitUI limitUI;
	public BoundsUI boundsUI;
	public ExitUI exitUI;
	public LoadingUI loadingUI;
	
	public GameObject up;
	public GameObject down;
	
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	
	public GUITexture playPic, garagePic, settingPic, limitPic;
	public ClickButton playButton, garageButton, settingButton, limitButton;
	
	//the limited offer can still be bought
	public bool canGetLift;
	
	void Start()
	{
		FileData.loadData();
		AdjustData.init();
		GlobalDefine.init();
		Platform.platFormInit();
		if(!Platform.isFirstScreenShow)
		{
			Platform.isFirstScreenShow = true;
			Platform.firstScreenShowView();
		}
		getCommonUI();
		init();
		myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
		FileData.setLoadingCount();
		canGetLift = limitUI.checkLimit();
		
		if(GameData.isToLevel)
		{
			GameData.isToLevel = false;
			unDisplayMain();
			chooseLevelDisplay.displayLevel();
		}
		else if(GameData.isToGarage)
		{
			GameData.isToGarage = false;
			garageDisplayUi.displayGarage(0);
		}
		else if(FileData.loadingCount == 1)
		{
			// The first launch goes straight into the tutorial race on the first level.
			unDisplayMain();
			GameData.chooseBigMap(0);
			GameData.chooseSmallMap(0);
			GameData.isTeach = true;
			GameData.isAllScreen = true;
			// A mode past LEVEL, GARAGE and 2 to 4: the full-screen loading, then the race.
			loadingUI.displyLoading(5);
		}
		else
		{
			displayMain();
			// getBounds gives no day while isToLimit is set, so the flag is cleared after it.
			int day = boundsUI.getBounds();
			if(day != -1)
			{
				state = STATE.panel;
				boundsUI.start(day);
			}
			if(GameData.isToLimit)
			{
				GameData.isToLimit = false;
				if(canGetLift)
				{
					state = STATE.panel;
					limitUI.displayUI();
				}
			}
		}
	}
	
	void Update()
	{
		if(state == STATE.main && !commonClickUI.isPurchase && Input.GetKeyDown(KeyCode.Escape))
		{
			state = STATE.exit;
			exitUI.displayExitUi();
		}
	}
	
	public void getCommonUI()
	{
		commonClickObj = Instantiate(Resources.Load("GUI/Common/Common")) as GameObject;
		commonClickObj.transform.position = new Vector3(0f,0.08f,0f);
		commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
		commonClickObj.transform.parent = up.transform;
		commonClickUI.mainUi = this;
		commonClickUI.init();
		commonClickUI.setSign(40);
	}
	
	public void displayMain()
	{
		up.SetActiveRecursively(true);
		down.SetActiveRecursively(true);
		commonClickUI.display();
		// The offer ends when bought or when its time is over.
		canGetLift = limitUI.checkLimit();
		limitPic.gameObject.active = canGetLift;
		state = STATE.main;
	}
	
	public void unDisplayMain()
	{
		up.SetActiveRecursively(false);
		down.SetActiveRecursively(false);
		state = STATE.panel;
	}
	
	public override void findTransform()
	{
		playButton = playPic.gameObject.AddComponent<ClickButton>();
		playButton.sign = 10;
		commonBigButtonSet(playButton);
		
		garageButton = garagePic.gameObject.AddComponent<ClickButton>();
		garageButton.sign = 11;
		commonBigButtonSet(garageButton);
		
		settingButton = settingPic.gameObject.AddComponent<ClickButton>();
		settingButton.sign = 12;
		commonBigButtonSet(settingButton);
		
		limitButton = limitPic.gameObject.AddComponent<ClickButton>();
		limitButton.sign = 13;
		commonBigButtonSet(limitButton);
	}
	
	public void commonBigButtonSet(BaseButton baseButton)
	{
		commonPauseButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	/// <summary>
	/// The menu buttons answer only on the main menu with the store closed.
	/// </summary>
	public override bool commonTouchButton(BaseButton obj)
	{
		if(state != STATE.main || commonClickUI.isPurchase)
		{
			return false;
		}
		if(!obj.animation.IsPlaying(obj.pressAnimationStr))
		{
			obj.animation.Play(obj.pressAnimationStr);
		}
		myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}
	
	public override void commonTapButton(BaseButton obj)
	{
		if(state != STATE.main || commonClickUI.isPurchase)
		{
			return;
		}
		switch(obj.sign)
		{
		case 10:
			unDisplayMain();
			chooseLevelDisplay.displayLevel();
			break;
		case 11:
			garageDisplayUi.displayGarage(0);
			break;
		case 12:
			unDisplayMain();
			settingClickUI.displayUI(0);
			break;
		case 13:
			// The button shows only while canGetLift (displayMain).
			state = STATE.panel;
			limitUI.displayUI();
			break;
		}
	}
	
	public override void commonLeaveButton(BaseButton obj)
	{
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton(BaseButton obj)
	{
	}
}
