/*
 * Runs the level-select pager. findTransform attaches buttons to the list background, the
 * previous, next and exit pictures, and each small level unit named smalllevel_i_j, and routes all
 * of them to the shared touch, tap, leave and drag handlers. Dragging moves listParent. On
 * release, setRightPosition picks a page and resumeRightPosition starts a glide that Update
 * animates from the sampled curve table. The glide then refreshes ChooseLevelDisplay through
 * baseListDisplay and reflectFollow. Those steps share bigLevelIndex, parentStartPosition,
 * isCanTouch, isListMove and isResumeStart. reset must set the resting position before drags are
 * measured against it.
 */
using UnityEngine;

public class ChooseLevelList : BaseUILogic
{
	private const string SMALL_LEVEL_BASE_NAME = "smalllevel";
	
	public ChooseLevelDisplay chooseLevelDisplay;
	
	public GameObject listParent;
	
	/// <summary>
	/// Holds the curve's value at each sampled time, used as the fraction of the glide distance
	/// covered.
	/// </summary>
	public float[] myCurveSpeedMessage;
	public Curve myCurve;
	
	public GUITexture listBackgroundPic;
	public ListButtonAcross listBackground;

	public ClickButton[,] clickButton = new ClickButton[AdjustData.BIG_MAP_COUNT,AdjustData.SMALL_MAP_COUNT];
	public Animation[,] backgroundAnimation = new Animation[AdjustData.BIG_MAP_COUNT,AdjustData.SMALL_MAP_COUNT];
	
	/// <summary>
	/// The rest x of listParent for the current page, which drag distance is measured from. reset
	/// and the end of each glide update it.
	/// </summary>
	private float parentStartPosition;
	
	public int bigLevelIndex;
	/// <summary>
	/// isListMove becomes true only when a drag actually moved the list. isCanTouch goes false on
	/// any list drag or page button and blocks level and arrow taps.
	/// </summary>
	public bool isListMove;
	public bool isCanTouch;
	
	/// <summary>
	/// Stays true through the glide and the 0.25 s hold after it, which blocks further drags.
	/// </summary>
	public bool isResumeStart;
	private float resumeStartTime;
	private float resumeLastTime;
	/// <summary>
	/// Glide speed in x units per second.
	/// </summary>
	private float resumeSpeed = 2.5f;
	private float resumeLength;
	private float resumeStartX,resumeEndX;
	
	public GUITexture beforeIndexListPic,nextIndexListPic,exitPic;
	public ClickButton exitButton,beforeIndexListButton,nextIndexListButton;
	
	public GameObject tipsBackground;
	public GUIText tipsText;
	
	/// <summary>
	/// While in tips, every handler does nothing and Escape is ignored.
	/// </summary>
	public STATE myState = STATE.normal;
	public enum STATE
	{
		normal,
		tips,
	}
	
