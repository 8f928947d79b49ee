/*
 * Shows a countdown panel for a time-limited offer and lets the player buy it with coins. Each
 * frame, Update recomputes the time left from loadTime and writes it as HH:MM:SS into
 * timeLeftTime. Once the deadline has passed, Update closes the panel. checkLimit has to run
 * before this so that loadTime holds the stored deadline. The exit and ok buttons are wired up in
 * findTransform and handled in commonTapButton. All button input is ignored while the shared
 * purchase panel is open.
 */
using UnityEngine;
using System;

public class LimitUI:BaseUILogic
{
	public MainUI mainUi;
	
	public GameObject right;
	
	public GUITexture exitPic;
	public GUITexture okPic;
	
	public ClickButton exitButton;
	public ClickButton okButton;
	
	public GUIText timeLeftTime;
	
	public GameObject starLight;
	//======================================================
	public bool isDisplay;
	
	public DateTime loadTime;
	
	public string leftTime;
	
	/// <summary>
	/// Set to -1 once the deadline has passed and 0 while an hour or more remains. It is 1 for the
	/// single call in which less than an hour is first seen, then 2 after that.
	/// </summary>
	public int isOverSoon;
	
	public bool isLimitUi;
	//======================================================
	private int payCost=30000;
	
	/// <summary>
	/// Cleared after the panel closes on expiry, which stops every later countdown update and text
	/// refresh.
	/// </summary>
	public bool canGetLift=true;
	
	void Start()
	{
		init();
	}
	
	void Update()
	{
		getLimitTime();
		if(isDisplay && Input.GetKeyDown(KeyCode.Escape))
		{
			if(!mainUi.commonClickUI.isPurchase)
			{
				unDisplayUI();
			}
		}
	}
	
	public void getLimitTime()
	{
		if(!canGetLift)
		{
			return;
		}
		getLeftLimitTime();
		if(isOverSoon==-1)
		{
			if(isLimitUi)
			{
				if(mainUi.commonClickUI.isPurchase)
				{
					mainUi.commonClickUI.storeUi.unDisplayStoreUi();
					mainUi.commonClickUI.isPurchase=false;
					mainUi.commonClickUI.addCoinPic.gameObject.animation.Play(mainUi.commonClickUI.addCoinPic.gameObject.GetComponent<BaseButton>().unPressAnimationStr);
				}
				unDisplayUI();
				canGetLift=false;
			}
		}
		else if(isOverSoon==1)
		{
			// isOverSoon stays at 1 for exactly one call before moving to 2, so this component is
			// added only once.
			timeLeftTime.gameObject.AddComponent<LimitSoonOver>();
		}
		timeLeftTime.text=leftTime;
	}
	
	public void getLeftLimitTime()
	{
		if(DateTime.Compare(loadTime,DateTime.Now)<0)
		{
			isOverSoon=-1;
		}
		else
		{
			TimeSpan timSpan=loadTime-DateTime.Now;
			if(timSpan.Days==0&&timSpan.Hours==0)
			{
				if(isOverSoon==1)
				{
					isOverSoon=2;	
				}
				else if(isOverSoon==0)
				{
					isOverSoon=1;
				}
			}
			else
			{
				isOverSoon=0;
			}
			// Days are folded into hours and capped at 99. For example, 4 days 7 h 5 min 9 s gives
			// 103 hours, capped to 99, shown as 99:05:09. A span of 8 h 3 min 0 s shows as
			// 08:03:00.
			int hour=timSpan.Days*24+timSpan.Hours;
			string hourString=string.Empty;
			if(hour>=100)
			{
				hour=99;
			}
			if(hour>=10)
			{
				hourString=hour+"";
			}
			else
			{
				hourString="0"+hour;
			}
			
			int minute=timSpan.Minutes;
			string minuteString=string.Empty;
			if(minute>=10)
			{
				minuteString=minute+"";
			}
			else
			{
				minuteString="0"+minute;
			}
			
			int second=timSpan.Seconds;
			string secondString=string.Empty;
			if(second>=10)
			{
				secondString=second+"";
			}
			else
			{
				secondString="0"+second;
			}
			
			leftTime=hourString+":"+minuteString+":"+secondString;
		}
	}
	
