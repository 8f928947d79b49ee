using UnityEngine;

/// <summary>
/// Settings screen shared by the main menu (level 0) and the game scene (level 1); which fields are
/// used depends on the loaded level.
/// </summary>
public class SettingClickUI : BaseUILogic
{	
	public Controler controler;								//control logo
	public MainUI mainUi;									//main logo
	
	int seeCreditCount;										//see the credit time
	
	public GameObject right;								//the right ad place
	public GameObject signObj;								//the mark on the right which be used in setting part
	public int level;										//the level of the scene
	
	/// <summary>
	/// the gui textyure of the setting part
	/// </summary>
	public GUITexture backButtonPic, gravityButtonPic, handleButtonPic, soundButtonPic, musicButtonPic,peoplePic, creditBackPic;
	
	
	public ClickButton creditBackButton, peopleButton;
	public ClickButton handleButton, gravityButton, soundButton, musicButton, backButton;				//clickButtons on the setting part
	public GameObject gravityPic;							//highlight the gravity button gameobject
	public GameObject buttonClickPic;						//highlight the click button gameobject
	public GameObject bounds;								//the bounds
	
	public Texture[] handlePic;								//the click and gravity button textures in setting ui, when chosen pic[0] else pic[1]
	public Texture[] soundPic;								//the sound and music button textures in setting ui, when chosen pic[0] else pic[1]
	
	public GUIText gravityText,handleText;					//the click and gravity text
	
	public Material blackMaterial, blueMaterial;			//black and blue font
				
	public bool isDisplay;									//is the setting ui display
	
	public Audio myAudio;									//audio object
	
	public GameObject peopleObj;							//people game object
	
	public bool isShowPeople;								//is show the people game object
	
	// Use this for initialization
	void Start () 
	{
		if(Application.loadedLevel==Constants.NUMBER.INT_ZERO)
			init();
	}
	// Update is called once per frame
	void Update () 
	{
		if(isDisplay&&Input.GetKeyDown(KeyCode.Escape))	//if you press the back button , then undisplay this ui
		{
			if(Application.loadedLevel==Constants.NUMBER.INT_ZERO)				//if at the mainmenu
			{
				if(!mainUi.commonClickUI.isPurchase)						//if the store ui is undisplay
					unDisplayUI();
			}
			if(Application.loadedLevel==Constants.NUMBER.INT_ONE)				//if at the gamescene
			{
				if(controler.ct_pause.isInSetting)							//if now at the setting ui
					unDisplayUI();											//then undisplay this ui
			}
		}
	}
	
	public override void findTransform()
	{
		gravityButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		gravityButton = gravityButtonPic.gameObject.AddComponent<ClickButton>();
		gravityButton.sign = 60;
		commonButtonSet(gravityButton);
		if(Application.loadedLevel==Constants.NUMBER.INT_ZERO)
		{
			peoplePic.gameObject.AddComponent<PauseButtonAnimation>();
			peopleButton = peoplePic.gameObject.AddComponent<ClickButton>();
			peopleButton.sign = 66;
			commonButtonSet(peopleButton);
		
			creditBackPic.gameObject.AddComponent<PauseButtonAnimation>();
			creditBackButton = creditBackPic.gameObject.AddComponent<ClickButton>();
			creditBackButton.sign = 67;
			commonButtonSet(creditBackButton);
		}
		handleButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		handleButton = handleButtonPic.gameObject.AddComponent<ClickButton>();
		handleButton.sign = 61;
		commonButtonSet(handleButton);
		
		
		backButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		backButton = backButtonPic.gameObject.AddComponent<ClickButton>();
		backButton.sign = 65;
		commonButtonSet(backButton);
		
		
		musicButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		musicButton = musicButtonPic.gameObject.AddComponent<ClickButton>();
		musicButton.sign = 62;
		commonCubeButtonAnimationSet(musicButton);
		commonClickButtonDelegateSet(musicButton);
		
		soundButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		soundButton = soundButtonPic.gameObject.AddComponent<ClickButton>();
		soundButton.sign = 63;
		commonCubeButtonAnimationSet(soundButton);
		
		commonClickButtonDelegateSet(soundButton);
	}
	
	public void commonButtonSet(ClickButton clickButton)
	{
		commonPauseButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}
	
