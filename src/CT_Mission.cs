using UnityEngine;

/// <summary>
/// The three missions of the chosen level: finish it, finish it in time, crash few times.
/// </summary>
public class CT_Mission : MonoBehaviour
{
    public string[] missionDestribe = new string[3];
    /// <summary>
    /// Marks of the finished run: 1 = done.
    /// </summary>
    public int[] completeSituation = new int[3];
    /// <summary>
    /// 1 = done in the finished run for the first time.
    /// </summary>
    public int[] newComplete = new int[3];

    /// <summary>
    /// Writes the mission lines of GameData.bigMapIndex/smallMapIndex.
    /// </summary>
    public void init()
    {
        missionDestribe[0] = "Finish the level";
        missionDestribe[1] = "Finish within " + getLimitTime() + " seconds";
        missionDestribe[2] = "Crash no more than " + AdjustData.missionRetryCount + " times";
    }

    public int getLimitTime()
    {
        return AdjustData.missionTime + AdjustData.missionAddTime * GameData.smallMapIndex;
    }

    /// <summary>
    /// Marks the missions in situation as they stand for a run of the given time and crashes.
    /// </summary>
    public void checkMission(bool isFinish, float time, int retry, int[] situation)
    {
        situation[0] = isFinish ? 1 : 0;
        situation[1] = time <= getLimitTime() ? 1 : 0;
        situation[2] = retry <= AdjustData.missionRetryCount ? 1 : 0;
    }

    /// <summary>
    /// At the finish: this run's marks, and which of them the saved marks of the level lack.
    /// </summary>
    public void finishMission(float time, int retry)
    {
        checkMission(true, time, retry, completeSituation);
        int situation = FileData.smallMapSituation[GameData.bigMapIndex, GameData.smallMapIndex];
        for (int i = 0; i < 3; i++)
        {
            newComplete[i] = 0;
            if (completeSituation[i] == 1 && (situation & (1 << i)) == 0)
            {
                newComplete[i] = 1;
            }
        }
    }
}
