using UnityEngine;

/// <summary>
/// Hints shown on the loading, pause and die screens: tipOne and tipTwo are the two shown.
/// </summary>
public class Tips
{
	public static string[] tipsArray = 
	{
		"Hold the gas to speed up and the brake to slow down.",
		"Tilt the bike in the air to land on both wheels.",
		"Stay in the air over 2 seconds to fill your nitro.",
		"Every flip in the air adds a second of nitro.",
		"Press nitro for a burst of speed.",
		"After a crash you start again at the last checkpoint.",
		"Upgrade your bike in the garage with your coins.",
		"Finish fast and without crashing to win all three stars.",
		"Choose buttons or tilt steering in the settings.",
	};
	
	private static int one,two;
	
	//each read picks two new, different tips; tipTwo is the second of that pair
	public static int tipOne
	{
		get
		{
			one = Random.Range(0,tipsArray.Length);
			two = (one + Random.Range(1,tipsArray.Length)) % tipsArray.Length;
			return one;
		}
	}
	
	public static int tipTwo
	{
		get
		{
			return two;
		}
	}
}
