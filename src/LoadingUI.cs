/*
 * Drives the panel shown between menus and gameplay. It shows the selected map picture and name
 * plus either three mission lines or two tips, and it starts scene loads. displyLoading picks a
 * layout from its index argument and, in most cases, schedules invokeLoad 0.2 s later so the panel
 * animation starts first. invokeLoad either switches between the play and choose-level scenes or
 * resets the running game in place on a restart. The exit and next buttons lead back to level
 * choice or on to the garage. A shared purchase panel, created once in getCommonUI, blocks input
 * while it is open.
 */
using UnityEngine;

public partial class LoadingUI:BaseUILogic
{
	public Controler controler;
	public MainUI mainUi;
	public ChooseLevelDisplay chooseLevelDisplay;
	public GarageDisplayUI garageDisplayUi;
	public CT_Mission ct_mission;
	
	public int[] completeSituation;
	public int situation;
	
	public GUIText[] missionText;
	public GUITexture[] missionIsDone;
	public Texture[] missionPic;
	
	public GameObject up;
	public GameObject down;
	public GameObject right;
	
	public GUITexture exitPic;
	public GUITexture nextPic;//next键
	public GUITexture loading;
	public GUITexture background;
	public GUIText sign;
	public GUIText nextText;
	
	public GUITexture isAllScreenBackground;
	
	public const int LEVEL=0;
	public const int GARAGE=1;
	
	
	public GUIText[] tipsText;
	
	public GameObject rightTipsBackground;
	public GameObject rightBackground;
	public GameObject rightMission;
	
	public Texture[] levelMapPic;
	public GUITexture levelMap;
	public GUIText levelName;
	
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	
	public ClickButton exitButton;
	public ClickButton nextButton;
	
	public int desert;
	
	public bool isDisplay;
	

	// Use this for initialization
	void Start () {
		GlobalDefine.init();
		ct_mission.init();
		// init is called only in the choose-level scene, while getCommonUI runs in every scene.
		if(Application.loadedLevel==ApplicationLevel.CHOOSE_LEVEL)
		init();
		getCommonUI();
	}
	
	
	void Update()
	{
		// Escape does what the exit button does, except for the full-screen ad. It only works
		// after setDisplayTrue has run.
		if(isDisplay && Input.GetKeyDown(KeyCode.Escape))
		{
			if(!commonClickUI.isPurchase)
			{
				Platform.hideFreatureView();
				desert=0;
				chooseLevelDisplay.displayLevel();
				unDisplayLoading();
			}
		}
	}
	
	 public Texture getMapPic(int big,int small)
	{
		// Map indices below 6 use their own texture, indices 6 to 8 share texture 6, index 10 uses
		// texture 8, and every other value falls through to texture 7. For example, index 9
		// returns levelMapPic[7].
		int mapIndex=Func.getMapIndex(big,small);

	
		if(mapIndex<6)
		{
			return levelMapPic[mapIndex];
		}
		
		if(mapIndex>=6 && mapIndex<=8)
		{
			return this.levelMapPic[6];	
		}
		
		if(mapIndex==10)
		{
			return this.levelMapPic[8];
		}
		return this.levelMapPic[7];
	}
	
	public void getCommonUI()
	{
		// The shared panel is loaded, instantiated and parented under up only once, then left
		// inactive. The level layout of displyLoading activates it again.
		if(commonClickObj==null)
		{
			commonClickObj=Resources.Load("GUI/Common/Common")as GameObject;
			commonClickObj=Instantiate(this.commonClickObj)as GameObject;
			commonClickObj.transform.position=new Vector3(0,0.08f,0);
			commonClickUI=commonClickObj.GetComponent<CommonClickUI>();
			commonClickObj.transform.parent=this.up.transform;
			commonClickUI.init();
			commonClickUI.setSign(46);
			commonClickUI.loadingUi=this;
		}
		commonClickUI.display();
		commonClickObj.SetActiveRecursively(false);
	}
	

	
	 public override void findTransform ()
	{
		exitButton=exitPic.gameObject.AddComponent<ClickButton>();
		exitButton.addExtarRect(new Rect(0,-20*GlobalDefine.screenScale.y,60*GlobalDefine.screenScale.x,20*GlobalDefine.screenScale.y));
		exitButton.resetRect();
		exitButton.sign=91;
		commonSmallButtonSet(exitButton);
		
		nextButton=nextPic.gameObject.AddComponent<ClickButton>();
		nextButton.sign=92;
		commonBigButtonSet(nextButton);
	}
	
