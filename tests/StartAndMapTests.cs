/*
 * Covers the start screen and the level map: which locks, buttons and walking or idle figures show
 * for a given set of saved level prefs. It also covers the unlock pop-up and rating prompt, the
 * remove-ads value and purchases, and the template menus' back keys. Each test starts Play with
 * the prefs it needs and reads the map's fields directly through its LevelSelectionScene
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartAndMapTests
{
    [Fact]
    public void TheMapUnlocksLevelTwoWalksAndAsksForARatingOnTheThirdVisit()
    {
        using (Play play = new Play("levelTwo=1", "levelTwoSurgery=1"))
        {
            // A banner is shown on the start screen when no RemoveAds pref is saved.
            string start = play.Run("press MoveToStart", "wait 0.1");
            Assert.Contains("ad: banner 0", start);
            play.Run("press OnPlayButtonPress");
            Assert.Equal("LevelSelectionScene", play.Menu);
            Assert.Null(play.Find("LevelLockTwo"));
            Assert.NotNull(play.Find("LevelLockThree"));
            // The unlock pop-up pictures the highest opened level, which here is level two.
            Assert.Equal("unlock-level-two", play.Find("imgUnlock").GetComponent<Image>().sprite.name);
            Assert.Null(play.Find("WalkingOne"));
            // A declined reward panel lets time run again.
            play.Run("press ShowPanel", "press OnNo", "wait 1");
            // Once time runs, the first figure walks instead of idling, and the pop-up is marked
            // as shown.
            Assert.NotNull(play.Find("WalkingOne"));
            Assert.Null(play.Find("IdelOne"));
            Assert.Equal(1, play.Pref("levelTwoPopUp"));

            play.Run("press LevelBack");
            Assert.Equal("StartScene", play.Menu);
            // The second visit shows no pop-up. The third asks for a rating, and yes opens the
            // store page and then returns to the map.
            play.Run("press OnPlayButtonPress");
            Assert.Null(play.Find("PopUpUnlock"));
            play.Run("press LevelBack", "press OnPlayButtonPress");
            Assert.Equal("RateUs", play.Menu);
            string yes = play.Run("press OnYesButtonPress");
            Assert.Contains("url: https://play.google.com/store/apps/details?id=com.fun.cosmetic.transplant.surgery", yes);
            Assert.Equal("LevelSelectionScene", play.Menu);
        }
    }

    [Fact]
    public void ANewPlayerSeesEveryLockAndOnlyTheFirstPatientOpen()
    {
        using (Play play = new Play())
        {
            play.ToStart().Run("press OnPlayButtonPress", "wait 1.5");
            LevelSelectionScene map = play.Find("LevelSelectionScene").GetComponent<LevelSelectionScene>();
            // Every lock is active and its sprite button disabled. Only level one's button works,
            // and its figure idles.
            Assert.True(map.levelLockTwo.activeSelf && map.levelLockThree.activeSelf && map.levelLockFour.activeSelf);
            Assert.False(map.levelLockTwo.GetComponent<SpriteButton>().enabled);
            Assert.True(map.buttonLevelOne.enabled);
            Assert.False(map.buttonLevelTwo.enabled || map.buttonLevelThree.enabled || map.buttonLevelFour.enabled);
            Assert.True(map.idelOne.activeSelf);
            Assert.False(map.walkingOne.activeSelf);
            Assert.Null(play.Find("PopUpUnlock"));
            Assert.Equal(0, play.Pref("levelTwoPopUp"));
        }
    }

    [Fact]
    public void LevelFourAfterItsGameOpensEveryPatientAndThePopUpShowsTheLastUnlock()
    {
        using (Play play = new Play("levelTwo=1", "levelTwoSurgery=1", "levelThree=1", "levelThreeSurgery=1", "levelFour=1", "levelFourSurgery=1"))
        {
            string map = play.ToStart().Run("press OnPlayButtonPress");
            // The map's output names levelFour and levelFourSurgery but not levelTwoSurgery.
            Assert.Contains("levelFour ...", map);
            Assert.Contains("levelFourSurgery ...", map);
            Assert.DoesNotContain("levelTwoSurgery ...", map);
            LevelSelectionScene level = play.Find("LevelSelectionScene").GetComponent<LevelSelectionScene>();
            Assert.False(level.levelLockTwo.activeSelf || level.levelLockThree.activeSelf || level.levelLockFour.activeSelf);
            Assert.True(level.buttonLevelOne.enabled && level.buttonLevelTwo.enabled && level.buttonLevelThree.enabled && level.buttonLevelFour.enabled);
            // With every level open, the pop-up shows level four and levelThreePopUp is set.
            Assert.Equal("unlock-level-four", play.Find("imgUnlock").GetComponent<Image>().sprite.name);
            Assert.Equal(1, play.Pref("levelThreePopUp"));
            play.Run("wait 1");
            // After a second the fifth walking figure is active, while level four's idle figure
            // and the first walking figure are off.
            Assert.True(level.walkingFive.activeSelf);
            Assert.False(level.idelFour.activeSelf || level.walkingOne.activeSelf);
        }
    }

    [Fact]
    public void ASavedRemoveAdsHidesTheUpgradeOnceAndPurchasesGrantNothing()
    {
        using (Play play = new Play("RemoveAds=1"))
        {
            // A saved RemoveAds of 1 becomes 2 and is written to the file at once. The banner and
            // the full upgrade button stay hidden.
            string start = play.Run("press MoveToStart", "wait 0.1");
            Assert.DoesNotContain("ad: banner", start);
            Assert.Null(play.Find("ButtonFullUpgrade"));
            Assert.Equal(2, play.Pref("RemoveAds"));
            Assert.Contains("RemoveAds=2", play.SavedPrefs);
            // With RemoveAds at 2, restore and both purchases report nothing, and the value stays
            // 2.
            string bought = play.Run("press OnRestoreButtonPress", "press OnFullUpgradePress", "press OnFullUpgradeAndAds");
            Assert.Contains("purchase: nothing restored", bought);
            Assert.Contains("purchase: nothing bought (com.cosmetic.removeads)", bought);
            Assert.Contains("purchase: nothing bought (com.cosmetic.fullupgrade)", bought);
            Assert.Equal(2, play.Pref("RemoveAds"));
        }
    }

    [Fact]
    public void TheTemplateMenusGoBackEachTheirOwnWay()
    {
        using (Play play = new Play())
        {
            play.ToStart();
            // The level-complete effect turns on with the selection menu and off when that menu is
            // left.
            GameObject effect = ParticleManager.Instance.LevelCompleted;
            play.Run("press MenuManager PushMenu GamePlayScene", "press Play");
            Assert.Equal("SelectionScene", play.Menu);
            Assert.True(effect.activeSelf);
            play.Run("key Escape");
            Assert.Equal("GamePlayScene", play.Menu);
            Assert.False(effect.activeSelf);
            // Play then GoAhead leaves selection for GamePlayScene with the effect off. Escape
            // from there returns to selection.
            play.Run("press Play", "press GoAhead");
            Assert.Equal("GamePlayScene", play.Menu);
            Assert.False(effect.activeSelf);
            play.Run("key Escape");
            Assert.Equal("SelectionScene", play.Menu);

            // In DummyScene, Escape only prints its own line and keeps the menu. Escape in the
            // exit pop-up returns to DummyScene.
            Assert.Contains("Custom Back Button Implementation", play.Run("press MenuManager PushMenu DummyScene", "key Escape"));
            Assert.Equal("DummyScene", play.Menu);
            play.Run("press MenuManager PushMenu ExitPopUp", "key Escape");
            Assert.Equal("DummyScene", play.Menu);
        }
    }
}
