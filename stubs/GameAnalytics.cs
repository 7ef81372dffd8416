// Stand-in for the GameAnalytics SDK: no analytics service can be reached here; each call prints
// the event it would send.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Start }

    public static class GameAnalytics
    {
        public static void Initialize()
        {
            Debug.Log("Analytics: initialized");
        }

        public static void NewDesignEvent(string eventName)
        {
            Debug.Log("Analytics: design event " + eventName);
        }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression)
        {
            Debug.Log("Analytics: progression event " + status + " " + progression);
        }
    }
}