	public void commonSmallButtonSet(BaseButton baseButton)
	{
		commonCubeButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	public void commonBigButtonSet(BaseButton baseButton)
	{
		commonPauseButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	public override bool commonTouchButton (BaseButton obj)
	{
		if(commonClickUI.isPurchase)
		{
			return true;
		}
		if(!obj.animation.IsPlaying(obj.pressAnimationStr))
		{
			obj.animation.Play(obj.pressAnimationStr);
		}
		// Both buttons play the same click sound, and any other sign plays nothing.
		switch(obj.sign)
		{
			case 91:
				mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				break;
			case 92:
				mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				break;
		}
		return true;
	}
	
	 public override void commonTapButton (BaseButton obj)
	{

		if(commonClickUI.isPurchase)
		{
			return;
		}
		Platform.hideFreatureView();
		switch(obj.sign)
		{
			case 91:
				// desert records which way the panel was left. When it is 1, unDisplayLoading also
				// hides background.
				desert=0;
				Adunion4Unity.Instance.ShowFullScreenAd("21");
				chooseLevelDisplay.displayLevel();
				unDisplayLoading();
				break;
			case 92:
				desert=1;
				Adunion4Unity.Instance.ShowFullScreenAd("22");
				garageDisplayUi.displayGarage(1);
				unDisplayLoading();
				break;
		}
	}
	
	 public override void commonLeaveButton (BaseButton obj)
	{
		if(commonClickUI.isPurchase)
		{
			return;
		}
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	 public override void commonDragButton (BaseButton obj)
	{
		
	}
	
	
	public void animationDisplay()
	{
		up.animation.Play("UpAppear");
		down.animation.Play("DownAppear");
	}
	
	public void invokeLoad()
	{
		// Without a restart, the scene toggles: from the play scene to choose-level, and from any
		// other scene to play. On a restart, the current game is reset and reinitialised without
		// loading a scene, and unused assets are then freed.
		if(GameData.isRestartScene==ConstData.ISRESTARTSCENE_NOT)
		{
			if(Application.loadedLevel==ApplicationLevel.PLAY_GAME)
			{
				ApplicationLevel.LoadLevel(ApplicationLevel.CHOOSE_LEVEL);
			}
			else
			{
				ApplicationLevel.LoadLevel(ApplicationLevel.PLAY_GAME);
			}
		}
		else
		{
			controler.ct_game.reset();
			controler.ct_game.init();
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
	}
	
	public void displyLoading(int index)
	{
		ct_mission.init();
		// The branches are tested in this order, so an index equal to an earlier constant never
		// reaches a later branch. Only this level layout sets isDisplay, through setDisplayTrue
		// after 0.2 s.
		if(index==LEVEL)
		{
			Platform.showFreatureView(1);
			commonClickObj.SetActiveRecursively(true);
			commonClickUI.display();
			up.SetActiveRecursively(true);
			down.SetActiveRecursively(true);
			right.SetActiveRecursively(true);
			rightTipsBackground.SetActiveRecursively(false);
			loading.gameObject.active=false;
			background.gameObject.active=false;
			isAllScreenBackground.gameObject.active=false;
			animationDisplay();
			right.animation.Play("RightAppear");
			displayMissionUI();
			levelMap.texture=getMapPic(GameData.bigMapIndex,GameData.smallMapIndex);
			levelName.text=AdjustData.smallMapDestribe[GameData.bigMapIndex];
			
			Invoke("setDisplayTrue",0.2f);
		}
		else if(index==GARAGE)//只显示车库
		{
			right.SetActiveRecursively(true);
			loading.gameObject.active=true;
			background.gameObject.active=true;
			rightTipsBackground.SetActiveRecursively(false);
			right.animation.Play("RightAppear");
			isAllScreenBackground.gameObject.active=false;
			Invoke("invokeLoad",0.2f);
			displayMissionUI();
			levelMap.texture=getMapPic(GameData.bigMapIndex,GameData.smallMapIndex);
			levelName.text=AdjustData.smallMapDestribe[GameData.bigMapIndex];
		}
		else if(index==ConstData.SELECTLEVEL)//关卡加载出
		{
			right.SetActiveRecursively(false);
			up.SetActiveRecursively(false);
			down.SetActiveRecursively(false);
			// No delay here: the panel parts are hidden and the load starts at once.
			invokeLoad();
		}
		else if(index==ConstData.LOADINGLEVEL)//失败重试
		{
			right.SetActiveRecursively(true);
			loading.gameObject.active=true;
			background.gameObject.active=true;
			rightMission.gameObject.SetActiveRecursively(false);
			right.animation.Play("RightAppear");
			Invoke("invokeLoad",0.2f);
			levelMap.gameObject.active=true;
			levelMap.texture=getMapPic(GameData.bigMapIndex,GameData.smallMapIndex);
			levelName.text=AdjustData.smallMapDestribe[GameData.bigMapIndex];
			displayTipsUI();
		}
		else if(index==4)//重试
		{
			right.SetActiveRecursively(true);
			loading.gameObject.active=true;
			background.gameObject.active=true;
			right.animation.Play("RightAppear");

			Invoke("invokeLoad",0.2f);
			isAllScreenBackground.texture=getMapPic(GameData.bigMapIndex,GameData.smallMapIndex);
			rightMission.SetActiveRecursively(false);
			levelName.text=AdjustData.smallMapDestribe[GameData.bigMapIndex];
			displayTipsUI();
		}
		else
		{
			// The final case loads the middle scene directly instead of through invokeLoad. It
			// shows either a full-screen map with tips or the regular mission list, depending on
			// GameData.isAllScreen.
			if(GameData.isAllScreen)
			{
				right.SetActiveRecursively(true);
				rightMission.SetActiveRecursively(false);
				up.SetActiveRecursively(false);
				down.SetActiveRecursively(false);
				loading.gameObject.active=true;
				isAllScreenBackground.gameObject.active=true;
				isAllScreenBackground.texture=getMapPic(GameData.bigMapIndex,GameData.smallMapIndex);
				levelName.text=AdjustData.smallMapDestribe[GameData.bigMapIndex];
				displayTipsUI();
			}
			else
			{
				right.SetActiveRecursively(true);
				rightTipsBackground.SetActiveRecursively(false);
				up.SetActiveRecursively(false);
				down.SetActiveRecursively(false);
				loading.gameObject.active=true;
				background.gameObject.active=true;
				ct_mission.init();
				displayMissionUI();
				levelMap.texture=getMapPic(GameData.bigMapIndex,GameData.smallMapIndex);
				levelName.text=AdjustData.smallMapDestribe[GameData.bigMapIndex];
			}
			ApplicationLevel.LoadLevel(ApplicationLevel.MIDDLE);
		}
		
	}
	
	
	
	/// <summary>
	/// Uses the same layout as the garage case but without a scene load. The mission marks come
	/// from resultDisplayMissionUI, and an upgrade sound plays.
	/// </summary>
	public void resultMissionDisplay()
	{
		ct_mission.init();
		right.SetActiveRecursively(true);
		loading.gameObject.active=true;
		background.gameObject.active=true;
		rightTipsBackground.SetActiveRecursively(false);
		right.animation.Play("RightAppear");

		levelMap.gameObject.active=true;
		levelMap.texture=getMapPic(GameData.bigMapIndex,GameData.smallMapIndex);
		levelName.text=AdjustData.smallMapDestribe[GameData.bigMapIndex];
		resultDisplayMissionUI();
		controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_UPGRADE);
	}
	
	public void displayTipsUI()
	{
		// Tips.tipOne and Tips.tipTwo must both be valid indices into Tips.tipsArray.
		tipsText[0].text="1."+Tips.tipsArray[Tips.tipOne];
		tipsText[1].text="2."+Tips.tipsArray[Tips.tipTwo];
		tipsText[0].gameObject.active=true;
		tipsText[1].gameObject.active=true;
	}
	
	public void displayMissionUI()
	{
		checkMission();
		// Needs at least three entries in missionIsDone, missionText, completeSituation and
		// missionDestribe. A completeSituation entry of 0 shows missionPic[0], and any other value
		// shows missionPic[1].
		for(int i=0;i<3;i++)
		{
			missionIsDone[i].gameObject.active=true;
			missionText[i].gameObject.active=true;
			if(completeSituation[i]==0)
			{
				missionIsDone[i].texture=missionPic[0];
			}
			else
			{
				missionIsDone[i].texture=missionPic[1];
			}
			
			missionText[i].text=ct_mission.missionDestribe[i];
		}
	}
	
	public void unDisplayLoading()
	{
		
		// Both cases hide up and down and play the exit animation. A desert of 1 also hides
		// background.
		if(desert==0)
		{
			up.SetActiveRecursively(false);
			down.SetActiveRecursively(false);
			right.animation.Play("RightDisappear");
		}
		else
		{
			up.SetActiveRecursively(false);
			down.SetActiveRecursively(false);
			right.animation.Play("RightDisappear");
			background.gameObject.active=false;
		}
		isDisplay=false;
	}
	
	public void setDisplayTrue()
	{
		isDisplay=true;
	}
}
