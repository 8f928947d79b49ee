using UnityEngine;

/// <summary>
/// Hub of the race scene: every in-race part reaches the others through it. Start begins the run.
/// </summary>
public class Controler : MonoBehaviour
{
    public CT_Motor ct_motor;
    public CT_Biker ct_biker;
    public CT_Game ct_game;
    public CT_Pause ct_pause;
    public CT_Mission ct_mission;
    public CT_Audio ct_audio;
    public CT_BikerAnimation ct_bikerAnimation;
    public Audio myAudio;
    public FollowMotor followMotor;

    public GamingDisplayUI gamingDisplayUI;
    public GamingClickUI gamingClickUI;
    public DieClickUI dieClickUI;
    public PauseClickUI pauseDisplayUI;
    public SettingClickUI settingClickUI;
    public LoadingUI loadingUI;
    public TeachUI teachUI;
    public HelpUI helpUI;

    void Start()
    {
        GameData.init();
        Fog.init();
        ct_game.init();
    }
}
