// Stand-in for the GameAnalytics SDK: each event is printed as "analytics: ..." instead of sent.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Undefined,
        Start,
        Complete,
        Fail
    }

    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            Engine.Out.WriteLine("analytics: " + eventName);
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
            Engine.Out.WriteLine("analytics: " + eventName + " " + eventValue);
        }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression)
        {
            Engine.Out.WriteLine("analytics: " + status + " " + progression);
        }
    }
}
