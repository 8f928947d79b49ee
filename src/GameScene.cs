using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Root of a level's content (the prefab "Scene/Level/level_big_small"): the start, and below it
/// the checkpoints, coins, end, fans and bombs, found among its children in course order.
/// </summary>
public class GameScene : MonoBehaviour
{
    public Transform startPoint;
    public EndPoint endPoint;
    public List<CheckPoint> checkPointList = new List<CheckPoint>();
    public List<Coin> coinList = new List<Coin>();
    public List<Fan> fanList = new List<Fan>();

    /// <summary>
    /// Finds the level objects and tells them their index and the race they belong to.
    /// </summary>
    public void init(CT_Game ct_game)
    {
        endPoint = GetComponentsInChildren<EndPoint>()[0];
        endPoint.ct_game = ct_game;
        checkPointList = new List<CheckPoint>(GetComponentsInChildren<CheckPoint>());
        for (int i = 0; i < checkPointList.Count; i++)
        {
            checkPointList[i].ct_game = ct_game;
            checkPointList[i].index = i;
        }
        coinList = new List<Coin>(GetComponentsInChildren<Coin>());
        for (int i = 0; i < coinList.Count; i++)
        {
            coinList[i].ct_game = ct_game;
            coinList[i].index = i;
        }
        fanList = new List<Fan>(GetComponentsInChildren<Fan>());
        for (int i = 0; i < fanList.Count; i++)
        {
            fanList[i].ct_game = ct_game;
        }
        foreach (Bomb bomb in GetComponentsInChildren<Bomb>())
        {
            bomb.controler = ct_game.controler;
        }
    }

    public Transform[] getCheckPointTran()
    {
        Transform[] trans = new Transform[checkPointList.Count];
        for (int i = 0; i < checkPointList.Count; i++)
        {
            trans[i] = checkPointList[i].transform;
        }
        return trans;
    }

    public Transform[] getCoinTran()
    {
        Transform[] trans = new Transform[coinList.Count];
        for (int i = 0; i < coinList.Count; i++)
        {
            trans[i] = coinList[i].transform;
        }
        return trans;
    }

    /// <summary>
    /// The bike crashed: the fans stop blowing.
    /// </summary>
    public void over()
    {
        for (int i = 0; i < fanList.Count; i++)
        {
            fanList[i].over();
        }
    }
}
