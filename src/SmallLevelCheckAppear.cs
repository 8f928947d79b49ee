using UnityEngine;

/// <summary>
/// Sits on a level tile's touch area and points back to its tile.
/// </summary>
public class SmallLevelCheckAppear : MonoBehaviour
{
	public SmallLevelUnit unit;
}
