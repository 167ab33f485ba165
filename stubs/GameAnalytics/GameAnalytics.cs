// Stand-in for the GameAnalytics service: each progression event is a log line.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined = 0 }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, int score = 0)
        {
            Debug.Log("GameAnalytics: " + status + " " + progression01 + "/" + progression02 + " " + score);
        }
    }
}
