using UnityEngine;

/// <summary>
/// Owns the bike effects and starts and ends each at its event: dirt while accelerating with the
/// back wheel on the ground, flame while boosting, exhaust gas while riding, splash and marsh
/// while in water (GameData.isInSea), snow or rain on the maps that have them (AdjustData), and
/// the crash effect once when the run fails.
/// </summary>
public class CT_Particle : MonoBehaviour
{
    public Controler controler;

    public MotorDirtParticle dirtParticle;
    public FlushFlameParticle flameParticle;
    public GasParticle gasParticle;
    public SplashParticle splashParticle;
    public SplashSmokeParticle splashSmokeParticle;
    public MarshParticle marshParticle;
    public SnowParticle snowParticle;
    public YuParticle yuParticle;
    public OverParticle overParticle;

    /// <summary>
    /// The crash effect of this attempt has started.
    /// </summary>
    public bool isOverStart;

    void Update()
    {
        CT_Motor ct_motor = controler.ct_motor;
        bool isRiding = ct_motor.isStart && !GameData.isFail && !GameData.isOver;
        set(dirtParticle, isRiding && ct_motor.isAccrate && ct_motor.myMotor.backWheel.isContact);
        set(flameParticle, isRiding && GamingStorageData.isFlamePushing);
        set(gasParticle, isRiding);
        set(splashParticle, isRiding && GameData.isInSea);
        set(splashSmokeParticle, isRiding && GameData.isInSea);
        set(marshParticle, isRiding && GameData.isInSea);
        set(snowParticle, GameData.bigMapIndex == AdjustData.snowBigMapIndex);
        set(yuParticle, Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == AdjustData.rainMapIndex);

        if (GameData.isFail && !isOverStart)
        {
            isOverStart = true;
            overParticle.gameObject.active = true;
            overParticle.transform.position = ct_motor.myMotor.motorRigidbody.transform.position;
            overParticle.myParticleSystem.Play();
            overParticle.spark.Play();
        }
    }

    /// <summary>
    /// Starts the effect on every frame its event holds (dirt, splash and marsh follow the bike
    /// that way; the others ignore a second start), ends it once the event is gone.
    /// </summary>
    public void set(BaseParticle particle, bool isOn)
    {
        if (isOn)
        {
            particle.start();
        }
        else if (particle.isStart)
        {
            particle.end();
        }
    }

    /// <summary>
    /// Ends every effect for the next attempt.
    /// </summary>
    public void reset()
    {
        foreach (BaseParticle particle in new BaseParticle[] { dirtParticle, flameParticle, gasParticle, splashParticle,
            splashSmokeParticle, marshParticle, snowParticle, yuParticle })
        {
            particle.end();
        }
        isOverStart = false;
        overParticle.myParticleSystem.Stop();
        overParticle.spark.Stop();
        overParticle.gameObject.active = false;
    }
}
