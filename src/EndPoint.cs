using UnityEngine;

/// <summary>
/// The end of the course (a trigger collider): the bike reaching it finishes the level.
/// </summary>
public class EndPoint : MonoBehaviour
{
    public CT_Game ct_game;

    void OnTriggerEnter(Collider other)
    {
        if (ct_game.isMotorRacing(other))
        {
            ct_game.finish();
        }
    }
}
