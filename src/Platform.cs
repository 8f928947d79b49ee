/*
 * Static bridge between the game and platform services: its ad methods forward to the
 * Adunion4Unity singleton with fixed string placement identifiers, and most query methods return
 * constant values. The public static flags are shared state for other scripts to read and set, and
 * onAdClosed raises isShowADReward.
 */
using UnityEngine;

public class Platform : MonoBehaviour {
	private const float FAKE_LOADING_TIME = 5;
	public static AndroidJavaClass jc;
	public static AndroidJavaObject currentActivity;
	

	public static bool isFirstScreenShow;
	public static bool isScreenShow;
	public static bool isLockMapSend;

	public static float lanuchWaitTime;
	public static bool hasWaitFakeLoadingOver;

	public static bool isShowADReward;

	/// <summary>
	/// Only resets the launch wait timer; every other static flag keeps its current value.
	/// </summary>
	public static void platFormInit()
	{
		lanuchWaitTime = 0;

    }
    
	public void onAndroidCreate(string message)
	{
	}

    
    
    
	
	public static void joySend()
	{
		
	}
	
	public static void firstScreenShowView()
	{
		Adunion4Unity.Instance.ShowFullScreenAd("10");
	}
	
	public static void overScreenShowView()	{
		
	}
	
    /// <summary>
    /// Returns true once the full-screen ad call has been made, without checking whether an ad was
    /// actually shown.
    /// </summary>
    public static bool gameOverScreenShowSmallView()
    {
		Adunion4Unity.Instance.ShowFullScreenAd("13");
		return true;
    }
    
    /// <summary>
    /// Always reports that no screen ad is showing.
    /// </summary>
    public static bool checkScreenViewIsShowing()
    {
        return false;
    }

	public static void closeScreenView()
	{
        Debug.Log("+++ Platform  closeScreenView");
	}

	public static void showFreatureView(int index){
		Adunion4Unity.Instance.ShowBanner("7");
	}
	
	public static void hideFreatureView()
	{
		Adunion4Unity.Instance.CloseBanner();
	}
	
	public static void showMoreGame()
	{
		Adunion4Unity.Instance.MoreGame();
	}
	
	public static void rate()
	{
        Debug.Log("+++   Platform  rate");
	}
	
	public static void startBilling()
	{

	}
	
	
	
	public static void endBilling(){
                Debug.Log("+++   Platform  endbilling");
	}
	
	public static void callBilling(int index)
	{

	}
	
	
	public static void useGravityFlurrySend(string s)
	{
		
	}
	
	public static void purchaseFlurrySend(string s){

	}
	
	public static void buyCarFlurrySend(string s)
	{
		

	}

	public static void startGameFlurrySend(string s)
	{
		
	}
	public static void endGameFlurrySend(string s)
	{

	}
	
	public static void dailyBounsFlurrySend(string s)
	{

	}

	public static void limitFlurrySend(string s)
	{
	
	}
	
	public static void continueLevelFlurrySend(string s)
	{

	}

	public static void endLevelFlurrySend(string s)
	{
	
	}
	
	public static void  rateUsFlurrySend(string s){
	
	}
	
	public static void creditFlurrySend(string s)
	{
	
	}
	
	public static void clickStoreFlurrySend(string s)
	{
		
	}
	
	public static void soundFlurrySend(string s)
	{

		
	}

	public static void lockMapFlurrySend(string s)
	{
	}

	public static bool isCanShowBonus()
	{
		return false;
		
	}
    
    
	
	/// <summary>
	/// Logs the call and returns a fixed day count of 3, whatever the player's progress.
	/// </summary>
	public static int getDailyBounsDay()
	{
        Debug.Log("+++  Platform  getDailyBounsDay");
		return 3;
		
	}

	
	
    public static void hideFakeLoading()
    {
        
    }

    public static bool IsLowSDK()
    {
            return false;
        
        
    }
    
    /// <summary>
    /// Always returns true, so callers that check readiness before calling displayAd always go on
    /// to request the video.
    /// </summary>
    public static bool isAdReadyToDisplay()
    {
        return true;
    }

    /// <summary>
    /// Requests the video ad, then registers BillManager's Addcoins with AdVedioCallBack as the
    /// callback tied to the video.
    /// </summary>
    public static void displayAd()
    {
		Adunion4Unity.Instance.ShowVideoAd("14");
		AdVedioCallBack.Instance.SetCallback (BillManager.instance.Addcoins);
    }

    /// <summary>
    /// Only sets the flag; it is never reset here, so whichever code reads it must clear it.
    /// </summary>
    public static void onAdClosed(string message)
    {
		isShowADReward = true;
    }
}