	public bool checkLimit()
	{
		// When the stored text equals this marker, a deadline limitDay days from now is written
		// and saved before it is parsed.
		if(FileData.loadingTime.Equals("-10"))
		{
			FileData.loadingTime=DateTime.Now.AddDays(AdjustData.limitDay)+"";
			FileData.saveLoadTime();
		}
		loadTime=DateTime.Parse(FileData.loadingTime);
		// Returns false once the stored deadline lies in the past.
		if(DateTime.Compare(loadTime,DateTime.Now)<0)
		{
			return false;
		}
		return true;
	}
	
	public void displayUI()
	{
		// Both buttons start at zero scale. setDisplayTrue turns on Escape handling and the star
		// light 0.2 s later.
		exitPic.transform.localScale=Vector3.zero;
		okPic.transform.localScale=Vector3.zero;
		this.right.SetActiveRecursively(true);
		this.right.animation.Play("RightAppear");
		Invoke("setDisplayTrue",0.2f);
		isLimitUi=true;
		this.starLight.active=false;
	}
	
	public void setDisplayTrue(){
		this.isDisplay=true;
		this.starLight.active=true;
	}
	
	public void unDisplayUI()
	{
		this.isDisplay=false;
		mainUi.displayMain();
		right.animation.Play("RightDisappear");
		isLimitUi=false;
		this.starLight.active=false;
	}
	
	 public override void findTransform ()
	{
		exitButton=exitPic.gameObject.AddComponent<ClickButton>();
		exitButton.addExtarRect(new Rect(0,0,60*GlobalDefine.screenScale.x,0));
		exitButton.sign=120;
		commonSmallButtonSet(exitButton);
		
		okButton=okPic.gameObject.AddComponent<ClickButton>();
		okButton.sign=121;
		commonBigButtonSet(okButton);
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
	
	/// <summary>
	/// Returns true even while the purchase panel is open. The press animation is started only if
	/// it is not already playing, and both signs play the same sound.
	/// </summary>
	public override bool commonTouchButton (BaseButton obj)
	{
		if(mainUi.commonClickUI.isPurchase)
		{
			return true;
		}
		if(!obj.animation.IsPlaying(obj.pressAnimationStr))
		{
			obj.animation.Play(obj.pressAnimationStr);
		}
		
		switch(obj.sign)
		{
			case 121:
				mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				break;
			default:
				mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				break;
		}
		return true;
	}
	
	public override void commonTapButton (BaseButton obj)
	{
		if(mainUi.commonClickUI.isPurchase)
		{
			return;
		}
		switch(obj.sign)
		{
			case 120:
				unDisplayUI();
				break;
			case 121:
				getLimit();
				break;
		}
	}

	public override void commonLeaveButton (BaseButton obj)
	{
		if(mainUi.commonClickUI.isPurchase)
		{
			return;
		}
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton (BaseButton obj)
	{
		
	}
	
	public void getLimit()
	{
		if(FileData.coinCount>=payCost)
		{
			FileData.coinCount-=payCost;
			FileData.saveCoin();
			FileData.getMotor(2);
			GameData.motorIndex=2;
			
			// Moving the deadline back limitDay+1 days puts it one day before the moment it was
			// first created, so checkLimit and getLeftLimitTime treat the offer as over from now
			// on.
			DateTime loadtime=DateTime.Parse(FileData.loadingTime);
			loadtime=loadtime.AddDays(-(AdjustData.limitDay+1));
			FileData.loadingTime=loadtime+"";
			FileData.saveLoadTime();
			loadTime=loadtime;
			
			mainUi.canGetLift=false;
			
			
			this.isDisplay=false;
			mainUi.down.SetActiveRecursively(false);
			mainUi.up.SetActiveRecursively(false);
			mainUi.garageDisplayUi.displayGarage(0);
			right.animation.Play("RightDisappear");
			isLimitUi=false;
			this.starLight.active=false;
		}
		else
		{
			// With too few coins, the store opens and isPurchase is set. That blocks this panel's
			// buttons and Escape until the store flow clears the flag.
			mainUi.commonClickUI.storeUi.displayStoreUi();
			Platform.clickStoreFlurrySend("click store from limit ui!");
			mainUi.commonClickUI.isPurchase=true;
		}
	}
}
