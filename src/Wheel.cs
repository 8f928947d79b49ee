using UnityEngine;

/// <summary>
/// A wheel of the bike: ground contact, where it touched (the wheel's position at the touch) and
/// the body it turns with. A trigger named "Water" marks the bike as in water (GameData.isInSea)
/// while the wheel is inside it.
/// </summary>
public class Wheel : ContactCheck
{
    public Vector3 point;
    public Rigidbody wheelRigidbody;

    public override void OnCollisionEnter(Collision collision)
    {
        base.OnCollisionEnter(collision);
        if (isContact)
        {
            point = transform.position;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Equals("Water"))
        {
            GameData.isInSea = true;
            point = transform.position;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name.Equals("Water"))
        {
            GameData.isInSea = false;
        }
    }
}
