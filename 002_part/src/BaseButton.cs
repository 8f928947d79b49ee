using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A touch area on a GUITexture. Each frame it reads the mouse: a press inside its rect calls
/// touchButton, moving while held calls dragButton, the release calls leaveButton and, when
/// released inside a press that touchButton took (true), tapButton too.
/// </summary>
public class BaseButton : MonoBehaviour
{
	//drag directions: toward +x (the page before) and toward -x (the page after)
	public const int DIR_FORWARD = 10000;
	public const int DIR_BACK = 10001;
	
	public int sign;
	public string pressAnimationStr;
	public string unPressAnimationStr;
	
	//the last drag: direction, viewport-x moved since the drag before, and viewport-x per second
	public int dir;
	public float diff;
	public float speed;
	
	public System.Func<BaseButton,bool> touchButton;
	public System.Action<BaseButton> tapButton;
	public System.Action<BaseButton> leaveButton;
	public System.Action<BaseButton> dragButton;
	
	//hit rect in pixels, as resetRect last computed it
	public Rect rect;
	private List<Rect> extraRect = new List<Rect>();
	
	private bool isTouch;
	private bool isTap;
	private float lastX;
	private float lastTime;
	
	/// <summary>
	/// Widens the hit rect: rect is given relative to the button's own corner (pixels), and the
	/// hit rect becomes the smallest one holding both.
	/// </summary>
	public void addExtarRect(Rect rect)
	{
		extraRect.Add(rect);
	}
	
	public void resetRect()
	{
		// the GUITexture's own rect: its viewport position x screen size, plus its pixelInset
		Rect own = guiTexture.GetScreenRect();
		float x = own.x,y = own.y;
		float xMax = own.xMax,yMax = own.yMax;
		float left = x,bottom = y;
		foreach(Rect extra in extraRect)
		{
			left = Mathf.Min(left,x + extra.x);
			bottom = Mathf.Min(bottom,y + extra.y);
			xMax = Mathf.Max(xMax,x + extra.x + extra.width);
			yMax = Mathf.Max(yMax,y + extra.y + extra.height);
		}
		rect = new Rect(left,bottom,xMax - left,yMax - bottom);
	}
	
	void Update()
	{
		Vector3 mouse = Input.mousePosition;
		if(Input.GetMouseButtonDown(0))
		{
			// The rect is taken at the press, so buttons that moved since are hit where they are.
			resetRect();
			isTouch = rect.Contains(mouse);
			// A press the panel refuses (false) is no tap; drag and leave still come, as the level
			// list's background refuses every press yet is dragged and snaps on release.
			isTap = isTouch && touchButton(this);
			lastX = mouse.x;
			lastTime = Time.realtimeSinceStartup;
		}
		else if(isTouch && Input.GetMouseButton(0) && mouse.x != lastX)
		{
			diff = (mouse.x - lastX) / Screen.width;
			dir = diff > 0 ? DIR_FORWARD : DIR_BACK;
			// Real time, so drags also work while the game is paused.
			float time = Time.realtimeSinceStartup - lastTime;
			speed = time > 0 ? diff / time : 0;
			lastX = mouse.x;
			lastTime = Time.realtimeSinceStartup;
			dragButton(this);
		}
		else if(isTouch && Input.GetMouseButton(0) && rect.Contains(mouse))
		{
			// A press held still keeps touching, as a touch screen reports it every frame: the
			// race buttons hold their input this way.
			touchButton(this);
		}
		if(isTouch && Input.GetMouseButtonUp(0))
		{
			isTouch = false;
			leaveButton(this);
			resetRect();
			if(isTap && rect.Contains(mouse))
			{
				tapButton(this);
			}
		}
	}
}
