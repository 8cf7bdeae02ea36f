/*
 * Drives the fourth patient's hair transplant through a Play session by running scripted drop,
 * press and wait steps, then checks the menu, found objects, image fill amounts and saved prefs.
 * ToHairTransplant seeds the prefs that open level four and its surgery, walks from the start
 * screen to the surgery and dismisses the objective. Step wraps the drop, arrival and wait pattern
 * that most tools share. The tests cover the full run into HairSampling and back to the report, a
 * tool dropped on the wrong spot, and the upgrade video.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HairTests
{
    static Play ToHairTransplant()
    {
        // The prefs go to the constructor, ahead of ToStart, so both hold by the time the map
        // offers the fourth character.
        Play play = new Play("levelFour=1", "levelFourSurgery=1").ToStart();
        play.Run("press OnPlayButtonPress", "wait 1", "press OnCharacterFourPress", "wait 0.5", "press ObjectiveDismiss");
        return play;
    }

    /// <summary>Drops the tool on its spot, fires its arrival and waits for the tray's next tool.</summary>
    static string Step(Play play, string tool, string spot, string arrival = "ToolOnHead")
    {
        // Each call waits 7 seconds in all. The iodine passes IodineOnSkin instead of the default
        // ToolOnHead. The returned run output is ignored by every caller here.
        return play.Run("drop " + tool + " " + spot, "wait 1", "press " + arrival + " " + tool, "wait 6");
    }

    [Fact]
    public void TheSurgeryRunsThroughTheSamplingToTheReportAndOpensTheLastLevel()
    {
        using (Play play = ToHairTransplant())
        {
            Assert.Equal("HairTransplant", play.Menu);
            Step(play, "1_Marker", "headHit");
            Step(play, "2_Trimmer", "skin");
            Step(play, "3_Cutter", "skin");
            // IodineTextureChange is pressed on its own before the iodine is dropped, not as part
            // of the Step.
            play.Run("press IodineTextureChange");
            Step(play, "3_Iodine", "skin", "IodineOnSkin");
            Step(play, "4_Scissor", "skin");
            // The plate does not use Step: it needs PlateOnSkin and only a 1.5 second wait, after
            // which the menu has switched to HairSampling.
            play.Run("drop 5_Plate skin", "wait 1", "press PlateOnSkin", "wait 1.5");
            Assert.Equal("HairSampling", play.Menu);

            // After the cutter's slice and 6 seconds, each of the four strands shows a full fill.
            play.Run("drop 1_cutter somthing", "wait 1", "press SliceWithCutter", "wait 6");
            for (int i = 1; i <= 4; i++)
                Assert.Equal(1f, play.Find("Strand" + i).GetComponent<Image>().fillAmount);
            for (int i = 1; i <= 4; i++)
            {
                // For each numbered item the gate is full 2.5 seconds after GateMovingUp, empty
                // 4.5 seconds later, and the item is gone by then.
                play.Run("drop " + i + " level", "wait 1", "press GateMovingUp " + i, "wait 2.5");
                Assert.Equal(1f, play.Find("Gate").GetComponent<Image>().fillAmount);
                play.Run("wait 4.5");
                Assert.Equal(0f, play.Find("Gate").GetComponent<Image>().fillAmount);
                Assert.Null(play.Find(i.ToString()));
            }
            // 7.5 seconds after the fourth gate the menu is back on HairTransplant, and the last
            // three tools follow 5 seconds later.
            play.Run("wait 7.5");
            Assert.Equal("HairTransplant", play.Menu);

            play.Run("wait 5");
            Step(play, "6_needle", "skin");
            Step(play, "7_Machine", "headHit");
            Step(play, "8_HairMachine", "headHit");
            // LevelBack over the report keeps HairTransplant as the menu, and its output has no
            // QuitPopUp.
            string end = play.Run("wait 1.5", "press LevelBack");
            Assert.NotNull(play.Find("Report"));
            Assert.Equal("HairTransplant", play.Menu);
            Assert.DoesNotContain("QuitPopUp", end);

            // Next saves levelFive=1, removes the locks of levels two to four, and leaves IdelSix
            // shown while IdelOne is gone.
            play.Run("press OnNextButtonPress", "wait 1.5");
            Assert.Equal("LevelSelectionScene", play.Menu);
            Assert.Contains("levelFive=1", play.SavedPrefs);
            Assert.Null(play.Find("LevelLockTwo"));
            Assert.Null(play.Find("LevelLockThree"));
            Assert.Null(play.Find("LevelLockFour"));
            Assert.NotNull(play.Find("IdelSix"));
            Assert.Null(play.Find("IdelOne"));
        }
    }

    [Fact]
    public void AToolOnTheWrongSpotDoesNothing()
    {
        using (Play play = ToHairTransplant())
        {
            // The marker on skin is refused: it stays draggable and HairPointer is still shown.
            // The trimmer on headHit is refused the same way, and its TrimmerSlot stays.
            play.Run("drop 1_Marker skin");
            Assert.True(play.Find("1_Marker").GetComponent<UIDragObject>().enabled);
            Assert.NotNull(play.Find("HairPointer"));
            Step(play, "1_Marker", "headHit");
            play.Run("drop 2_Trimmer headHit", "wait 3");
            Assert.True(play.Find("2_Trimmer").GetComponent<UIDragObject>().enabled);
            Assert.NotNull(play.Find("TrimmerSlot"));
        }
    }

    [Fact]
    public void TheHeadUpgradeVideoUnlocksTheSecondToolOnTheTray()
    {
        using (Play play = ToHairTransplant())
        {
            Step(play, "1_Marker", "headHit");
            Step(play, "2_Trimmer", "skin");
            Step(play, "3_Cutter", "skin");
            // The video button opens its panel. The reward sets the Iodine pref to 1, gives
            // iodine2 the upgraded sprite, enables its collider and removes the Lock.
            play.Run("press headUpgradeWatchVideoButton");
            Assert.NotNull(play.Find("WatchVideoHeadUpgradePanel"));
            play.Run("press watchVideoUpgradeToolsHeadSurgery");
            Assert.Equal(1, play.Pref("Iodine"));
            GameObject iodine2 = HairTransplant._instance.iodine2;
            Assert.Equal("upgraded-iodine", iodine2.GetComponent<Image>().sprite.name);
            Assert.True(iodine2.GetComponent<BoxCollider2D>().enabled);
            Assert.Null(play.Find("Lock"));
        }
    }
}
