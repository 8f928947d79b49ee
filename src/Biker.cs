/*
 * Holds the rider model and its ragdoll, and carries it from the animated ride to a crash.
 * loadBiker instantiates the prefab under a parent; handleRagdoll then lets the subclass bind
 * bones in findTransform and, with those fields set, adds DieTrigger components and the shared
 * physics material. startMove hides the copy bones when play starts. over() makes every rigidbody
 * heavy and gravity-driven, after which the subclass Update can call distanceCheck to snap stray
 * limbs back to their copies. stop() later freezes the bodies and marks the run failed.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Ę§żŘ×éĽţ
/// </summary>
public abstract class Biker : MonoBehaviour
{
    /// <summary>
    /// Set by loadBiker to the instantiated rider, not the prefab; every hierarchy scan here starts
    /// from it, so loadBiker must run before handleRagdoll, over or stop.
    /// </summary>
    public GameObject biker;
    public CT_Biker ct_biker;
    public Transform root;
    public Transform leftHips;
    public Transform leftKnee;
    public Transform leftFoot;
    public Transform rightHips;
    public Transform rightKnee;
    public Transform rightFoot;
    public Transform leftArm;
    public Transform leftElbow;
    public Transform leftHand;
    public Transform rightHand;
    public Transform rightArm;
    public Transform rightElbow;
    public Transform middleSpine;
    /// <summary>
    /// Live ragdoll bones filled by findTransform; head, the upper arms and middleSpine also decide
    /// in checkDieTrigger which colliders get a DieTrigger.
    /// </summary>
    public Transform head;
    public Transform headCopy;
    /// <summary>
    /// Copy twins of the live bones, paired one to one; startMove deactivates them and
    /// distanceCheckUnit uses their positions as snap targets.
    /// </summary>
    public Transform leftHipsTransform;
    public Transform leftKneeTransform;
    public Transform leftFootTransform;
    public Transform rightHipsTransform;
    public Transform rightKneeTransform;
    public Transform rightFootTransform;
    public Transform leftArmTransform;
    public Transform leftElbowTransform;
    public Transform leftHandTransform;
    public Transform rightHandTransform;
    public Transform rightArmTransform;
    public Transform rightElbowTransform;
    public Transform middleSpineTransform;
    public Transform headTransform;
    public bool isOver;
    public int overStartFrame;
    public bool isStart;
    private ArrayList bones;
    private BoneInfo rootBone;
    public class TransformList
    {
        public Transform tran;
        public string tranName;
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 scale;
    }
    public class BoneInfo
    {
        public string name;
        public Transform anchor;
        public CharacterJoint joint;
        public Biker.BoneInfo parent;
        public ArrayList children = new ArrayList();
        public float minLimit;
        public float maxLimit;
        public float swingLimit;
        public Vector3 axis;
        public Vector3 normalAxis;
        public float radiusScale;
        public Type colliderType;
        public float density;
        /// <summary>
        /// Mass of this and all child bodies.
        /// </summary>
        public float summedMass; // Mass of this and all child bodies
        public float drag;
    }

    public abstract void findTransform();

    /// <summary>
    /// ¶Ż»­±»ĽÓÔŘÍęłÉşóŁŹ˝ÓµĂµ˝Ęý¾Ý
    /// </summary>
    public void loadBiker(GameObject bikerParent, CT_Biker ct_biker, Curve curve)
    {
        // The model is picked by GameData.bikerIndex, so a prefab "Biker/biker<n>" must exist for
        // each index.
        biker = Func.resourceLoad("Biker/biker" + GameData.bikerIndex);
        // Instantiate's result replaces the loaded prefab reference, so from here on the field
        // holds the scene copy.
        biker = Instantiate(biker) as GameObject;
        Func.setLayer(biker, "biker");
        // The parent is moved to the origin before the rider is parented to it.
        bikerParent.transform.position = Vector3.zero;
        biker.transform.parent = bikerParent.transform;
        this.ct_biker = ct_biker;
     
    }

    /// <summary>
    /// ¶Ż»­Őýłö˝áĘř
    /// </summary>
    public void handleRagdoll()
    {
        findTransform();
        // findTransform must come first: checkDieTrigger compares against head, the arms and the
        // spine, and while those are null no collider matches.
        addMessageToBiker();
    }

    /// <summary>
    /// żň˝»¸řUIĘ±µ÷ÓĂ
    /// </summary>
    public void startMove()
    {
        isStart = true;
        // headCopy is not in this list, so it stays active for the head to follow after a crash.
        // Any copy left null by findTransform throws here.
        leftHipsTransform.gameObject.active = false;
        leftKneeTransform.gameObject.active = false;
        leftFootTransform.gameObject.active = false;
        rightHipsTransform.gameObject.active = false;
        rightKneeTransform.gameObject.active = false;
        rightFootTransform.gameObject.active = false;

        leftArmTransform.gameObject.active = false;
        leftElbowTransform.gameObject.active = false;
        leftHandTransform.gameObject.active = false;
        rightHandTransform.gameObject.active = false;
        rightArmTransform.gameObject.active = false;
        rightElbowTransform.gameObject.active = false;
        middleSpineTransform.gameObject.active = false;
        headTransform.gameObject.active = false;
    }

 
    /// <summary>
    /// ˝«½Úµă¸łÖµ¸řoldÖ÷˝Ú
    /// </summary>
    public void setTransform(Transform old, Transform clone)
    {
        // Local values are copied, so old matches clone in world space only if both have parents
        // with the same world transform.
        old.localPosition = clone.localPosition;
        old.localRotation = clone.localRotation;
        old.localScale = clone.localScale;
    }

    /// <summary>
    /// ˝«biker×éşĎ˛˘ČçĂĆ
    /// </summary>
    public void addMessageToBiker()
    {
        Transform[] trans = biker.GetComponentsInChildren<Transform>();

        foreach (Transform tran in trans)
        {
            // Only the head, both upper arms and the spine get a DieTrigger; the second loop gives
            // every collider the biker physics material.
            if (tran.gameObject.GetComponent<Collider>() != null)
            {
                if (checkDieTrigger(tran))
                {
                    // Adds the component by type name; ct_biker must already be set by loadBiker,
                    // since it is copied into each trigger.
                    DieTrigger dieTrigger = tran.gameObject.AddComponent("DieTrigger") as DieTrigger;
                    dieTrigger.ct_biker = ct_biker;
                }
               
            }
        }
        PhysicMaterial physicMaterial = Resources.Load("Scene/Physics/biker") as PhysicMaterial;
        foreach (Transform tran in trans)
        {
            if (tran.gameObject.GetComponent<Collider>() != null)
            {
                tran.gameObject.GetComponent<Collider>().material = physicMaterial;
            }
        }
    }

    /// <summary>
    /// ¶ŻĚ¬˝áĘř¶ĎµôËůÓĐ¶ŻťąšąĽţ
    /// </summary>
    public void over()
    {
        // Resets the frame counter so the first Update after the crash runs distanceCheck straight
        // away.
        isOver = true;
        overStartFrame = 0;
        // physicsOver multiplies mass on each call, so calling over twice turns a 1 kg body into
        // 1,000,000 kg.
        physicsOver();

    }


    /// <summary>
    /// ˛âÁżľŕŔë ´óÓÚË®Ć˝ˇ˘ĐüÖ±ËůÓĐĘ±żĚŁ¨ŔµËţą̉ľßţĽěˇ˘╩┬╩╠Ű│Ű
    /// </summary>
    public void distanceCheck()
    {
        // Twelve limbs are checked against root; the spine and head are not, the head being pinned
        // to headCopy by the subclass instead.
        distanceCheckUnit(root,leftArm,leftArmTransform);
        distanceCheckUnit(root, leftElbow, leftElbowTransform);
        distanceCheckUnit(root, leftFoot, leftFootTransform);
        distanceCheckUnit(root, leftHips, leftHipsTransform);
        distanceCheckUnit(root, leftHand, leftHandTransform);
        distanceCheckUnit(root, leftKnee, leftKneeTransform);
        distanceCheckUnit(root, rightArm, rightArmTransform);
        distanceCheckUnit(root, rightElbow, rightElbowTransform);
        distanceCheckUnit(root, rightFoot, rightFootTransform);
        distanceCheckUnit(root, rightHips, rightHipsTransform);
        distanceCheckUnit(root, rightHand, rightHandTransform);
        distanceCheckUnit(root, rightKnee, rightKneeTransform);
    }

    /// <summary>
    /// Any limb more than 0.8 m from the root is snapped to its copy bone, which keeps joints from
    /// stretching apart under the heavy masses.
    /// </summary>
    public void distanceCheckUnit(Transform root, Transform body,Transform bodyTransform)
    {
        // The test is strictly greater, so a limb at exactly 0.8 stays put. Example: root at the
        // origin and a foot at (0, 0.9, 0) gives 0.9, so the foot jumps to its copy's position;
        // its rotation and velocity are kept.
        if (Vector3.Distance(root.position, body.position) > 0.8f)
        {
            body.position = bodyTransform.position;
        }
    }

    /// <summary>
    /// ŇÔ°˛ŃŽµÄ·˝Ę˝ Žđ”ôś¶ŻťąšąŁŹÓĂÓÚłŻ¸řUI
    /// </summary>
    public void stop()
    {
        // Freezes the ragdoll after 8 s; bikerPhysicsSetNo is invoked by name.
        Invoke("bikerPhysicsSetNo", 8);
    }

    public void bikerPhysicsSetNo()
    {
        Transform[] trans = biker.GetComponentsInChildren<Transform>();
        foreach (Transform tran in trans)
        {
            if (tran.gameObject.GetComponent<Rigidbody>() != null)
            {
              
                // Kinematic bodies no longer react to forces or gravity, so the ragdoll holds its
                // last pose.
                tran.rigidbody.isKinematic = true;
                tran.rigidbody.useGravity = false;
                tran.rigidbody.constraints = RigidbodyConstraints.None;
            }
        }
        // Setting isFail here also makes Motor_Biker.breakUp return early if it is reached
        // afterward.
        GameData.isFail = true;
    }

    /// <summary>
    /// ÎďŔíÉčÖĂ1000±¶ÖŘÁż
    /// </summary>
    public void physicsOver()
    {
        Transform[] trans = biker.GetComponentsInChildren<Transform>();
        foreach (Transform tran in trans)
        {
             if (tran.gameObject.GetComponent<Rigidbody>() != null)
            {
                // Example: a 2 kg limb becomes 2000 kg. Drag and angular drag go to zero, so the
                // heavy bodies fall without damping.
                tran.rigidbody.mass *= 1000;
                tran.rigidbody.drag = 0;
               tran.rigidbody.angularDrag = 0;
               tran.rigidbody.isKinematic = false;
                tran.rigidbody.useGravity = true;
                tran.rigidbody.constraints = RigidbodyConstraints.None;
            }
        }
    }

    private bool checkDieTrigger(Transform tran)
    {
     // A field left null never equals a live transform, so an unbound bone gets no DieTrigger.
     if (tran==head)
        {
            return true;
        }
        if (tran == rightArm)
        {
            return true;
        }
        if (tran == leftArm)
        {
            return true;
        }
        if (tran == middleSpine)
        {
            return true;
        }
        return false;
    }

  
  
}
