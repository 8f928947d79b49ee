/*
 * Pins down the rules under the menu jobs, partly by calling FileData, LoadingUI and BoundsUI
 * directly and partly through short command runs on the same base class as the job tests. Theory
 * rows run one rule over several inputs. Direct calls check the data layer: each FileData change
 * is expected in the save file and again after Host.start. Command runs check timing, such as how
 * long tips block touches, the offer countdown and its blink, and payment answers that arrive with
 * or without a pending request.
 */
using System;
using UnityEngine;
using Xunit;

// The rules under jobs 1-10: unlock masks and saving, level-select tips and snapping, garage costs,
// the offer's countdown, the bonus strip, billing answers, map indexes.
public class MenuRuleTests : Play
{
    [Fact]
    public void FileData_defaultsAndUnlockMasksAreSavedAndReadBack()
    {
        menu("loadingCount int 10");
        // Defaults: map 0 opens levels 0-4 (31), only map 0 is open (1), bikes 0-2 are owned (7),
        // and only person 1 is owned (binary 10).
        Assert.Equal(new[] { 31, 0, 0, 0 }, FileData.smallMapPassed);
        Assert.Equal(1, FileData.bigMapPassed);
        Assert.Equal(7, FileData.haveMotor);
        Assert.Equal(2, FileData.havePerson);
        Assert.Equal("10", saved("loadingCount"));
        Assert.True(FileData.checkSmallMapCanPlay(0, 4));
        Assert.False(FileData.checkSmallMapCanPlay(0, 5));
        // Passing level n of a map opens levels up to n + 5. Level 3 gives nine levels, 511, and
        // level 4 on map 2 below gives ten, 1023.
        FileData.lockSmallMap(0, 3);
        Assert.Equal(Func.firstLevelsMask(9), FileData.smallMapPassed[0]);
        Assert.Equal("511", saved("smallMapPass0"));
        // Opening map 2 gives it the default five levels and sets its bit, so the highest map is 2
        // while map 1 stays locked.
        FileData.lockBigMap(2);
        Assert.Equal(31, FileData.smallMapPassed[2]);
        Assert.Equal(2, FileData.getBigMapMax());
        Assert.False(FileData.checkBigMapCanPlay(1));
        FileData.lockSmallMap(2, 4);
        // Opening an already opened map again keeps its wider mask instead of resetting it to 31.
        FileData.lockBigMap(2);
        Assert.Equal(Func.firstLevelsMask(10), FileData.smallMapPassed[2]);
        Host.start();
        // Map bits 0 and 2 give 1 + 4 = 5.
        Assert.Equal(5, FileData.bigMapPassed);
        Assert.Equal(new[] { 511, 0, 1023, 0 }, FileData.smallMapPassed);
    }

    [Fact]
    public void TaskScreen_mapPictureOfEachLevelGroup()
    {
        menu();
        LoadingUI task = one<LoadingUI>();
        // The picture depends on the map and level group, so level 0 and level 5 of map 3 get
        // different pictures.
        Assert.Same(task.levelMapPic[5], task.getMapPic(1, 14));
        Assert.Same(task.levelMapPic[6], task.getMapPic(2, 10));
        Assert.Same(task.levelMapPic[7], task.getMapPic(3, 0));
        Assert.Same(task.levelMapPic[8], task.getMapPic(3, 5));
    }

    [Theory]
    [InlineData("tap ChooseLevelList.nextIndexListPic", "smalllevel_1_0", "Collect 35 stars to unlock. (15 left)")]
    [InlineData("wait 0", "smalllevel_0_12", "Collect 20 stars to unlock. (0 left)")]
    public void LevelSelect_lockTipsOfLockedMapAndLastRow_blockTouchesUntilGone(string page, string tile, string tip)
    {
        menu("starCount int 20");
        run("tap MainUI.playPic", "wait 1", page, "wait 1", "tap " + tile);
        ChooseLevelList list = one<ChooseLevelList>();
        Assert.Equal(tip, list.tipsText.text);
        Assert.Equal(ChooseLevelList.STATE.tips, list.myState);
        // While the tip shows, about 1.4 s after it opened, an open tile tap is ignored. Another
        // 0.2 s later the tips are gone and touches work again.
        run("wait 1.4", "tap smalllevel_" + list.bigLevelIndex + "_0");
        Assert.False(shown("LoadingUI.nextPic"));
        run("wait 0.2");
        Assert.Equal(ChooseLevelList.STATE.normal, list.myState);
        Assert.False(list.tipsBackground.activeSelf);
    }

