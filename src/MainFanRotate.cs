/*
 * Spins this object about its local z axis at 300 degrees per second.
 */
using UnityEngine;

public  class  MainFanRotate : MonoBehaviour
{

	void Update ()
	{
		transform.Rotate(Vector3.forward * 300f * Time.deltaTime);
	}
}
