using UnityEngine;

/// <summary>
/// Drives the bike from the held inputs. GamingClickUI sets them through start*/end* (buttons or
/// keys), tilt steering adds the device's lean; FixedUpdate turns them into forces on the bike
/// while the attempt runs, by the levels of the chosen bike (GameData.motorIndex,
/// FileData.motorProperty rows 0 speed, 1 acceleration, 2 boost).
/// </summary>
public class CT_Motor : MonoBehaviour
{
    public Controler controler;
    public Motor myMotor;
    public GameObject motorParent;
    public Motor_Biker motorBiker;

    public bool isStart;
    public bool isAccrate;
    public bool isDeAccrate;
    public bool isPitchUp;
    public bool isPitchDown;

    /// <summary>
    /// Set by raise(), used by the next physics step.
    /// </summary>
    private bool isRaise;

    /// <summary>
    /// Starts an attempt: no held inputs, the bike still and upright at
    /// GamingStorageData.checkPointStartPosition (Motor_Biker.create), its sensors off the ground.
    /// </summary>
    public void init()
    {
        teachSetNoUse();
        myMotor.init();
        foreach (Rigidbody body in motorParent.GetComponentsInChildren<Rigidbody>())
        {
            body.velocity = Vector3.zero;
            body.angularVelocity = Vector3.zero;
            body.transform.rotation = Quaternion.identity;
        }
        GameData.isInSea = false;
        motorBiker.reset();
        motorBiker.create();
        isStart = true;
    }

    void FixedUpdate()
    {
        if (!isStart || GameData.isOver || GameData.isFail)
        {
            return;
        }
        int motor = GameData.motorIndex;
        Rigidbody body = myMotor.motorRigidbody;
        float topSpeed = AdjustData.motorTopSpeed[motor] + FileData.motorProperty[motor, 0] * AdjustData.topSpeedLevelAdd;
        float acc = AdjustData.motorAcc[motor] + FileData.motorProperty[motor, 1] * AdjustData.accLevelAdd;

        // Forces are scaled by the mass, so the levels give the same speeds whatever the bike weighs.
        if (isAccrate && body.velocity.z < topSpeed)
        {
            body.AddForce(0, 0, acc * body.mass);
        }
        // Braking stops at standstill and does not reverse the bike.
        if (isDeAccrate && body.velocity.z > 0)
        {
            body.AddForce(0, 0, -Mathf.Min(AdjustData.brakeAcc, body.velocity.z / Time.fixedDeltaTime) * body.mass);
        }
        // A positive turn about x puts the nose down.
        if (isPitchUp)
        {
            body.AddTorque(-AdjustData.pitchAcc * body.mass, 0, 0);
        }
        if (isPitchDown)
        {
            body.AddTorque(AdjustData.pitchAcc * body.mass, 0, 0);
        }
        // Tilt steering has no pitch buttons: the lean of the device pitches the bike.
        if (GameData.isGravity && Mathf.Abs(Input.acceleration.x) > AdjustData.tiltDeadZone)
        {
            body.AddTorque(Input.acceleration.x * AdjustData.tiltPitchAcc * body.mass, 0, 0);
        }
        if (isRaise)
        {
            isRaise = false;
            body.angularVelocity = new Vector3(-AdjustData.raiseSpeed, body.angularVelocity.y, body.angularVelocity.z);
        }

        if (GamingStorageData.isFlamePushing)
        {
            if (body.velocity.z < topSpeed + AdjustData.flameAddSpeed)
            {
                body.AddForce(0, 0, AdjustData.flamePushAcc * body.mass);
            }
            // The boost upgrade makes each second of boost last longer.
            GamingStorageData.flamePushTime -= Time.fixedDeltaTime / (1 + FileData.motorProperty[motor, 2] * AdjustData.flameLevelAdd);
            if (GamingStorageData.flamePushTime <= 0)
            {
                GamingStorageData.flamePushTime = 0;
                endFlamePush();
            }
        }
    }

    public void startAcc()
    {
        isAccrate = true;
    }

    public void endAcc()
    {
        isAccrate = false;
    }

    public void startBrake()
    {
        isDeAccrate = true;
    }

    public void endBrake()
    {
        isDeAccrate = false;
    }

    public void startPitchUp()
    {
        isPitchUp = true;
    }

    public void endPitchUp()
    {
        isPitchUp = false;
    }

    public void startPitchDown()
    {
        isPitchDown = true;
    }

    public void endPitchDown()
    {
        isPitchDown = false;
    }

    /// <summary>
    /// Lifts the front: the next physics step turns the bike nose up at AdjustData.raiseSpeed.
    /// Held, it keeps that turn rate.
    /// </summary>
    public void raise()
    {
        isRaise = true;
    }

    /// <summary>
    /// Burns the stored boost (GamingStorageData.flamePushTime) with extra thrust until it is
    /// spent; the screen shakes meanwhile. Nothing happens without boost or while it burns.
    /// </summary>
    public void startFlamePush()
    {
        if (GamingStorageData.flamePushTime <= 0 || GamingStorageData.isFlamePushing)
        {
            return;
        }
        GamingStorageData.isFlamePushing = true;
        controler.gamingDisplayUI.shakeAppear();
    }

    /// <summary>
    /// Stops the boost; the unspent time stays stored.
    /// </summary>
    public void endFlamePush()
    {
        GamingStorageData.isFlamePushing = false;
        controler.gamingDisplayUI.shakeDisappear();
    }

    /// <summary>
    /// The attempt ended (crash or finish): driving stops.
    /// </summary>
    public void over()
    {
        isStart = false;
        teachSetNoUse();
        if (GamingStorageData.isFlamePushing)
        {
            endFlamePush();
        }
    }

    /// <summary>
    /// Drops every held input, so a tutorial pause does not leave the bike driving.
    /// </summary>
    public void teachSetNoUse()
    {
        isAccrate = false;
        isDeAccrate = false;
        isPitchUp = false;
        isPitchDown = false;
        isRaise = false;
    }
}
