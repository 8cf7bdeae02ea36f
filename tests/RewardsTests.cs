/*
 * Drives the timed-level rewards through Play. Each test opens a level or the start screen with
 * chosen saved prefs and plays commands. It then checks which panels are active, the time scale,
 * the countdown text, live prefs and the printed ad and analytics lines. Find returns null for an
 * inactive object, so Assert.Null means a panel is hidden. Pref reads the live value and
 * SavedPrefs reads the file. Comparing the two shows whether a grant has been written out yet,
 * which the tests see happen after quit or after the exit dialog's yes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardsTests
{
    /// <summary>
    /// Reads the countdown as the integer on ActivityText. int.Parse throws on any text that is not
    /// a plain number, and that fails the test.
    /// </summary>
    static int Clock(Play play)
    {
        return int.Parse(play.Find("ActivityText").GetComponent<Text>().text);
    }

    [Fact]
    public void TheCountdownEndsOnTheOfferAndItsVideoGivesThirtySecondsMore()
    {
        using (Play play = NoseTests.Level())
        {
            // The 121-second wait outlasts the countdown, so the offer must already be up with
            // time frozen at scale 0 when the video is pressed.
            play.Run("press ObjectiveDismiss", "wait 121");
            Assert.NotNull(play.Find("RewardedPanel"));
            Assert.Equal(0f, Time.timeScale);
            string video = play.Run("press TimeManager watchVideo", "wait 2");
            Assert.Contains("ad: rewarded video 0", video);
            Assert.Equal(1f, Time.timeScale);
            // Thirty added seconds less the two waited gives 28. The lower bound leaves room for
            // frame timing.
            Assert.InRange(Clock(play), 26, 28);
            // Six more seconds show that the clock keeps running after the panel closes and no
            // fail panel takes its place. For example, 27 minus 6 lands inside 20 to 22.
            play.Run("wait 6");
            Assert.Null(play.Find("RewardedPanel"));
            Assert.Null(play.Find("LevelFailPanel"));
            Assert.InRange(Clock(play), 20, 22);
        }
    }

    [Fact]
    public void TheCountdownFailsTheLevelWhenTheOfferIsDeclinedRunsOutOrHasNoVideo()
    {
        using (Play play = NoseTests.Level())
        {
            // There are three ways out of the offer: letting it run its five seconds, pressing its
            // cross, and having no video when the countdown ends. Each of them must end on the
            // fail panel.
            play.Run("press ObjectiveDismiss", "wait 121", "wait 5");
            Assert.Null(play.Find("RewardedPanel"));
            Assert.NotNull(play.Find("LevelFailPanel"));
            play.Run("press retry", "press ObjectiveDismiss", "wait 121", "press rewardedCross");
            Assert.Null(play.Find("RewardedPanel"));
            Assert.NotNull(play.Find("LevelFailPanel"));
            // With ads off the offer is skipped and the fail prints an interstitial line. The
            // video button then opens the no-video panel instead.
            play.Run("press retry", "ads off", "press ObjectiveDismiss");
            string failed = play.Run("wait 121");
            Assert.Contains("ad: interstitial 1", failed);
            Assert.Null(play.Find("RewardedPanel"));
            Assert.NotNull(play.Find("LevelFailPanel"));
            play.Run("press TimeManager watchVideo");
            Assert.NotNull(play.Find("NoRewardedAvailableMiniGame"));
        }
    }

    [Fact]
    public void AnUpgradeVideoUnlocksTheToolOnTheTrayHereAndInTheLevelsSharingItsFlag()
    {
        using (Play play = NoseTests.Level("levelThree=1", "levelThreeSurgery=1"))
        {
            // Plays the oxygen mask and marker steps so that the tray reaches the step whose
            // iodine copy is still locked. The waits let each step finish before the next press.
            play.Run("press ObjectiveDismiss", "drop 1_OxygenMask noseHit", "wait 1", "press OxygenMaskPlay", "wait 11",
                "drop 2_Marker noseHit", "wait 1", "press PlayMarkerEffect", "wait 1.8", "press MarkerAndTrayReturn", "wait 6");
            // Kept as a reference so that the same object can be checked after the upgrade press
            // changes its sprite and collider.
            GameObject iodine2 = NoseSurgery._instance.iodine2;
            Assert.False(iodine2.GetComponent<BoxCollider2D>().enabled);
            play.Run("press upgradeWatchVideoButton");
            Assert.NotNull(play.Find("WatchVideoUpgradePanel"));
            play.Run("press watchVideoUpgradeTools");
            Assert.Equal("upgraded-iodine", iodine2.GetComponent<Image>().sprite.name);
            Assert.True(iodine2.GetComponent<BoxCollider2D>().enabled);
            Assert.False(NoseSurgery._instance.locks[0].activeSelf);
            // The grant is stored under the Iodine key, which the scar level also reads. Back on
            // the map, patient three must therefore find its iodine copy unlocked too.
            Assert.Equal(1, play.Pref("Iodine"));

            play.Run("press LevelBack", "press OnYesButtonPress", "press OnCharacterThreePress");
            Assert.True(ScarSurgery._instance.iodine2.GetComponent<BoxCollider2D>().enabled);
            Assert.False(ScarSurgery._instance.locks[0].activeSelf);
        }
    }

    [Fact]
    public void TheBoosterVideoStoresBoostAndLaterSurgeriesKeepTheirBoosterButtonHidden()
    {
        using (Play play = NoseTests.Level("levelThree=1", "levelThreeSurgery=1"))
        {
            // The booster button is visible before the video and hidden after it, and the video
            // sets Boost to 1.
            Assert.NotNull(play.Find("BoosterBtnNose"));
            play.Run("press boosterWatchVideoButton");
            Assert.NotNull(play.Find("WatchVideoBoosterPanel"));
            play.Run("press watchVideoBoosters");
            Assert.Equal(1, play.Pref("Boost"));
            Assert.Null(play.Find("BoosterBtnNose"));
            play.Run("press LevelBack", "press OnYesButtonPress", "press OnCharacterThreePress");
            // BoosterScar is present but its button stays hidden, because the stored boost carries
            // over to the later surgery.
            Assert.NotNull(play.Find("BoosterScar"));
            Assert.Null(play.Find("BoosterBtnScar"));
            // Boost is set in memory but is not yet in the prefs file; quitting writes it out.
            Assert.DoesNotContain("Boost", play.SavedPrefs);
            play.Run("quit");
            Assert.Contains("Boost=1", play.SavedPrefs);
        }
    }

    [Fact]
    public void TheExitOfferPicturesTheNextToolAndItsVideoGrantsIt()
    {
        // Iodine is already owned, so the exit offer pictures scissor, and after that grant the
        // offer pictures cutter.
        using (Play play = new Play("Iodine=1").ToStart())
        {
            play.Run("press OnPlayButtonPress", "key Escape");
            Assert.NotNull(play.Find("SpecialOfferPanel"));
            Assert.NotNull(play.Find("OfferScissor"));
            Assert.Null(play.Find("ExitPanel"));
            string video = play.Run("press watchVideoSpecialOffer");
            Assert.Contains("ad: rewarded video 0", video);
            Assert.Equal(1, play.Pref("Scissor"));
            Assert.NotNull(play.Find("CongratsScissor"));
            Assert.Null(play.Find("SpecialOfferPanel"));
            play.Run("key Escape", "key Escape");
            Assert.NotNull(play.Find("OfferCutter"));
            Assert.Null(play.Find("OfferScissor"));
            // Declining the offer falls through to the exit dialog, and no closes the dialog
            // without quitting.
            play.Run("press specialOfferCross");
            Assert.NotNull(play.Find("ExitPanel"));
            play.Run("press no");
            Assert.Null(play.Find("ExitPanel"));
            // Going home through a mini game must not save Scissor; the exit dialog's yes is what
            // writes it to the file here.
            play.Run("press MiniGameOnePlayed", "press MiniHome");
            Assert.Equal("LevelSelectionScene", play.Menu);
            Assert.DoesNotContain("Scissor", play.SavedPrefs);
            play.Run("key Escape", "press specialOfferCross", "press ExitScript yes");
            Assert.Contains("Scissor=1", play.SavedPrefs);
        }
    }

    [Fact]
    public void WithoutAVideoTheExitDialogOpensAtOnceAndYesQuits()
    {
        using (Play play = new Play().ToStart())
        {
            // With ads off, Escape goes straight to the exit dialog after the interstitial line,
            // with no offer first.
            string opened = play.Run("ads off", "press OnPlayButtonPress", "key Escape");
            Assert.Contains("ad: interstitial 0", opened);
            Assert.NotNull(play.Find("ExitPanel"));
            Assert.Null(play.Find("SpecialOfferPanel"));
            // No closes the dialog, Escape opens it again, and a second Escape closes it.
            play.Run("press no", "key Escape");
            Assert.NotNull(play.Find("ExitPanel"));
            play.Run("key Escape");
            Assert.Null(play.Find("ExitPanel"));
            // The offer's video button with no video shows NoRewardedAvailable. Its cross returns
            // to the exit dialog, but not after another menu has been entered.
            play.Run("press watchVideoSpecialOffer");
            Assert.NotNull(play.Find("NoRewardedAvailable"));
            play.Run("press noRewardedCross");
            Assert.NotNull(play.Find("ExitPanel"));
            play.Run("press no", "press OnCharacterOnePress", "press noRewardedCross");
            Assert.Null(play.Find("ExitPanel"));
            // Yes logs the quit analytics event and sets the host's Quit flag.
            string quit = play.Run("press ExitScript yes");
            Assert.Contains("analytics: Fail Game Quit.", quit);
            Assert.True(play.Host.Quit);
        }
    }
}
