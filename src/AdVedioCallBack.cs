using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Name of script: AdVedioCallBack
///
/// Description : 
///   This script is used to handle Android Native Callback interface.
///   Ad callback.
/// </summary>
public class AdVedioCallBack : MonoBehaviour {

    private static AdVedioCallBack mInstance = null;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static AdVedioCallBack Instance{
        get{
            return mInstance;
        }
    }


    private Action<string> callback;

    private void Awake(){
        Debug.Log ("+++   AdVedioCallback  Awake");
        mInstance = this;
        DontDestroyOnLoad (this.gameObject);
    }

    /// <summary>
    /// Handles the result sent by the android native callback.
    /// </summary>
    /// <param name="result">Result.</param>
    public void handleResult (string result) {
        Debug.Log ("+++  AdVedioCallbcak handleResult");
        if (!string.IsNullOrEmpty(result)) {
            int state = int.Parse (result);
            if ( state== 1) {
                Debug.Log ("+++AdVedioCallBack");
                if (callback != null) {
                        callback ("1");
                        callback = null;
                }
            }
        }
    }

    /// <summary>
    /// Waits one second.
    /// </summary>
    private IEnumerator Waiting(){
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Sets the callback.
    /// </summary>
    /// <param name="action">Action.</param>
    public void SetCallback(Action<string> action) {
        callback = action;
    }
}
