using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A touch area on a GUITexture. Each frame it reads each touch (or the mouse): a press inside
/// its rect calls touchButton, moving while held calls dragButton, the release calls leaveButton
/// and, when released inside a press that touchButton took (true), tapButton too.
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
	//the touch this button follows, -1 the mouse
	private int fingerId;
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
		// Each touch is followed on its own, so buttons can be held together; where there are no
		// touches the mouse is the one.
		if(Input.touchCount == 0)
		{
			follow(-1,Input.mousePosition,Input.GetMouseButtonDown(0),Input.GetMouseButton(0),Input.GetMouseButtonUp(0));
		}
		for(int i = 0;i < Input.touchCount;i++)
		{
			Touch touch = Input.GetTouch(i);
			bool isUp = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
			follow(touch.fingerId,touch.position,touch.phase == TouchPhase.Began,!isUp,isUp);
		}
	}
	
	void follow(int id,Vector3 point,bool isDown,bool isHeld,bool isUp)
	{
		if(isDown && !isTouch)
		{
			// The rect is taken at the press, so buttons that moved since are hit where they are.
			resetRect();
			isTouch = rect.Contains(point);
			fingerId = id;
			// A press the panel refuses (false) is no tap; drag and leave still come, as the level
			// list's background refuses every press yet is dragged and snaps on release.
			isTap = isTouch && touchButton(this);
			lastX = point.x;
			lastTime = Time.realtimeSinceStartup;
			return;
		}
		if(!isTouch || id != fingerId)
		{
			return;
		}
		if(isHeld && point.x != lastX)
		{
			diff = (point.x - lastX) / Screen.width;
			dir = diff > 0 ? DIR_FORWARD : DIR_BACK;
			// Real time, so drags also work while the game is paused.
			float time = Time.realtimeSinceStartup - lastTime;
			speed = time > 0 ? diff / time : 0;
			lastX = point.x;
			lastTime = Time.realtimeSinceStartup;
			dragButton(this);
		}
		else if(isHeld && rect.Contains(point))
		{
			// A press held still keeps touching, as a touch screen reports it every frame: the
			// race buttons hold their input this way.
			touchButton(this);
		}
		if(isUp)
		{
			isTouch = false;
			leaveButton(this);
			resetRect();
			if(isTap && rect.Contains(point))
			{
				tapButton(this);
			}
		}
	}
}
