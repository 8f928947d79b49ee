/*
 * Handles input on the garage screen, both the motor browser and its upgrade panel, and forwards
 * each action to GarageDisplayUI. findTransform adds a ClickButton to each texture and gives it a
 * numeric sign. The touch, tap, leave and drag callbacks branch on that sign. state 0 means the
 * browser, any other value the upgrade panel, and back or Escape leaves whichever is active. While
 * commonClickUI.isPurchase is true, the callbacks and the Escape check in Update do nothing.
 */
using UnityEngine;

public class GarageClickUI : BaseUILogic {
	
	public GarageDisplayUI garageDisplayUi;
	
	public GUITexture nextPic = null;
	public GUITexture beforePic = null;
	
	public GUITexture upgragePic = null;
	public GUITexture exitPic = null;
	public GUITexture ok_nextPic = null;
	public GUITexture buyMotorPic = null;
	
	public GUITexture motorBackgroundPic = null;
	public GUITexture[] leveUpPic;
	
	private ClickButton buyMotorButton;
	
	private ClickButton beforeButton;
	private ClickButton nextButton;
	
	private ClickButton upgradeButton;
	private ClickButton exitButton;
	private ClickButton ok_nextButton;
	
	private ClickButton[] levelUpButton;
	
	private ListButtonAcross motorBackground;
	
	/// <summary>
	/// 0 is the motor browser; any other value makes back, upgrade and confirm act on the upgrade
	/// panel.
	/// </summary>
	public int state = 0;
	
	void Start() {	
		init();
	}
	
	void Update(){
		if(garageDisplayUi.isDisplay){

			// Does the same as the back button (sign 80): with index 0 it returns to the main
			// menu, otherwise it loads the level screen.
			if (Input.GetKeyDown (KeyCode.Escape) && !garageDisplayUi.commonClickUI.isPurchase) {
				if(state == 0){
					if(garageDisplayUi.index == 0){
						
						garageDisplayUi.unDisplayGarage();
						garageDisplayUi.mainUI.displayMain();
						Adunion4Unity.Instance.ShowFullScreenAd("29");
					}else {
						garageDisplayUi.unDisplayGarage();
						garageDisplayUi.loadingUi.displyLoading(LoadingUI.LEVEL);
					}
				}else {
					garageDisplayUi.unDisplayUpgrade();
				}
			}
			
			 
		}
	}
	
	
	/// <summary>
	/// addExtarRect widens each small button's hit area by offsets scaled with
	/// GlobalDefine.screenScale, so the extra margin grows with resolution.
	/// </summary>
	public override void findTransform() {
		
		nextButton = nextPic.gameObject.AddComponent<ClickButton>();
		nextButton.addExtarRect(new Rect(0, -20 * GlobalDefine.screenScale.y, 40 * GlobalDefine.screenScale.x, 60 * GlobalDefine.screenScale.y));
		nextButton.sign = 81;
		commonSmallButtonSet(nextButton);
		
		beforeButton = beforePic.gameObject.AddComponent<ClickButton>();
		beforeButton.addExtarRect(new Rect(-25 * GlobalDefine.screenScale.x, -20 * GlobalDefine.screenScale.y, 45 * GlobalDefine.screenScale.x, 60 * GlobalDefine.screenScale.y));
		beforeButton.sign = 82;
		commonSmallButtonSet(beforeButton);
		
		exitButton = exitPic.gameObject.AddComponent<ClickButton>();
		exitButton.addExtarRect(new Rect(0, -20 * GlobalDefine.screenScale.y, 60 * GlobalDefine.screenScale.x, 20 * GlobalDefine.screenScale.y));
		exitButton.sign = 80;
		commonSmallButtonSet(exitButton);
		
		upgradeButton = upgragePic.gameObject.AddComponent<ClickButton>();
		upgradeButton.sign = 83;
		commonBigButtonSet(upgradeButton);
		
		ok_nextButton = ok_nextPic.gameObject.AddComponent<ClickButton>();
		ok_nextButton.sign = 84;
		commonBigButtonSet(ok_nextButton);
		
		buyMotorButton = buyMotorPic.gameObject.AddComponent<ClickButton>();
		buyMotorButton.sign = 85;
		commonBigButtonSet(buyMotorButton);
		
		
		motorBackground = motorBackgroundPic.gameObject.AddComponent<ListButtonAcross>();
		motorBackground.sign = 86;
		commonBigButtonSet(motorBackground);
		
		// Two level-up buttons per motor row, one fewer row than MOTOR_ALL_NUMBER; Mathf.Max keeps
		// the length from going negative if MOTOR_ALL_NUMBER is 0.
		if (levelUpButton == null) {
			levelUpButton = new ClickButton[Mathf.Max(0, (AdjustData.MOTOR_ALL_NUMBER - 1) * 2)];
		}
		for (int i = 0; i < (AdjustData.MOTOR_ALL_NUMBER - 1) * 2; i++){
			levelUpButton[i] = leveUpPic[i].gameObject.AddComponent<ClickButton>();
			
			if (i%2 == 0) {
				levelUpButton[i].addExtarRect(new Rect(-35 * GlobalDefine.screenScale.x, 0, 50 * GlobalDefine.screenScale.x, 0));
			} else {
				levelUpButton[i].addExtarRect(new Rect(-35 * GlobalDefine.screenScale.x, 0, 50 * GlobalDefine.screenScale.x, 0));
			}
			// Signs start at 89, which is how the callbacks tell these buttons from the fixed
			// ones. With MOTOR_ALL_NUMBER 4 there are six buttons, signed 89 to 94.
			levelUpButton[i].sign = 89 + i;
			commonSmallButtonSet(levelUpButton[i]);
		}
	}
	
