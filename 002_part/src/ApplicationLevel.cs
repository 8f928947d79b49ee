using UnityEngine;

public class ApplicationLevel : MonoBehaviour {
    public const int MIDDLE = 2;
    public const int PLAY_GAME = 1;
    public const int CHOOSE_LEVEL = 0;

    public static int toLevel;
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
