/*
 * Handles the rider-and-bike pair around failure: collision layer setup, the fail sequence and
 * timed explosion velocities. explosion records a start time and an index, calls breakUp, then
 * picks random biker and motor velocities. Update reapplies those velocities for 0.4 seconds
 * according to the index. breakUp notifies the audio, UI, animation, motor and scene controllers,
 * and schedules phyReset unless an explosion is active.
 */
using UnityEngine;
using System;

/// <summary>
/// bikerÓĶżŞµÄżŘÖĆtransform
/// </summary>
public class Motor_Biker : MonoBehaviour
{
    public Controler controler;
    public bool isExplosion;
    public Vector3 explosionBikerVel;
    public Vector3 explosionMotorVel;
    public float explosionStartTime;
    public int explosionIndex;
    public GameObject[] connectObj = new GameObject[4];

    /// <summary>
    /// Clears explosion state, restores the initial layer setup and cancels any pending phyReset.
    /// </summary>
    public  void reset()
    {
        isExplosion = false;
        phyInit();
        CancelInvoke();
    }

    public  void create()
    {
        phyInit();
        // Moves the bike's parent to the stored checkpoint start position after the layer setup.
        controler.ct_motor.motorParent.transform.position = GamingStorageData.checkPointStartPosition;
    }

    /// <summary>
    /// ÓÎĎ·Ę§°Ü
    /// </summary>
    public void breakUp()
    {
        // GameData.isFail keeps the fail sequence from running twice.
        if (GameData.isFail)
            return;
        GameData.isFail = true;
        controler.myAudio.fail();
        // In teach mode the retry goes uncounted while retryCount is above the motor's retryCount
        // minus 2; otherwise retryCount is incremented and extra time is added on the display.
        if (GameData.isTeach && GamingStorageData.retryCount > controler.ct_motor.myMotor.retryCount - 2)
        {

        }
        else
        {
            GamingStorageData.retryCount++;
            controler.gamingDisplayUI.extraAddTime();
        }
        controler.ct_bikerAnimation.over();
        controler.ct_motor.over();
        controler.ct_game.scene.over();
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_PERSON_DIE);
        // Torque about the z axis, proportional to the bike's total mass.
        controler.ct_motor.myMotor.motorRigidbody.AddTorque(0, 0, 10 * controler.ct_motor.myMotor.motorAllMass);
        // While an explosion is active, motor–biker collisions stay ignored; otherwise they come
        // back after 1.2 seconds.
        if (!isExplosion)
        {
            Invoke("phyReset", 1.2f);
        }
     
        // UI and audio feedback runs only while the game is not already over.
        if (!GameData.isOver)
        {
            controler.gamingDisplayUI.grayDisplay();
            controler.gamingDisplayUI.dieAddDisplay();
            controler.dieClickUI.dieStartUI();
            controler.gamingClickUI.over();
            controler.ct_audio.playSound(STATE_AUDIO_NAME.FAIL_ENVIRONMENT);
            controler.ct_audio.playSound(STATE_AUDIO_NAME.BOY_HIT);
            controler.followMotor.die();
        }
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.R))
        {
            GameData.isRestartScene = ConstData.ISRESTARTSCENE;
            controler.loadingUI.displyLoading(ConstData.SELECTLEVEL);
        }
        // E differs from R only in resetting GamingStorageData before reloading.
        if (Input.GetKey(KeyCode.E))
        {

            GamingStorageData.reset();
            GameData.isRestartScene = ConstData.ISRESTARTSCENE;
            controler.loadingUI.displyLoading(ConstData.SELECTLEVEL);

        }
        if (isExplosion)
        {
            // Velocities are overwritten every frame for 0.4 seconds, so during that window
            // physics cannot slow the bodies.
            if (Time.time - explosionStartTime < 0.4f)
            {
                // Index 2 drives both bodies, 1 only the biker and 0 only the motor; index 3 sets
                // nothing.
                if (explosionIndex == 2)
                {
                    controler.ct_biker.myBiker.root.rigidbody.velocity = explosionBikerVel;
                    controler.ct_motor.myMotor.motorAllRigidbody.velocity = explosionMotorVel;
                }
                else if (explosionIndex == 1)
                {
                    controler.ct_biker.myBiker.root.rigidbody.velocity = explosionBikerVel;
                }
                else if (explosionIndex == 0)
                {
                    controler.ct_motor.myMotor.motorAllRigidbody.velocity = explosionMotorVel;
                }
            }
            else
            {
                isExplosion = false;
            }
        }
    }

    public void phyReset()
    {
        // Re-enables the motor–biker collisions that phyInit disabled.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("motor"), LayerMask.NameToLayer("biker"), false);
    }


    /// <summary>
    /// ±¬Őý
    /// </summary>
    public void explosion(int isBiker)
    {
        // Only the first call takes effect until Update clears isExplosion after 0.4 seconds.
        if (isExplosion)
            return;
        isExplosion = true;
        explosionStartTime = Time.time;
        // Before failure, isBiker 3 gives index 3 and any other value gives 2. After failure, 0
        // gives motor only and any other value gives biker only.
        if (GameData.isFail)
        {
            if (isBiker == 0)
            {
                explosionIndex = 0;
            }
            else
            {
                explosionIndex = 1;
            }
        }
        else
        {
            if (isBiker == 3)
            {
                explosionIndex = 3;
            }
            else
            {
                explosionIndex = 2;
            }
        }
     
        // breakUp runs after the index is chosen, so the isFail check above reflects the state
        // before this explosion.
        breakUp();
        // The integer Range excludes its maximum, so index is 0 to 3 and each value picks one
        // velocity pair; for example, 2 sends the biker up at 8–10 with z -1 and the motor forward
        // at 4–6.
        int index = UnityEngine.Random.Range(0, 4);
      

        if (index == 1)
        {
            explosionBikerVel = new Vector3(0, UnityEngine.Random.Range(6f, 8f), UnityEngine.Random.Range(-3f, -4f));
            explosionMotorVel = new Vector3(0, UnityEngine.Random.Range(2f, 4f), UnityEngine.Random.Range(4f, 6f));
        }
        else if (index == 2)
        {
            explosionBikerVel = new Vector3(0, UnityEngine.Random.Range(8f, 10f), -1);
            explosionMotorVel = new Vector3(0, UnityEngine.Random.Range(1f, 2f), UnityEngine.Random.Range(4f, 6f));
        }
        else if (index == 0)
        {
            explosionBikerVel = new Vector3(0, UnityEngine.Random.Range(6f, 8f), 6);
            explosionMotorVel = new Vector3(UnityEngine.Random.Range(1f, 2f) , UnityEngine.Random.Range(1f, 2f), UnityEngine.Random.Range(1f, 2f));
        }
        else
        {
            explosionBikerVel = new Vector3(0, UnityEngine.Random.Range(8f, 10f), 2);
            explosionMotorVel = new Vector3(UnityEngine.Random.Range(1f, 2f) , UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(1f, 2f));
        }
    }

    /// <summary>
    /// ´¦ŔíÉčÖĂ
    /// </summary>
    public void phyInit()
    {
        // Motor–biker, motor–motor and biker–biker contacts are ignored, while Default–biker
        // contact is explicitly enabled.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("motor"),LayerMask.NameToLayer("biker"),true);
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("motor"), LayerMask.NameToLayer("motor"), true); 
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Default"), LayerMask.NameToLayer("biker"), false);    
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("biker"), LayerMask.NameToLayer("biker"), true); 
    }
 }
