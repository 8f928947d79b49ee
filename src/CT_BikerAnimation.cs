using UnityEngine;

/// <summary>
/// The rider's animation: at a crash the ragdoll takes the rider (Biker.over).
/// </summary>
public class CT_BikerAnimation : MonoBehaviour
{
    public Controler controler;

    public void over()
    {
        controler.ct_biker.myBiker.over();
    }
}
