using UnityEngine;

/// <summary>
/// Upgrade rules of the garage. The upgrade panel opens only on an owned motor, which showing it
/// has made the chosen one, so the rules read GameData.motorIndex.
/// </summary>
public class GarageMotorLevelUp
{
	/// <summary>
	/// Row can take one more level on top of its saved level and extra pending ones.
	/// </summary>
	public bool isThisLevelCanLevelUp(int row, int extra)
	{
		return FileData.motorProperty[GameData.motorIndex,row] + extra < AdjustData.motorLevel[GameData.motorIndex,row];
	}
	
	public bool isThisMotorAllLevel()
	{
		for(int i = 0;i < AdjustData.MOTOR_ALL_NUMBER - 1;i++)
		{
			if(FileData.motorProperty[GameData.motorIndex,i] < AdjustData.motorLevel[GameData.motorIndex,i])
			{
				return false;
			}
		}
		return true;
	}
}
