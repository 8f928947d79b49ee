/*
 * Effect kept at offset (4, 2.5, 2) from startTransform each frame while started; start also plays
 * its particle system.
 */
using UnityEngine;

/// <summary>
/// ╩┬│ęų«╩ŰŁ¦≤╗╗ŲČĘ
/// </summary>
public class YuParticle : BaseParticle
{
    public Vector3 position = new Vector3(4, 2.5f, 2);
    public override void start()
    {
        // There is no isStart guard, so Play runs on every start call.
        isStart = true;
        gameObject.active = true;
        gameObject.transform.position = startTransform.position + position;
        particleSystem.Play();
    }


    public override void end()
    {
        isStart = false;
        gameObject.active = false;

    }

    void Update()
    {
        if (isStart)
        {
            // Only the position follows the anchor, and the object is not parented.
            gameObject.transform.position = startTransform.position + position;
        }

    }
}
