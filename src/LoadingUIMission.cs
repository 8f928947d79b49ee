using UnityEngine;

public partial class LoadingUI
{
	/// <summary>
	/// Reads the chosen level's saved mission mask: bit i set means mission i is done.
	/// </summary>
	public void checkMission()
	{
		situation=FileData.smallMapSituation[GameData.bigMapIndex,GameData.smallMapIndex];
		for(int i=0;i<3;i++)
		{
			completeSituation[i]=(situation>>i)&1;
		}
	}
	
	/// <summary>
	/// The end-of-level mission list: this run's marks, and the missions done for the first time
	/// blink.
	/// </summary>
	public void resultDisplayMissionUI()
	{
		displayMissionUI();
		for(int i=0;i<3;i++)
		{
			// The mark 0 or 1 picks the not-done or done picture.
			missionIsDone[i].texture=missionPic[ct_mission.completeSituation[i]];
			if(ct_mission.newComplete[i]!=0)
			{
				missionText[i].gameObject.AddComponent<MissionCompleteDisplay>();
			}
		}
	}
}
