/*
 * Data holder for one animation entry: layer, weight and timing values, plus a list of
 * per-transform records that each store parallel position, scale and rotation lists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ¶Ż»­ąÜŔí
/// </summary>
public  class BikerAnimation : MonoBehaviour {

    public int layer;
    public float weight;
    public float startTime;
    public float stayTime;

    /// <summary>
    /// ¶Ż»­żŘÖĆ˝áąą˝áąą
    /// </summary>
    public struct TransformMessage
    {
        public Transform tran;
        public string name;
        public List<Vector3> localPosition;
        public List<Vector3> localScale;
        public List<Quaternion> localRotaion;

    }
    /// <summary>
    /// Initialised empty, so entries can be added straight away.
    /// </summary>
    public List<TransformMessage> list= new List<TransformMessage>();
}
