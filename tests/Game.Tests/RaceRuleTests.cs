/*
 * Checks the rules behind the race by driving it with the same scripted input as RaceJobTests, and
 * in some tests by calling the HUD and mission methods directly with chosen numbers. Several tests
 * follow a crash through its retry count, die screen, continue price and coin balance. Others
 * check how the airtime, boost and rotation counters in GamingStorageData fill. The finish tests
 * read the saved values after the run, so seeded records show which values are kept and which are
 * replaced.
 */
using UnityEngine;
using Xunit;

// The rules under jobs 11-20: button gating, continue price and free retries, boost limits, airtime,
// the HUD clock and mini-map, missions and the finish rewards.
public class RaceRuleTests : Play
{
    static Controler hub() { return one<Controler>(); }

    [Fact]
    public void Buttons_lockedFor1_2sAtStart_andWhileHelpOrCrashed()
    {
        menu();
        // This is the full menu path into race index 0: play, level, loading, garage. The button
        // lock is then timed from the race's start.
        run("tap MainUI.playPic", "wait 1", "tap smalllevel_0_0", "wait 0.5", "tap LoadingUI.nextPic", "wait 0.5", "tap GarageClickUI.ok_nextPic", "wait 0.3");
        Assert.Equal(1, Application.loadedLevel);
        run("press acc", "wait 0.2");
        Assert.False(hub().ct_motor.isAccrate);
        // Acc is ignored 0.5 s after the load (0.3 + 0.2). After a further 1.2 s it works.
        run("release", "wait 1.2", "press acc", "wait 0.1");
        Assert.True(hub().ct_motor.isAccrate);
        // While help is open the brake is ignored.
        run("release", "tap help", "press brake", "wait 0.1");
        Assert.False(hub().ct_motor.isDeAccrate);
        // Escape closes help, then the bomb fails the run. Both the brake button and the UpArrow
        // key are ignored while failed.
        run("release", "key Escape", "wait 0.1", "contact bike bomb", "press brake", "wait 0.1", "hold UpArrow", "wait 0.1");
        Assert.True(GameData.isFail);
        Assert.False(hub().ct_motor.isDeAccrate);
        Assert.False(hub().ct_motor.isAccrate);
        // Reset during a failed run does not open the pause menu.
        run("release", "up UpArrow", "tap reset", "wait 0.2");
        Assert.False(hub().ct_pause.isPause);
    }

    [Fact]
    public void FreeRetries_growWithTheRetryUpgrade_andLivesCountDown()
    {
        race(0, "motorProperty0_3 int 2");
        // Retry upgrade level 2 gives five free retries.
        Assert.Equal(5, hub().ct_motor.myMotor.retryCount);
        Assert.Equal("5", text("GamingDisplayUI.retryCount"));
        run("contact bike bomb", "wait 1");
        Assert.Equal("4", text("GamingDisplayUI.retryCount"));
        clock();
        // 3.5 s after the crash the bike has respawned with no die screen, because lives remain.
        run("wait 2.5");
        Assert.False(GameData.isFail);
        Assert.False(shown("DieClickUI.continueButtonPic"));
        Assert.Equal("4", text("GamingDisplayUI.retryCount"));
        clock();
        run("contact bike bomb", "wait 1");
        clock();
    }

    // the HUD clock shows the run time the missions use (as drawn up to a second before), a crash's extra time with it
    static void clock()
    {
        string[] shown = text("GamingDisplayUI.spendAllTime").Split(':');
        // The "mm:ss" text is turned back into seconds, for example "01:05" → 65. The run time may
        // lead it by 0 to 2 s.
        Assert.InRange(hub().ct_game.getRunTime() - (int.Parse(shown[0]) * 60 + int.Parse(shown[1])), 0f, 2f);
    }

    [Fact]
    public void ContinuePrice_growsWithEachPaidContinue_storeWhenShort()
    {
        race(0, "coinCount int 2000");
        // Three crashes use up the default free retries and open the die screen at price 500.
        for (int i = 0; i < 3; i++) run("contact bike bomb", "wait 3.5");
        Assert.Equal("500", text("DieClickUI.continueCost"));
        Assert.True(shown("DieClickUI.gray"));
        run("tap DieClickUI.continueButtonPic", "wait 0.5");
        // 2000 − 500 = 1500 left after the first paid continue.
        Assert.Equal(1500, FileData.coinCount);
        run("contact bike bomb", "wait 3.5");
        Assert.Equal(4, GamingStorageData.retryCount);
        // The next price is 1000, then 1500. 1500 − 1000 = 500 coins are left, which is too few
        // for 1500.
        Assert.Equal("1000", text("DieClickUI.continueCost"));
        run("tap DieClickUI.continueButtonPic", "wait 0.5", "contact bike bomb", "wait 3.5");
        Assert.Equal(500, FileData.coinCount);
        Assert.Equal("1500", text("DieClickUI.continueCost"));
        run("tap DieClickUI.continueButtonPic", "wait 0.5");
        Assert.Equal("500", saved("coinCount"));
        // When the coins are short, the tap opens the purchase screen, keeps the coins at 500 and
        // leaves the run failed.
        Assert.True(hub().dieClickUI.commonClickUI.isPurchase);
        Assert.True(GameData.isFail);
        run("wait 0.5", "tap StoreUI.purchasePic2");
        // Buying from the store logs a charge call for item 2.
        Assert.Contains("doCharge(2)", log.ToString());
    }

