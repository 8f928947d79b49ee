/*
 * Concrete rider for a model whose skeleton uses the Bip02 bone names below. findTransform fills
 * the inherited Biker fields twice: once with the live ragdoll bones and once with their "_Copy"
 * twins, which Biker hides in startMove and later uses as snap targets in distanceCheck. After
 * Biker.over sets isOver, Update keeps the limbs near the root and makes the head follow headCopy.
 * findTransform must therefore run, through handleRagdoll, before startMove or the first Update
 * after a crash, or those calls dereference null fields.
 */
using UnityEngine;

/// <summary>
/// ąČ»·Ę§żŘ°ć±ľ
/// </summary>
public class BaseBiker : Biker
{

    /// <summary>
    /// Each constant must match a bone's GameObject name exactly, including case and spaces,
    /// because findTransform compares names with string Equals.
    /// </summary>
    public const string ROOT = "Bip02";
    public const string LEFT_HIPS = "Bip02 L Thigh";
    public const string LEFT_KNEE = "Bip02 L Calf";
    public const string LEFT_FOOT = "Bip02 L Foot";
    public const string RIGHT_HIPS = "Bip02 R Thigh";
    public const string RIGHT_KNEE = "Bip02 R Calf";
    public const string RIGHT_FOOT = "Bip02 R Foot";
    public const string LEFT_ARM = "Bip02 L UpperArm";
    public const string LEFT_ELBOW = "Bip02 L Forearm";
    public const string RIGHT_ARM = "Bip02 R UpperArm";
    public const string RIGHT_ELBOW = "Bip02 R Forearm";
    public const string MIDDLE_SPINE = "Bip02 Spine";
    /// <summary>
    /// The hand constants name the first finger bone, so the distance check for a hand measures and
    /// moves that finger.
    /// </summary>
    public const string RIGHT_HAND = "Bip02 R Finger1";
    public const string LEFT_HAND = "Bip02 L Finger1";
    public const string HEAD = "Bip02 Head";
    public const string HEAD_COPY = "headCopy";


    /// <summary>
    /// Runs only after over(). It pulls stray limbs back every 5th frame and pins the head to
    /// headCopy on every frame.
    /// </summary>
    void Update()
    {
        if (isOver)
        {
            // Post-increment means the test sees the value before it rises: 0, 5, 10 and so on
            // pass, while 1 to 4 do not.
            if (overStartFrame++ % 5 == 0)
            {
                distanceCheck();
            }
            // Position and rotation are copied in world space on every frame, overriding whatever
            // physics did to the head since the last one; scale is left alone.
            head.transform.position = headCopy.transform.position;
            head.transform.rotation = headCopy.transform.rotation;
        }
    }

    /// <summary>
    /// Binds the ragdoll bones and their "_Copy" twins by exact name. A renamed bone in the model
    /// leaves its field null, which throws later in startMove or distanceCheck.
    /// </summary>
    override public void findTransform()
    {
        // GetComponentsInChildren includes the biker root itself and, by default, only active
        // objects, so bones under an inactive parent are not bound. Each transform is tested
        // against every name with separate ifs; if two objects share a name, the one visited last
        // wins.
        foreach (Transform tran in biker.transform.GetComponentsInChildren<Transform>())
        {
            if (tran.name.Equals(ROOT))
            {
                root = tran;
            }

            if (tran.name.Equals(LEFT_HIPS))
            {
                leftHips = tran;
            }
            if (tran.name.Equals(LEFT_KNEE))
            {
                leftKnee = tran;
            }
            if (tran.name.Equals(LEFT_FOOT))
            {
                leftFoot = tran;
            }

            if (tran.name.Equals(RIGHT_HIPS))
            {
                rightHips = tran;
            }
            if (tran.name.Equals(RIGHT_KNEE))
            {
                rightKnee = tran;
            }
            if (tran.name.Equals(RIGHT_FOOT))
            {
                rightFoot = tran;
            }

            if (tran.name.Equals(LEFT_ARM))
            {
                leftArm = tran;
            }
            if (tran.name.Equals(LEFT_ELBOW))
            {
                leftElbow = tran;
            }
            if (tran.name.Equals(LEFT_HAND))
            {
                leftHand = tran;
            }

            if (tran.name.Equals(RIGHT_ARM))
            {
                rightArm = tran;
            }
            if (tran.name.Equals(RIGHT_ELBOW))
            {
                rightElbow = tran;
            }
            if (tran.name.Equals(RIGHT_HAND))
            {
                rightHand = tran;
            }
            if (tran.name.Equals(MIDDLE_SPINE))
            {
                middleSpine = tran;
            }
            if (tran.name.Equals(HEAD))
            {
                // head is the live bone that Update overwrites after a crash; it is also one of
                // the bones checkDieTrigger matches.
                head = tran;
            }

            // headCopy is separate from headTransform ("Bip02 Head_Copy"); Update follows headCopy
            // only.
            if (tran.name.Equals(HEAD_COPY))
            {
                headCopy = tran;
            }

            // The copy names are literals rather than constants, so a bone renamed on the model
            // must also be renamed here.
            if (tran.name.Equals("Bip02 L Thigh_Copy"))
            {
                leftHipsTransform = tran;
            }
            if (tran.name.Equals("Bip02 L Calf_Copy"))
            {
                leftKneeTransform = tran;
            }
            if (tran.name.Equals("Bip02 L Foot_Copy"))
            {
                leftFootTransform = tran;
            }

            if (tran.name.Equals("Bip02 R Thigh_Copy"))
            {
                rightHipsTransform = tran;
            }
            if (tran.name.Equals("Bip02 R Calf_Copy"))
            {
                rightKneeTransform = tran;
            }
            if (tran.name.Equals("Bip02 R Foot_Copy"))
            {
                rightFootTransform = tran;
            }

            if (tran.name.Equals("Bip02 L UpperArm_Copy"))
            {
                leftArmTransform = tran;
            }
            if (tran.name.Equals("Bip02 L Forearm_Copy"))
            {
                leftElbowTransform = tran;
            }
            if (tran.name.Equals("Bip02 L Finger1_Copy"))
            {
                leftHandTransform = tran;
            }

            if (tran.name.Equals("Bip02 R UpperArm_Copy"))
            {
                rightArmTransform = tran;
            }
            if (tran.name.Equals("Bip02 R Forearm_Copy"))
            {
                rightElbowTransform = tran;
            }
            if (tran.name.Equals("Bip02 R Finger1_Copy"))
            {
                rightHandTransform = tran;
            }
            if (tran.name.Equals("Bip02 Spine_Copy"))
            {
                middleSpineTransform = tran;
            }
            if (tran.name.Equals("Bip02 Head_Copy"))
            {
                headTransform = tran;
            }
        }
    }
}
