using UnityEngine;

/// <summary>
/// Coin packs bought through the pay SDK and the coins a finished video ad rewards.
/// </summary>
public class BillManager
{
	public static BillManager instance = new BillManager();
	
	//the coin bar whose video button asked for the video, refreshed when its reward is added
	public CommonClickUI commonClickUI;
	
	/// <summary>
	/// Asks the pay SDK for pack index; when it reports the pay done, the pack's coins are added.
	/// </summary>
	public void callBilling(int index, CommonClickUI commonClickUI)
	{
		Adunion4Unity.Instance.Pay(index);
		AdPayCallback.Instance.SetCallback(delegate(string result) {
			FileData.coinCount += commonClickUI.storeUi.coinAdd[index];
			FileData.saveCoin();
			commonClickUI.display();
		});
	}
	
	/// <summary>
	/// The video reward.
	/// </summary>
	public void Addcoins(string result)
	{
		FileData.coinCount += AdjustData.videoRewardCoin;
		FileData.saveCoin();
		commonClickUI.display();
	}
}
