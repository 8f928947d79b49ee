/*
 * Dirt spray placed just below startTransform, tilted against the motorbike body's pitch and shot
 * forward or backward to match the bike's travel direction.
 */
using UnityEngine;

/// <summary>
/// ░’│Ń├░╩¶╗ŲĘčź”
/// </summary>
public class MotorDirtParticle : BaseParticle
{
    public override void start()
    {
        if (!DebugGame.isParticleSystemHave)
            return;
        if (myParticleSystem == null)
        {
            // The system is taken from the particle field, not from this object.
            myParticleSystem = particle.GetComponent<ParticleSystem>();
        }
        if (GameData.isSmallScreen)
        {
            myParticleSystem.emissionRate = 8;
        }
        isStart = true;
        gameObject.active = true;
        // Placed 0.25 below the anchor once; it does not follow the anchor afterwards.
        gameObject.transform.position = startTransform.position - new Vector3(0, 0.25f, 0);
        // X is the negated body pitch, Y is fixed at 180 and Z is kept.
        gameObject.transform.eulerAngles = new Vector3(
                                             -ct_particle.controler.ct_motor.myMotor.motorRigidbody.transform.eulerAngles.x,180,
                                              gameObject.transform.eulerAngles.z);
        // A z velocity of zero or more gives start speed 3, and reverse gives -3, so the spray
        // flips with the bike's direction.
        if (ct_particle.controler.ct_motor.myMotor.motorRigidbody.velocity.z >= 0)
        {
            myParticleSystem.startSpeed = 3;
        }
        else
        {
            myParticleSystem.startSpeed = -3;
        }
        if (!myParticleSystem.isPlaying)
        {
            myParticleSystem.Play();
        }
    }

    public override void end()
    {
        isStart = false;
        gameObject.active = false;

    }
}