    [Theory]
    [InlineData(-200f, 1)]
    [InlineData(-30f, 0)]
    [InlineData(200f, 0)]
    public void LevelSelect_dragSnapsToNextPageOrBack(float dx, int page)
    {
        menu("bigMapPass int 3");
        run("tap MainUI.playPic", "wait 1", "drag ChooseLevelList.listBackgroundPic " + dx, "wait 1");
        ChooseLevelList list = one<ChooseLevelList>();
        Assert.Equal(page, list.bigLevelIndex);
        Assert.Equal(-page, list.listParent.transform.position.x, 4);
        Assert.True(list.isCanTouch);
        Assert.Equal(page, one<ChooseLevelDisplay>().index);
    }

    [Fact]
    public void Garage_upgradeRowsStopAtTheirCap_takeBackOnlyPending_shortCoinsOpenStore()
    {
        menu("coinCount int 1500");
        run("tap MainUI.garagePic", "wait 0.5", "tap GarageClickUI.upgragePic", "tap GarageClickUI.leveUpPic5",
            "tap GarageClickUI.leveUpPic6", "tap GarageClickUI.leveUpPic6", "tap GarageClickUI.leveUpPic6");
        Assert.Equal("2/2", text("GarageDisplayUI.levelText3"));
        Assert.Equal("0/4", text("GarageDisplayUI.levelText2"));
        Assert.Equal("2000", text("GarageDisplayUI.costText"));
        run("tap GarageClickUI.ok_nextPic");
        // 2000 pending against 1500 coins opens the store, and nothing is saved or charged.
        Assert.True(one<GarageDisplayUI>().commonClickUI.isPurchase);
        Assert.Null(saved("motorProperty0_3"));
        Assert.Equal(1500, FileData.coinCount);
    }

    [Fact]
    public void Garage_fullyUpgradedBike_okClosesPanelWithoutPaying()
    {
        menu("coinCount int 5000", "motorProperty0_0 int 4", "motorProperty0_1 int 4", "motorProperty0_2 int 4", "motorProperty0_3 int 2");
        run("tap MainUI.garagePic", "wait 0.5", "tap GarageClickUI.upgragePic", "tap GarageClickUI.leveUpPic0");
        // At the caps (4, 4, 4, 2) a raise changes nothing and the cost is 0, so ok just closes
        // the panel without paying.
        Assert.Equal("4/4", text("GarageDisplayUI.levelText0"));
        Assert.Equal("0", text("GarageDisplayUI.costText"));
        run("tap GarageClickUI.ok_nextPic");
        Assert.Equal(0, one<GarageClickUI>().state);
        Assert.False(shown("GarageDisplayUI.costText"));
        Assert.Equal(5000, FileData.coinCount);
    }

    [Fact]
    public void Garage_lockedBikeHasNoUpgradeAndOkDoesNotLeave()
    {
        menu();
        run("tap MainUI.garagePic", "wait 0.5", "tap GarageClickUI.nextPic", "tap GarageClickUI.nextPic", "tap GarageClickUI.nextPic",
            "tap GarageClickUI.nextPic", "tap GarageClickUI.nextPic", "tap GarageClickUI.upgragePic");
        // Five taps on next still leave bike 4, priced 60000. Being unowned, it gets no upgrade
        // panel and keeps the bike in use at 2.
        Assert.Equal(4, one<GarageDisplayUI>().displayMotorIndex);
        Assert.Equal("60000", text("GarageDisplayUI.priceText"));
        Assert.Equal(0, one<GarageClickUI>().state);
        run("tap GarageClickUI.ok_nextPic");
        Assert.True(one<GarageDisplayUI>().isDisplay);
        Assert.Equal(2, GameData.motorIndex);
    }

