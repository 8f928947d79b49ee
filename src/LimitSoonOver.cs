using UnityEngine;

/// <summary>
/// Blinks the limited offer's countdown text once less than an hour is left: half a second
/// shown, half a second hidden.
/// </summary>
public class LimitSoonOver : MonoBehaviour
{
	void Update()
	{
		guiText.enabled = (int)(Time.time * 2) % 2 == 0;
	}
}