	public override void findTransform()
	{
		listBackground = listBackgroundPic.gameObject.AddComponent<ListButtonAcross>();
		// These signs, 20 to 23, must match the cases in commonTapButton. 20 has no case because
		// the background only drags.
		listBackground.sign = 20;
		commonButtonSet(listBackground);
		
		beforeIndexListButton = beforeIndexListPic.gameObject.AddComponent<ClickButton>();
		// Adds a hit rect to the arrow, sized in pixels scaled by GlobalDefine.screenScale so it
		// grows with the screen.
		beforeIndexListButton.addExtarRect(new Rect(-40 * GlobalDefine.screenScale.x , -15 * GlobalDefine.screenScale.y , 80 * GlobalDefine.screenScale.x , 40 * GlobalDefine.screenScale.y));
		beforeIndexListButton.sign = 22;
		commonButtonSet(beforeIndexListButton);
		
		nextIndexListButton = nextIndexListPic.gameObject.AddComponent<ClickButton>();
		nextIndexListButton.addExtarRect(new Rect(-40 * GlobalDefine.screenScale.x , -15 * GlobalDefine.screenScale.y , 80 * GlobalDefine.screenScale.x , 40 * GlobalDefine.screenScale.y));
		nextIndexListButton.sign = 21;
		commonButtonSet(nextIndexListButton);
		
		exitButton = exitPic.gameObject.AddComponent<ClickButton>();
		exitButton.addExtarRect(new Rect(0 , -20 * GlobalDefine.screenScale.y , 60 * GlobalDefine.screenScale.x , 20 * GlobalDefine.screenScale.y));
		exitButton.sign = 23;
		commonButtonSet(exitButton);

		// Only children named smalllevel_i_j, in any case, are wired up. Each unit's sign encodes
		// the big and small index as i * SMALL_MAP_COUNT + j.
		foreach(Transform trans in listParent.GetComponentsInChildren<Transform>())
		{
			for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++)
			{
				for(int j = 0;j < AdjustData.SMALL_MAP_COUNT;j++)
				{
					string smallLevelName = SMALL_LEVEL_BASE_NAME+"_"+i+"_"+j;
					if(trans.name.ToLower().Equals(smallLevelName))
					{
						clickButton[i,j] = trans.gameObject.GetComponent<SmallLevelUnit>().backgroundUi.AddComponent<ClickButton>();
						backgroundAnimation[i,j] = clickButton[i,j].gameObject.GetComponent<SmallLevelCheckAppear>().unit.backgroundMesh.animation;
						// Setting link marks this button as a level unit. Press and release then
						// play on the unit's background mesh animation rather than the button's
						// own.
						clickButton[i,j].link = backgroundAnimation[i,j];
						clickButton[i,j].sign = (i * AdjustData.SMALL_MAP_COUNT) + j;
						clickButton[i,j].bigMapIndex = i;
						clickButton[i,j].smallMapIndex = j;
						commonButtonSet(clickButton[i,j]);
					}
				}
			}
		}
		
