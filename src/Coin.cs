using UnityEngine;

/// <summary>
/// A coin of the course (a trigger collider), picked up by the bike.
/// </summary>
public class Coin : MonoBehaviour
{
    public CT_Game ct_game;
    public int index;

    void OnTriggerEnter(Collider other)
    {
        if (ct_game.isMotorRacing(other))
        {
            ct_game.pickUpCoin(this);
        }
    }
}
