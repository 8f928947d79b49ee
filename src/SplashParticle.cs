/*
 * Splash at the back wheel's contact point using the legacy emitter. start places it there and
 * aims particles along the wheel's velocity at that point. end stops emitting but leaves the
 * object active.
 */
using UnityEngine;


/// <summary>
/// └¦╚»ĘčŲŻ╗⌠ô
/// </summary>
public class SplashParticle : BaseParticle
{
    /// <summary>
    /// ┐¬╩╝╗ŲĘčź”
    /// </summary>
    public override void start()
    {
        if (!DebugGame.isParticleSystemHave)
            return;
        isStart = true;
        gameObject.active = true;
        gameObject.transform.position = ct_particle.controler.ct_motor.myMotor.backWheel.point;
        // The velocity is normalised and then multiplied by 10, so particles move at speed 10 in
        // the wheel's direction however fast it goes; a stationary wheel gives zero velocity.
        particleEmitter.worldVelocity = ct_particle.controler.ct_motor.myMotor.backWheel.wheelRigidbody.GetPointVelocity
        (ct_particle.controler.ct_motor.myMotor.backWheel.point).normalized * 10;
        particleEmitter.emit = true;
    }
    /// <summary>
    /// Ż×ųđ╗ŲĘčź”
    /// </summary>
    public override void end()
    {
        isStart = false;
        particleEmitter.emit = false;
    }
}
