using UnityEngine;

/// <summary>
/// The rider: loads the chosen rider (Biker/biker + GameData.bikerIndex) under bikerParent and
/// keeps him on the bike until the crash hands him to the ragdoll (myBiker.over()).
/// </summary>
public class CT_Biker : MonoBehaviour
{
    public Controler controler;
    public BaseBiker myBiker;
    public GameObject bikerParent;
    public Curve curve;

    public void init()
    {
        myBiker.loadBiker(bikerParent, this, curve);
        myBiker.handleRagdoll();
        myBiker.startMove();
        sitOnMotor();
    }

    /// <summary>
    /// Drops the rider of the last attempt so that init loads a fresh one.
    /// </summary>
    public void reset()
    {
        Destroy(myBiker.biker);
        myBiker.isOver = false;
    }

    void LateUpdate()
    {
        if (myBiker.isStart && !myBiker.isOver)
        {
            sitOnMotor();
        }
    }

    /// <summary>
    /// The rider sits where the bike body is and leans with it.
    /// </summary>
    public void sitOnMotor()
    {
        Transform motor = controler.ct_motor.myMotor.motorRigidbody.transform;
        bikerParent.transform.position = motor.position;
        bikerParent.transform.rotation = motor.rotation;
    }
}