	/// <summary>
	/// the button touch function
	/// </summary>
	/// <param name="obj">obj the button which touch this function</param>
	public override bool commonTouchButton(BaseButton obj)
	{
		// On the main menu, while the store is open the press is swallowed: returning true without
		// animation or sound keeps settings buttons inert under the store.
		if(Application.loadedLevel==Constants.NUMBER.INT_ZERO)
		{
			if(mainUi.commonClickUI.isPurchase)
			{
				return true;
			}
			else 
			{
				if(!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr))
					obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
				
				// The audio source is resolved lazily on the first press, from the controller if
				// one is set and otherwise from the main menu, then cached in myAudio.
				if(myAudio == null)
				{
					if(controler == null)
					{	
						myAudio = mainUi.myAudio;
					}
					else
					{
						myAudio = controler.myAudio;
					}
				}
				myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				return true;
			}
		}
		else 
		{
			if(!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr))
				obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
			
			if(myAudio == null)
			{
				if(controler == null)
				{	
					myAudio = mainUi.myAudio;
				}
				else
				{
					myAudio = controler.myAudio;
				}
			}
			myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
			return true;
		}
	}
	
	/// <summary>
	/// the tap button function
	/// </summary>
	/// <param name="obj">obj the button which been taped</param>
	public override void commonTapButton(BaseButton obj)
	{
		// Taps are ignored on the main menu while the store is open, matching the touch and leave
		// handlers.
		if(Application.loadedLevel==Constants.NUMBER.INT_ZERO)
		{
			if(mainUi.commonClickUI.isPurchase)
			{
				return;
			}
		}
		// Signs are assigned in findTransform: 60 gravity, 61 click, 62 music, 63 sound, 65 back,
		// 66 and 67 credits; other signs do nothing.
		switch(obj.sign)
		{
		case 65:														//if press the back button
			unDisplayUI();
			break;
		case 61:														//if press the click button
			// isUseGravity 0 means touch steering and 1 means tilt; the value is saved at once so
			// the choice survives a restart.
			FileData.isUseGravity = Constants.NUMBER.INT_ZERO;
			FileData.saveIsUseGravity();
			// In the game scene the motor's pitch-up flag is cleared so a pitch held under the old
			// steering mode does not carry over.
			if(Application.loadedLevel==Constants.NUMBER.INT_ONE)
			{
				controler.ct_motor.isPitchUp = false;
				controler.ct_motor.isPitchUp = false;
			}
				
			setSettingUI(true);
			break;
		case 60:														//if press the gravity button
			FileData.isUseGravity = Constants.NUMBER.INT_ONE;
			FileData.saveIsUseGravity();
			if(Application.loadedLevel==Constants.NUMBER.INT_ONE)
			{
				controler.ct_motor.isPitchUp = false;
				controler.ct_motor.isPitchUp = false;
			}
			setSettingUI(true);
			break;
		case 62:														//if press the music button
			// Music is a 0/1 toggle; turning it on restarts the background track only outside the
			// game scene, while turning it off stops it in either scene.
			if(FileData.music==Constants.NUMBER.INT_ZERO)
			{
				FileData.music = Constants.NUMBER.INT_ONE;
				if(Application.loadedLevel != Constants.NUMBER.INT_ONE)
				{
					mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
				}
			}
			else
			{
				FileData.music = Constants.NUMBER.INT_ZERO;
				if(Application.loadedLevel==Constants.NUMBER.INT_ONE)
				{
					controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
				}
				else
				{
					mainUi.myAudio.stopSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
				}
			}
			FileData.saveMusic();
			// Passing false marks this as a toggle rather than a steering change; setSettingUI
			// redraws every button either way.
			setSettingUI(false);
			break;
		case 63:														//if press the sound button
			if(FileData.sounds == Constants.NUMBER.INT_ZERO)
			{
				FileData.sounds = Constants.NUMBER.INT_ONE;
			}
			else 
			{
				FileData.sounds = Constants.NUMBER.INT_ZERO;
			}
			FileData.saveSound();
			setSettingUI(false);
			break;
		case 66:
			peopleShow();
			break;
		case 67:
			peopleHide();
			break;
		}
	}
	
	/// <summary>
	/// Each credits view is reported through Platform with the count of earlier views, so the first
	/// report carries 0.
	/// </summary>
	public void peopleShow()
	{
		isShowPeople = true;
		peopleObj.SetActiveRecursively(true);
		// The count is sent before it is incremented.
		Platform.creditFlurrySend("see credit, count : "+seeCreditCount);
		seeCreditCount++;
	}
	
	public void peopleHide()
	{
		isShowPeople = false;
		peopleObj.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// when your finger out the button area function
	/// </summary>
	/// <param name="obj">obj the button that your finger out</param>
	public override void commonLeaveButton(BaseButton obj)
	{
		if(Application.loadedLevel==Constants.NUMBER.INT_ZERO)
		{
			if(mainUi.commonClickUI.isPurchase)
			{
				return;
			}
		}
		obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.unPressAnimationStr);
	}
	
	public override void commonDragButton (BaseButton obj)
	{
	}
	
	/// <summary>
	/// undisplay the setting ui
	/// </summary>
	public void unDisplayUI()
	{
		// On the main menu the screen is hidden by animating the right panel away and returning to
		// the main menu; in the game scene the buttons are hidden one by one and the pause screen
		// is shown again.
		if(Application.loadedLevel==Constants.NUMBER.INT_ZERO)			//if at the main scene
		{
			right.animation.Play("RightDisappear");
			mainUi.displayMain();
			peopleHide();
		}
		else
		{
			backButtonPic.gameObject.active = false;
			handleButtonPic.gameObject.active = false;
			gravityButtonPic.gameObject.active = false;
			musicButtonPic.gameObject.active = false;
			soundButtonPic.gameObject.active = false;
			signObj.SetActiveRecursively(false);
			controler.pauseDisplayUI.displayUI(true);
		}
		gravityPic.gameObject.active = false;
		buttonClickPic.gameObject.active = false;
		isDisplay = false;
	}
	
	/// <summary>
	/// display the setting UI
	/// </summary>
	/// <param name="level">level which game scene</param>
	public void displayUI(int level)
	{
		// For level 1 isDisplay is set immediately; otherwise it becomes true only after 0.2 s
		// through setDisplayTrue, so an Escape in that window does not close the screen as it
		// opens.
		Invoke("setDisplayTrue",0.2f);
		this.level = level;
		displayBaseUI();
		if(level==1)
		{
			isDisplay = true;
		}
	}
	
	/// <summary>
	/// Invoked by name from displayUI; renaming it breaks the delayed Invoke.
	/// </summary>
	public void setDisplayTrue()
	{
		isDisplay = true;
	}
	
	/// <summary>
	/// set the setting UI
	/// </summary>
	/// <param name="isButton">is change to actively change state true other is false</param>
	public void setSettingUI(bool isButton)
	{
		// Index 0 of handlePic and soundPic is the chosen texture and index 1 the unchosen one, so
		// both arrays need at least two entries.
		if(FileData.isUseGravity==Constants.NUMBER.INT_ZERO)						//set the button style
		{
			handleButtonPic.guiTexture.texture = handlePic[Constants.NUMBER.INT_ZERO];
			gravityButtonPic.guiTexture.texture = handlePic[Constants.NUMBER.INT_ONE];
			handleText.material = blueMaterial;
			gravityText.material = blackMaterial;
			gravityPic.gameObject.active = false;
			buttonClickPic.gameObject.active = true;
		}
		else
		{
			handleButtonPic.guiTexture.texture = handlePic[Constants.NUMBER.INT_ONE];
			gravityButtonPic.guiTexture.texture = handlePic[Constants.NUMBER.INT_ZERO];
			handleText.material = blackMaterial;
			gravityText.material = blueMaterial;
			gravityPic.gameObject.active = true;
			buttonClickPic.gameObject.active = false;
		}
		
		if(FileData.music==Constants.NUMBER.INT_ONE)
		{
			musicButtonPic.guiTexture.texture = soundPic[Constants.NUMBER.INT_ZERO];
		}
		else
		{
			musicButtonPic.guiTexture.texture = soundPic[Constants.NUMBER.INT_ONE];
		}
		if(FileData.sounds==Constants.NUMBER.INT_ONE)
		{
			soundButtonPic.guiTexture.texture = soundPic[Constants.NUMBER.INT_ZERO];
		}
		else
		{
			soundButtonPic.guiTexture.texture = soundPic[Constants.NUMBER.INT_ONE];
		}
	}
	
	/// <summary>
	/// display the base UI
	/// </summary>
	public void displayBaseUI()
	{
		backButtonPic.gameObject.active = true;
		handleButtonPic.gameObject.active = true;
		gravityButtonPic.gameObject.active = true;
		musicButtonPic.gameObject.active = true;
		soundButtonPic.gameObject.active = true;
		signObj.SetActiveRecursively(true);
		setSettingUI(true);
		// On the main menu the right panel is activated before its appear animation plays, because
		// an inactive object cannot play an animation.
		if(Application.loadedLevel==Constants.NUMBER.INT_ZERO)						//if at the mainscene
		{
			right.SetActiveRecursively(true);
			right.animation.Play("RightAppear");
			if(FileData.isUseGravity==Constants.NUMBER.INT_ZERO)
			{
				gravityPic.gameObject.active = false;
				buttonClickPic.gameObject.active = true;
			}
			else
			{
				gravityPic.gameObject.active = true;
				buttonClickPic.gameObject.active = false;
			}
		}
	}
}
