using UnityEngine;

/// <summary>
/// The coin and star bar (prefab GUI/Common/Common) with its store: "+" opens the store, the video
/// button shows a rewarded video. Its owner sets the one owner field that applies.
/// </summary>
public class CommonClickUI : BaseUILogic
{
	public Controler controler;
	public MainUI mainUi;
	public LoadingUI loadingUi;
	public GarageDisplayUI garageDisplayUi;
	public ChooseLevelDisplay chooseLevelDisplay;
	
	public Audio myAduio;
	
	public StoreUI storeUi;
	
	public GUIText coinText;
	public GUIText starText;
	
	public GUITexture addCoinPic;
	public GUITexture videoPic;
	
	public ClickButton addCoinButton;
	public ClickButton videoButton;
	
	//true while the store is open; the panels under it ignore input
	public bool isPurchase = false;
	
	public void display()
	{
		coinText.text = FileData.coinCount + "";
		starText.text = FileData.starCount + "";
		// Showing the bar with SetActiveRecursively also wakes its store; it stays open only if it was.
		storeUi.gameObject.active = storeUi.isDisplay;
	}
	
	public void setSign(int sign)
	{
		addCoinButton.sign = sign;
	}
	
	public override void findTransform()
	{
		addCoinButton = addCoinPic.gameObject.AddComponent<ClickButton>();
		commonCubeButtonAnimationSet(addCoinButton);
		commonClickButtonDelegateSet(addCoinButton);
		
		videoButton = videoPic.gameObject.AddComponent<ClickButton>();
		commonCubeButtonAnimationSet(videoButton);
		commonClickButtonDelegateSet(videoButton);
		
		storeUi.init();
	}
	
	public override bool commonTouchButton(BaseButton obj)
	{
		if(isPurchase)
		{
			return true;
		}
		if(!obj.animation.IsPlaying(obj.pressAnimationStr))
		{
			obj.animation.Play(obj.pressAnimationStr);
		}
		return true;
	}
	
	public override void commonTapButton(BaseButton obj)
	{
		if(isPurchase)
		{
			return;
		}
		if(obj == videoButton)
		{
			if(Platform.isAdReadyToDisplay())
			{
				BillManager.instance.commonClickUI = this;
				Platform.displayAd();
			}
		}
		else
		{
			isPurchase = true;
			storeUi.displayStoreUi();
			Platform.clickStoreFlurrySend("click store from common ui!");
		}
	}
	
	public override void commonLeaveButton(BaseButton obj)
	{
		if(isPurchase)
		{
			return;
		}
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton(BaseButton obj)
	{
	}
}