    [Theory]
    [InlineData(27 * 3600 + 5 * 60 + 8, "^27:05:0[0-8]$", false)]
    [InlineData(5 * 24 * 3600, "^99:59:[0-5][0-9]$", false)]
    [InlineData(30 * 60 + 8, "^00:30:0[0-8]$", true)]
    public void LimitOffer_countdownTextAndBlinkUnderAnHour(int seconds, string pattern, bool blinks)
    {
        menu("loadingTime string " + DateTime.Now.AddSeconds(seconds));
        run("tap MainUI.limitPic", "wait 0.3");
        Assert.Matches(pattern, text("LimitUI.timeLeftTime"));
        LimitSoonOver blink = obj("LimitUI.timeLeftTime").GetComponent<LimitSoonOver>();
        Assert.Equal(blinks, blink != null);
        if (blinks)
        {
            Assert.Single(obj("LimitUI.timeLeftTime").GetComponents<LimitSoonOver>());
            int on = 0;
            // 30 steps of 0.03 s span 0.9 s, and the text should be shown about half of them.
            for (int i = 0; i < 30; i++) { run("wait 0.03"); if (blink.guiText.enabled) on++; }
            Assert.InRange(on, 14, 16);
        }
    }

    [Fact]
    public void LimitOffer_expiryClosesItAndStoreOpenedFromIt_andItCannotReopen()
    {
        menu("loadingTime string " + DateTime.Now.AddSeconds(3));
        run("tap MainUI.limitPic", "wait 0.3", "tap LimitUI.okPic");
        Assert.True(one<MainUI>().commonClickUI.isPurchase);
        // The countdown follows the wall clock, so the thread really sleeps past the 3-second
        // expiry before one more frame.
        System.Threading.Thread.Sleep(3100);
        run("wait 0.1");
        Assert.False(one<LimitUI>().canGetLift);
        Assert.False(one<MainUI>().commonClickUI.isPurchase);
        Assert.False(shown("StoreUI.purchasePic0"));
        Assert.Equal(MainUI.STATE.main, one<MainUI>().state);
        Assert.False(shown("MainUI.limitPic"));
        Host.start();
        // After a restart the ended offer stays closed.
        Assert.False(one<MainUI>().canGetLift);
    }

    [Theory]
    [InlineData(0, new[] { "", "4%", "8%", "12%" })]
    [InlineData(5, new[] { "20%", "24%", "28%", "" })]
    public void Bonus_stripShowsTheRatesAroundTheDay(int day, string[] slots)
    {
        menu();
        BoundsUI bonus = one<BoundsUI>();
        bonus.start(day);
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(slots[i] != "", bonus.addBoundText[i].gameObject.activeSelf);
            if (slots[i] != "") Assert.Equal(slots[i], bonus.addBoundText[i].text);
        }
        Assert.Equal(bonus.boundsPay[day] / 100f, GameData.addBounds);
        Assert.Equal(bonus.loginDayPic[day].transform.position.x, bonus.loginThisDay.transform.position.x);
        Assert.Same(bonus.loginDayTexture[day == 0 ? 0 : 1], bonus.loginDayPic[0].texture);
    }

    [Fact]
    public void Billing_failedOrUnaskedAnswerGrantsNothing_escapeClosesStore()
    {
        menu("coinCount int 50");
        // An answer with no pack requested grants nothing. A failure code or an empty string
        // grants nothing either.
        AdPayCallback.Instance.handleResult("1,3,paid");
        Assert.Equal(50, FileData.coinCount);
        run("tap CommonClickUI.addCoinPic", "tap StoreUI.purchasePic5");
        AdPayCallback.Instance.handleResult("0,5,failed");
        AdPayCallback.Instance.handleResult("");
        Assert.Equal(50, FileData.coinCount);
        Assert.Equal("50", saved("coinCount"));
        run("key Escape");
        Assert.False(one<MainUI>().commonClickUI.isPurchase);
        Assert.Equal(MainUI.STATE.main, one<MainUI>().state);
        // The pack 5 request survives closing the store, so a later success still pays: 50 +
        // 980000 = 980050.
        AdPayCallback.Instance.handleResult("1,5,paid");
        Assert.Equal(980050, FileData.coinCount);
    }
}
