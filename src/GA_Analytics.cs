/*
 * Forwards the game's screen, level and custom events to GameAnalytics as design or progression
 * events. Levels become "Level" plus the number, so 3 gives Level3, and screens become "Screen:"
 * plus the name.
 */
using GameAnalyticsSDK;

/// <summary>
/// The game's analytics calls, sent on to GameAnalytics.
/// </summary>
public static class GA_Analytics
{
	public static void LogScreen (string screenName)
	{
		GameAnalytics.NewDesignEvent ("Screen:" + screenName);
	}

	public static void GamePlayStart (int level)
	{
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Start, "Level" + level);
	}

	public static void GamePlayComplete (int level)
	{
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Complete, "Level" + level);
	}

	public static void GamePlayFail (int level)
	{
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Fail, "Level" + level);
	}

	public static void LogEvent (string category, string action, int value)
	{
		GameAnalytics.NewDesignEvent (category + ":" + action, value);
	}
}
