using UnityEngine;

/// <summary>
/// Pause of the race and the tutorial-skip question.
/// </summary>
public class CT_Pause : MonoBehaviour
{
    public Controler controler;
    public bool isPause;
    /// <summary>
    /// The settings screen is open over the pause screen.
    /// </summary>
    public bool isInSetting;
    /// <summary>
    /// This run's mission marks as they stood when pausing (the pause screen shows them).
    /// </summary>
    public int[] completeSituation = new int[3];

    void Update()
    {
        // Escape takes the pause button's own path, with all its checks.
        if (!isPause && Input.GetKeyDown(KeyCode.Escape))
        {
            controler.gamingClickUI.commonTapButton(controler.gamingClickUI.resetButton);
        }
    }

    public void pause()
    {
        isPause = true;
        controler.ct_mission.checkMission(false, controler.ct_game.getRunTime(), GamingStorageData.retryCount, completeSituation);
        Time.timeScale = 0;
        controler.gamingClickUI.pauseUnDisplayButton();
        controler.pauseDisplayUI.displayUI(false);
    }

    public void resume()
    {
        controler.pauseDisplayUI.unDisplayUI(false);
        resumeState();
        controler.gamingClickUI.pauseDisplayButton();
    }

    /// <summary>
    /// Clears the pause, also before a scene change or restart.
    /// </summary>
    public void resumeState()
    {
        isPause = false;
        Time.timeScale = 1;
    }

    public void skip()
    {
        isPause = true;
        Time.timeScale = 0;
        controler.gamingClickUI.pauseUnDisplayButton();
        controler.pauseDisplayUI.skipObj.SetActiveRecursively(true);
    }

    public void skipResume()
    {
        controler.pauseDisplayUI.skipObj.SetActiveRecursively(false);
        resumeState();
        controler.gamingClickUI.pauseDisplayButton();
    }
}
