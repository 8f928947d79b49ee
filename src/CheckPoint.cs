using UnityEngine;

/// <summary>
/// A checkpoint of the course (a trigger collider): reached by the bike, it becomes the place the
/// next attempt starts.
/// </summary>
public class CheckPoint : MonoBehaviour
{
    public CT_Game ct_game;
    public int index;

    void OnTriggerEnter(Collider other)
    {
        // Only a checkpoint further on than the last one counts.
        if (ct_game.isMotorRacing(other) && index > GamingStorageData.checkPointMaxIndex)
        {
            ct_game.reachCheckPoint(this);
        }
    }
}
