using UnityEngine;

/// <summary>
/// Contact sensor on a part of the bike: isContact is true from the first touch of the ground
/// (anything not on the motor or biker layer) until the last such touch ends. Trigger contacts
/// are not ground.
/// </summary>
public class ContactCheck : MonoBehaviour
{
    public bool isContact;

    /// <summary>
    /// Ground objects touched now, so leaving one of two keeps the contact.
    /// </summary>
    public int contactCount;

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (isGround(collision))
        {
            contactCount++;
            isContact = true;
        }
    }

    public void OnCollisionExit(Collision collision)
    {
        if (isGround(collision) && contactCount > 0)
        {
            contactCount--;
            isContact = contactCount > 0;
        }
    }

    public static bool isGround(Collision collision)
    {
        return collision.gameObject.layer != LayerMask.NameToLayer("motor")
            && collision.gameObject.layer != LayerMask.NameToLayer("biker");
    }

    /// <summary>
    /// A new attempt starts in the air until the ground is reported again.
    /// </summary>
    public void reset()
    {
        contactCount = 0;
        isContact = false;
    }
}
