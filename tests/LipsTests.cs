/*
 * Runs the second patient's lip surgery against a Play session: four syringe injections, the
 * towel, the report and the unlock of level three. Other tests cover the extra-time offer after
 * the countdown runs out, the quit pop-up over a running surgery, and leaving just as the
 * countdown reaches zero. ToLips seeds the level-two prefs and leaves the countdown running.
 * Inject builds the fixed step list for one injection, and Alpha reads the faded alpha, not the
 * colour.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LipsTests
{
    /// <summary>From the start screen through the map to the lip surgery, its countdown started.</summary>
    static Play ToLips()
    {
        // Both prefs must be set before ToStart for the map to open the second character's
        // surgery.
        Play play = new Play("levelTwo=1", "levelTwoSurgery=1");
        play.ToStart().Run("press OnPlayButtonPress", "wait 1", "press OnCharacterTwoPress", "wait 1", "press ObjectiveDismiss");
        return play;
    }

    /// <summary>The syringe dropped on a lip area, as each tween end fires its step.</summary>
    static string[] Inject(string spot, string step)
    {
        // The drop is the first element, so a caller that has already dropped the syringe can
        // Skip(1) past it.
        return new[] { "drop 2_Injection " + spot, "wait 1", "press " + step, "wait 3",
            "press InjectionEmptyToTray", "wait 3", "press InjectionReadyToWorkAgain", "wait 0.5" };
    }

    static float Alpha(Play play, string name)
    {
        // CrossFadeAlpha changes canvasAlpha and leaves color alone, so the lip fades are read
        // here.
        return play.Find(name).GetComponent<Image>().canvasAlpha;
    }

    [Fact]
    public void TheSurgeryRunsFromTheMapToTheReportAndUnlocksLevelThree()
    {
        using (Play play = ToLips())
        {
            Assert.Equal("LipsSurgery", play.Menu);
            // The countdown starts at 89, and the first lip area starts fully transparent.
            Assert.Equal("89", play.Find("ActivityText").GetComponent<Text>().text);
            Assert.Equal(0f, Alpha(play, "UperLipOne"));

            play.Run("drop 1_Marker character", "wait 1", "press MarkerAnimationRun", "wait 4.5");
            Assert.Equal(1f, play.Find("MarkerOnFace").GetComponent<Image>().fillAmount);
            play.Run("wait 3.5");
            Assert.Null(play.Find("1_Marker"));

            play.Run(Inject("UperOneHit", "OnInjectionHit"));
            Assert.Equal(1f, Alpha(play, "UperLipOne"));
            Assert.Equal(0f, Alpha(play, "UperLipTwo"));
            Assert.Equal("liquid-3", play.Find("Liquid").GetComponent<Image>().sprite.name);
            Assert.True(play.Find("2_Injection").GetComponent<UIDragObject>().enabled);
            // A second drop on an area already injected is refused, and the injection counter
            // stays at 1.
            Assert.Contains("cannot drop 2_Injection on UperOneHit", play.Run("drop 2_Injection UperOneHit"));
            Assert.Equal(1, LipSurgery._instance.counter);

            play.Run(Inject("UperTwoHit", "OnInjectionOneHit"));
            // Dropping on lowerOneHit without pressing its step leaves the sixth TweenPosition,
            // index 5, disabled. The next Inject then skips its own drop.
            play.Run("drop 2_Injection lowerOneHit");
            Assert.False(LipSurgery._instance.injection.GetComponents<TweenPosition>()[5].enabled);
            play.Run(Inject("lowerOneHit", "OnInjectionTwoHit").Skip(1).ToArray());
            play.Run(Inject("lowerTwoHit", "OnInjectionThreeHit"));
            Assert.Equal(1f, Alpha(play, "LowerLipTwo"));
            // After four injections the liquid shows liquid-0 and the syringe can no longer be
            // dragged. The sweat fades in 1.5 seconds later, along with the towel.
            Assert.Equal("liquid-0", LipSurgery._instance.liquid.GetComponent<Image>().sprite.name);
            Assert.False(LipSurgery._instance.injection.GetComponent<UIDragObject>().enabled);
            play.Run("wait 1.5");
            Assert.Equal(1f, Alpha(play, "Sweat"));
            Assert.NotNull(play.Find("3_Towel"));

            play.Run("drop 3_Towel sweatingDrop", "wait 1", "press TowelRotate", "wait 3.5");
            Assert.Equal(0f, Alpha(play, "Sweat"));
            // Returning the towel logs the level's completion and shows the report without the
            // back button.
            string end = play.Run("press TrayReturnWithTowel", "wait 2.1");
            Assert.Contains("analytics: Complete Level2", end);
            Assert.NotNull(play.Find("Report"));
            Assert.Null(play.Find("BackButton"));

            // Back over the report only hides the timer; no quit pop-up.
            play.Run("press LevelBack");
            Assert.Equal("LipsSurgery", play.Menu);

            play.Run("press OnNextButtonPress", "wait 1");
            Assert.Equal("LevelSelectionScene", play.Menu);
            Assert.Contains("levelThree=1", play.SavedPrefs);
            Assert.NotNull(play.Find("IdelTwo"));
        }
    }

    [Fact]
    public void TheExtraTimeOfferHidesTheTrayUntilItsVideoClosesIt()
    {
        using (Play play = ToLips())
        {
            // Ninety-one seconds outlast the 89-second countdown: the offer panel shows and the
            // tray is hidden.
            play.Run("wait 91");
            Assert.NotNull(play.Find("RewardedPanel"));
            Assert.Null(play.Find("Tray"));
            int raised = 0;
            // The counter proves that InvokeEventsManually raises eventsOnEnable exactly once.
            play.Find("RewardedPanel").GetComponent<trayActivator>().eventsOnEnable.AddListener(() => raised++);
            play.Run("press RewardedPanel InvokeEventsManually");
            Assert.Equal(1, raised);

            // Watching the video closes the offer and brings the tray back.
            play.Run("press TimeManager watchVideo", "wait 1");
            Assert.Null(play.Find("RewardedPanel"));
            Assert.NotNull(play.Find("Tray"));
        }
    }

    [Fact]
    public void BackOpensTheQuitPopUpOnceOverTheRunningSurgeryAndNoResumesIt()
    {
        using (Play play = ToLips())
        {
            // Over the quit pop-up the surgery stays loaded, its countdown reads 87, and TimerLips
            // is hidden.
            play.Run("press LevelBack", "wait 2");
            Assert.Equal("QuitPopUp", play.Menu);
            Assert.NotNull(play.Find("LipsSurgery"));
            Assert.Equal("87", LipSurgery._instance.activityText.text);
            Assert.Null(play.Find("TimerLips"));

            // A second LevelBack while the pop-up shows does not open another. No returns to the
            // surgery with its timer and booster shown again.
            play.Run("press LipsSurgery LevelBack", "press OnNoButtonPress");
            Assert.Equal("LipsSurgery", play.Menu);
            Assert.NotNull(play.Find("TimerLips"));
            Assert.NotNull(play.Find("BoosterBtnLips"));

            play.Run("press LevelBack", "press OnYesButtonPress");
            Assert.Equal("LevelSelectionScene", play.Menu);
            // Yes leaves for the map without unlocking level three.
            Assert.Equal(0, play.Pref("levelThree"));

            // Back in at once, the new countdown runs alone.
            play.Run("press OnCharacterTwoPress", "press ObjectiveDismiss", "wait 3");
            // Worked check: 89 minus 3 seconds is 86. A second countdown still ticking alongside
            // would have taken the text lower.
            Assert.Equal("86", LipSurgery._instance.activityText.text);
        }
    }

    [Fact]
    public void LeavingAsTheCountdownShowsZeroOffersNoMoreTime()
    {
        using (Play play = ToLips())
        {
            // At 89.5 seconds the text reads 0. Leaving then shows no offer panel on the map and
            // restores the time scale to 1.
            play.Run("wait 89.5");
            Assert.Equal("0", LipSurgery._instance.activityText.text);
            play.Run("press LevelBack", "press OnYesButtonPress", "wait 1.5");
            Assert.Equal("LevelSelectionScene", play.Menu);
            Assert.Null(play.Find("RewardedPanel"));
            Assert.Equal(1f, Time.timeScale);
        }
    }
}
