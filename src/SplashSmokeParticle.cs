/*
 * Smoke puff 0.2 above the back wheel contact point; start turns legacy emission on, and end only
 * turns it off, leaving the object active.
 */
using UnityEngine;


/// <summary>
/// ▒Ż│§░╬╦ńĖ╔▒∙╠§
/// </summary>
public class SplashSmokeParticle : BaseParticle
{
    public override void start()
    {
        if (!DebugGame.isParticleSystemHave)
            return;
        isStart = true;
        gameObject.active = true;
        gameObject.transform.position = ct_particle.controler.ct_motor.myMotor.backWheel.point + new Vector3(0, 0.2f, 0);
        particleEmitter.emit = true;
    }
    public override void end()
    {
        isStart = false;
        particleEmitter.emit = false;
    }
}
