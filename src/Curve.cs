using UnityEngine;

public class Curve : MonoBehaviour
{
	//eases the level list from 0 to 1 while it glides to a page
	public AnimationCurve chooseLevelCurve = AnimationCurve.EaseInOut(0,0,1,1);
}