		// Runs after the buttons are wired. The table must be filled before the first glide reads
		// it.
		getCurveMessage();
	}
	
	public void getCurveMessage()
	{
		// Samples the curve at 61 points from 0 to 1. Update indexes this table with a value from
		// 0 to 60, so it needs at least 61 entries.
		for(int i = 0;i < 61;i++)
		{
			myCurveSpeedMessage[i] = myCurve.chooseLevelCurve.Evaluate(i/60f);
		}
	}
	
	public void commonButtonSet(BaseButton baseButton)
	{
		commonCubeButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	public override bool commonTouchButton(BaseButton obj)
	{
		// Touch, tap, leave and drag all ignore input while right animates, a purchase is open, or
		// the screen is not yet displayed.
		if(chooseLevelDisplay.right.animation.isPlaying)
		{
			return true;
		}
		
		if(chooseLevelDisplay.commonClickUI.isPurchase == true)
		{
			return true;
		}
		
		if(chooseLevelDisplay.isDisplay == false)
		{
			return true;
		}
		
		// Returns true when the touch is taken, including while blocked or in tips. It returns
		// false only in normal state when obj is not a click button or touching is disabled.
		if(myState == STATE.normal)
		{
			if(checkIsClickButton(obj) && checkCanTouchTheButton(obj))
			{
				// A non-null link means a level unit. Null means a navigation button using its own
				// press animation.
				if(((ClickButton)obj).link != null)
				{
					((ClickButton)obj).link.enabled = true;
					if(!((ClickButton)obj).link.IsPlaying("LevelMapPress"))
					{
						((ClickButton)obj).link.Play("LevelMapPress");
					}
					chooseLevelDisplay.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				}
				else 
				{
					if(!obj.animation.IsPlaying(obj.pressAnimationStr))
					{
						obj.animation.Play(obj.pressAnimationStr);
					}
					chooseLevelDisplay.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				}
				return true;
			}
			return false;
		}
		return true;
	}

	public override void commonTapButton(BaseButton obj)
	{
		if(chooseLevelDisplay.commonClickUI.isPurchase == true)
		{
			return;
		}
		
		if(chooseLevelDisplay.right.animation.isPlaying)
		{
			return;
		}
		
		if(chooseLevelDisplay.isDisplay == false)
		{
			return;
		}
		
		if(myState == STATE.normal)
		{
			if(checkIsClickButton(obj) && checkCanTouchTheButton(obj))
			{
				
				if(((ClickButton)obj).link != null)
				{
					// parseLevel reads the page from bigLevelIndex, not from the button's own
					// bigMapIndex.
					parseLevel((ClickButton)obj);
				}
				else 
				{
					switch(obj.sign)
					{
					    case 22:
						    //向前
						    if(bigLevelIndex <= 0)
						    {
							    return;
						    }
						    // Touch stays off until Update ends the glide and its hold.
						    isCanTouch = false;
						    bigLevelIndex--;
						    // The page is changed first, then the list glides one unit: plus 1
						    // moves to the previous page, minus 1 to the next.
						    resumeRightPosition(1);
						    break;
					    case 21:
						    //向后
						    if(bigLevelIndex >= AdjustData.BIG_MAP_COUNT - 1)
						    {
							    return;
						    }
						    isCanTouch = false;
						    bigLevelIndex++;
						    resumeRightPosition(-1);
						    break;
					    case 23:
						    //退出
						    chooseLevelDisplay.desert = ChooseLevelDisplay.MAIN;
						
							Adunion4Unity.Instance.ShowFullScreenAd("19");
							
						    chooseLevelDisplay.unDisplayLevel();
						    chooseLevelDisplay.mainUI.displayMain();
						    break;
					}
				}
			}
		}
	}
	
	public override void commonLeaveButton(BaseButton obj)
	{
		if(chooseLevelDisplay.right.animation.isPlaying)
		{
			return;
		}
		
		if(chooseLevelDisplay.commonClickUI.isPurchase == true)
		{
			return;
		}
		
		if(chooseLevelDisplay.isDisplay == false)
		{
			return;
		}

		if(myState == STATE.normal)
		{
			// Releasing a button plays its unpress animation even when isCanTouch is false.
			if(checkIsClickButton(obj))
			{
				if(((ClickButton)obj).link != null)
				{
					((ClickButton)obj).link.Play("LevelMapUnPress");
				}
				else 
				{
					obj.animation.Play(obj.unPressAnimationStr);
				}
			}
			if(checkIsListButton(obj))
			{
				// On release after a drag, the list snaps to a page. A plain release only
				// re-enables touch.
				if(!isCanTouch && !isResumeStart && isListMove)
				{
					setRightPosition(obj);
				}
				else if(!isCanTouch)
				{
					isCanTouch = true;
				}
			}
		}
	}
	
	public override void commonDragButton(BaseButton obj)
	{
		if(chooseLevelDisplay.right.animation.isPlaying)
		{
			return;
		}
		
		if(chooseLevelDisplay.isDisplay == false)
		{
			return;
		}
		
		if(chooseLevelDisplay.commonClickUI.isPurchase == true)
		{
			return;
		}

		if(myState == STATE.normal)
		{
			if(checkIsListButton(obj))
			{
				// Any drag on the list turns off taps, even one checkCanDrag refuses. The next
				// release turns them back on.
				isCanTouch = false;
			}
			
			if(checkIsListButton(obj) && checkCanDrag(obj.dir))
			{
				isListMove = true;
				listParent.transform.position += new Vector3(obj.diff,0,0);
				// reflectFollow is called on each moved frame so the reflections follow the list.
				chooseLevelDisplay.reflectFollow();
			}
		}
	}
	
	public bool checkCanDrag(int dir)
	{
		// 10000 and 10001 are drag directions. Dragging toward a page beyond either end is
		// refused.
		if(dir == 10000)
		{
			if(bigLevelIndex == 0)
			{
				return false;
			}
		}
		
		if(dir == 10001)
		{	
			if(bigLevelIndex == AdjustData.BIG_MAP_COUNT - 1)
			{
				return false;
			}
		}

		
		// A new drag cannot start while a glide or its hold is running.
		if(isResumeStart)
		{
			return false;
		}
		return true;
	}
	
	public void setRightPosition(BaseButton obj)
	{
		// x at or above the rest point means the list was pulled toward the previous page, which
		// lies at higher x.
		if(listParent.transform.position.x >= parentStartPosition)
		{
			// Snaps to the neighbouring page when dragged more than 0.2 units, or flicked at speed
			// 0.3 or more. Otherwise it returns to the current page.
			if(listParent.transform.position.x - parentStartPosition > 0.2f || (obj.dir == 10000 && obj.speed >= 0.3f))
			{
				if(bigLevelIndex != 0)
				{
				    bigLevelIndex--;
					// The length lands exactly on the new page. For example, rest -2 dragged to
					// -1.7 gives -2 + 1 + 1.7 = 0.7, ending at -1, page 1.
					resumeRightPosition(parentStartPosition + 1 - listParent.transform.position.x);
				}     
			}
			else 
			{
			    resumeRightPosition(parentStartPosition - listParent.transform.position.x);
			}
		}
		else 
		{
            if(parentStartPosition - listParent.transform.position.x > 0.2f || (obj.dir == 10001 && obj.speed <= -0.3f))
			{
                if(bigLevelIndex != AdjustData.BIG_MAP_COUNT - 1)
				{
				    bigLevelIndex++;
				    // For example, rest -1 dragged to -1.3 gives -1 - 1 + 1.3 = -0.7, ending at
				    // -2, page 2.
				    resumeRightPosition(parentStartPosition - 1 - listParent.transform.position.x);
				}
			}
			else 
			{
				resumeRightPosition(parentStartPosition - listParent.transform.position.x);
			}
		}
	}
	
	public void resumeRightPosition(float length)
	{
		// Duration is distance over speed 2.5, e.g. a full page of 1 unit takes 0.4 s. A zero
		// length gives zero duration.
		isResumeStart = true;
		
		resumeStartTime = Time.time;
		resumeLength = length;
		resumeStartX = listParent.transform.position.x;
		// The end x is relative to where the list is now, so a partly dragged list covers only the
		// remaining distance.
		resumeEndX = resumeStartX + resumeLength;
		resumeLastTime = Mathf.Abs(resumeLength/resumeSpeed);
	}
	
	public bool checkCanTouchTheButton(BaseButton obj)
	{
		// obj is not consulted; the gate depends only on the list state.
		return isCanTouch;
	}
	
	public void resetButtonRect()
	{
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++)
		{
			for(int j = 0;j < AdjustData.SMALL_MAP_COUNT;j++)
			{
				// checkIsLevelIsOk returns true here, so every unit's rect is reset.
				if(chooseLevelDisplay.checkIsLevelIsOk(i,j))
				{
					clickButton[i,j].resetRect();
				}
			}
		}
	}
	
	public void parseLevel(ClickButton button)
	{
		// The page comes from the list and the slot from the button, then both go into GameData
		// before toTask loads the level.
		int big = this.bigLevelIndex,small = button.smallMapIndex;

		if(FileData.checkSmallMapCanPlay(big,small))
		{
			GameData.bigMapIndex = big;
			GameData.smallMapIndex = small;
			chooseLevelDisplay.toTask();
		}
		else 
		{
			button.link.Play("LevelMapUnPress");
			// The page is unlocked but this slot is not, so the message uses the page threshold
			// plus a row offset. Otherwise the whole page is locked and the plain threshold is
			// shown.
			if(FileData.checkBigMapCanPlay(big))
			{
				int smallOffset = 0;
				// Rows two and three of the page need 10 and 20 more stars than the page
				// threshold. Small indexes 0 to 4 also fall into the +20 branch.
				if(small > 4 && small <= 9)
				{
					smallOffset = 10;
				}
				else 
				{
					smallOffset = 20;
				}
				// For example, with a threshold of 30, small index 7 and 35 stars collected, this
				// reads "Collect 40 stars to unlock. (5 left)".
				displayTips("Collect "+(AdjustData.mapLockStar[big]+smallOffset)+" stars to unlock. ("+(AdjustData.mapLockStar[big]+smallOffset - FileData.starCount)+" left)");
			}
			else 
			{
			    displayTips("Collect "+AdjustData.mapLockStar[big]+" stars to unlock. ("+(AdjustData.mapLockStar[big] - FileData.starCount)+" left)");
			}
		}
	}
	
	public void displayTips(string str)
	{
		// Entering tips blocks all list input until unDisplayTips restores normal.
		myState = STATE.tips;
		
		tipsText.text = str;
		tipsBackground.SetActiveRecursively(true);
		
		// The disappear animation starts as soon as the tip is shown.
		tipsUndisplay();
    }
	
	public void tipsUndisplay()
	{
		tipsBackground.animation.Play("TipsDisappear");
		// State goes back to normal after 1.6 s. Until then, touches on the list are ignored.
		Invoke("unDisplayTips",1.6f);
	}
	
	public void unDisplayTips()
	{
		myState = STATE.normal;
		tipsBackground.SetActiveRecursively(false);
	}
	
	public void reset(int index)
	{
		isListMove = false;
		isCanTouch = true;
		isResumeStart = false;
		
		// The page index and the rest position are set together so later drag measurements start
		// from this page.
		bigLevelIndex = index;
		
		// Page n sits at x = -n, one unit per page.
		listParent.transform.position = new Vector3(-index,0,0);
		parentStartPosition = listParent.transform.position.x;
		resetButtonRect();
		
		chooseLevelDisplay.reflectFollow();
	}
	
	void Update () 
	{
		// Escape acts like the exit button, but only while displayed, with no purchase open, touch
		// enabled and state normal.
		if(chooseLevelDisplay.isDisplay)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{

				if(chooseLevelDisplay.commonClickUI.isPurchase == false)
				{
					if(isCanTouch)
					{
						if(myState == STATE.normal)
						{
							chooseLevelDisplay.desert = ChooseLevelDisplay.MAIN;

							Adunion4Unity.Instance.ShowFullScreenAd("19");

							chooseLevelDisplay.unDisplayLevel();
							chooseLevelDisplay.mainUI.displayMain();
						}
					}
				}
			}
		}
		// The glide runs in three phases: a curve-driven glide, a snap held until 0.25 s past the
		// duration, then release of input.
		if(isResumeStart)
		{
			// After the glide ends, the final position is held for 0.25 s before input is
			// re-enabled.
			if(Time.time - resumeStartTime >= resumeLastTime + 0.25f)
			{
				isResumeStart = false;
				isListMove = false;
				isCanTouch = true;
				resetButtonRect();
			}
			else if(Time.time - resumeStartTime >= resumeLastTime)
			{
				// Snaps exactly to -bigLevelIndex to clear curve and frame rounding. This branch
				// repeats each frame of the hold, so baseListDisplay runs several times.
				listParent.transform.position = new Vector3(-bigLevelIndex,listParent.transform.position.y,listParent.transform.position.z);
				
				parentStartPosition = listParent.transform.position.x;
				
				chooseLevelDisplay.baseListDisplay(bigLevelIndex);

				chooseLevelDisplay.reflectFollow();
			}
			else 
			{				
				// The table index is elapsed over duration times 60, truncated, and stays from 0
				// to 59 here. For example, a 0.4 s glide at 0.1 s uses entry 15. A zero-length
				// glide skips this branch, since elapsed is never below zero.
				listParent.transform
				.position = new Vector3(resumeStartX+(resumeEndX - resumeStartX) * myCurveSpeedMessage[(int)((Time.time - resumeStartTime)/resumeLastTime * 60)],listParent.transform.position.y,listParent.transform.position.z);

				chooseLevelDisplay.reflectFollow();
			}
		}
	}
}
