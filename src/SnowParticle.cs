/*
 * Snow effect kept at a fixed offset from startTransform, placed there again each frame in Update
 * while started.
 */
using UnityEngine;

/// <summary>
/// Ń®╠ěŐ“╗đąĄžŚľ┌
/// </summary>
public class SnowParticle : BaseParticle
{
    /// <summary>
    /// The offset is added to the anchor's world position, so it does not rotate with the anchor.
    /// </summary>
    public Vector3 position = new Vector3(-5, 4, 2);
    public override void start()
    {
        if (!DebugGame.isParticleSystemHave)
            return;
        isStart = true;
        gameObject.active = true;
        gameObject.transform.position = startTransform.position + position;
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
            // Only the position follows the anchor; the object is not parented and its rotation is
            // left alone.
            gameObject.transform.position = startTransform.position + position;
        }

    }
}
