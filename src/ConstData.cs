using UnityEngine;

/// <summary>
/// Constants of the race's pause and die screens.
/// </summary>
public class ConstData
{
    //pause screen buttons
    public const int BUTTON_PAUSE_RESTART = 60;
    public const int BUTTON_PAUSE_RESUME = 61;
    public const int BUTTON_PAUSE_MENU = 62;
    public const int BUTTON_PAUSE_SETTING = 63;
    public const int BUTTON_PAUSE_SKIPNO = 64;
    public const int BUTTON_PAUSE_SKIPYES = 65;

    //die screen buttons
    public const int BUTTON_RESTART = 70;
    public const int BUTTON_CONTINUE = 71;
    public const int BUTTON_LISTEN = 72;
    public const int BUTTON_MENU = 73;
    public const int BUTTON_GARAGE = 74;
    public const int BUTTON_LIMIT_CHECK = 75;
    public const int BUTTON_LIMIT_NO = 76;

    //GameData.isRestartScene: restart the level in place, or load a scene
    public const int ISRESTARTSCENE = 1;
    public const int ISRESTARTSCENE_NOT = 0;

    //LoadingUI.displyLoading modes: leave the race at once, restart with the retry tips
    public const int SELECTLEVEL = 2;
    public const int LOADINGLEVEL = 3;

    //gray backdrop clips
    public const string GRAY_APPEAR = Constants.ANIMATION_NAME.GRAY_APPEAR;
    public const string GRAY_DISAPPEAR = Constants.ANIMATION_NAME.GRAY_DISAPPEAR;

    //banner position
    public const int BTN_CENTER_DOWN = 1;

    //levels 4, 6, 11 and 15 of a map (0-based small map index)
    public const int FIND_SMALLLEVEL_4 = 3;
    public const int FIND_SMALLLEVEL_6 = 5;
    public const int FIND_SMALLLEVEL_11 = 10;
    public const int FIND_SMALLLEVEL_15 = 14;

    //coin bar sign of the die screen
    public const int ENGINESYNC = 45;
}
