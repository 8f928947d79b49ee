/*
 * Each frame, and on demand through updateNow, places this object where myUiCamera maps
 * reflectObj's position, read as viewport coordinates, into the world.
 */
using UnityEngine;

public class CameraReflect : MonoBehaviour 
{
	public Camera myUiCamera;
	public GameObject reflectObj;
	
	void Update () 
	{
	    transform.position = myUiCamera.ViewportToWorldPoint(reflectObj.transform.position);
	}
	
	public void updateNow()
	{
		transform.position = myUiCamera.ViewportToWorldPoint(reflectObj.transform.position);
	}
}
