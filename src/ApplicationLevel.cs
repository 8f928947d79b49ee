using UnityEngine;

public class ApplicationLevel : MonoBehaviour {
    public const int MIDDLE = 2;
    public const int PLAY_GAME = 1;
    public const int CHOOSE_LEVEL = 0;

    public static int toLevel;

    /// <summary>
    /// The middle scene goes on to the remembered target. A load that named the middle scene itself
    /// (LoadingUI's full-screen and mission loading) goes on to the race.
    /// </summary>
    void Start()
    {
        if (toLevel == MIDDLE)
        {
            toLevel = PLAY_GAME;
        }
        LoadLevel(toLevel);
    }

    /// <summary>
    /// Every load goes through the middle scene: the first call remembers the target and opens it;
    /// a call made from the middle scene opens the remembered target and ignores its argument.
    /// </summary>
    public static void LoadLevel(int level)
    {
        if (Application.loadedLevel != MIDDLE)
        {
            toLevel = level;
            Application.LoadLevel(MIDDLE);
        }
        else
        {
            Application.LoadLevel(toLevel);
        }
    }
}
