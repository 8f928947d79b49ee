/*
 * Gas effect that start parents under startTransform and activates, and end hides, with lower
 * emission on small screens.
 */
using UnityEngine;


/// <summary>
/// Ęš│╣┐▄ňòšíáú ⌠ô
/// </summary>
public class GasParticle : BaseParticle
{

    public override void start()
    {
        if (!DebugGame.isParticleSystemHave)
            return;
        // Repeated start calls while running are ignored.
        if (isStart)
            return;
        if (GameData.isSmallScreen)
        {
            // On small screens the legacy emitter releases between 2 and 5 particles per second.
            gameObject.particleEmitter.minEmission = 2;
            gameObject.particleEmitter.maxEmission = 5;
        }
        isStart = true;
        gameObject.active = true;
        gameObject.transform.position = startTransform.position;
        gameObject.transform.parent = startTransform;
    }

    public override void end()
    {
        isStart = false;
        gameObject.active = false;
    }
}
