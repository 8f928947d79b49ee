/*
 * Marsh effect that start places once at startTransform's position without parenting, so it stays
 * there; end hides it.
 */
using UnityEngine;


/// <summary>
/// ÷└═┬│Ò╗ŲČĘ
/// </summary>
public class MarshParticle : BaseParticle
{
    public override void start()
    {
        if (!DebugGame.isParticleSystemHave)
            return;
        // There is no isStart guard, so each call moves the effect again and starts playback only
        // if it is stopped.
        isStart = true;
        gameObject.active = true;
        gameObject.transform.position = startTransform.position;
        if (!gameObject.GetComponent<ParticleSystem>().isPlaying)
        {
            gameObject.GetComponent<ParticleSystem>().Play();
        }
    }

    public override void end()
    {
        isStart = false;
        gameObject.active = false;

    }


}
