/*
 * Flame effect that, once started, follows startTransform's position and rotation each frame and
 * scales its particle size with the current flame push time.
 */
using UnityEngine;

/// <summary>
/// ˛Á»đ┐ý˝┐ÁŁ╗ô`.
/// </summary>
public class FlushFlameParticle : BaseParticle
{
    public override void start()
    {
        if (!DebugGame.isParticleSystemHave)
            return;
        // Repeated start calls while running are ignored.
        if (isStart)
            return;
        if (myParticleSystem == null)
        {
            myParticleSystem = gameObject.GetComponent<ParticleSystem>();
        }
        isStart = true;
        gameObject.active = true;
        gameObject.transform.position = startTransform.position;
        gameObject.transform.parent = startTransform;
        if (!myParticleSystem.isPlaying)
        {
            myParticleSystem.Play();
        }
    }

    void Update()
    {
        if (isStart)
        {
            gameObject.transform.position = startTransform.position;
            gameObject.transform.eulerAngles = startTransform.eulerAngles;
            // Size rises linearly from 0.2 to 0.5 as flamePushTime goes from 0 to maxFlameTime; at
            // half the maximum it is 0.3 * 0.5 + 0.2 = 0.35.
            myParticleSystem.startSize = (0.3f) * (GamingStorageData.flamePushTime / AdjustData.maxFlameTime) + 0.2f;
        }
    }

    public override void end()
    {
        isStart = false;
        gameObject.active = false;

    }

 



}
