/*
 * Runs the exit confirmation dialog, which has two layouts, one with a screen view and one
 * without. displayExitUi picks the layout from Platform.gameOverScreenShowSmallView() and arms
 * isShowing after a short delay. Taps are routed by each button's sign, so yes, no and more-games
 * act the same in both layouts. Escape in Update, or the no button, hides the dialog and returns
 * mainUi to its main state.
 */
using UnityEngine;

public class ExitUI : BaseUILogic {
	public MainUI mainUi;
	
	public GUITexture yesPic;
	public GUITexture noPic;
	public GUITexture moreGamePic;
	
	public GUITexture yesPicNoScreen;
	public GUITexture noPicNoScreen;
	public GUITexture moreGamePicNoScreen;
	
	public ClickButton yesButton;
	public ClickButton noButton;
	public ClickButton moreGameButton;
	
	public ClickButton yesButtonNoScreen;
	public ClickButton noButtonNoScreen;
	public ClickButton moreGameButtonNoScreen;
	
	public GameObject showScreenViewObj;
	public GameObject noShowScreenViewObj;
	
	/// <summary>
	/// Gates Escape handling in Update and closeScreenView; it is set only through the delayed
	/// invokeIsShowing and cleared whenever the dialog hides.
	/// </summary>
	public bool isShowing = false;
	
	void Start(){
		init();
	}
	
	public void showScreenView(){
		showScreenViewObj.SetActiveRecursively(true);
	}
	
	public void noShowScreenView(){
		showScreenViewObj.SetActiveRecursively(false);
		noShowScreenViewObj.SetActiveRecursively(true);
	}
	
	public void invokeIsShowing(){
		isShowing = true;
	}

	/// <summary>
	/// isShowing turns true 0.1 s after the dialog appears, so Update's Escape check and
	/// closeScreenView do nothing during that first tenth of a second.
	/// </summary>
	public void displayExitUi() {
		Debug.Log("+++   ExitUi    DisplayExitUi");
		Invoke("invokeIsShowing", 0.1f);
		if(Platform.gameOverScreenShowSmallView()){
			showScreenView();
		}else {
			noShowScreenView();
		}
	}
	
	/// <summary>
	/// Ignored until the delayed invokeIsShowing has run, so an early call leaves the dialog open.
	/// </summary>
	public void closeScreenView(){
		if (isShowing) {
			unDisplayExitUi();
		}
	}
	
	/// <summary>
	/// Both layouts are hidden here, whichever was shown, so callers need not track which one
	/// displayDisplayExitUi picked.
	/// </summary>
	public void unDisplayExitUi() {
		Debug.Log("+++   ExitUi    unDisplayExitUi" );
		isShowing = false;
		noShowScreenViewObj.SetActiveRecursively(false);
		showScreenViewObj.SetActiveRecursively(false);
		mainUi.state = MainUI.STATE.main;
	}
	
	/// <summary>
	/// Both layouts share the signs 131 (yes), 132 (no) and 133 (more games), so commonTapButton
	/// needs no layout-specific cases.
	/// </summary>
	public override void findTransform() {
		noButton = noPic.gameObject.AddComponent<ClickButton>();
		noButton.sign = 132;
		commonBigButtonSet(noButton);
		
		moreGameButton = moreGamePic.gameObject.AddComponent<ClickButton>();
		moreGameButton.sign = 133;
		commonBigButtonSet(moreGameButton);
		
		yesButton = yesPic.gameObject.AddComponent<ClickButton>();
		yesButton.sign = 131;
		commonBigButtonSet(yesButton);
		
		noButtonNoScreen = noPicNoScreen.gameObject.AddComponent<ClickButton>();
		noButtonNoScreen.sign = 132;
		commonBigButtonSet(noButtonNoScreen);
		
		moreGameButtonNoScreen = moreGamePicNoScreen.gameObject.AddComponent<ClickButton>();
		moreGameButtonNoScreen.sign = 133;
		commonBigButtonSet(moreGameButtonNoScreen);
		
		yesButtonNoScreen = yesPicNoScreen.gameObject.AddComponent<ClickButton>();
		yesButtonNoScreen.sign = 131;
		commonBigButtonSet(yesButtonNoScreen);
	}
	
	/// <summary>
	/// Differs from commonBigButtonSet only in using the cube press animation instead of the pause
	/// one.
	/// </summary>
	public void commonSmallButtonSet(BaseButton baseButton) {
		commonCubeButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	public void commonBigButtonSet(BaseButton baseButton) {
		commonPauseButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	/// <summary>
	/// The press animation is not restarted if it is already playing; returning true lets the touch
	/// proceed.
	/// </summary>
	public override bool commonTouchButton(BaseButton obj) {
		if (! obj.animation.IsPlaying(obj.pressAnimationStr)) {
			obj.animation.Play(obj.pressAnimationStr);
		}
		mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}
	
	/// <summary>
	/// Dispatches on the sign set in findTransform; other signs do nothing.
	/// </summary>
	public override void commonTapButton(BaseButton obj) {
		switch(obj.sign){
				case 131:
					isShowing = false;
					//关闭所有广告
					Platform.closeScreenView();
					Application.Quit();
					break;
				case 132:
					Platform.closeScreenView();
					unDisplayExitUi();
					// Cancelling here matters when no is tapped within 0.1 s of opening: otherwise
					// invokeIsShowing would later set isShowing on a hidden dialog.
					CancelInvoke("invokeIsShowing");
					break;
				case 133:
					Platform.showMoreGame();
					break;
		}
	}

	void Update(){
		// An open platform screen view is closed before the dialog is hidden; either way one
		// Escape press closes the dialog.
		if(isShowing && Input.GetKeyDown(KeyCode.Escape)){
			if(Platform.checkScreenViewIsShowing()){
				Platform.closeScreenView();
				unDisplayExitUi();
			}else {
				unDisplayExitUi();
			}
		}
		
	}
	
	public override void commonLeaveButton(BaseButton obj) {
		obj.animation.Play(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton(BaseButton obj) {
		//用不上
	}
}
