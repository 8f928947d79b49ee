/*
 * AccountUnit only groups a sign texture with two labels, and MissionCompleteDisplay makes its
 * GUIText's alpha pulse.
 */
using UnityEngine;

public class AccountUnit : MonoBehaviour{
	public GUITexture sign;
	public GUIText text;
	public GUIText destribe;
}

public class MissionCompleteDisplay : MonoBehaviour
{
	private float startTime;
	private Color color; 
	void Start ()
	{
		startTime = Time.time;
		color = guiText.material.color;
	}
	
	private void Update ()
	{
		// pingpong between 0 to 1
		var t = Time.time - startTime - (int)(Time.time - startTime);
		guiText.material.color = new Color(color.r, color.g, color.b, Mathf.Abs(t - 0.5f) * 2);
	}
}
