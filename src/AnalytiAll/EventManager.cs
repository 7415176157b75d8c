using UnityEngine;

namespace AnalytiAll
{
    /// <summary>
    /// Purchase events for analytics. The analytics services are not part of this build, so each event
    /// is reported as a log line.
    /// </summary>
    public static class EventManager
    {
        public static void InappPurchaseCompleted(string id)
        {
            Report("InappPurchaseCompleted", id);
        }

        public static void InappPurchaseCancelled(string id)
        {
            Report("InappPurchaseCancelled", id);
        }

        public static void InappPurchaseFailed(string id)
        {
            Report("InappPurchaseFailed", id);
        }

        public static void InappPurchaseRestored(bool success)
        {
            Report("InappPurchaseRestored", success.ToString());
        }

        static void Report(string eventName, string value)
        {
            Debug.Log("Analytics: " + eventName + " " + value);
        }
    }
}
