/*
 * Plays the order mini game, in which three customers each ask for a numbered tool. It checks the
 * goal of each stage, a wrong tool, winning, three missed orders with the reward video offered,
 * and the video and no-video paths. ToMiniGame seeds prefs and opens the game from the map. Serve
 * reads each customer's order sprite and drops the matching tool. MiniGameTwoCounter holds the
 * stage: 0 gives a goal of 15, 1 gives 20.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniGameTwoTests
{
    /// <summary>
    /// These are the customers whose items Serve checks, in this order.
    /// </summary>
    static readonly string[] Customers = { "CharacterOne", "CharacterTwo", "CharacterThree" };

    static Play ToMiniGame(params string[] prefs)
    {
        Play play = new Play(prefs).ToStart();
        play.Run("press OnPlayButtonPress", "press MiniGameTwoPlayed");
        Assert.Equal("MiniGameTwo", play.Menu);
        return play;
    }

    static Transform Item(Play play, string customer)
    {
        return play.Find(customer).transform.Find("item");
    }

    /// <summary>Serves each waiting order with the tool of the same number, as the order's sprite shows it.</summary>
    static void Serve(Play play)
    {
        foreach (string customer in Customers)
        {
            Transform item = Item(play, customer);
            Sprite order = item.GetComponent<Image>().sprite;
            // A customer is served only if it has an order sprite and its tick is not yet shown.
            // The tool number is the sprite name after "order-", so order-3 takes Tool3.
            if (order != null && !item.Find("tick").gameObject.activeSelf)
                play.Run("drop Tool" + order.name.Substring("order-".Length) + " " + customer + "/item");
        }
    }

    [Fact]
    public void ServingFifteenOrdersWinsStageZeroAndUnlocksLevelTwo()
    {
        using (Play play = ToMiniGame("levelTwo=1"))
        {
            // At stage 0, with no counter pref, the goal is 15.
            Assert.Equal("15", play.Find("Goal").GetComponent<Text>().text);
            play.Run("press OnContinueButtonPress", "wait 0.2");
            Transform item = Item(play, "CharacterThree");
            string order = item.GetComponent<Image>().sprite.name.Substring("order-".Length);
            // A wrong tool on purpose: order 1 gets Tool2 and any other order gets Tool1. The
            // count stays 0 and no tick shows.
            play.Run("drop Tool" + (order == "1" ? "2" : "1") + " CharacterThree/item");
            Assert.Equal("0", play.Find("Count").GetComponent<Text>().text);
            Assert.False(item.Find("tick").gameObject.activeSelf);

            // The cap of 200 rounds of serving plus 0.3 seconds ends the loop if the win never
            // shows, leaving the assertion below to fail.
            for (int i = 0; i < 200 && play.Find("WinPopUp") == null; i++)
            {
                Serve(play);
                play.Run("wait 0.3");
            }
            Assert.NotNull(play.Find("WinPopUp"));
            Assert.Equal("15", play.Find("Count").GetComponent<Text>().text);
            // LifeOne still shows, so no order was missed, and the counter pref stays 0 until the
            // map opens.
            Assert.NotNull(play.Find("LifeOne"));
            Assert.Equal(0, play.Pref("MiniGameTwoCounter"));

            string after = play.Run("wait 3.1");
            Assert.Equal("LevelSelectionScene", play.Menu);
            Assert.Contains("levelTwoSurgery ...", after);
            // After 3.1 seconds the counter is 1 and levelTwoSurgery is unlocked, while
            // levelFourSurgery stays locked.
            Assert.Equal(1, play.Pref("MiniGameTwoCounter"));
            Assert.Equal(1, play.Pref("levelTwoSurgery"));
            Assert.Equal(0, play.Pref("levelFourSurgery"));
        }
    }

    [Fact]
    public void ThreeMissedOrdersOfferTheVideoThenFail()
    {
        using (Play play = ToMiniGame("levelTwo=1", "levelTwoSurgery=1", "MiniGameTwoCounter=1"))
        {
            Assert.Equal("20", play.Find("Goal").GetComponent<Text>().text);
            // With nothing served, LifeOne is gone at 5.5 seconds. At 8 seconds LifeThree is gone
            // too, and the video offer shows before any fail pop-up.
            play.Run("press OnContinueButtonPress", "wait 5.5");
            Assert.Null(play.Find("LifeOne"));
            Assert.NotNull(play.Find("LifeTwo"));
            Assert.Null(play.Find("RewardedVideoPanel"));

            string lost = play.Run("wait 2.5");
            Assert.Null(play.Find("LifeThree"));
            Assert.NotNull(play.Find("RewardedVideoPanel"));
            Assert.Null(play.Find("FailedPopUp"));
            Assert.Contains("analytics: Level4UnlockGame:RewardAdOffer 0", lost);
            // Once the offer shows, no more customers appear.
            Assert.DoesNotContain("characterAppear", play.Run("wait 3"));

            string failed = play.Run("press OnRewardedNo");
            Assert.NotNull(play.Find("FailedPopUp"));
            Assert.Null(play.Find("RewardedVideoPanel"));
            Assert.Contains("sound: levelFail", failed);
            Assert.Equal("MiniGameTwo", play.Menu);
            // Failing keeps the counter at 1 and leaves levelFourSurgery locked.
            Assert.Equal(1, play.Pref("MiniGameTwoCounter"));
            Assert.Equal(0, play.Pref("levelFourSurgery"));
        }
    }

    [Fact]
    public void TheVideoAfterALossUnlocksOneStageAndWithoutAnAdShowsTheNoVideoPopUp()
    {
        using (Play play = ToMiniGame("levelTwo=1"))
        {
            play.Run("press OnContinueButtonPress", "wait 10");
            Assert.NotNull(play.Find("RewardedVideoPanel"));
            // The video after a loss at stage 0 raises the counter to 1 and unlocks only
            // levelTwoSurgery.
            string video = play.Run("press miniGameVideo", "wait 0.1");
            Assert.Contains("ad: rewarded video 0", video);
            Assert.Equal("LevelSelectionScene", play.Menu);
            Assert.Equal(1, play.Pref("MiniGameTwoCounter"));
            Assert.Equal(1, play.Pref("levelTwoSurgery"));
            Assert.Equal(0, play.Pref("levelFourSurgery"));

            // With ads off the game goes back to stage 1, shown by a goal of 20. The video button
            // then shows the no-video pop-up and leaves the counter alone.
            play.Run("ads off", "press MiniGameTwoPlayed", "press OnContinueButtonPress", "wait 8");
            Assert.Equal("20", play.Find("Goal").GetComponent<Text>().text);
            play.Run("press miniGameVideo");
            Assert.NotNull(play.Find("NoRewardedAvailableMiniGame"));
            Assert.Equal("MiniGameTwo", play.Menu);
            Assert.Equal(1, play.Pref("MiniGameTwoCounter"));
        }
    }
}
