/*
 * Checks the opening story from launch: StoryOne, StoryTwo and StoryThree in turn with their
 * sounds, up to the start screen and its music. It also checks that a strip fills over time and
 * ends full, and that skipping to the start screen stops the story for good.
 */
using UnityEngine.UI;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void TheStoryPlaysThroughToTheStartScreen()
    {
        using (Play play = new Play())
        {
            Assert.Equal("StoryOne", play.Menu);
            string story = play.Run("wait 3");
            Assert.Contains("sound: explosive", story);
            Assert.Equal("StoryOne", play.Menu);
            story += play.Run("wait 12");
            // Count tallies occurrences in the output. At least 65 typewriter sounds must play in
            // the first 15 seconds, by which time StoryTwo shows.
            Assert.True(Play.Count(story, "sound: typeWriter") >= 65);
            Assert.Equal("StoryTwo", play.Menu);
            story += play.Run("wait 10");
            Assert.Equal("StoryThree", play.Menu);
            story += play.Run("wait 20", "show");
            Assert.Contains("menu: StartScene", story);
            Assert.Contains("sound: MainMenuMusic", story);
        }
    }

    [Fact]
    public void AStripFillsOneTickAtATimeAndEndsFull()
    {
        using (Play play = new Play())
        {
            play.Run("wait 4.5");
            Image strip = play.Find("StripOne").GetComponent<Image>();
            // At 4.5 seconds the strip is only partly filled, since the range excludes both empty
            // and full. At 6 seconds it is full.
            Assert.InRange(strip.fillAmount, 0.01f, 0.99f);
            play.Run("wait 1.5");
            Assert.Equal(1f, strip.fillAmount);
        }
    }

    [Fact]
    public void SkippingTheStoryStaysOnTheStartScreen()
    {
        using (Play play = new Play())
        {
            play.Run("wait 2", "press MoveToStart");
            Assert.Equal("StartScene", play.Menu);
            // Forty seconds after the skip, the start screen still shows and no typewriter sound
            // has played.
            string after = play.Run("wait 40");
            Assert.Equal("StartScene", play.Menu);
            Assert.DoesNotContain("typeWriter", after);
        }
    }
}
