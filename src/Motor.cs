using UnityEngine;

/// <summary>
/// The physical bike: contact sensors of the wheels and the body, its rigidbodies and the free
/// retries of the chosen bike.
/// </summary>
public class Motor : MonoBehaviour
{
    public CT_Motor ct_motor;
    public Wheel frontWheel;
    public Wheel backWheel;
    public ContactCheck motorBody;
    public ContactCheck motorBoxCollider;
    public Rigidbody motorRigidbody;
    public Rigidbody motorAllRigidbody;
    public float motorAllMass;

    /// <summary>
    /// Crashes this bike allows before a continue costs coins.
    /// </summary>
    public int retryCount;

    /// <summary>
    /// Reads the chosen bike's free retries (its own plus its retry upgrade level, row 3) and the
    /// mass of all its bodies, and starts every sensor off the ground.
    /// </summary>
    public void init()
    {
        retryCount = AdjustData.motorRetryCount[GameData.motorIndex] + FileData.motorProperty[GameData.motorIndex, 3];
        motorAllMass = 0;
        foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
        {
            motorAllMass += body.mass;
        }
        frontWheel.reset();
        backWheel.reset();
        motorBody.reset();
        motorBoxCollider.reset();
    }
}
