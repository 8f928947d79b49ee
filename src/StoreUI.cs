using UnityEngine;

/// <summary>
/// Coin store with six purchase packs and an exit button; isPurchase on commonClickUi is what tells
/// the settings screen the store is open.
/// </summary>
public class StoreUI : BaseUILogic 
{
	public CommonClickUI commonClickUi;							//commonClickUi logo
	public GameObject background;								//background is the background of this ui
	public GameObject right;									//the right ad place
	public GUITexture[] purchasePic;							//pics of buying coins 
	public ClickButton[] purchaseButton;						//buttons of buying coins
	public GUITexture exitPic;									//pic of the exit button
	public ClickButton exitButton;								//button of the exit button
	public int[] coinAdd;										//the add values
	public bool isDisplay;										//whether the storeUI is display or not
	
	void Update()
	{
		// Escape undoes the same state as the exit button: hide the store, clear isPurchase and
		// reset the add-coin button to its unpressed animation.
		if(isDisplay&&Input.GetKeyDown(KeyCode.Escape))			//if you press the back button, then undisplay the storeUi
		{
			unDisplayStoreUi();
			commonClickUi.isPurchase = false;
			commonClickUi.addCoinPic.gameObject.animation.Play(commonClickUi.addCoinPic.gameObject.GetComponent<BaseButton>().unPressAnimationStr);
		}
	}
	
	/// <summary>
	/// display the storeUi
	/// </summary>
	public void displayStoreUi()
	{
		gameObject.active = true;
		isDisplay = true;
		background.SetActiveRecursively(true);
		background.animation.Play(Constants.ANIMATION_NAME.GRAY_APPEAR);
		right.SetActiveRecursively(true);
		right.animation.Play(Constants.ANIMATION_NAME.RIGHT_APPEAR);
	}
	
	/// <summary>
	/// undisplay the storeUi
	/// </summary>
	public void unDisplayStoreUi()
	{
		// The gray background and right panel keep their own active state so their disappear
		// animations can still play after this object is deactivated.
		gameObject.active = false;
		isDisplay = false;
		background.animation.Play(Constants.ANIMATION_NAME.GRAY_DISAPPEAR);
		right.animation.Play(Constants.ANIMATION_NAME.RIGHT_DISAPPEAR);
	}
	
	/// <summary>
	/// fins the transform and attach all script we need
	/// </summary>
	public override void findTransform ()
	{
		// screenScale is read below to size the exit button's touch area, so GlobalDefine is
		// initialised first.
		GlobalDefine.init();
		// Coins granted per pack; index i lines up with purchasePic[i] and purchaseButton[i], and
		// all three arrays need six entries.
		coinAdd[Constants.NUMBER.INT_ZERO] = 14000;
		coinAdd[Constants.NUMBER.INT_ONE] = 36400;
		coinAdd[Constants.NUMBER.INT_TWO] = 84000;
		coinAdd[Constants.NUMBER.INT_THREE] = 182000;
		coinAdd[Constants.NUMBER.INT_FOUR] = 476000;
		coinAdd[Constants.NUMBER.INT_FIVE] = 980000;
		
		for(int i=Constants.NUMBER.INT_ZERO;i<Constants.NUMBER.INT_SIX;i++)
		{
			purchaseButton[i] = purchasePic[i].gameObject.AddComponent<ClickButton>();
			// Pack buttons take signs 115 to 120, so sign minus 115 gives the pack index 0 to 5.
			purchaseButton[i].sign = 115+i;
			commonSmallButtonSet(purchaseButton[i]);
		}
		exitButton = exitPic.gameObject.AddComponent<ClickButton>();
		// The exit button's touch area is enlarged by an extra rect scaled to the screen, e.g. 80
		// by 90 units at a scale of 1; the rect is then recomputed.
		exitButton.addExtarRect(new Rect(-40f*GlobalDefine.screenScale.x,-30f*GlobalDefine.screenScale.y,80f*GlobalDefine.screenScale.x,90f*GlobalDefine.screenScale.y));
		exitButton.resetRect();
		exitButton.sign = 110;
		commonSmallButtonSet(exitButton);
	}
	
	/// <summary>
	/// common set for the small button
	/// </summary>
	public void commonSmallButtonSet(BaseButton baseButton)
	{
		commonCubeButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	/// <summary>
	/// common set for the big button
	/// </summary>
	public void commonBigButtonSet(BaseButton baseButton)
	{
		commonPauseButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	/// <summary>
	/// the button touch function
	/// </summary>
	/// <param name="obj">obj the button which touch this function</param>
	public override bool commonTouchButton(BaseButton obj)
	{
		if(!obj.animation.IsPlaying(obj.pressAnimationStr))
					obj.animation.Play(obj.pressAnimationStr);
				
		// The shared audio source is resolved once from whichever owner of commonClickUi is set,
		// in the order shown, then cached on commonClickUi.
		if(commonClickUi.myAduio == null)
		{
			if(commonClickUi.controler!=null)
			{
				commonClickUi.myAduio = commonClickUi.controler.myAudio;
			}
			else if(commonClickUi.mainUi!=null)
			{
				commonClickUi.myAduio = commonClickUi.mainUi.myAudio;
			}
			else if(commonClickUi.loadingUi!=null)
			{
				commonClickUi.myAduio = commonClickUi.loadingUi.mainUi.myAudio;
			}
			else if(commonClickUi.garageDisplayUi!=null)
			{
				commonClickUi.myAduio = commonClickUi.garageDisplayUi.mainUI.myAudio;
			}
			else
			{
				commonClickUi.myAduio = commonClickUi.chooseLevelDisplay.mainUI.myAudio;
			}
		}
		commonClickUi.myAduio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}
	
	/// <summary>
	/// the tap button function
	/// </summary>
	/// <param name="obj">obj the button which been taped</param>
	public override void commonTapButton(BaseButton obj)
	{
		// Signs below 115 are control buttons, of which only 110 (exit) acts; everything from 115
		// up is a purchase.
		if(obj.sign < 115)
		{
			switch(obj.sign)
			{
			case 110:
				unDisplayStoreUi();
				commonClickUi.isPurchase = false;
				commonClickUi.addCoinPic.gameObject.animation.Play(commonClickUi.addCoinPic.gameObject.GetComponent<BaseButton>().unPressAnimationStr);
				break;
			}
		}
		else
		{
			// Billing receives the zero-based pack index and commonClickUi.
			BillManager.instance.callBilling(obj.sign-115,commonClickUi);
		}
	}
	
	/// <summary>
	/// when your finger out the button area function
	/// </summary>
	/// <param name="obj">obj the button that your finger out</param>
	public override void commonLeaveButton(BaseButton obj)
	{
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton (BaseButton obj)
	{	
	}
}
