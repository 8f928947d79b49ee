using UnityEngine;

/// <summary>
/// The race camera: keeps offset from the bike body until the run fails. guiModelCamera draws
/// the mini-map marks (GamingDisplayUI places them through it).
/// </summary>
public class FollowMotor : MonoBehaviour
{
    public Controler controler;
    public Camera guiModelCamera;

    /// <summary>
    /// From the bike to the camera: beside the track, a little above.
    /// </summary>
    public Vector3 offset = new Vector3(-12, 3, 0);
    public bool isDie;

    void LateUpdate()
    {
        if (isDie)
        {
            return;
        }
        transform.position = controler.ct_motor.myMotor.motorRigidbody.transform.position + offset;
    }

    /// <summary>
    /// The camera stays where the crash happened.
    /// </summary>
    public void die()
    {
        isDie = true;
    }

    public void reset()
    {
        isDie = false;
    }
}
