/*
 * Holds references to two particle systems, a main effect and a spark, with no behaviour of its
 * own.
 */
using UnityEngine;

/// <summary>
/// Ź¦ÓęžŚľ┌£©
/// </summary>
public class OverParticle : MonoBehaviour {

    public ParticleSystem myParticleSystem;
    public ParticleSystem spark;
 
}
