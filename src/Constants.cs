/*
 * Groups shared constants in nested classes: animation clip names, two of which ConstData
 * re-exports for the gray backdrop, and small named integers.
 */
using UnityEngine;

public class Constants
{
	/// <summary>
	/// Clip names played with animation.Play.
	/// </summary>
	public class ANIMATION_NAME
	{
		public const string GRAY_APPEAR = "GrayAppear";
		public const string GRAY_DISAPPEAR = "GrayDisappear";
		public const string RIGHT_APPEAR = "RightAppear";
		public const string RIGHT_DISAPPEAR = "RightDisappear";
	}
	
	/// <summary>
	/// Each value equals the number its name spells, from zero to six.
	/// </summary>
	public class NUMBER
	{
		public const int INT_ZERO = 0;
		public const int INT_ONE = 1;
		public const int INT_TWO = 2;
		public const int INT_THREE = 3;
		public const int INT_FOUR = 4;
		public const int INT_FIVE = 5;
		public const int INT_SIX = 6;
	}
}