    [Fact]
    public void DieScreen_restartWipesTheRun_garageOpensTheGarage()
    {
        race();
        run("contact bike checkPoint0");
        for (int i = 0; i < 3; i++) run("contact bike bomb", "wait 3.5");
        run("tap DieClickUI.restartButtonPic", "wait 0.5");
        // Restart from the die screen clears the checkpoint and the retry count and puts the bike
        // back at z 0.
        Assert.Equal(-1, GamingStorageData.checkPointMaxIndex);
        Assert.Equal(0, GamingStorageData.retryCount);
        Assert.Equal(0f, hub().ct_motor.myMotor.motorRigidbody.transform.position.z, 2);
        for (int i = 0; i < 3; i++) run("contact bike bomb", "wait 3.5");
        run("tap DieClickUI.garageButtonPic", "wait 1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(one<GarageDisplayUI>().isDisplay);
    }

    [Fact]
    public void DieScreen_offersTheLimitOnceOnLevels4And6_noHidesIt_checkOpensIt()
    {
        // Race index 3 is level 4. The seed unlocks enough small maps to reach it.
        race(3, "smallMapPass0 int 63");
        for (int i = 0; i < 3; i++) run("contact bike bomb", "wait 3.5");
        Assert.True(hub().dieClickUI.isLimit);
        // The limit offer is recorded once per level in its own saved key.
        Assert.Equal("1", saved("limitRecordm0"));
        run("tap DieClickUI.menuButtonPic");
        // Menu is ignored while the offer is shown. The no button then hides the offer.
        Assert.Equal(1, Application.loadedLevel);
        run("tap DieClickUI.noButtonPic");
        Assert.False(hub().dieClickUI.isLimit);
        run("tap DieClickUI.menuButtonPic", "wait 1");
        Assert.True(one<ChooseLevelDisplay>().isDisplay);
        run("tap ChooseLevelList.exitPic", "wait 1");
        toRace(5);
        for (int i = 0; i < 3; i++) run("contact bike bomb", "wait 3.5");
        Assert.Equal("1", saved("limitRecordm1"));
        run("tap DieClickUI.checkButtonPic", "wait 1");
        Assert.Equal(0, Application.loadedLevel);
        // Check leaves for scene 0 with the limit screen open and counts a daily load.
        Assert.True(one<LimitUI>().isLimitUi);
        Assert.Equal("1", saved("dailyLoadingCount"));
        run("wait 0.3", "tap LimitUI.exitPic", "wait 0.3");
        toRace(3);
        for (int i = 0; i < 3; i++) run("contact bike bomb", "wait 3.5");
        // Level 4 again: the offer was already recorded, so it is not shown a second time.
        Assert.False(hub().dieClickUI.isLimit);
    }

    [Fact]
    public void Boost_airtimeStopsAtTheMaxAndShowsFullGauge()
    {
        race();
        // 10.2 s in the air stops the boost at AdjustData.maxFlameTime and shows the full gauge.
        run("part frontWheel ground", "part backWheel ground", "wait 10.2");
        Assert.Equal(AdjustData.maxFlameTime, GamingStorageData.flamePushTime);
        Assert.True(hub().gamingDisplayUI.flameFullBackground.activeSelf);
        // The first 13 characters are "Soar time:10.", so only the whole seconds and the dot are
        // checked.
        Assert.Equal("Soar time:10.", text("GamingDisplayUI.inAirTime").Substring(0, 13));
    }

    [Fact]
    public void Airtime_shortHopCountsNothing_andFanHoldsTheBike()
    {
        race();
        // A 1.5 s hop stores no boost and records no airtime, unlike the 2.5 s jump.
        run("part frontWheel ground", "part backWheel ground", "wait 1.5", "contact frontWheel ground");
        Assert.Equal(0f, GamingStorageData.flamePushTime);
        Assert.Empty(GamingStorageData.inAirTimeOnce);
        Assert.False(hub().gamingDisplayUI.inAirTime.gameObject.activeSelf);
        run("contact bike fan", "part frontWheel ground", "wait 3");
        Assert.Equal(0f, GamingStorageData.flamePushTime);
        // Inside a fan the bike is held, and three seconds off the ground still add no boost.
        Assert.True(hub().ct_game.scene.fanList[0].isInFans);
    }

    [Fact]
    public void Flip_inTheAirCountsABackflipAndOneSecondOfBoost()
    {
        race();
        run("part frontWheel ground", "part backWheel ground", "hold LeftArrow");
        // The loop waits in 0.05 s steps, up to 60 times (3 s), until either rotation counter
        // moves.
        for (int i = 0; i < 60 && GamingStorageData.negativeRotationCount == 0 && GamingStorageData.forwardRotationCount == 0; i++) run("wait 0.05");
        run("up LeftArrow");
        Assert.Equal(1, GamingStorageData.negativeRotationCount);
        Assert.Equal(0, GamingStorageData.forwardRotationCount);
        Assert.Equal("backflips + 1", text("GamingDisplayUI.rotateCount"));
        // One backflip adds about a second of boost. The 1–2.5 range allows for airtime that may
        // already have been counted.
        Assert.InRange(GamingStorageData.flamePushTime, 1f, 2.5f);
        run("contact backWheel ground");
        Assert.Equal(new[] { 1 }, GamingStorageData.negativeRotationCountOnce.ToArray());
    }

    [Fact]
    public void SpeedGlitch_isUndone_butNotWhileBoosting()
    {
        race();
        Rigidbody body = hub().ct_motor.myMotor.motorRigidbody;
        run("wait 0.1");
        body.velocity = new Vector3(0, 0, 50);
        run("wait 0.05");
        // A forced 50 on z drops below 15 within 0.05 s.
        Assert.True(body.velocity.z < 15, "restored to " + body.velocity.z);
        run("key F2");
        body.velocity = new Vector3(0, 0, 50);
        run("wait 0.05");
        // After F2, the key that starts boosting in the upgrade test, the same 50 is kept above
        // 40.
        Assert.True(body.velocity.z > 40);
    }

    [Fact]
    public void Slope_pushesTheBikeNoseDownOnlyWhileItCoasts()
    {
        race();
        Rigidbody body = hub().ct_motor.myMotor.motorRigidbody;
        run("hold UpArrow", "wait 0.5", "hold RightArrow", "wait 0.3", "up RightArrow");
        float speed = body.velocity.z;
        run("wait 0.2");
        // While the throttle is held the slope adds less than 2 in 0.2 s. Once coasting, speed
        // grows past 1.5×.
        Assert.InRange(body.velocity.z, speed, speed + 2);
        run("up UpArrow");
        speed = body.velocity.z;
        run("wait 0.2");
        Assert.True(body.velocity.z > speed * 1.5f, speed + " to " + body.velocity.z);
    }

    [Fact]
    public void Upgrades_raiseAccelerationAndTopSpeed_andStretchTheBoost()
    {
        race(0, "motorProperty0_0 int 2", "motorProperty0_1 int 4", "motorProperty0_2 int 4");
        Rigidbody body = hub().ct_motor.myMotor.motorRigidbody;
        run("hold UpArrow", "wait 1");
        // With these upgrades, one second of UpArrow gives 11.5–13, the top speed is 18, and
        // boosting reaches 26.
        Assert.InRange(body.velocity.z, 11.5f, 13);
        run("wait 1.5");
        Assert.Equal(18f, body.velocity.z, 0);
        run("key F2", "wait 5");
        Assert.True(GamingStorageData.isFlamePushing);
        Assert.Equal(26f, body.velocity.z, 0);
    }

    [Fact]
    public void Hud_clockFormatsAndNeverRewinds_miniMapMapsAndClamps()
    {
        race();
        GamingDisplayUI hud = hub().gamingDisplayUI;
        hud.displaySpendTime(65.5f);
        // 65.5 s shows "01:05" because the fraction is dropped. 754 s shows "12:34".
        Assert.Equal("01:05", hud.spendAllTime.text);
        hud.displaySpendTime(754);
        Assert.Equal("12:34", hud.spendAllTime.text);
        hud.displaySpendTime(700);
        // A lower time of 700 leaves "12:34" shown.
        Assert.Equal("12:34", hud.spendAllTime.text);
        hud.displayBikerLocation(new Vector3(0, 0, 100));
        // z 100 puts the marker a quarter of the map's width in from the left end: right end
        // 0.7562498 minus 0.75 × width 0.3749999.
        Assert.Equal(0.7562498f - 0.75f * 0.3749999f, hud.biker.transform.position.x, 4);
        hud.displayBikerLocation(new Vector3(0, 0, -50));
        // z −50 clamps to the left end and z 999 to the right end.
        Assert.Equal(0.3812499f, hud.biker.transform.position.x, 5);
        hud.displayBikerLocation(new Vector3(0, 0, 999));
        Assert.Equal(0.7562498f, hud.biker.transform.position.x, 5);
        hud.displayInAirTime(3.14159f);
        // Airtime is shown to one decimal: 3.14159 → "3.1".
        Assert.Equal("Soar time:3.1", hud.inAirTime.text);
    }

    [Fact]
    public void Missions_limitsFollowTheLevel_andOnlyNewMarksCount()
    {
        race(4, "smallMapSituation0_4 int 1");
        CT_Mission mission = hub().ct_mission;
        // Race index 4 sets the time mission to 80 seconds.
        Assert.Equal("Finish within 80 seconds", mission.missionDestribe[1]);
        int[] marks = new int[3];
        mission.checkMission(true, 80, 3, marks);
        Assert.Equal(new[] { 1, 1, 1 }, marks);
        // 80 s and a count of 3 pass, while 80.01 s and a count of 4 fail: both limits are
        // inclusive.
        mission.checkMission(false, 80.01f, 4, marks);
        Assert.Equal(new[] { 0, 0, 0 }, marks);
        mission.finishMission(10, 5);
        Assert.Equal(new[] { 1, 1, 0 }, mission.completeSituation);
        // The seeded 1 already holds the first mark, so of the marks completed, only the 10 s time
        // is new. A count of 5 fails the third mark.
        Assert.Equal(new[] { 0, 1, 0 }, mission.newComplete);
    }

    [Fact]
    public void Finish_keepsBestRecords_countsOnlyNewStars_unlocksNextMapAt35()
    {
        race(0, "starCount int 33", "smallMapSituation0_0 int 1", "smallMapLessTime0_0 float 2", "smallMapLessCount0_0 int 0");
        run("contact bike coin0", "contact bike bomb", "wait 3.5", "contact bike end");
        Assert.Equal("7", saved("smallMapSituation0_0"));
        // 33 stars plus the two new marks make 35, which unlocks the next map. The best time of 2
        // and the crash count of 0 are kept.
        Assert.Equal("35", saved("starCount"));
        Assert.Equal("2", saved("smallMapLessTime0_0"));
        Assert.Equal("0", saved("smallMapLessCount0_0"));
        Assert.Equal("0", saved("coinCount"));
        Assert.Equal("3", saved("bigMapPass"));
        Assert.Equal("31", saved("smallMapPass1"));
        Assert.Equal(new[] { 0, 1, 1 }, hub().ct_mission.newComplete);
    }

    [Fact]
    public void Finish_slowRunWithManyCrashesSavesOnlyTheFinishMark()
    {
        race(0, "coinCount int 2000");
        for (int i = 0; i < 3; i++) run("contact bike bomb", "wait 3.5");
        run("tap DieClickUI.continueButtonPic", "wait 0.5", "contact bike bomb", "wait 3.5", "tap DieClickUI.continueButtonPic", "wait 0.5");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(GameData.isFail);
        run("wait 40", "contact bike end");
        Assert.Equal("1", saved("smallMapSituation0_0"));
        Assert.Equal("1", saved("starCount"));
        // 2000 − 500 − 1000 leaves 500. Four crashes and a time over 60 s keep only the finish
        // mark, for one star.
        Assert.Equal("500", saved("coinCount"));
        Assert.Equal("4", saved("smallMapLessCount0_0"));
        Assert.True(float.Parse(saved("smallMapLessTime0_0"), System.Globalization.CultureInfo.InvariantCulture) > 60);
    }

    [Fact]
    public void Tutorial_finishGoesToTheMenuWithoutRewards()
    {
        start();
        run("wait 4", "tap TeachUI.modeButtonPic", "tap TeachUI.okPic", "wait 0.5", "press acc", "wait 0.2", "release");
        run("contact bike coin0", "contact bike end", "wait 1");
        Assert.False(GameData.isTeach);
        Assert.Equal(0, Application.loadedLevel);
        // A tutorial finish saves neither stars nor marks and returns to the main menu.
        Assert.Null(saved("starCount"));
        Assert.Null(saved("smallMapSituation0_0"));
        Assert.Equal(MainUI.STATE.main, one<MainUI>().state);
    }
}
