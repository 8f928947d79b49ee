/*
 * Abstract base for effect components: each subclass implements start and end and shares the
 * isStart flag, startTransform anchor and particle references declared here.
 */
using UnityEngine;


public abstract class BaseParticle :MonoBehaviour
{
    public CT_Particle ct_particle;
    public GameObject particle;
    public ParticleSystem myParticleSystem;
    public int particleNumber;
    public bool isStart;
    public Transform startTransform;
    public Vector3 force;
    public abstract void start();
    public abstract void end();

}
