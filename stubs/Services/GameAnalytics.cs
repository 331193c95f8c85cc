// Plain stand-in for the GameAnalytics SDK: prints each event.
using System;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Start, Complete }

    public static class GameAnalytics
    {
        public static void Initialize() { Console.WriteLine("GameAnalytics: initialized"); }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            // Only prints; the real SDK sends the event.
            Console.WriteLine("GameAnalytics: " + progressionStatus + " " + progression01);
        }
    }
}
