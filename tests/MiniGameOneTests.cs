/*
 * Plays the sorting mini game reached from the map: items from RandomItemAppear are dropped on
 * matching boxes, losses take lives, and the ads and prefs around winning, failing and the reward
 * video are checked. FromMap opens the game from a fresh start screen. ItemsOnScreen and Label
 * read the active items and a box's count.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniGameOneTests
{
    static Play FromMap(Play play)
    {
        // MiniGameOnePlayed is pressed straight after OnPlayButtonPress, with no wait, and the
        // menu must be MiniGameOne right away.
        play.ToStart().Run("press OnPlayButtonPress", "press MiniGameOnePlayed");
        Assert.Equal("MiniGameOne", play.Menu);
        return play;
    }

    static int ItemsOnScreen(Play play)
    {
        // Only direct children of RandomItemAppear are counted, and inactive ones are left out.
        return play.Find("RandomItemAppear").transform.Cast<Transform>().Count(t => t.gameObject.activeSelf);
    }

    static string Label(Play play, string box)
    {
        return play.Find(box).transform.Find("Label").GetComponent<Text>().text;
    }

    [Fact]
    public void SortingThroughTheWavesWinsAndOpensTheMapWithLevelThreeUnlocked()
    {
        using (Play play = FromMap(new Play()))
        {
            // box1 does not show at first. Matching itemThree to box3 sets its label to 1 and
            // leaves no item on screen.
            Assert.Null(play.Find("box1"));
            play.Run("press RandomItemAppear", "drop itemThree box3");
            Assert.Equal("1", Label(play, "box3"));
            Assert.Equal(0, ItemsOnScreen(play));
            // itemFour on box3 is a mismatch: no itemMatchToBox is logged and the item stays.
            string wrong = play.Run("wait 1", "drop itemFour box3");
            Assert.DoesNotContain("itemMatchToBox", wrong);
            Assert.Equal(1, ItemsOnScreen(play));
            play.Run("drop itemFour box4", "wait 1");
            Assert.Equal("1", Label(play, "box4"));
            // box2 does not show yet after the second match; one second later box1 and box2 both
            // show.
            Assert.Null(play.Find("box2"));
            play.Run("wait 1");
            Assert.NotNull(play.Find("box1"));
            Assert.NotNull(play.Find("box2"));

            // After 40 more seconds there are 42 active items and still no win. One more second
            // brings the win sound and pop-up and removes the despawner collider.
            string win = play.Run("wait 40");
            Assert.Null(play.Find("WinPopUp"));
            Assert.Equal(42, ItemsOnScreen(play));
            win += play.Run("wait 1");
            Assert.Contains("sound: levelComplete", win);
            Assert.NotNull(play.Find("WinPopUp"));
            Assert.Null(play.Find("DespawnerCollider"));
            // The surgery pref is still 0 at the win. It is saved only once the map opens 2
            // seconds later.
            Assert.Equal(0, play.Pref("levelThreeSurgery"));
            play.Run("wait 2");
            Assert.Equal("LevelSelectionScene", play.Menu);
            Assert.Contains("levelThreeSurgery=1", play.SavedPrefs);
        }
    }

    [Fact]
    public void ThreeLostItemsStopTheWavesAndDecliningTheVideoFailsUntilTriedAgain()
    {
        using (Play play = FromMap(new Play()))
        {
            // A released item costs LifeOne, and an item dropped on the despawner costs LifeTwo.
            // The third loss logs the reward-ad offer, shows its panel and removes the despawner.
            play.Run("press RandomItemAppear", "press itemThree OnItemRelease", "wait 1");
            Assert.Null(play.Find("LifeOne"));
            play.Run("drop itemFour box3", "drop itemFour DespawnerCollider", "wait 1");
            Assert.Null(play.Find("LifeTwo"));
            Assert.NotNull(play.Find("LifeThree"));
            string over = play.Run("press itemFour OnItemRelease");
            Assert.Contains("analytics: Level3UnlockGame:RewardAdOffer 0", over);
            Assert.NotNull(play.Find("RewardedVideoPanel"));
            Assert.Null(play.Find("LifeThree"));
            Assert.Null(play.Find("Despawner"));
            // Three seconds after the loss no item is left active.
            play.Run("wait 3");
            Assert.Equal(0, ItemsOnScreen(play));

            // Declining the video shows an interstitial, plays the fail sound and replaces the
            // panel with FailedPopUp. A purchase that buys nothing leaves the pref at 0.
            string no = play.Run("press OnRewardedNo");
            Assert.Contains("ad: interstitial 1", no);
            Assert.Contains("sound: levelFail", no);
            Assert.Null(play.Find("RewardedVideoPanel"));
            Assert.NotNull(play.Find("FailedPopUp"));
            Assert.Contains("purchase: nothing bought", play.Run("press OnLevelUnlockInappPurchesed"));
            Assert.Equal(0, play.Pref("levelThreeSurgery"));

            // Trying again restores the lives and hides box1. Two more losses leave LifeThree
            // shown, so the lives were reset.
            play.Run("press OnTryAgainButtonClick");
            Assert.Equal("MiniGameOne", play.Menu);
            Assert.Null(play.Find("FailedPopUp"));
            Assert.NotNull(play.Find("LifeOne"));
            Assert.Null(play.Find("box1"));
            play.Run("press RandomItemAppear", "press itemThree OnItemRelease", "wait 1", "press itemFour OnItemRelease");
            Assert.NotNull(play.Find("LifeThree"));
        }
    }

    [Fact]
    public void TheVideoUnlocksTheLevelWhileOneIsFilledAndElseSaysThereIsNone()
    {
        using (Play play = FromMap(new Play()))
        {
            // The reward video unlocks the surgery and opens the map at once.
            play.Run("press RandomItemAppear");
            string video = play.Run("press miniGameVideo");
            Assert.Contains("ad: rewarded video 0", video);
            Assert.Contains("analytics: Level3UnlockGame:RewardAdComplete 0", video);
            Assert.Equal("LevelSelectionScene", play.Menu);
            Assert.Contains("levelThreeSurgery=1", play.SavedPrefs);

            // With ads off, pressing the video button plays no ad, stays in the game and shows the
            // no-video pop-up.
            play.Run("ads off", "press MiniGameOnePlayed");
            string none = play.Run("press miniGameVideo");
            Assert.DoesNotContain("ad: rewarded video", none);
            Assert.Equal("MiniGameOne", play.Menu);
            Assert.NotNull(play.Find("NoRewardedAvailableMiniGame"));
        }
    }
}
