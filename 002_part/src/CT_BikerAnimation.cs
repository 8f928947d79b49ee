using UnityEngine;

/// <summary>
/// The rider's riding pose. At a crash it stops and the ragdoll takes the rider (Biker.over).
/// </summary>
public class CT_BikerAnimation : MonoBehaviour
{
    public Controler controler;
    public bool isOver;

    public void over()
    {
        isOver = true;
        controler.ct_biker.myBiker.over();
    }

    public void reset()
    {
        isOver = false;
    }
}
