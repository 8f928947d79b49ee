/*
 * Shows a daily login bonus panel and records the race coin bonus for the chosen day. start
 * activates the panel, then boundsInit picks a percentage from boundsPay by day index, stores it
 * as a fraction in GameData.addBounds and FileData, marks past days and previews the coming ones.
 * getBounds decides the index to pass, or returns -1 for no panel, and sets the day number shown
 * in the tips. A tap on either button goes to getReward, which hides the panel and returns to the
 * main UI.
 */
using UnityEngine;

public class BoundsUI : BaseUILogic
{
	public MainUI mainUi;
	public GameObject background;
	
	public GUIText loginTips1,loginTips2;
	
	public int[] boundsPay;
	
	public Texture[] loginDayTexture;
	
	public GUIText[] addBoundText;
	public GUITexture[] addBoundPic;
	public GUITexture[] loginDayPic;
	public GUITexture loginThisDay;
	
	public GUITexture exitPic,okPic;
	
	public ClickButton exitButton,okButton;
	
	public bool isGetReward = false;
	public bool isAppear = false;
	
	public int bonusIndex;
	
	/// <summary>
	/// One-based login day shown in loginTips1; only getBounds sets it, so it keeps its default 0
	/// until getBounds has run.
	/// </summary>
	private int day;
	
	public void start(int index)
	{
		init();
		displayBounds();
		initData(index);
	}
	
	public void initData(int index)
	{
		boundsInit(index);
	}
	
	/// <summary>
	/// index must lie in 0..6, as getBounds clamps it, because boundsPay, loginDayPic and the
	/// preview slots reach up to entry 6.
	/// </summary>
	public void boundsInit(int index)
	{
		boundsPay[0] = 04;
		boundsPay[1] = 08;
		boundsPay[2] = 12;
		boundsPay[3] = 16;
		boundsPay[4] = 20;
		boundsPay[5] = 24;
		boundsPay[6] = 28;
		
		// Percent to fraction: index 2 picks 12, stored as 0.12.
		GameData.addBounds = boundsPay[index]/100f;
		
		FileData.setBounds(GameData.addBounds);
		
		bonusIndex = index;
		
		isAppear = true;
		
		loginThisDay.transform.position = new Vector3(loginDayPic[index].transform.position.x,loginDayPic[index].transform.position.y,5);
		
		for(int i = 0;i < 7;i++)
		{
			if(i < index)
			{
				loginDayPic[i].texture = this.loginDayTexture[1];
			}
			else 
			{
				loginDayPic[i].texture = this.loginDayTexture[0];
			}
		}
		
        // Preview slot i shows boundsPay[i+index-1], so slot 1 is today's rate. Day 0 has no
        // earlier rate, so slot 0 is hidden. On later days, slots past day 7 are hidden: index 5
        // shows 20%, 24% and 28% and hides slot 3.
        if( index == 0 )
		{
			for(int i = 0;i < 4;i++)
			{
				if(i == 0)
				{
					addBoundText[i].gameObject.active = false;
					addBoundPic[i].gameObject.active = false;
				}
				else
				{
					addBoundText[i].text = boundsPay[i + index - 1]+"%";
				}
			}
		}
		else 
		{
		    for(int i = 0;i < 4;i++)
			{
			    if(i + index <= 7)
				{
				    addBoundText[i].text = boundsPay[i + index - 1]+"%";
				}
				else 
				{
				    addBoundText[i].gameObject.active = false;
				    addBoundPic[i].gameObject.active = false;
				}
			}
		}
		
		loginTips1.text = "Current : Day "+day;
		loginTips2.text = boundsPay[index]+"% extra coins will be rewarded after a race !";
	}
	
	public void displayBounds()
	{
		background.SetActiveRecursively(true);
		loginThisDay.animation.Play("Appear");
	}
	
	public void unDisplayBounds()
	{
		background.animation.Play("RightDisappear");
		mainUi.displayMain();
	}
	
	public int getBounds()
	{
		if(GameData.isToLimit)
		{
			return -1;
		}
		// When dailyLoadingCount is 0, the counter is updated but no bonus is shown; only later
		// loads reach the platform check.
		if(FileData.dailyLoadingCount == 0)
		{
		    FileData.setDailyLoadingCount();
			return -1;
		}
		
		FileData.setDailyLoadingCount();
		
		if(Platform.isCanShowBonus())
		{
			// This local shadows the field. The field gets day + 1 for display, while the returned
			// index is capped at 6 to stay inside boundsPay.
			int day = Platform.getDailyBounsDay();
			this.day = day + 1;
			
			Platform.dailyBounsFlurrySend("Continuous login day : "+day);
			if(day >= 6)
			{
				day = 6;
			}
			return day;
		}
		return -1;
	}
	
	public override void findTransform()
	{
		exitButton = exitPic.gameObject.AddComponent<ClickButton>();
		// The exit button gets an extra rect 60 screen-scaled units wide with zero height.
		exitButton.addExtarRect(new Rect(0 * GlobalDefine.screenScale.x , 0 * GlobalDefine.screenScale.y , 60 * GlobalDefine.screenScale.x , 0 * GlobalDefine.screenScale.y));
		
		exitButton.sign = 100;
		commonSmallButtonSet(exitButton);
		
		okButton = okPic.gameObject.AddComponent<ClickButton>();
		okButton.sign = 101;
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
	
	public override bool commonTouchButton(BaseButton obj)
	{
		if(!obj.animation.IsPlaying(obj.pressAnimationStr))
		{
			obj.animation.Play(obj.pressAnimationStr);
		}
		
		// Both branches play the same button sound.
		if(obj.sign == 100)
		{
			mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		}
		else 
		{
			mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		}
		
		return true;
	}
	
	public override void commonTapButton(BaseButton obj)
	{
		getReward();
	}
	
	public override void commonLeaveButton(BaseButton obj)
	{
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton(BaseButton obj){ }
	
	public void getReward()
	{
		// Nothing in this class clears isGetReward, so repeated taps hide the panel only once.
		if(!isGetReward)
		{
			isGetReward = true;
			unDisplayBounds();
		}
	}
}
