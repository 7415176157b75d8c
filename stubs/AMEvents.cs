// Stand-in for the ad SDK (AMEvents): ads are a service, not rebuilt. Plain answers: an interstitial
// is always ready and Show raises Impression, then Closed; the internet check answers Succeeded. What
// the SDK itself would start (its start-up, a click on the ad's cross, the network's answer) the host
// starts through the calls marked stand-in only.
using System;

namespace AMEvents
{
    public class AMEvents
    {
        public static event Action EndInit;
        public static bool isInit;

        // Stand-in only: the SDK has finished starting.
        public static void CompleteInit()
        {
            isInit = true;
            EndInit?.Invoke();
        }

        static AMEvents() => UnityEngine.Engine.reset += () => { isInit = false; Ad.Banner.disabled = false; };
    }

    public static class Ad
    {
        public static event Action CrossClicked;

        public static void EnableCross(bool enable) => UnityEngine.Debug.Log("Ad cross " + (enable ? "shown" : "hidden"));

        // Stand-in only: the player clicked the ad's cross.
        public static void ClickCross() => CrossClicked?.Invoke();

        public static class Banner
        {
            internal static bool disabled;
            public static void DisableAd() => disabled = true;
            public static bool IsAdDisabled() => disabled;
        }

        public static class Interstitial
        {
            public static event Action Impression;
            public static event Action Closed;

            public static bool IsReady() => true;

            public static void Show()
            {
                UnityEngine.Debug.Log("Interstitial shown");
                Impression?.Invoke();
                Closed?.Invoke();
            }
        }
    }

    public static class Internet
    {
        public static event Action Succeeded;
        public static event Action NotEstablished;

        public static void StartInternetChecking(string url, int seconds) => Answer(true);

        // Stand-in only: the network's answer to the check.
        public static void Answer(bool connected)
        {
            if (connected) Succeeded?.Invoke(); else NotEstablished?.Invoke();
        }
    }
}
