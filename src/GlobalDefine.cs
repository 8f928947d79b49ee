using UnityEngine;

public class GlobalDefine
{
	//the screen size the GUI was laid out for
	public const float LAYOUT_WIDTH = 800;
	public const float LAYOUT_HEIGHT = 480;
	
	//screen size over the layout size, e.g. (2, 2) on a 1600 x 960 screen
	public static Vector2 screenScale;
	
	public static void init()
	{
		screenScale = new Vector2(Screen.width / LAYOUT_WIDTH,Screen.height / LAYOUT_HEIGHT);
	}
}
