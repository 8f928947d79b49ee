using UnityEngine;

/// <summary>
/// The garage screen (GarageClickUI is its input): the motors one at a time, buying them, and the
/// upgrade panel whose rows are the shown motor's levels in FileData.motorProperty.
/// </summary>
public class GarageDisplayUI : MonoBehaviour
{
	public MainUI mainUI;
	public LoadingUI loadingUi;
	public GarageClickUI garageClickUI;
	public GarageMotorLevelUp garageMotorLevelUp = new GarageMotorLevelUp();
	
	public GameObject garage;
	public GameObject upgrade;
	public GameObject[] motor;
	
	public GUIText priceText;
	public GUIText[] levelText;
	public GUIText costText;
	
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	
	public bool isDisplay;
	//0 opened from the main menu, 1 from the loading screen
	public int index;
	public int displayMotorIndex;
	
	//levels added in the upgrade panel and not yet paid, per row, and their price
	public int[] levelProgessExtra = new int[AdjustData.MOTOR_ALL_NUMBER - 1];
	public int levelUpAllCost;
	
	public void displayGarage(int index)
	{
		this.index = index;
		mainUI.unDisplayMain();
		garage.SetActiveRecursively(true);
		getCommonUI();
		unDisplayUpgrade();
		displayMotorIndex = GameData.motorIndex;
		displayThisMotor();
		// Escape is taken only after 0.2 s, so the screen cannot close as it opens.
		Invoke("setDisplayTrue",0.2f);
	}
	
	public void setDisplayTrue()
	{
		isDisplay = true;
	}
	
	public void unDisplayGarage()
	{
		CancelInvoke("setDisplayTrue");
		isDisplay = false;
		garage.SetActiveRecursively(false);
	}
	
	public void getCommonUI()
	{
		if(commonClickObj == null)
		{
			commonClickObj = Instantiate(Resources.Load("GUI/Common/Common")) as GameObject;
			commonClickObj.transform.position = new Vector3(0f,0.08f,0f);
			commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
			commonClickObj.transform.parent = garage.transform;
			commonClickUI.garageDisplayUi = this;
			commonClickUI.init();
			commonClickUI.setSign(48);
		}
		commonClickUI.display();
	}
	
	/// <summary>
	/// Shows motor displayMotorIndex: an owned one becomes the chosen motor, another shows its
	/// price and the buy button.
	/// </summary>
	public void displayThisMotor()
	{
		// The upgrade panel belongs to the motor it opened on.
		unDisplayUpgrade();
		for(int i = 0;i < AdjustData.MOTOR_ALL_NUMBER;i++)
		{
			motor[i].SetActiveRecursively(i == displayMotorIndex);
		}
		if(FileData.isMotorBuy(displayMotorIndex))
		{
			FileData.chooseMotor(displayMotorIndex);
			priceText.gameObject.active = false;
			garageClickUI.buyMotorPic.gameObject.active = false;
		}
		else
		{
			priceText.text = AdjustData.motorPrice[displayMotorIndex] + "";
			priceText.gameObject.active = true;
			garageClickUI.buyMotorPic.gameObject.active = true;
		}
	}
	
	public void buyMotor()
	{
		if(FileData.coinCount >= AdjustData.motorPrice[displayMotorIndex])
		{
			FileData.coinCount -= AdjustData.motorPrice[displayMotorIndex];
			FileData.saveCoin();
			FileData.getMotor(displayMotorIndex);
			commonClickUI.display();
			displayThisMotor();
		}
		else
		{
			displayStore();
		}
	}
	
	/// <summary>
	/// Too few coins: the store opens over the garage.
	/// </summary>
	public void displayStore()
	{
		commonClickUI.storeUi.displayStoreUi();
		Platform.clickStoreFlurrySend("click store from garage!");
		commonClickUI.isPurchase = true;
	}
	
	public void displayUpgrage()
	{
		garageClickUI.state = 1;
		upgrade.SetActiveRecursively(true);
		for(int i = 0;i < levelProgessExtra.Length;i++)
		{
			levelProgessExtra[i] = 0;
		}
		levelUpAllCost = 0;
		displayLevelUp();
	}
	
	public void unDisplayUpgrade()
	{
		garageClickUI.state = 0;
		upgrade.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Each row shows its level with the pending ones over its cap, e.g. "3/4".
	/// </summary>
	public void displayLevelUp()
	{
		for(int i = 0;i < levelProgessExtra.Length;i++)
		{
			levelText[i].text = FileData.motorProperty[GameData.motorIndex,i] + levelProgessExtra[i] + "/" + AdjustData.motorLevel[GameData.motorIndex,i];
		}
		costText.text = levelUpAllCost + "";
	}
	
	public void addLevelUpThisLevel(int row)
	{
		levelProgessExtra[row]++;
		levelUpAllCost += AdjustData.motorLevelUpCost;
		displayLevelUp();
	}
	
	public void glusThisLevel(int row)
	{
		levelProgessExtra[row]--;
		levelUpAllCost -= AdjustData.motorLevelUpCost;
		displayLevelUp();
	}
	
	/// <summary>
	/// Pays the pending levels and saves them, or opens the store when coins are short.
	/// </summary>
	public void accountCost()
	{
		if(FileData.coinCount >= levelUpAllCost)
		{
			FileData.coinCount -= levelUpAllCost;
			FileData.saveCoin();
			for(int i = 0;i < levelProgessExtra.Length;i++)
			{
				FileData.motorProperty[GameData.motorIndex,i] += levelProgessExtra[i];
				levelProgessExtra[i] = 0;
			}
			FileData.saveMotorProperty(GameData.motorIndex);
			levelUpAllCost = 0;
			commonClickUI.display();
			displayLevelUp();
		}
		else
		{
			displayStore();
		}
	}
	
	/// <summary>
	/// The drag turns the shown motor by amount degrees.
	/// </summary>
	public void rotateMotor(float amount)
	{
		motor[displayMotorIndex].transform.Rotate(new Vector3(0,amount,0));
	}
	
	/// <summary>
	/// The drag ended: the motor stays as the drag left it.
	/// </summary>
	public void stopRotateMotor()
	{
	}
}
