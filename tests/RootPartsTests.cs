/*
 * Checks scene-wide helpers outside any level: the two native ad slots, the start screen's back
 * key, hyperlinks and a press-and-release button. The first test starts a second GameHost with an
 * output of its own, because Play's output is private and its Run returns only text printed after
 * a call begins. Per-frame draws are read from the ad manager's per-slot dictionary.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RootPartsTests
{
    [Fact]
    public void BothNativeAdsConfigureAndShowSlotZeroOnInitializationThenDrawItEachFrameUntilTheSceneReloads()
    {
        using (new Play())
        {
            // A host of its own, to read what the launch frame printed.
            StringWriter output = new StringWriter();
            GameHost host = new GameHost(output);
            host.Start();
            string[] launch = output.ToString().Split('\n').Select(l => l.Trim()).ToArray();
            // Only lines after initialization count, so configuration printed before it would not
            // satisfy these asserts.
            string[] afterInit = launch.SkipWhile(l => l != "ad: initialized").ToArray();
            Assert.Contains("ad: native ad 0 configured on AdmobNativeAd", afterInit);
            Assert.Contains("ad: native ad 0 configured on FacebookNativeAd", afterInit);
            // Each of the two ads shows slot zero once, which makes two show lines.
            Assert.Equal(2, afterInit.Count(l => l == "ad: native ad 0"));

            int drawn = Draws();
            host.Execute("wait 1");
            // One second at 30 frames, with two ads drawing every frame, adds 60 draws.
            Assert.Equal(drawn + 2 * 30, Draws());

            // The home button of a failed level loads the scene again: only the new ads answer.
            output.GetStringBuilder().Clear();
            foreach (string command in new[] { "press MoveToStart", "press OnPlayButtonPress", "press OnCharacterTwoPress", "press homeFail", "wait 0.1" })
                host.Execute(command);
            Assert.Contains("NativeAdTest was destroyed!", output.ToString());
            // After the reload there is only one configure line per ad, so the destroyed ads no
            // longer answer. Two show lines means one for each new ad.
            Assert.Equal(1, Play.Count(output.ToString(), "ad: native ad 0 configured on AdmobNativeAd"));
            Assert.Equal(2, Play.Count(output.ToString(), "ad: native ad 0"));
        }
    }

    [Fact]
    public void TheStartScreenBackKeyShowsItsAdOnceThenQuitsWhileTheStoryIgnoresIt()
    {
        using (Play play = new Play())
        {
            // During the story, Escape prints no ad line and does not quit.
            string story = play.Run("key Escape", "key Escape");
            Assert.DoesNotContain("startapp", story);
            Assert.False(play.Host.Quit);

            // On the start screen the first Escape only shows the ad, and the second quits.
            string first = play.ToStart().Run("key Escape");
            Assert.Contains("startapp: ad shown", first);
            Assert.False(play.Host.Quit);

            string second = play.Run("key Escape");
            Assert.DoesNotContain("startapp: ad shown", second);
            Assert.Contains("quit", second);
            Assert.True(play.Host.Quit);
        }
    }

    [Fact]
    public void ANamedHyperlinkOpensItsAddressAndAnUnnamedOneOnlyLogs()
    {
        using (Play play = new Play())
        {
            string named = play.Run("link PrivacyPolicy");
            Assert.Contains("url: https://example.com/privacy-policy", named);
            // Turning the links object off and on checks that the named link still opens after it
            // is reactivated.
            GameObject links = play.Find("Links");
            links.SetActive(false);
            links.SetActive(true);
            Assert.Contains("url:", play.Run("link PrivacyPolicy"));

            string unnamed = play.Run("link MoreGames");
            Assert.Contains("Click on the MoreGames", unnamed);
            Assert.DoesNotContain("url:", unnamed);
        }
    }

    [Fact]
    public void PointerDownPressesTheButtonAndPointerExitReleasesIt()
    {
        using (Play play = new Play())
        {
            Animator anim = play.Find("PressButton").GetComponent<Animator>();
            play.Run("press PressButton OnPointerDown");
            Assert.True(anim.GetBool("pressed"));
            Assert.True(anim.GetBool("press"));
            Assert.False(anim.GetBool("release"));

            play.Run("press PressButton OnPointerExit");
            Assert.False(anim.GetBool("pressed"));
            Assert.True(anim.GetBool("release"));
        }
    }

    static int Draws()
    {
        // Returns zero when slot zero has never been drawn, so the first reading works before any
        // draw.
        return ConsoliAds.Instance.nativeAdDraws.TryGetValue(0, out int n) ? n : 0;
    }
}
