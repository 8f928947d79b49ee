using UnityEngine;

public partial class DieClickUI
{
	/// <summary>
	/// Reads the saved mission marks of the level: bit i of the mask is mission i.
	/// </summary>
	public void checkMission(){
		situation = FileData.smallMapSituation[GameData.bigMapIndex, GameData.smallMapIndex];
		for(int i = 0 ; i < 3 ; i ++){
			completeSituation[i] = (situation >> i) & 1;
		}
	}
}
