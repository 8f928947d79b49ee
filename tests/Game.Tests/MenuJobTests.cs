/*
 * Plays the ten menu jobs end to end. Each test seeds a save through the base class's menu or
 * start, which write tab-separated key, type and value lines to a fresh PlayerPrefs file and
 * launch scene 0. It then types tap, wait, key and drag commands through run, and checks GUI text,
 * which objects are active, the save file and the captured console log. The base constructor
 * restores the game's static fields first, so every test begins from program-start state. Calling
 * Host.start again inside a test shows what a restart reads back from the save.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 1-10: each started as a player starts it, from scene 0.
public class MenuJobTests : Play
{
    /// <summary>
    /// Takes the first active MainUI and reads the GUI background AudioSource, indexed by casting
    /// the enum value, so settings can be checked by sound actually playing.
    /// </summary>
    static bool music() { MainUI m = one<MainUI>(); return m.myAudio.audioSource[(int)Audio.STATE_AUDIO_NAME.GUI_BACKGROUND].isPlaying; }

    [Fact]
    public void laterLaunch_readsSaveShowsBarAndOpensMenu()
    {
        // menu prepends "loadingCount int 1", so this is a second launch, and the launch bumps the
        // saved count to 2 as asserted below.
        menu("coinCount int 1234", "starCount int 7");
        Assert.Equal("1234", text("CommonClickUI.coinText"));
        Assert.Equal("7", text("CommonClickUI.starText"));
        Assert.Equal(MainUI.STATE.main, one<MainUI>().state);
        Assert.True(shown("MainUI.playPic"));
        Assert.True(music());
        Assert.Equal("2", saved("loadingCount"));
        // The ad call is seen only as a line the game writes to the captured console.
        Assert.Contains("ShowFullScreenAd: 10", log.ToString());
        Assert.Equal("PORT", AdjustData.smallMapDestribe[0]);
    }

    [Fact]
    public void firstLaunch_startsTheTutorialRace()
    {
        // With no loadingCount in the save this counts as the first launch, which goes straight to
        // scene 1 in teach mode and saves the count as 1.
        start("music int 0");
        run("wait 1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(GameData.isTeach);
        Assert.Equal("Teach Mode", text("GamingDisplayUI.levelCount"));
        Assert.Equal("1", saved("loadingCount"));
    }

    [Fact]
    public void exitDialog_noClosesMoreGamesCallsBridgeYesQuits()
    {
        menu();
        run("key Escape");
        Assert.Equal(MainUI.STATE.exit, one<MainUI>().state);
        Assert.True(shown("ExitUI.yesPic"));
        Assert.Contains("ShowFullScreenAd: 13", log.ToString());
        run("tap ExitUI.noPic");
        Assert.Equal(MainUI.STATE.main, one<MainUI>().state);
        Assert.False(shown("ExitUI.yesPic"));
        // Escape reopens the dialog that "no" just closed, so the more-games button can be tested
        // on a fresh dialog.
        run("key Escape", "wait 0.2", "tap ExitUI.moreGamePic");
        Assert.Contains("linkTo(com.unity3d.player.UnityPlayer.currentActivity, moregame)", log.ToString());
        // The more-games link goes through the bridge and must not quit; only "yes" does.
        Assert.False(Application.hasQuit);
        run("tap ExitUI.yesPic");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void levelSelect_lockedTileTipsUnlockedTileOpensTask_exitBack()
    {
        menu("starCount int 4");
        run("tap MainUI.playPic", "wait 1", "tap smalllevel_0_7");
        // Worked case: the tile needs 10 stars and the save holds 4, so 10 - 4 = 6 are left.
        Assert.Equal("Collect 10 stars to unlock. (6 left)", text("ChooseLevelList.tipsText"));
        Assert.False(shown("LoadingUI.nextPic"));
        Transform tips = one<ChooseLevelList>().tipsBackground.transform;
        Vector3 place = tips.position;
        run("wait 2", "tap smalllevel_0_8");
        Assert.True(shown("ChooseLevelList.tipsText"));
        // A second locked tile reuses the tip box where it already stands, so its position must
        // not change.
        Assert.Equal(place, tips.position);
        // Tile 3 is open because the default unlock mask for map 0 is 31, the first five levels.
        run("wait 2", "tap smalllevel_0_3");
        Assert.Equal(3, GameData.smallMapIndex);
        Assert.True(shown("LoadingUI.nextPic"));
        run("wait 1");
        // Opening the task screen hides the level tiles.
        Assert.False(shown("smalllevel_0_0"));
        run("tap LoadingUI.exitPic", "wait 1", "tap ChooseLevelList.exitPic", "wait 1");
        Assert.Equal(MainUI.STATE.main, one<MainUI>().state);
        Assert.True(shown("MainUI.playPic"));
    }

    [Fact]
    public void levelSelect_pageButtonsTurnPagesAndNameThem()
    {
        menu();
        run("tap MainUI.playPic", "wait 1", "tap ChooseLevelList.nextIndexListPic", "wait 1");
        ChooseLevelList list = one<ChooseLevelList>();
        Assert.Equal(1, list.bigLevelIndex);
        // Pages sit one world unit apart, so page 1 puts the list parent at x = -1.
        Assert.Equal(-1f, list.listParent.transform.position.x, 3);
        Assert.Equal("GORGE", text("ChooseLevelDisplay.smallMapText"));
        CameraReflect tile = one<ChooseLevelDisplay>().smallLevelUnit[1, 0].backgroundMeshReflect;
        // Each tile follows its reflect object: the tile's world position is the UI camera's
        // ViewportToWorldPoint of the reflect object's position.
        Assert.Equal(tile.myUiCamera.ViewportToWorldPoint(tile.reflectObj.transform.position), tile.transform.position);
        run("tap ChooseLevelList.beforeIndexListPic", "wait 1");
        Assert.Equal(0, list.bigLevelIndex);
        Assert.Equal("PORT", text("ChooseLevelDisplay.smallMapText"));
    }

    [Fact]
    public void taskScreen_showsMissionsAndMarks_nextOpensGarage()
    {
        menu("smallMapSituation0_2 int 6");
        run("tap MainUI.playPic", "wait 1", "tap smalllevel_0_2", "wait 1");
        LoadingUI task = one<LoadingUI>();
        Assert.Equal("PORT", text("LoadingUI.levelName"));
        Assert.Equal("Finish within 70 seconds", text("LoadingUI.missionText1"));
        Assert.Equal("Crash no more than 3 times", text("LoadingUI.missionText2"));
        // 6 is binary 110, which matches the expected {0, 1, 1} read from bit 0 upward.
        Assert.Equal(new[] { 0, 1, 1 }, task.completeSituation);
        Assert.Same(task.missionPic[0], task.missionIsDone[0].texture);
        Assert.Same(task.missionPic[1], task.missionIsDone[1].texture);
        Assert.Same(task.levelMapPic[0], task.levelMap.texture);
        run("tap LoadingUI.nextPic", "wait 1");
        Assert.Equal(1, one<GarageDisplayUI>().index);
        Assert.True(shown("GarageClickUI.ok_nextPic"));
        Assert.False(shown("LoadingUI.nextPic"));
    }

    [Fact]
    public void garage_browseBuyUpgradeAndBackToMenu()
    {
        menu("coinCount int 32500");
        run("tap MainUI.garagePic", "wait 0.5", "tap GarageClickUI.nextPic", "tap GarageClickUI.nextPic", "tap GarageClickUI.nextPic");
        // Three taps on next from bike 0 give bike 3. Browsing alone leaves useMotor at 2.
        Assert.Equal(3, one<GarageDisplayUI>().displayMotorIndex);
        Assert.Equal("30000", text("GarageDisplayUI.priceText"));
        Assert.Equal("2", saved("useMotor"));
        run("tap GarageClickUI.buyMotorPic");
        // Worked purchase: 32500 - 30000 = 2500 coins. Owned-bike mask 7 (bikes 0-2) gains bit 3
        // (8), giving 15, and the bought bike becomes the one in use.
        Assert.Equal("2500", saved("coinCount"));
        Assert.Equal("15", saved("haveMotor"));
        Assert.Equal("3", saved("useMotor"));
        Assert.False(shown("GarageClickUI.buyMotorPic"));
        Transform bike = one<GarageDisplayUI>().motor[3].transform;
        Quaternion before = bike.rotation;
        run("drag GarageClickUI.motorBackgroundPic 100");
        Assert.NotEqual(before, bike.rotation);
        // The expected values fit even upgrade buttons raising a row (0 for row 0, 2 for row 1)
        // and odd ones taking a pending level back, at 1000 coins per pending level. Row 0 +2 and
        // row 1 +1 cost 3000; leveUpPic1 removes one row-0 level, leaving 2000.
        run("tap GarageClickUI.upgragePic", "tap GarageClickUI.leveUpPic0", "tap GarageClickUI.leveUpPic0", "tap GarageClickUI.leveUpPic2");
        Assert.Equal("2/4", text("GarageDisplayUI.levelText0"));
        Assert.Equal("1/4", text("GarageDisplayUI.levelText1"));
        Assert.Equal("3000", text("GarageDisplayUI.costText"));
        run("tap GarageClickUI.leveUpPic1");
        Assert.Equal("2000", text("GarageDisplayUI.costText"));
        run("tap GarageClickUI.ok_nextPic");
        // Paying moves the pending levels into the save: 2500 - 2000 = 500, and row 0 and row 1 of
        // bike 3 each hold 1.
        Assert.Equal("500", saved("coinCount"));
        Assert.Equal("1", saved("motorProperty3_0"));
        Assert.Equal("1", saved("motorProperty3_1"));
        // A raise is left pending, then beforePic leaves the upgrade panel (state 0) and goes back
        // a bike, so the reopened panel shows 0/4.
        run("tap GarageClickUI.leveUpPic0", "tap GarageClickUI.beforePic");
        Assert.Equal(0, one<GarageClickUI>().state);
        run("tap GarageClickUI.upgragePic");
        Assert.Equal("0/4", text("GarageDisplayUI.levelText0"));
        // With nothing pending, ok only closes the panel. No coins are taken and no
        // motorProperty2_0 key is written.
        run("tap GarageClickUI.ok_nextPic");
        Assert.Equal(0, one<GarageClickUI>().state);
        Assert.Equal("500", saved("coinCount"));
        Assert.Null(saved("motorProperty2_0"));
        run("tap GarageClickUI.ok_nextPic");
        Assert.Equal(MainUI.STATE.main, one<MainUI>().state);
    }

    [Fact]
    public void garage_tooFewCoinsToBuyOpensStore()
    {
        menu("coinCount int 100");
        run("tap MainUI.garagePic", "wait 0.5", "tap GarageClickUI.nextPic", "tap GarageClickUI.nextPic", "tap GarageClickUI.nextPic", "tap GarageClickUI.buyMotorPic");
        // 100 coins cannot cover the 30000 bike, so the store opens instead, and neither coins nor
        // the owned mask (default 7) change.
        Assert.True(one<GarageDisplayUI>().commonClickUI.isPurchase);
        Assert.True(shown("StoreUI.purchasePic0"));
        Assert.Equal(100, FileData.coinCount);
        Assert.Equal(7, FileData.haveMotor);
    }

    [Fact]
    public void settings_choicesAreSavedAndSurviveRestart()
    {
        menu();
        run("tap MainUI.settingPic", "wait 0.5", "tap SettingClickUI.musicButtonPic", "tap SettingClickUI.soundButtonPic", "tap SettingClickUI.handleButtonPic");
        Assert.False(music());
        Assert.Equal("0", saved("music"));
        Assert.Equal("0", saved("sound"));
        Assert.Equal("0", saved("isUseGravity"));
        run("tap SettingClickUI.peoplePic");
        Assert.True(shown("SettingClickUI.creditBackPic"));
        run("tap SettingClickUI.creditBackPic", "tap SettingClickUI.backButtonPic");
        Assert.Equal(MainUI.STATE.main, one<MainUI>().state);
        // The statics are set to 1 before restarting, so the zeros that follow can only come from
        // reading the save.
        FileData.music = FileData.sounds = FileData.isUseGravity = 1;
        Host.start();
        Assert.Equal(0, FileData.music);
        Assert.Equal(0, FileData.sounds);
        Assert.Equal(0, FileData.isUseGravity);
        Assert.False(music());
    }

    [Fact]
    public void store_packIsGrantedOnlyWhenPaySdkReportsSuccess()
    {
        menu("coinCount int 100");
        run("tap CommonClickUI.addCoinPic", "tap StoreUI.purchasePic2");
        // Tapping a pack only asks the pay bridge; coins and the coin text stay at 100 until a
        // success answer arrives.
        Assert.Contains("doCharge(2)", log.ToString());
        Assert.Equal(100, FileData.coinCount);
        Assert.Equal("100", text("CommonClickUI.coinText"));
        // Worked grant: pack 2 adds 84000, so 100 becomes 84100, which is saved and shown.
        AdPayCallback.Instance.handleResult("1,2,done");
        Assert.Equal(84100, FileData.coinCount);
        Assert.Equal("84100", saved("coinCount"));
        Assert.Equal("84100", text("CommonClickUI.coinText"));
        // Repeating the same success answer grants nothing more, so a request is paid out once.
        AdPayCallback.Instance.handleResult("1,2,done");
        Assert.Equal(84100, FileData.coinCount);
        run("tap StoreUI.exitPic");
        Assert.False(one<MainUI>().commonClickUI.isPurchase);
        Assert.False(shown("StoreUI.purchasePic0"));
    }

    [Fact]
    public void dailyBonus_launchIsCountedAndStartedPanelSavesPercent()
    {
        menu();
        Assert.Equal("1", saved("dailyLoadingCount"));
        // The bonus panel does not appear on its own here; the test starts it directly at day 3.
        Assert.False(one<BoundsUI>().isAppear);
        one<BoundsUI>().start(3);
        run("wait 0.2");
        // Day 3 gives 16%, which fits 4% per day counted from day 0 as 4 × (3 + 1). It is saved as
        // the fraction 0.16.
        Assert.Equal("16% extra coins will be rewarded after a race !", text("BoundsUI.loginTips2"));
        Assert.Equal("0.16", saved("bounds"));
        Assert.True(shown("BoundsUI.okPic"));
        run("tap BoundsUI.okPic");
        Assert.Equal(MainUI.STATE.main, one<MainUI>().state);
        // The restart reads back 0.16 and counts this launch too, raising the daily count from 1
        // to 2.
        Host.start();
        Assert.Equal(0.16f, FileData.bounds);
        Assert.Equal(2, FileData.dailyLoadingCount);
    }

    [Fact]
    public void limitedOffer_buyBike2EndsTheOfferAndOpensGarage()
    {
        // haveMotor 3 owns bikes 0 and 1 only, so the offer on bike 2 is shown.
        menu("coinCount int 30500", "haveMotor int 3");
        Assert.True(shown("MainUI.limitPic"));
        run("tap MainUI.limitPic", "wait 0.3");
        // With no saved loadingTime the countdown starts just under 72 hours. The seconds field is
        // matched loosely because time passes during the run.
        Assert.Matches("^71:59:[0-5][0-9]$", text("LimitUI.timeLeftTime"));
        run("tap LimitUI.okPic", "wait 0.3");
        // Worked purchase: 30500 - 30000 = 500. The mask 3 gains bit 2 (4), giving 7, and bike 2
        // is put in use and shown in the garage.
        Assert.Equal("500", saved("coinCount"));
        Assert.Equal("7", saved("haveMotor"));
        Assert.Equal("2", saved("useMotor"));
        Assert.Equal(2, one<GarageDisplayUI>().displayMotorIndex);
        Assert.True(shown("GarageClickUI.ok_nextPic"));
        // Buying writes a loadingTime earlier than now, which ends the offer, so the menu button
        // is gone after leaving the garage.
        Assert.True(DateTime.Parse(saved("loadingTime")) < DateTime.Now);
        run("tap GarageClickUI.exitPic");
        Assert.False(shown("MainUI.limitPic"));
    }

    [Fact]
    public void limitedOffer_shortOfCoinsOpensStore()
    {
        // One coin short of 30000 opens the store with coins untouched, and the offer stays
        // available.
        menu("coinCount int 29999");
        run("tap MainUI.limitPic", "wait 0.3", "tap LimitUI.okPic");
        Assert.True(one<MainUI>().commonClickUI.isPurchase);
        Assert.True(shown("StoreUI.purchasePic0"));
        Assert.Equal("29999", text("CommonClickUI.coinText"));
        Assert.True(one<LimitUI>().canGetLift);
    }

    [Fact]
    public void savedProgress_isReadBackOnTheNextStart()
    {
        menu("coinCount int 5", "starCount int 6", "haveMotor int 23", "useMotor int 4", "havePerson int 3", "usePerson int 0",
            "motorProperty4_2 int 3", "bigMapPass int 3", "smallMapPass1 int 31", "smallMapSituation1_2 int 3",
            "smallMapLessTime1_2 float 41.5", "smallMapLessCount1_2 int 2", "sound int 0", "bounds float 0.08",
            "loadingTime string 01/02/2030 03:04:05");
        Assert.Equal(5, FileData.coinCount);
        Assert.Equal(6, FileData.starCount);
        // haveMotor 23 is binary 10111, so bikes 0, 1, 2 and 4 are owned and bike 3 is not.
        Assert.True(FileData.isMotorBuy(4));
        Assert.False(FileData.isMotorBuy(3));
        Assert.Equal(4, GameData.motorIndex);
        Assert.Equal(0, GameData.bikerIndex);
        Assert.Equal(3, FileData.motorProperty[4, 2]);
        // bigMapPass 3 sets bits 0 and 1, opening map 1. smallMapPass1 31 opens its levels 0-4.
        Assert.True(FileData.checkBigMapCanPlay(1));
        Assert.True(FileData.checkSmallMapCanPlay(1, 4));
        Assert.Equal(3, FileData.smallMapSituation[1, 2]);
        Assert.Equal(41.5f, FileData.smallMapLessTime[1, 2]);
        Assert.Equal(2, FileData.smallMapLessCount[1, 2]);
        Assert.Equal(0, FileData.sounds);
        Assert.Equal(0.08f, FileData.bounds);
        Assert.Equal("01/02/2030 03:04:05", FileData.loadingTime);
        // These calls write to the save themselves, and the restart below reads them back. Person
        // mask 3 gains bit 2, giving 7, and record slot 2 becomes 1.
        FileData.choosePerson(1);
        FileData.getPerson(2);
        FileData.smallMapSituation[0, 1] = 2;
        FileData.saveSmallMap(0, 1);
        FileData.setRecord(2);
        Host.start();
        Assert.Equal(1, GameData.bikerIndex);
        Assert.Equal(7, FileData.havePerson);
        Assert.Equal(2, FileData.smallMapSituation[0, 1]);
        Assert.Equal(1, FileData.limitRecormd[2]);
        Assert.Equal(5, FileData.coinCount);
    }
}
