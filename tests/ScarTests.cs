/*
 * Plays the third patient's scar surgery step by step through Play, starting from saved prefs that
 * unlock level three. Each static array is one step's command script, and the arrays are
 * concatenated in tray order. The tests check the printed refused drops and collisions, image
 * alphas, panels and prefs. Each script assumes its step is the current one, so the order inside a
 * Concat matters.
 */
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class ScarTests
{
    /// <summary>
    /// Opens the map, picks patient three and dismisses the objective. The waits let each screen
    /// come up before the next press.
    /// </summary>
    static readonly string[] Enter = { "press OnPlayButtonPress", "wait 1", "press OnCharacterThreePress", "wait 0.5", "press ObjectiveDismiss" };
    // Each step as a player plays it: the drops, the tween ends that the scene fires, the waits.
    // The "One" ends follow a drop on spot "2" (pimpleTwo), the pimple that the step then blocks.
    static readonly string[] Iodine =
    {
        "drop 1_Iodine 2", "press IodineOneSpill", "press StartIodineOneSpill", "wait 5", "press IodineBackToTray", "press ResetIodine",
        "drop 1_Iodine 2",
        "drop 1_Iodine 1", "press IodineTwoSpill", "press StartIodineTwoSpill", "wait 5", "press IodineBackToTray", "press ResetIodine", "wait 1.6"
    };
    /// <summary>
    /// The repeated drop on spot 2 is expected to be refused once that pimple is done.
    /// </summary>
    static readonly string[] Scissor =
    {
        "drop 2_Scissor 2", "press OnIodineOneHit", "wait 4.6", "drop 2_Scissor 2",
        "drop 2_Scissor 1", "press OnIodineTwoHit", "wait 7.2"
    };
    static readonly string[] Tube =
    {
        "drop 3_Tube 2", "press OnTubeOneAppear", "wait 5.4", "drop 3_Tube 2",
        "drop 3_Tube 1", "press OnTubeTwoAppear", "wait 8.2"
    };
    static readonly string[] Plaster = { "drop 4_Plaster 2", "drop 4_Plaster 1", "wait 1.6", "press PlasterTrayReverse", "wait 1.6" };
    /// <summary>
    /// The injection spots are named one, two and three, and each is reset before the next. The
    /// repeated drop on one is the refused drop the first test looks for.
    /// </summary>
    static readonly string[] Injection =
    {
        "drop 5_Injection one", "press TweenRotationPlay", "wait 3.1", "press RestInjectionAll", "drop 5_Injection one",
        "drop 5_Injection two", "press TweenRotationPlay", "wait 3.1", "press RestInjectionAll",
        "drop 5_Injection three", "press TweenRotationPlay", "wait 3.1", "press RestInjectionAll", "wait 1.6"
    };
    static readonly string[] Laser = { "drop 6_Laser 5", "press LaserAppear", "wait 8.2" };
    /// <summary>
    /// The repeated hitOne drop is the refused drop the first test checks after this step.
    /// </summary>
    static readonly string[] Machine =
    {
        "drop 7_machine hitOne", "press MahineImageOneAppear", "wait 3.1", "press MachineReset", "drop 7_machine hitOne",
        "drop 7_machine hitTwo", "press MachineRotateAndImageScale", "wait 3.1", "press MachineReset",
        "drop 7_machine hitThree", "press MachineRotateAndImageScaleAgain", "wait 3.1", "press MachineReset", "wait 2.1"
    };

    /// <summary>
    /// Saved prefs unlock level three and its surgery. Any extra prefs are appended, so a test can
    /// add keys such as a granted tool.
    /// </summary>
    static Play AtTheSurgery(params string[] prefs)
    {
        Play play = new Play(new[] { "levelThree=1", "levelThreeSurgery=1" }.Concat(prefs).ToArray()).ToStart();
        play.Run(Enter);
        return play;
    }

    /// <summary>
    /// Returns the image's canvasAlpha, which the tests compare to two decimal places.
    /// </summary>
    static float Alpha(Play play, string name)
    {
        Image image = play.Find(name).GetComponent<Image>();
        return image.canvasAlpha;
    }

    [Fact]
    public void TheSurgeryPlaysFromTheMapToTheReportAndUnlocksLevelFour()
    {
        using (Play play = AtTheSurgery())
        {
            Assert.Equal("ScarSurgeryScene", play.Menu);
            // The countdown shows 119 on entry.
            Assert.Equal("119", play.Find("ActivityText").GetComponent<Text>().text);

            // Runs every step except the machine. Each listed drop must be refused, Scar7 must be
            // faded to 0.3, and there must be no report yet.
            string printed = play.Run(Iodine.Concat(Scissor).Concat(Tube).Concat(Plaster).Concat(Injection).Concat(Laser).ToArray());
            foreach (string done in new[] { "1_Iodine on 2", "2_Scissor on 2", "3_Tube on 2", "5_Injection on one" })
                Assert.Contains("cannot drop " + done, printed);
            Assert.Equal(0.3f, Alpha(play, "Scar7"), 2);
            Assert.Null(play.Find("Report"));

            printed = play.Run(Machine);
            Assert.Contains("cannot drop 7_machine on hitOne", printed);
            Assert.Equal(0f, Alpha(play, "Scar1"), 2);
            // After the machine, Scar1 is fully faded and the report is up with the back button
            // hidden. levelFour stays 0 until Next is pressed.
            Assert.NotNull(play.Find("Report"));
            Assert.Null(play.Find("BackButton"));
            Assert.Contains("analytics: Complete Level3", printed);
            Assert.Equal(0, play.Pref("levelFour"));

            printed = play.Run("press OnNextButtonPress", "wait 0.5");
            // Next writes levelFour=1 to the file and returns to the map with its music and with
            // LevelLockThree gone.
            Assert.Contains("levelFour=1", play.SavedPrefs);
            Assert.Equal("LevelSelectionScene", play.Menu);
            Assert.Contains("sound: LevelSelectionMusic", printed);
            Assert.Null(play.Find("LevelLockThree"));
        }
    }

    [Fact]
    public void ARoundLeftOrRetriedLeavesNothingBehindForTheNext()
    {
        using (Play play = AtTheSurgery())
        {
            // One pimple has iodine when the player leaves; in the next round a pimple with iodine
            // takes no more and the scissor still reaches both.
            play.Run("drop 1_Iodine 2", "press IodineOneSpill", "press StartIodineOneSpill", "wait 1",
                "press LevelBack", "wait 0.5", "press OnYesButtonPress", "wait 1", "press OnCharacterThreePress", "wait 0.5");
            string printed = play.Run(Iodine.Concat(Scissor).ToArray());
            Assert.Contains("cannot drop 1_Iodine on 2", printed);
            Assert.Contains("1 collide with 2_Scissor", printed);
            // An active 3_Tube means the scissor step was completed on both spots.
            Assert.NotNull(play.Find("3_Tube"));

            // Both plasters of this round are on when it is retried; the next one still needs two.
            play.Run(Tube.Concat(Plaster).ToArray());
            play.Run("press retry", "wait 0.5", "press ObjectiveDismiss");
            play.Run(Iodine.Concat(Scissor).Concat(Tube).ToArray());
            // Two seconds separate the plasters. The second plaster must collide and nothing may
            // be refused, which shows the retry cleared the old plasters.
            printed = play.Run("drop 4_Plaster 2", "wait 2", "drop 4_Plaster 1");
            Assert.Contains("1 collide with 4_Plaster", printed);
            Assert.DoesNotContain("cannot drop", printed);
        }
    }

    [Fact]
    public void TheUpgradedCopyIsUnlockedByAVideoAndTakesTheStep()
    {
        using (Play play = AtTheSurgery())
        {
            // Lock is active before the video and gone after it, and the video stores Iodine as 1.
            Assert.NotNull(play.Find("Lock"));
            play.Run("press scarUpgradeWatchVideoButton", "press watchVideoUpgradeToolsScarSurgery");
            Assert.Null(play.Find("Lock"));
            Assert.Equal(1, play.Pref("Iodine"));

            // With ads off, the upgrade button still logs its click and opens the no-video panel.
            string printed = play.Run("ads off", "press scarUpgradeWatchVideoButton");
            Assert.Contains("analytics: UI_Navigation:ScarSurgery:Upgrade_Btn:Clicked", printed);
            Assert.NotNull(play.Find("NoRewardedPanel"));

            // After checkIodineIndex, the iodine step prints the upgraded slanted sprite and not
            // 1-iodine-state-2, and it still ends with the scissor active.
            printed = play.Run(new[] { "press checkIodineIndex" }.Concat(Iodine).ToArray());
            Assert.Contains("upgraded-iodineSlanted", printed);
            Assert.DoesNotContain("1-iodine-state-2", printed);
            Assert.NotNull(play.Find("2_Scissor"));
        }
    }
}
