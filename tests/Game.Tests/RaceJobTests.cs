/*
 * Drives the race through scripted player input and checks the results. The input goes through
 * run() lines such as "hold", "press", "tap", "contact", "part" and "wait". State is read back
 * from the scene's single Controler, the static GamingStorageData and GameData, the saved values
 * and the log of ad calls. Each test sets up its race first, through race, start or menu with
 * optional seed lines of the form "name type value", and only then sends input, because the
 * helpers read whatever scene is loaded at the time.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

// Jobs 11-20: each reached from scene 0 through scene 2 to the race, as a player does.
public class RaceJobTests : Play
{
    /// <summary>
    /// Looked up again on every call, so the Controler found is the one in whatever scene is loaded
    /// at that moment, including after a restart.
    /// </summary>
    static Controler hub() { return one<Controler>(); }
    /// <summary>
    /// The rigidbody's z is the distance along the track that the other tests measure: about 0 at
    /// the start and 100 at the first checkpoint.
    /// </summary>
    static Vector3 bike() { return hub().ct_motor.myMotor.motorRigidbody.transform.position; }

    [Fact]
    public void drive_hudShowsLevelLivesClock_keysAndButtonsMoveTheBike()
    {
        race(2);
        // Race index 2 shows as level 3, so the HUD adds one to the index.
        Assert.Equal("Level : 3", text("GamingDisplayUI.levelCount"));
        Assert.Equal("3", text("GamingDisplayUI.retryCount"));
        run("hold UpArrow", "wait 1", "up UpArrow");
        float z = bike().z;
        Assert.True(z > 1, "accelerated to z " + z);
        // One second of held UpArrow should put forward speed between 7.5 and 9.
        Assert.InRange(hub().ct_motor.myMotor.motorRigidbody.velocity.z, 7.5f, 9f);
        run("press acc", "wait 0.5");
        Assert.True(hub().ct_motor.isAccrate);
        run("release", "hold DownArrow", "wait 3");
        // Three seconds of DownArrow must bring forward speed to zero, to three decimals.
        Assert.Equal(0f, hub().ct_motor.myMotor.motorRigidbody.velocity.z, 3);
        run("up DownArrow", "press raise", "wait 0.1", "release");
        // The raise button and tilt 1 are expected to spin the bike about x in opposite
        // directions: negative, then positive.
        Assert.True(hub().ct_motor.myMotor.motorRigidbody.angularVelocity.x < 0);
        run("tilt 1", "wait 0.5", "tilt 0");
        Assert.True(hub().ct_motor.myMotor.motorRigidbody.angularVelocity.x > 0);
        // The waits add up to 1 + 0.5 + 3 + 0.1 + 0.5 = 5.1 s, so the clock may read 00:04 to
        // 00:06 to allow for frame timing.
        Assert.Matches("^00:0[4-6]$", text("GamingDisplayUI.spendAllTime"));
        // 0.3812499 is the marker's x at the left end of the mini-map (see the HUD test in
        // RaceRuleTests), so being past it means the marker has moved.
        Assert.True(hub().gamingDisplayUI.biker.transform.position.x > 0.3812499f);
    }

    [Fact]
    public void savedButtonsSteering_showsPitchButtonsInTheFirstRace_heldTogetherWithAccelerate()
    {
        // Seeding isUseGravity as 0 gives button steering, and the pitch buttons are then expected
        // in the very first race.
        race(0, "isUseGravity int 0");
        Assert.True(shown("pitchup"));
        run("press acc", "press pitchup", "wait 0.5");
        Assert.True(hub().ct_motor.isAccrate);
        Assert.True(hub().ct_motor.myMotor.motorRigidbody.angularVelocity.x < 0);
        // Releasing only pitchup clears pitch while acc stays held, so the bike keeps speeding up
        // past 4.
        run("release pitchup", "wait 0.2");
        Assert.False(hub().ct_motor.isPitchUp);
        Assert.True(hub().ct_motor.isAccrate);
        Assert.True(hub().ct_motor.myMotor.motorRigidbody.velocity.z > 4);
    }

    [Fact]
    public void checkpointAndCoin_marksRespawnPointAndCoinSnapshot()
    {
        race(0, "coinCount int 500");
        GamingDisplayUI hud = hub().gamingDisplayUI;
        run("contact bike coin0");
        Assert.True(GamingStorageData.pickUpCoin[0]);
        Assert.False(hud.coin[0].activeSelf);
        run("contact bike checkPoint0");
        Assert.Equal(0, GamingStorageData.checkPointMaxIndex);
        Assert.Equal(100f, GamingStorageData.checkPointStartPosition.z);
        // Snapshot of the coin flags taken when the checkpoint is reached: coin0 picked, the other
        // two not.
        Assert.Equal(new[] { true, false, false }, GamingStorageData.checkPointPickUpCoin.ToArray());
        Assert.True(hud.reachPointTips.gameObject.activeSelf);
        // The reached-sign materials are checked by reference with Assert.Same, not by value.
        Assert.Same(hud.checkPointIsReachSign[1], hud.checkPoint[1].renderer.sharedMaterial);
        Assert.Same(hud.checkPointIsReachSign[0], hud.checkPoint[2].renderer.sharedMaterial);
        run("contact bike checkPoint0");
        // A second contact with the same checkpoint leaves the index at 0, so a duplicate hit
        // changes nothing.
        Assert.Equal(0, GamingStorageData.checkPointMaxIndex);
        run("contact bike bomb", "wait 3.5");
        marks(hud);
        // The next two crashes use up the free retries. The seeded 500 coins pay for the continue,
        // which is priced 500 in the crash test. The marks must still be the same after respawning
        // from this paid continue.
        run("contact bike bomb", "wait 3.5", "contact bike bomb", "wait 3.5", "tap DieClickUI.continueButtonPic", "wait 0.5");
        Assert.False(GameData.isFail);
        marks(hud);
    }

    // after a respawn the mini-map shows the picked coin hidden, the others and the checkpoints shown, the reached ones lit
    static void marks(GamingDisplayUI hud)
    {
        // Each coin object is mapped to whether it is active in the hierarchy, so a hidden parent
        // would also count as hidden.
        Assert.Equal(new[] { false, true, true }, System.Array.ConvertAll(hud.coin, c => c.activeInHierarchy));
        Assert.All(hud.checkPoint, c => Assert.True(c.activeInHierarchy));
        Assert.Same(hud.checkPointIsReachSign[1], hud.checkPoint[1].renderer.sharedMaterial);
        Assert.Same(hud.checkPointIsReachSign[0], hud.checkPoint[2].renderer.sharedMaterial);
    }

    [Fact]
    public void airtime_showsSoarTimeAndFillsBoost_boostButtonBurnsIt()
    {
        race();
        // on a device whose numbers take a decimal comma
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma. The display is checked below to still produce "2."
        // with a dot.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try { run("part frontWheel ground", "part backWheel ground", "wait 2.5"); }
        finally { CultureInfo.CurrentCulture = culture; }
        Assert.StartsWith("Soar time:2.", text("GamingDisplayUI.inAirTime"));
        float boost = GamingStorageData.flamePushTime;
        // About 2.5 s in the air is expected to store between 1.1 and 1.4 s of boost.
        Assert.InRange(boost, 1.1f, 1.4f);
        run("contact backWheel ground");
        // Landing adds exactly one entry for this airtime.
        Assert.Single(GamingStorageData.inAirTimeOnce);
        run("tap flamepush");
        Assert.True(GamingStorageData.isFlamePushing);
        Assert.True(hub().gamingDisplayUI.shakeBackground.activeSelf);
        Assert.True(hub().ct_game.ct_particle.flameParticle.isStart);
        run("wait 2");
        // Two seconds of boost use up the stored 1.1–1.4 s entirely and stop the push.
        Assert.Equal(0f, GamingStorageData.flamePushTime);
        Assert.False(GamingStorageData.isFlamePushing);
    }

    [Fact]
    public void finish_savesMarksStarsCoinsUnlocksAndReturnsToLevelSelect()
    {
        // The float seed "bounds 0.08" is passed through as given.
        race(0, "bounds float 0.08");
        run("contact bike coin0", "contact bike coin2", "contact bike end");
        Assert.True(GameData.isOver);
        // After two coins and the finish, the saved marks, stars, coins and unlock values must
        // hold these exact strings.
        Assert.Equal("7", saved("smallMapSituation0_0"));
        Assert.Equal("3", saved("starCount"));
        Assert.Equal("2160", saved("coinCount"));
        Assert.Equal("0", saved("smallMapLessCount0_0"));
        Assert.Equal("63", saved("smallMapPass0"));
        Assert.True(shown("LoadingUI.missionText0"));
        Assert.Equal("Finish within 60 seconds", text("LoadingUI.missionText1"));
        // Four seconds after the finish the game must be back in scene 0, showing level select
        // with the next small level available.
        run("wait 4");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(one<ChooseLevelDisplay>().isDisplay);
        Assert.True(shown("smalllevel_0_5"));
    }

    [Fact]
    public void crash_freeRetriesRestartAtCheckpoint_thenDieScreenPricesContinue()
    {
        race(0, "coinCount int 700");
        // The head hitting the ground counts as a crash, just as a bomb does, and uses the first
        // retry.
        run("contact bike checkPoint0", "contact \"Bip02 Head\" ground");
        Assert.True(GameData.isFail);
        Assert.True(hub().ct_biker.myBiker.isOver);
        Assert.Equal(1, GamingStorageData.retryCount);
        run("wait 3.5");
        Assert.False(GameData.isFail);
        // After 3.5 s the bike respawns at the reached checkpoint, z 100 to one decimal.
        Assert.Equal(100f, bike().z, 1);
        // Each crash: touch the bomb, move off it, then wait out the respawn. Two of these raise
        // retryCount from 1 to 3.
        for (int i = 0; i < 2; i++) run("contact bike bomb", "wait 0.1", "part bike bomb", "wait 3.5");
        Assert.Equal(3, GamingStorageData.retryCount);
        Assert.True(shown("DieClickUI.continueButtonPic"));
        Assert.Equal("500", text("DieClickUI.continueCost"));
        Assert.Contains("ShowFullScreenAd: 12", log.ToString());
        run("tap DieClickUI.continueButtonPic", "wait 1");
        // The seeded 700 coins minus the 500 continue price leaves 200 saved.
        Assert.Equal("200", saved("coinCount"));
        Assert.False(GameData.isFail);
        // A paid continue keeps the player in scene 1 rather than reloading the menu.
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void pause_resumeAndSettingsAndBackToPause()
    {
        race();
        run("key Escape", "wait 0.1");
        // Escape pauses by stopping time and hides the accelerate button until resume.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(hub().ct_pause.isPause);
        Assert.True(shown("PauseClickUI.resumeButtonPic"));
        Assert.False(shown("acc"));
        run("tap PauseClickUI.settingButtonPic");
        Assert.True(shown("SettingClickUI.backButtonPic"));
        run("tap SettingClickUI.soundButtonPic");
        // Tapping sound once stores "0".
        Assert.Equal("0", saved("sound"));
        run("tap SettingClickUI.backButtonPic");
        Assert.True(shown("PauseClickUI.resumeButtonPic"));
        run("tap PauseClickUI.resumeButtonPic", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(hub().ct_pause.isPause);
        Assert.True(shown("acc"));
    }

    [Fact]
    public void pause_restartStartsTheRunAgain_menuLeavesForLevelSelect()
    {
        race();
        // A checkpoint is reached and the bike is driven on before reset and restart. This is how
        // the test shows that restart wipes both.
        run("contact bike checkPoint0", "hold UpArrow", "wait 1", "up UpArrow", "tap reset", "wait 0.1", "tap PauseClickUI.restartButtonPic", "wait 1.5");
        Assert.Equal(1, Application.loadedLevel);
        // Restart drops the checkpoint index to -1 and returns the bike to z 0, unlike a respawn.
        Assert.Equal(-1, GamingStorageData.checkPointMaxIndex);
        Assert.Equal(0f, bike().z, 2);
        run("tap reset", "wait 0.1", "tap PauseClickUI.menuButtonPic", "wait 1");
        Assert.Equal(0, Application.loadedLevel);
        // Leaving through the pause menu must restore timeScale to 1, even though pausing set it
        // to 0.
        Assert.Equal(1f, Time.timeScale);
        Assert.True(one<ChooseLevelDisplay>().isDisplay);
    }

    [Fact]
    public void help_freezesTheGameUntilClosed()
    {
        race();
        run("tap help");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(hub().gamingClickUI.isTeach);
        Assert.True(shown("HelpUI.stop"));
        GamingDisplayUI hud = hub().gamingDisplayUI;
        // Each help arrow sits at a fixed offset from its target: (6.4, 8.2, 6) for the coin and
        // (6.4, 8.2, 8) for the checkpoint.
        Assert.Equal(hud.coin[2].transform.position - new Vector3(6.4f, 8.2f, 6), hub().helpUI.coinArrow.transform.position);
        Assert.Equal(hud.checkPoint[1].transform.position - new Vector3(6.4f, 8.2f, 8), hub().helpUI.checkPointArrow.transform.position);
        run("key Escape", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(hub().gamingClickUI.isTeach);
    }

    [Fact]
    public void tutorial_eachStepFreezesTheGameUntilItsControlIsUsed()
    {
        start();
        // Four seconds after start() the tutorial is in scene 1, frozen at mode choice.
        run("wait 4");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(TeachUI.STATE.chooseMode, hub().teachUI.myState);
        Assert.Equal(0f, Time.timeScale);
        run("tap TeachUI.modeGravityPic", "tap TeachUI.okPic", "wait 0.5");
        Assert.Equal("1", saved("isUseGravity"));
        Assert.Equal(TeachUI.STATE.Acc, hub().teachUI.myState);
        Assert.Equal(0f, Time.timeScale);
        run("press brake");
        // At the Acc step the brake does nothing, because only the step's own control is taken.
        Assert.False(hub().ct_motor.isDeAccrate);
        run("release", "press acc", "wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(hub().ct_motor.isAccrate);
        run("release", "tap GamingClickUI.skipPic");
        // The skip button freezes time for its prompt, and answering no resumes it.
        Assert.Equal(0f, Time.timeScale);
        run("tap PauseClickUI.skipNoButtonPic");
        Assert.Equal(1f, Time.timeScale);
        run("wait 3");
        step(TeachUI.STATE.Brake, "press brake", "release", "part frontWheel ground", "wait 0.1", "contact frontWheel ground");
        Assert.Equal(TeachUI.STATE.Titl, hub().teachUI.myState);
        Assert.Equal(0f, Time.timeScale);
        run("wait 4.5");
        step(TeachUI.STATE.NitroTips, "tap TeachUI.nitroTipsPic", "contact bike checkPoint0");
        step(TeachUI.STATE.Point, "tap TeachUI.pointPic", "wait 2.5");
        step(TeachUI.STATE.Nitro, "tap flamepush", "wait 2.5");
        step(TeachUI.STATE.Handle, "press raise", "release");
        Assert.Equal(TeachUI.STATE.HandleToResult, hub().teachUI.myState);
        Assert.Equal(1f, Time.timeScale);
    }

    // the tutorial waits, frozen, at this step until the lines use its control
    void step(TeachUI.STATE state, params string[] lines)
    {
        Assert.Equal(state, hub().teachUI.myState);
        Assert.Equal(0f, Time.timeScale);
        // Waiting half a second with timeScale at 0 shows that the state does not advance by
        // itself.
        run("wait 0.5");
        Assert.Equal(state, hub().teachUI.myState);
        run(lines);
    }

    [Fact]
    public void tutorial_buttonsSteeringTiltStepShowsAndTakesThePitchButtons()
    {
        start();
        // Picking modeButtonPic chooses button steering instead of the gravity mode used above.
        run("wait 4", "tap TeachUI.modeButtonPic", "tap TeachUI.okPic", "wait 0.5", "press acc", "wait 0.2", "release", "wait 3");
        step(TeachUI.STATE.Brake, "tap brake", "part frontWheel ground", "wait 0.1", "contact frontWheel ground");
        Assert.Equal(TeachUI.STATE.Titl, hub().teachUI.myState);
        // With button steering, a tap on pitchup completes the tilt step and unfreezes the game.
        run("tap pitchup");
        Assert.Equal(TeachUI.STATE.TitlToNitroTips, hub().teachUI.myState);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void tutorial_skipFromPauseEndsItAtTheMenu()
    {
        start();
        run("wait 4", "tap TeachUI.modeButtonPic", "tap TeachUI.okPic", "wait 0.5", "press acc", "wait 0.2", "release", "wait 0.5");
        Assert.Equal(TeachUI.STATE.AccToBrake, hub().teachUI.myState);
        // The skip button must carry exactly one ClickButton.
        Assert.Single(obj("GamingClickUI.skipPic").GetComponents<ClickButton>());
        run("tap GamingClickUI.skipPic");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(shown("PauseClickUI.skipYesButtonPic"));
        run("tap PauseClickUI.skipYesButtonPic", "wait 1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(MainUI.STATE.main, one<MainUI>().state);
    }

    [Fact]
    public void video_rewardsOnlyWhenAdSdkReportsIt()
    {
        menu("coinCount int 10");
        run("tap CommonClickUI.videoPic");
        Assert.Contains("ShowVideoAd: 14", log.ToString());
        Assert.Equal(10, FileData.coinCount);
        // A result of "0" grants nothing. The first "1" adds 1000 coins to the seeded 10.
        AdVedioCallBack.Instance.handleResult("0");
        Assert.Equal(10, FileData.coinCount);
        AdVedioCallBack.Instance.handleResult("1");
        Assert.Equal("1010", saved("coinCount"));
        Assert.Equal("1010", text("CommonClickUI.coinText"));
        AdVedioCallBack.Instance.handleResult("1");
        // A second "1" for the same ad leaves the coins at 1010, so the reward is paid once.
        Assert.Equal(1010, FileData.coinCount);
    }

    [Fact]
    public void adsAtTheirPoints()
    {
        race();
        string all = log.ToString();
        // Starting a race alone must have logged each of these ad calls.
        foreach (string ad in new[] { "ShowFullScreenAd: 10", "ShowFullScreenAd: 20", "ShowBanner: 7", "CloseBanner", "ShowFullScreenAd: 22", "ShowFullScreenAd: 23" })
            Assert.Contains(ad, all);
        run("tap reset", "wait 0.1");
        // Tapping reset logs a further full-screen ad.
        Assert.Contains("ShowFullScreenAd: 11", log.ToString());
    }

    [Fact]
    public void levelLook_fogPerLevelFansTurnSmallScreenRelaysButtons()
    {
        // The smallMapPass0 seed lets the test enter race index 7 directly.
        menu("smallMapPass0 int 255");
        run("screen 640 480");
        toRace(7);
        Assert.True(RenderSettings.fog);
        // Race index 7 turns fog on with start distance 102.
        Assert.Equal(102f, RenderSettings.fogStartDistance);
        MainFanRotate fan = one<MainFanRotate>();
        Quaternion before = fan.transform.rotation;
        run("wait 0.5");
        // Half a second later the fan's rotation must differ, so it turns during the race.
        Assert.NotEqual(before, fan.transform.rotation);
        PlayGameUIPosition layout = one<PlayGameUIPosition>();
        Assert.Equal(95f, layout.pitchDistance, 3);
        // On a 640×480 screen the brake sits 123.2 × 0.8 / 640 = 0.154 left of acc, to four
        // decimals.
        Assert.Equal(layout.acc.transform.position.x - 123.2f * 0.8f / 640, layout.brake.transform.position.x, 4);
    }
}
