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
        if (other.gameObject.layer != LayerMask.NameToLayer("motor"))
            return;
        if (GameData.isFail || GameData.isOver)
            return;
        if (GamingStorageData.pickUpCoin[index])
            return;
        ct_game.pickUpCoin(this);
    }
}
