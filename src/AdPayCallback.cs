using UnityEngine;
using System;

/// <summary>
/// Name of script: AdPayCallback
///
/// Description : 
///   This script is used to handle Android Native Callback interface.
///   Pay callback.
/// </summary>
public class AdPayCallback : MonoBehaviour {

    private Action<string> callback;

    private void Awake(){
        Debug.Log ("+++AdPayCallback Awake: " );
        mInstance = this;
        DontDestroyOnLoad (this.gameObject);
    }

    /// <summary>
    /// static Instance.
    /// </summary>
    private static AdPayCallback mInstance = null;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static AdPayCallback Instance{
        get {
            return mInstance;
        }
    }

    /// <summary>
    /// Handles the result. Update by android native callback method execute. 
    /// </summary>
    /// <param name="result">Result.</param>
    public void handleResult(string result){
        Debug.Log ("+++ AdPayCallback  handleResult : " + result);
        if (!string.IsNullOrEmpty(result)) {
            string[] data = result.Split (new char[] { ',' });
            if (data [0].Equals("1"))  {
                Debug.Log ("+++   AdPayCallback payid : " + data [1]);
                Debug.Log ("+++   AdPayCallback paystr : " + data [2]);
                if (callback != null) {
                    callback (data [2]);
                    callback = null;
                }
            }
        } 
    }

    /// <summary>
    /// Sets the callback.
    /// </summary>
    /// <param name="action">Action.</param>
    public void SetCallback(Action<string> action) {
        callback = action;
    }


}
