using UnityEngine;

/// <summary>
/// Base of every touch panel: init() builds the panel's buttons (findTransform), and each button
/// calls back the panel's four handlers.
/// </summary>
public abstract class BaseUILogic : MonoBehaviour
{
	//clips of the small (cube) buttons, played with animation.Play
	public const string CUBE_PRESS = "ButtonPress";
	public const string CUBE_UNPRESS = "ButtonUnPress";
	//clips of the big (pause style) buttons, played with PauseButtonAnimation.playAniamtion
	public const string PAUSE_PRESS = "PauseButtonPress";
	public const string PAUSE_UNPRESS = "PauseButtonUnPress";
	
	public void init()
	{
		findTransform();
	}
	
	public abstract void findTransform();
	
	/// <summary>
	/// Returns false when the panel refuses the press: its release is then no tap (drag and leave
	/// still come).
	/// </summary>
	public abstract bool commonTouchButton(BaseButton obj);
	public abstract void commonTapButton(BaseButton obj);
	public abstract void commonLeaveButton(BaseButton obj);
	public abstract void commonDragButton(BaseButton obj);
	
	public void commonCubeButtonAnimationSet(BaseButton baseButton)
	{
		baseButton.pressAnimationStr = CUBE_PRESS;
		baseButton.unPressAnimationStr = CUBE_UNPRESS;
	}
	
	public void commonPauseButtonAnimationSet(BaseButton baseButton)
	{
		baseButton.pressAnimationStr = PAUSE_PRESS;
		baseButton.unPressAnimationStr = PAUSE_UNPRESS;
	}
	
	public void commonClickButtonDelegateSet(BaseButton baseButton)
	{
		baseButton.touchButton = commonTouchButton;
		baseButton.tapButton = commonTapButton;
		baseButton.leaveButton = commonLeaveButton;
		baseButton.dragButton = commonDragButton;
	}
	
	public bool checkIsClickButton(BaseButton obj)
	{
		return obj is ClickButton;
	}
	
	public bool checkIsListButton(BaseButton obj)
	{
		return obj is ListButtonAcross;
	}
}