	public void commonSmallButtonSet(BaseButton baseButton) {
		commonCubeButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	public void commonBigButtonSet(BaseButton baseButton) {
		commonPauseButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
	/// <summary>
	/// During a purchase the touch is accepted but no animation or sound plays. Every sign plays
	/// the same button sound.
	/// </summary>
	public override bool commonTouchButton(BaseButton obj) {
		if(garageDisplayUi.commonClickUI.isPurchase){
			return true;
		}
		if (!obj.animation.IsPlaying(obj.pressAnimationStr)){
			obj.animation.Play(obj.pressAnimationStr);
		}
		
		if(obj.sign >= 89){
			garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		}else {
			switch (obj.sign) {
					
			case 80:
			
			case 81:

			case 82:
				garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				break;
					
			default:
				garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				break;
			}
		}
		return true;
	}
	
	public override void commonTapButton(BaseButton obj) {
		if(garageDisplayUi.commonClickUI.isPurchase){
			return;
		}
		// The offset from 89 gives a row of index/2 and a side of index%2. Sign 92 gives index 3,
		// the odd button of row 1, which calls glusThisLevel if that row's levelProgessExtra is
		// nonzero. Sign 91 gives index 2, the even button of the same row, which adds a level only
		// if isThisLevelCanLevelUp allows it.
		if(obj.sign >= 89){
			int index = obj.sign - 89;
			if(index % 2 == 1){
				if(garageDisplayUi.levelProgessExtra[index/2] != 0){
					garageDisplayUi.glusThisLevel(index/2);
				}
			}else {
				if(garageDisplayUi.garageMotorLevelUp.isThisLevelCanLevelUp(index/2,garageDisplayUi.levelProgessExtra[index/2])){
					garageDisplayUi.addLevelUpThisLevel(index/2);
				}
			}
		}else {
		switch (obj.sign) {
				
			case 82: // 前一个车的按钮 - - - -
				// The checks keep displayMotorIndex within 0 to MOTOR_ALL_NUMBER - 1, so a tap at
				// either end changes nothing and plays no motor sound.
				if(garageDisplayUi.displayMotorIndex > 0){
					garageDisplayUi.displayMotorIndex -- ;
					garageDisplayUi.displayThisMotor();
					garageDisplayUi.mainUI.myAudio.motorBoomChoice(garageDisplayUi.displayMotorIndex);
				}
				
				break;
				
			case 81: // 后一个车的按钮 - - - -
				if(garageDisplayUi.displayMotorIndex < AdjustData.MOTOR_ALL_NUMBER - 1){
					garageDisplayUi.displayMotorIndex ++ ;
					garageDisplayUi.displayThisMotor();
					garageDisplayUi.mainUI.myAudio.motorBoomChoice(garageDisplayUi.displayMotorIndex);
				}
				
				break;
				
			case 80: // 返回 - - - -
				if(state == 0){
					if(garageDisplayUi.index == 0){
						garageDisplayUi.unDisplayGarage();
						Adunion4Unity.Instance.ShowFullScreenAd("29");
						garageDisplayUi.mainUI.displayMain();
					}else {
						garageDisplayUi.unDisplayGarage();
						garageDisplayUi.loadingUi.displyLoading(LoadingUI.LEVEL);
					}
				}else {
					garageDisplayUi.unDisplayUpgrade();
				}
				break;
				
			case 83: // 升级
				// The upgrade panel opens only for a bought motor; in the panel this button closes
				// it.
				if(state == 0){
					if(FileData.isMotorBuy(garageDisplayUi.displayMotorIndex)){
						garageDisplayUi.displayUpgrage();
					}
				}else {
					garageDisplayUi.unDisplayUpgrade();
				}
				break;
				
			case 84:
				// The full-screen ad plays whether or not the motor is bought; an unbought motor
				// leaves the garage open.
				if(state == 0){
					Adunion4Unity.Instance.ShowFullScreenAd("23");
						if(FileData.isMotorBuy(garageDisplayUi.displayMotorIndex)){
							if(garageDisplayUi.index == 0){
								garageDisplayUi.unDisplayGarage();
								garageDisplayUi.mainUI.displayMain();
							}else {
								// These flags are reset before loading the garage scene, and the
								// gravity mode is reported afterwards.
								GameData.isRestartScene = ConstData.ISRESTARTSCENE_NOT;
								garageDisplayUi.unDisplayGarage();
								GameData.isTeach = false;
								GameData.isAllScreen = false;
								garageDisplayUi.loadingUi.displyLoading(LoadingUI.GARAGE);
								Platform.useGravityFlurrySend("modeIsGravity : " + GameData.isGravity);
							}
						}
				}else {
					
					// Confirming in the panel spends the pending cost while one is set and the
					// motor has levels left; otherwise it closes the panel.
					if (garageDisplayUi.levelUpAllCost > 0 
						&& !garageDisplayUi.garageMotorLevelUp.isThisMotorAllLevel())
					{
						garageDisplayUi.accountCost();	
						garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_UPGRADE);
					}else{
						garageDisplayUi.unDisplayUpgrade();
					}
				}
				break;
				
			case 85: // 购买车
				garageDisplayUi.buyMotor();
				break;
		}
	}
	}
	
	public override void commonLeaveButton(BaseButton obj) {
		if(garageDisplayUi.commonClickUI.isPurchase){
			return;
		}
		obj.animation.Play(obj.unPressAnimationStr);
		// Rotation stops when the finger leaves a button that checkIsListButton accepts, such as
		// the motor background list.
		if(checkIsListButton(obj)) {
			garageDisplayUi.stopRotateMotor();
		}
	}
	
	public override void commonDragButton(BaseButton obj) {
		if(garageDisplayUi.commonClickUI.isPurchase){
			return;
		}
		if(checkIsListButton(obj)) {
			// Drag distance is scaled by 400, so a diff of 0.05 rotates the motor by 20.
			garageDisplayUi.rotateMotor(obj.diff * 400);
		}
	}
}
