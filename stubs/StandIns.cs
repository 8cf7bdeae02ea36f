// Clears the state that the stand-ins keep between scene loads, for the host and its tests.
public static class StandIns
{
    public static void Reset()
    {
        UnityEngine.Engine.Reset();
        ConsoliAds.Reset();
        StartApp.StartAppWrapper.Reset();
        SimplePool.Reset();
    }
}
