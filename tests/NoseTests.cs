/*
 * Scripts the first patient's nose surgery across the NoseSurgery and NoseSurgeryZoom menus: the
 * full run to the report, upgraded tool copies, wrong-spot and repeat drops, the pause, win and
 * fail panels, and the quit pop-up. Level seeds prefs, then opens the map and the first character.
 * The run is split into ToZoom, Zoom and ToReport, so a test can stop at a chosen step or leave
 * out one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NoseTests
{
    /// <summary>
    /// It stops before the objective is dismissed. ToZoom's first step dismisses it, so a test that
    /// has already dismissed it skips that step.
    /// </summary>
    internal static Play Level(params string[] prefs)
    {
        Play play = new Play(prefs).ToStart();
        play.Run("press OnPlayButtonPress", "press OnCharacterOnePress");
        Assert.Equal("NoseSurgery", play.Menu);
        return play;
    }

    /// <summary>The steps up to the zoom: drops, and the steps that the tween ends fire. With
    /// upgraded, the upgraded copies (tapped first, which sets their index) are used.</summary>
    static string[] ToZoom(bool upgraded)
    {
        // With upgraded, the index presses pick the upgraded copies, and two adds the suffix "2"
        // to IodineTextureChange and ToolCutterAndNoseCutEffect.
        string two = upgraded ? "2" : "";
        return new[] {
            "press ObjectiveDismiss", "drop 1_OxygenMask noseHit", "wait 1", "press OxygenMaskPlay", "wait 11",
            "drop 2_Marker noseHit", "wait 1", "press PlayMarkerEffect", "wait 1.8", "press MarkerAndTrayReturn", "wait 6",
            upgraded ? "press checkIodineIndex" : "press Iodine1Index", "drop 3_Iodine noseHit", "wait 1",
            "press IodineTextureChange" + two, "press IodineOnFace", "wait 7",
            upgraded ? "press scissorIndex" : "press scissor1Index", "drop 4_Scissor noseHit", "wait 1",
            "press FadeIodineOnNose", "wait 4.5", "press TrayBackAgain", "wait 2.5",
            "drop 5_Injection noseHit", "wait 3.5", "press TrayReturnWithInjection", "wait 2",
            upgraded ? "press setCutterIndex" : "press cutter1Index", "drop 6_Cutter noseHit", "wait 1",
            "press ToolCutterAndNoseCutEffect" + two, "wait 1.5", "press cutterBackToTrayCheck", "wait 4.5",
            upgraded ? "press setClipperIndex" : "press clipper1Index",
            "drop 7_ClipperOne noseHit", "press clippers", "drop 8_ClipperTwo noseHit", "press clippers", "wait 2" };
    }

    /// <summary>
    /// The three zoom tools are dropped on clipper, and the menu returns to NoseSurgery at the end.
    /// </summary>
    static readonly string[] Zoom = {
        "drop 1_BoneCutter clipper", "wait 1", "press boneAppear", "wait 5.5", "press TrayBack", "wait 2.5",
        "drop 2_GluGun clipper", "wait 1", "press GlueAppear", "wait 7", "press TrayBackWithGluGun", "wait 2.5",
        "drop 3_BonePlatter clipper", "wait 2.5" };

    /// <summary>
    /// Picks the needle index press like ToZoom does, then runs the stitches up to the report.
    /// </summary>
    static string[] ToReport(bool upgraded)
    {
        return new[] {
            "wait 2", "press TrayBackWithClipper", "wait 2.5",
            upgraded ? "press setStichesIndex" : "press needle1Index", "drop 9_Stitches noseHit", "wait 1",
            "press StitchesToolStitches", "wait 5", "press TrayBackStitches", "wait 2.5" };
    }

    [Fact]
    public void TheSurgeryPlaysFromTheMapToTheReportAndOpensTheSecondPatient()
    {
        using (Play play = Level("levelTwoSurgery=1", "rate=1"))
        {
            play.Run("press ObjectiveDismiss");
            // The countdown starts at 119 once the objective is dismissed.
            Assert.Equal("119", play.Find("ActivityText").GetComponent<Text>().text);
            Assert.NotNull(play.Find("1_OxygenMask"));
            play.Run(ToZoom(false).Skip(1).ToArray());
            Assert.Equal("NoseSurgeryZoom", play.Menu);
            play.Run(Zoom);
            Assert.Equal("NoseSurgery", play.Menu);
            string done = play.Run(ToReport(false));
            Assert.Equal(1f, play.Find("Stitches").GetComponent<Image>().fillAmount);
            Assert.NotNull(play.Find("Report"));
            Assert.Null(play.Find("BoosterBtnNose"));
            // The report shows the interstitial and hides the booster button.
            Assert.Contains("ad: interstitial 0", done);
            // Rated already: the report opens no rate-us menu.
            Assert.Equal("NoseSurgery", play.Menu);

            // Next saves levelTwo=1, unloads the surgery, and unlocks the second button with its
            // collider enabled.
            play.Run("press OnNextButtonPress", "wait 0.1");
            Assert.Contains("levelTwo=1", play.SavedPrefs);
            Assert.NotNull(play.Find("LevelSelectionScene"));
            Assert.Null(play.Find("NoseSurgery"));
            Assert.Null(play.Find("LevelLockTwo"));
            Assert.True(play.Find("ButtonTwo").GetComponent<BoxCollider2D>().enabled);
        }
    }

    [Fact]
    public void UpgradedCopiesTakeTheirOwnStepsAndLockThePlainOnes()
    {
        // With all five upgrade prefs set, no lock or lock button is active and iodine2 can be
        // hit.
        using (Play play = Level("Iodine=1", "Scissor=1", "Cutter=1", "Clipper=1", "Stich=1"))
        {
            Assert.DoesNotContain(NoseSurgery._instance.locks.Concat(NoseSurgery._instance.locksButton), l => l.activeSelf);
            Assert.True(NoseSurgery._instance.iodine2.GetComponent<BoxCollider2D>().enabled);
            string[] steps = ToZoom(true);
            // The upgraded list holds "drop 3_Iodine noseHit" at index 12, so iodine is 13 and
            // Take runs up to and including that drop.
            int iodine = System.Array.IndexOf(steps, "drop 3_Iodine noseHit") + 1;
            play.Run(steps.Take(iodine).ToArray());
            // The plain bottle is locked once its upgraded copy is used, and neither drops again.
            Assert.Contains("cannot drop 3_Iodine on noseHit", play.Run("drop 3_Iodine noseHit"));
            // The next three steps are wait 1, IodineTextureChange2 and IodineOnFace, and their
            // output holds "2" exactly once.
            Assert.Equal(1, Play.Count(play.Run(steps.Skip(iodine).Take(3).ToArray()), "2"));
            play.Run(steps.Skip(iodine + 3).ToArray());
            Assert.Equal("NoseSurgeryZoom", play.Menu);
            play.Run(Zoom);
            play.Run(ToReport(true));
            Assert.NotNull(play.Find("Report"));
            // Not rated yet, and the second count of the session: the rate-us menu shows over the report.
            Assert.Equal("RateUs", play.Menu);
            // Back opens no quit pop-up once the report shows.
            play.Run("press LevelBack");
            Assert.Equal("RateUs", play.Menu);
            Assert.Null(play.Find("QuitPopUp"));
        }
    }

    [Fact]
    public void AToolActsOnlyOnItsSpotAndOnlyOnce()
    {
        using (Play play = Level())
        {
            // A drop onto another tool logs no collide and leaves the mask draggable. Once on the
            // nose, a second drop there is refused.
            string wrong = play.Run("press ObjectiveDismiss", "drop 1_OxygenMask 2_Marker");
            Assert.DoesNotContain("collide", wrong);
            Assert.True(play.Find("1_OxygenMask").GetComponent<UIDragObject>().enabled);
            play.Run("drop 1_OxygenMask noseHit");
            Assert.Contains("cannot drop 1_OxygenMask on noseHit", play.Run("drop 1_OxygenMask noseHit"));
        }
    }

    [Fact]
    public void ThePanelsPauseResumeWinFailAndLeave()
    {
        using (Play play = Level())
        {
            // The first pause shows one interstitial and sets the time scale to 0. Three seconds
            // paused leave the timer text unchanged.
            Assert.Equal(1, Play.Count(play.Run("press ObjectiveDismiss", "press pauseButton"), "ad: interstitial 1"));
            Assert.Equal(0f, Time.timeScale);
            string paused = play.Find("ActivityText").GetComponent<Text>().text;
            Assert.DoesNotContain("interstitial", play.Run("wait 3", "press resume"));
            Assert.Equal(paused, play.Find("ActivityText").GetComponent<Text>().text);
            Assert.Null(play.Find("PausePanel"));
            // The second pause shows no interstitial, but the resume after it shows one and
            // restores the time scale to 1.
            Assert.DoesNotContain("interstitial", play.Run("press pauseButton"));
            Assert.Contains("ad: interstitial 1", play.Run("press resume"));
            Assert.Equal(1f, Time.timeScale);

            // The first win shows the rate panel. After yes, a second win does not, and fail shows
            // an interstitial.
            play.Run("press levelWin");
            Assert.NotNull(play.Find("LevelWinPanel"));
            Assert.NotNull(play.Find("RateUsPanel"));
            play.Run("press yes", "press levelWin");
            Assert.Null(play.Find("RateUsPanel"));
            Assert.Contains("ad: interstitial 1", play.Run("press levelFail"));
            Assert.NotNull(play.Find("LevelFailPanel"));

            NoseSurgery first = NoseSurgery._instance;
            // Retry from pause loads a new NoseSurgery instance without the mask or the win panel,
            // with the time scale back at 1.
            play.Run("press pauseButton", "press retry");
            Assert.Equal("NoseSurgery", play.Menu);
            Assert.NotSame(first, NoseSurgery._instance);
            Assert.Null(play.Find("1_OxygenMask"));
            Assert.Null(play.Find("LevelWinPanel"));
            Assert.Equal(1f, Time.timeScale);

            // Next opens the map, home opens the start screen, and homeFail leads to StoryOne.
            play.Run("press next");
            Assert.Equal("LevelSelectionScene", play.Menu);
            play.Run("press OnCharacterOnePress", "press home");
            Assert.Equal("StartScene", play.Menu);
            play.Run("press OnPlayButtonPress", "press OnCharacterOnePress", "press homeFail", "wait 0.1");
            Assert.Equal("StoryOne", play.Menu);
        }
    }

    [Fact]
    public void TheQuitPopUpResumesTheLevelOrLeavesIt()
    {
        using (Play play = Level())
        {
            // The quit pop-up keeps the surgery loaded with the time scale at 0, so the timer text
            // does not move during the wait.
            play.Run("press ObjectiveDismiss", "press LevelBack");
            Assert.Equal("QuitPopUp", play.Menu);
            Assert.NotNull(play.Find("NoseSurgery"));
            Assert.Equal(0f, Time.timeScale);
            Text timer = NoseSurgery._instance.activityText;
            string left = timer.text;
            play.Run("wait 2");
            Assert.Equal(left, timer.text);
            // No resumes the surgery with its timer and booster shown, and the text changes within
            // 2 seconds.
            play.Run("press OnNoButtonPress", "wait 2");
            Assert.Equal("NoseSurgery", play.Menu);
            Assert.NotNull(play.Find("TimerNose"));
            Assert.NotNull(play.Find("BoosterBtnNose"));
            Assert.NotEqual(left, timer.text);

            play.Run("press LevelBack");
            Assert.Equal("QuitPopUp", play.Menu);
            // Yes logs the fail of level 0, unloads the surgery and opens the map.
            Assert.Contains("analytics: Fail Level0", play.Run("press OnYesButtonPress"));
            Assert.Equal("LevelSelectionScene", play.Menu);
            Assert.Null(play.Find("NoseSurgery"));
        }
    }
}
