using UnityEngine;

/// <summary>
/// On the rider's head, upper arms and spine (Biker.addMessageToBiker): hitting the world with
/// one of them ends the run. Touches of the bike or the rider himself do not count.
/// </summary>
public class DieTrigger : MonoBehaviour
{
    public CT_Biker ct_biker;

    void OnCollisionEnter(Collision collision)
    {
        if (ContactCheck.isGround(collision))
        {
            ct_biker.controler.ct_motor.motorBiker.breakUp();
        }
    }
}
