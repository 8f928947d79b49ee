using UnityEngine;

/// <summary>
/// A fan's wind (a trigger collider): while the bike is in it, it is pushed up.
/// </summary>
public class Fan : MonoBehaviour
{
    public CT_Game ct_game;
    public bool isInFans;
    public bool isOver;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("motor"))
        {
            isInFans = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("motor"))
        {
            isInFans = false;
        }
    }

    void FixedUpdate()
    {
        if (isInFans && !isOver)
        {
            Rigidbody body = ct_game.controler.ct_motor.myMotor.motorRigidbody;
            body.AddForce(0, AdjustData.fanForce * body.mass, 0);
        }
    }

    public void over()
    {
        isOver = true;
        isInFans = false;
    }
}
