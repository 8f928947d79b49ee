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
		for(int i=0;i<3;i++)
		{
			missionIsDone[i].gameObject.active=true;
			missionText[i].gameObject.active=true;
			if(ct_mission.completeSituation[i]==0)
			{
				missionIsDone[i].texture=missionPic[0];
			}
			else
			{
				missionIsDone[i].texture=missionPic[1];
			}
			
			missionText[i].text=ct_mission.missionDestribe[i];
			if(ct_mission.newComplete[i]!=0)
			{
				missionText[i].gameObject.AddComponent<MissionCompleteDisplay>();
			}
		}
	}
}
