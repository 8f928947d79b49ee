/*
 * Watches the player's bike during a race: each frame it times airborne stretches and counts
 * flips, and each physics step it speeds the bike on slopes and undoes sudden jumps in forward
 * speed. Long airtime and every completed flip add boost through GamingStorageData.addFlamePush,
 * and the in-air readout is shown through controler.gamingDisplayUI. Flips of one jump collect in
 * the two lists and are flushed to GamingStorageData on landing. All checks pause while isStart is
 * false or the race has failed or ended.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CT_MotorCheck : MonoBehaviour {

    public Controler controler;

    public Motor myMotor;

    public bool isStart;

    /// <summary>
    /// True while a flip is armed: the bike is off the ground and its rotation has passed an arming
    /// band of checkIsRotate. It clears when the flip completes or when the bike lands partway.
    /// </summary>
    public Boolean middleIsInAir;

    public float startDot;

    public bool isForward;

    public float pitchDownTime;

    public float pitchUpTime;

    public float startTime;

    /// <summary>
    /// Time the current airborne stretch began; inAirFlameStartTime is when boost was last credited
    /// for that stretch.
    /// </summary>
    public float inAirStartTime;

    public float inAirFlameStartTime;

    public bool isInAir;

    /// <summary>
    /// isInAir turns true once every contact is lost; isTrueInAir turns true only after
    /// AdjustData.limitInAirTime seconds of that, and airtime is counted only then.
    /// </summary>
    public bool isTrueInAir;

    private Vector3 oldVel;

    private bool isInFans;

    public List<int> forwardRotationCountList = new List<int>();

    public List<int> negaviteRotationCountList = new List<int>();
    // Use this for initialization
    private void Start()
    {
        myMotor = controler.ct_motor.myMotor;
        forwardRotationCountList.Clear();
    }

    // Update is called once per frame
    private void Update()
    {
        if (!isStart || GameData.isFail || GameData.isOver)
        {
            return;
        }
        checkAirTime();
        checkIsRotate();
    }

    private void FixedUpdate() {
        if (!isStart || GameData.isFail || GameData.isOver) {
            return;
        }
        checkIsDownhill();
        checkIsGetStuck();
    }

    //初始化(选关后开始初始化)
    public void reset() {
        middleIsInAir = false;
        isInAir = false;
        isTrueInAir = false;
        isStart = false;
        oldVel = Vector3.zero;
        isInFans = false;
    }
    //检查是否卡住
    public void checkIsGetStuck() {
        // No correction while boost pushes or a heavy-object scene runs, and oldVel is not
        // refreshed during these.
        if (GamingStorageData.isFlamePushing) {
            return;
        }
        if (GameData.isHeavyObj) {
            return;
        }
        // A change in z speed of more than 35 in one physics step is undone: going from 10 to -30
        // differs by 40, so the previous velocity is put back and kept as oldVel.
        if (Mathf.Abs(controler.ct_motor.myMotor.motorRigidbody.velocity.z - oldVel.z) > 35) {
            controler.ct_motor.myMotor.motorRigidbody.velocity = oldVel;
        }

        oldVel = controler.ct_motor.myMotor.motorRigidbody.velocity;
    }
    //检查是否下坡
    public void checkIsDownhill() {
        if (controler.ct_motor.isAccrate || controler.ct_motor.isDeAccrate || controler.ct_motor.isPitchDown || controler.ct_motor.isPitchUp) {
            return;
        }

        if(!(controler.ct_motor.myMotor.frontWheel.isContact && controler.ct_motor.myMotor.backWheel.isContact)) {
            return;
        }

        Vector3 vel = controler.ct_motor.myMotor.motorRigidbody.velocity;
        if(Mathf.Abs(vel.z) < 0.4f) {
            return;
        }
        // eulerAngles.x lies in 0..360, so 10..80 and 280..350 are mirrored tilts; each is scaled
        // only when moving along +z or -z respectively.
        float x = controler.ct_motor.myMotor.motorRigidbody.transform.eulerAngles.x;
        float k = 6.0f;
        if(x >= 10 && x <= 80) {
            if(controler.ct_motor.myMotor.motorRigidbody.velocity.z > 0) {
                // The factor rises from 3 at 10 degrees to 6 at 80, times 1.6 and the step: at 45
                // degrees with a 0.02 s step, (0.5*3+3)*1.6*0.02 + 1 = 1.144, a 14.4% gain.
                controler.ct_motor.myMotor.motorRigidbody.velocity *= ((x - 10) / 70 * k / 2 + k / 2) * 1.6f * Time.fixedDeltaTime + 1;
            }
        }
        if(x >= 280 && x <= 350) {
            if(controler.ct_motor.myMotor.motorRigidbody.velocity.z < 0) {
                controler.ct_motor.myMotor.motorRigidbody.velocity *= ((350 - x) / 70 * k / 2 + k / 2) * 1.6f * Time.fixedDeltaTime + 1;
            }
        }
    }

    //检查在空中空翻次数
    public void checkAirTime() {
        // Any fan reporting the bike inside counts as in fans; with an empty fan list isInFans
        // keeps its last value.
        for(int a = 0; a < controler.ct_game.scene.fanList.Count; a++) {
            if(controler.ct_game.scene.fanList[a].isInFans) {
                isInFans = true;
                break;
            } else {
                isInFans = false;
            }
        }

        if (!myMotor.frontWheel.isContact && !myMotor.backWheel.isContact && !myMotor.motorBody.isContact && !myMotor.motorBoxCollider.isContact && !isInFans) {
            if (!isInAir) {
                isInAir = true;

                inAirStartTime = Time.time;
                inAirFlameStartTime = Time.time;
            }
        } else {
            // Touching down or entering a fan ends the stretch. Only a stretch past the limit adds
            // its length to the totals, flip counts are flushed every time, and the airtime
            // readout is hidden 2 s later unless a new long stretch cancels that.
            if(isTrueInAir) {
                GamingStorageData.inAirTime += Time.time - inAirStartTime;
                GamingStorageData.inAirTimeOnce.Add(Time.time - inAirStartTime);
            }

            checkRotateCountOnce();
            Invoke("delayUnDisplayInAirTime", 2);
            isInAir = false;
            isTrueInAir = false;
        }

        if (isInAir) {
            if (Time.time - inAirStartTime > AdjustData.limitInAirTime) {
                isTrueInAir = true;
            }
        }

        if (isInAir) {
            if (isTrueInAir) {
                CancelInvoke("delayUnDisplayInAirTime");
                controler.gamingDisplayUI.displayInAirTime(Time.time - inAirStartTime);
                // Boost earned is the time since the last credit over 6 s times 3 s, half a second
                // per second of air. The first credit covers the whole stretch so far, so a first
                // frame at 2.1 s adds 1.05 s.
                GamingStorageData.addFlamePush(((Time.time - inAirFlameStartTime) / AdjustData.maxInAirTimeToMaxFlameTime) * AdjustData.maxFlameTime);
                inAirFlameStartTime = Time.time;
            }
        }
    }

    public void checkRotateCountOnce() {
        // Each direction's flips of this jump become one entry; a direction with no flips adds
        // nothing.
        int rotateCount = forwardRotationCountList.Count;
        if (rotateCount != 0) {
            GamingStorageData.forwardRotationCountOnce.Add(rotateCount);
        }
        rotateCount = negaviteRotationCountList.Count;
        if (rotateCount != 0) {
            GamingStorageData.negativeRotationCountOnce.Add(rotateCount);
        }
        forwardRotationCountList.Clear();
        negaviteRotationCountList.Clear();
    }

    public void delayUnDisplayInAirTime() {
        controler.gamingDisplayUI.unDisplayInAirTime();
    }

    //查看是否翻转
    public void checkIsRotate()
    {
        if (myMotor == null)
        {
            myMotor = controler.ct_motor.myMotor;
        }
        float angle1 = 0.5f;
        float angle2 = 0.95f;
        float[,] angleArry = new float[2, 2];
        angleArry[0, 0] = 0.3f;
        angleArry[0, 1] = 0.4f;
        angleArry[1, 0] = -0.4f;
        angleArry[1, 1] = -0.3f;

        float angle3 = - 1;
        float angle4 = - 0.4f;

        // Quaternion.Dot with identity gives the rotation's w, the cos of half the turn angle:
        // 0.95 to 0.5 is about 36 to 120 degrees of turn, and the negated band covers the same
        // turns with the opposite sign.
        float dot = Quaternion.Dot(myMotor.motorRigidbody.rotation, Quaternion.identity);
        if (!myMotor.backWheel.isContact && !myMotor.frontWheel.isContact && !myMotor.motorBody.isContact && !isInFans) {
            if (dot < angle2 && dot > angle1) {
                middleIsInAir = true;
                startDot = 1.0f;
                startTime = Time.time;
                pitchUpTime = pitchDownTime = 0.0f;
            }
            if (dot < -angle1 && dot > -angle2)
            {
                middleIsInAir = true;
                startDot = 0.0f;
                startTime = Time.time;
                pitchUpTime = pitchDownTime = 0.0f;
            }
        }
        
        if(middleIsInAir)
        {
            // Touching anything while dot is within 0.3..0.4 (mirrored for startDot 0) abandons
            // the flip as a landing midway.
            for (int i = 0; i < 2; i++)
            {
                if (dot < angleArry[i, 1] && dot > angleArry[i, 0] && startDot == 1.0f)
                {
                    if (myMotor.backWheel.isContact || myMotor.frontWheel.isContact || myMotor.motorBody.isContact || isInFans) {
                        middleIsInAir = false;
                    }
                }
                if (dot > -angleArry[i, 1] && dot < -angleArry[i, 0] && startDot == 0.0f)
                {
                    if (myMotor.backWheel.isContact || myMotor.frontWheel.isContact || myMotor.motorBody.isContact || isInFans) {
                        middleIsInAir = false;
                    }
                }
            }

            // startTime holds the previous frame's time, so each frame adds its own duration to
            // whichever pitch inputs are held.
            if(myMotor.ct_motor.isPitchUp)
            {
                pitchUpTime += Time.time - startTime;
                startTime = Time.time;
            }
            if(myMotor.ct_motor.isPitchDown)
            {
                pitchDownTime += Time.time - startTime;
                startTime = Time.time;
            }
            // Time with no pitch input held counts for neither.
            startTime = Time.time;
            // A flip armed in the positive band completes once dot falls below -0.4, and one armed
            // in the negative band once it rises above 0.4. The completing range overlaps the
            // opposite arming band, so continued turning arms the next flip.
            if ((startDot == 1.0f && dot  > angle3 && dot < angle4) || (startDot == 0 && dot < -angle3 && dot > -angle4))
            {
                if(!myMotor.backWheel.isContact && !myMotor.frontWheel.isContact && !myMotor.motorBody.isContact && !isInFans)
                {
                    isForward = false;
                    // More time holding pitch down than pitch up makes the flip forward; a tie
                    // counts as backward.
                    if(pitchUpTime < pitchDownTime)
                    {
                        isForward = true;
                    }
                    controler.gamingDisplayUI.displsyRatateCount(1, isForward);
                    if (isForward)
                    {
                        GamingStorageData.forwardRotationCount += 1;
                        forwardRotationCountList.Add(1);
                    }
                    else
                    {
                        GamingStorageData.negativeRotationCount += 1;
                        negaviteRotationCountList.Add(1);
                    }
               
                    // Each flip adds 3 / 3 = 1 s of boost.
                    GamingStorageData.addFlamePush(AdjustData.maxFlameTime / AdjustData.maxRotateCountToMaxFlameTime);
                }
                // Reaching the completing range disarms the flip even while touching, which counts
                // nothing, though the tutorial step still ends.
                middleIsInAir = false;

                if (GameData.isTeach)
                {
                    controler.teachUI.titlTipsEnd();
                }
            }
            
        }
    }
}
