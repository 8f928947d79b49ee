/*
 * Mine that explodes once on collision. Start spawns a hidden explosion effect parented to the
 * mine. The first hit from the motor, biker or moveObj layer shows that effect, hides the mine's
 * renderer, plays a sound and stops the particles a second later. Motor and biker hits go on to
 * the biker controller's explosion, while moveObj hits launch the other object instead.
 */
using UnityEngine;

/// <summary>
/// t´÷Ż×ÓŁ╗ô`
/// </summary>
public class Bomb : MonoBehaviour
{
    public Controler controler;
    public bool isTrigger;
    public GameObject bomeParticle;
    public ParticleSystem particle;

    void Start()
    {
        GameObject explosionPrefab = Resources.Load("Scene/Particle/explosion") as GameObject;
        bomeParticle = Instantiate(explosionPrefab) as GameObject;
        particle = bomeParticle.GetComponent<ParticleSystem>();
        // The effect stays hidden until a collision, and parenting keeps it at the mine's
        // position.
        bomeParticle.gameObject.active = false;
        bomeParticle.transform.position = transform.position;
        bomeParticle.transform.parent = transform;
      
    }
    void OnCollisionEnter(Collision collision)
    {
        // isTrigger makes the mine fire at most once, so later collisions do nothing.
        if (isTrigger)
            return;
        if (collision.gameObject.layer == LayerMask.NameToLayer("motor")
            || collision.gameObject.layer == LayerMask.NameToLayer("biker"))
        {
            
            isTrigger = true;
            bomeParticle.gameObject.active = true;
            particle.Play();
            // A motor hit passes 0 and a biker hit passes 1, as the isBiker argument of
            // Motor_Biker.explosion.
            if (collision.gameObject.layer == LayerMask.NameToLayer("motor"))
            {
                bomb(0);
            }
            else
            {
                bomb(1);
            }
            // Invoke calls particleStop by name after one second.
            Invoke("particleStop", 1f);
            this.renderer.enabled = false;
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_BOMB);
        }
        if (collision.gameObject.layer == LayerMask.NameToLayer("moveObj"))
        {
            isTrigger = true;
            bomeParticle.gameObject.active = true;
            particle.Play();
            Invoke("particleStop", 1f);
            this.renderer.enabled = false;
            // Random upward speed 6–8 and z speed 2–5, for example (0, 7, 3), is written directly
            // onto the hit object's rigidbody.
            Vector3 vel = new Vector3(0,Random.Range(6f,8f),Random.Range(2f,5f));
            collision.gameObject.rigidbody.velocity = vel;
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_BOMB);
        }

    }
    /// <summary>
    /// ░Ń╗▄│Óđ╬│╔
    /// </summary>
    public void bomb(int index)
    {
       controler.ct_motor.motorBiker.explosion(index);
    }


    public void particleStop()
    {
        particle.Stop();
    }
}
