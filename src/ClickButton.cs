using UnityEngine;

/// <summary>
/// The ordinary tap button. On a level tile, link is the tile mesh's Animation and
/// bigMapIndex/smallMapIndex name the level.
/// </summary>
public class ClickButton : BaseButton
{
	public Animation link;
	public int bigMapIndex;
	public int smallMapIndex;
}
