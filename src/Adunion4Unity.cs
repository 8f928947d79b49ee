using UnityEngine;
using System;

/// <summary>
/// Name of script: Adunion4Unity
///
/// Description : 
///   This script is main Used for Interface other. 
/// </summary>
public class Adunion4Unity {

    /// <summary>
    /// The m instance.
    /// </summary>
    private static Adunion4Unity mInstance = null;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static Adunion4Unity Instance
    {
        get {
            if (mInstance == null) {
                mInstance = new Adunion4Unity ();
                mInstance.Init ();
            }
            return mInstance; }
    }
    /// <summary>
    /// The Android ad and pay classes.
    /// </summary>
    private AndroidJavaClass mAndroidAdClass = null;
    private AndroidJavaClass mAndroidPayClass = null;

    /// <summary>
    /// Package name.
    /// </summary>
    private readonly string AdndroidAdPackageName = "com.ltsdk.Sdk4Unity";
    /// <summary>
    /// The name of the unit y player.
    /// </summary>
    private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";

    /// <summary>
    /// The name of the android pay class.
    /// </summary>
    private readonly string AndroidPayClassName = "com.cynotec.LtPaySdk2.LtPayJoy";

    /// <summary>
    /// Native game object.
    /// </summary>
    private AndroidJavaObject mAdnroidGameObj =  null;

    /// <summary>
    /// Activity.
    /// </summary>
    private AndroidJavaObject mActivity = null;

    /// <summary>
    /// Window.
    /// </summary>
    private AndroidJavaObject mWindow = null;

    /// <summary>
    /// Init this instance.
    /// </summary>
    private void Init(){
        //Ad init
        if (mAndroidAdClass == null) {
            mAndroidAdClass = new AndroidJavaClass (AdndroidAdPackageName);
        }

        //Pay init
        if (mAndroidPayClass == null) {
            mAndroidPayClass = new AndroidJavaClass(AndroidPayClassName);
        }

        if (mActivity == null) {
            //Get UnityPlayer class refer to Android
            using(var unityClass = new AndroidJavaClass(UnityPlayerName)){
                //Convert to Java type Activity
                mActivity = unityClass.GetStatic<AndroidJavaObject> ("currentActivity");
            }
        }

        //Ad native method init
        if (mAndroidAdClass != null && mActivity != null) {
            mAndroidAdClass.CallStatic ("init", mActivity);
        }

        //Pay native method init
        if (mAndroidPayClass != null && mActivity != null) {
            mAndroidPayClass.CallStatic ("onCreate", mActivity);
        }

        //Window
        if (mWindow == null && mActivity != null) {
            mWindow = mActivity.Call<AndroidJavaObject> ("getWindow");
        }

        // Ad callback gameobject init
        GameObject objAdCallback = new GameObject();
        objAdCallback.name = "AdVedioCallBack";
        SetHandleName(objAdCallback.name);
        objAdCallback.AddComponent<AdVedioCallBack>();

        //Pay callback gameobject init
        GameObject objPayCallback = new GameObject ();
        objPayCallback.name = "PayCallback";
        if (mAndroidPayClass != null) {
            mAndroidPayClass.CallStatic ("setHandleName",objPayCallback.name);
        }
        objPayCallback.AddComponent<AdPayCallback> ();
    }

    /// <summary>
    /// Sets the handle name.
    /// </summary>
    /// <param name="name">Name.</param>
    private void SetHandleName(string name){
        mAndroidAdClass.CallStatic ("setHandleName", mActivity, name);
    }

    /// <summary>
    /// Shows the banner.
    /// </summary>
    /// <param name="position">Position.</param>
    public void ShowBanner(string position){
        Debug.Log ("+++ ShowBanner: " + position);
        mAndroidAdClass.CallStatic ("showBanner", mActivity,position);
    }


    /// <summary>
    /// close Banner.
    /// </summary>
    public void CloseBanner(){
        Debug.Log ("+++  CloseBanner");
        mAndroidAdClass.CallStatic ("closeBannerAd", mActivity);
    }

    /// <summary>
    /// show InterstitialAd.
    /// </summary>
    /// <param name="type">Type.</param>
    public void ShowFullScreenAd(string type){
        Debug.Log ("+++ ShowFullScreenAd: " + type );
        mAndroidAdClass.CallStatic ("showFullAd",mActivity,type);
    }

    /// <summary>
    /// show Video.
    /// </summary>
    /// <param name="type">Type.</param>
    public void ShowVideoAd(string type){
        Debug.Log( "+++ ShowVideoAd: " + type);
        mAndroidAdClass.CallStatic ("showVideo", mActivity, type);
    }

    /// <summary>
    /// Mores the game.
    /// </summary>
    public void MoreGame(){
        Debug.Log ("+++  more game");
        mAndroidAdClass.CallStatic ("linkTo", mActivity,"moregame");
    }

    /// <summary>
    /// Exits the game.
    /// </summary>
    public void ExitGame(){
        if (mAndroidAdClass != null) {
            Debug.Log ("+++  ExitGame");
            mAndroidAdClass.CallStatic ("showExitDialog", mActivity, "Are you sure exit game?");
        }
    }

    /// <summary>
    /// Pay the specified pay id.
    /// </summary>
    /// <param name="payid">Payid.</param>
    public void Pay(int payid){
        if (mAndroidPayClass != null) {
            Debug.Log ("+++ pay id: " + payid);
            mAndroidPayClass.CallStatic ("doCharge",payid);
        }
    }

    /// <summary>
    /// Toast the specified s.
    /// </summary>
    /// <param name="s">S.</param>
    public void Toast(string s){
        Debug.Log ("+++  Toast: " + s);
        mAndroidAdClass.CallStatic ("toast",s);
    }

    /// <summary>
    /// Pay the specified pay id with a pay string.
    /// </summary>
    /// <param name="payid">Payid.</param>
    /// <param name="payStr">Pay string.</param>
    public void Pay(int payid,string payStr){
        if (mAndroidPayClass != null) {
            Debug.Log ("+++ pay id: " + payid);
            mAndroidPayClass.CallStatic ("doCharge",payid,payStr);
        }
    }

}
