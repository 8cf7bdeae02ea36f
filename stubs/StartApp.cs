// Stand-in for the StartApp ads SDK: loadAd loads one ad; onBackPressed shows a loaded ad and returns
// true, else returns false.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool loaded;

        internal static void Reset()
        {
            loaded = false;
        }

        public static void loadAd()
        {
            loaded = true;
            Engine.Out.WriteLine("startapp: ad loaded");
        }

        public static bool onBackPressed(string gameObjectName)
        {
            if (!loaded) return false;
            loaded = false;
            Engine.Out.WriteLine("startapp: ad shown");
            return true;
        }
    }
}
