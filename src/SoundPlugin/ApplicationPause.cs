using UnityEngine;

namespace SoundPlugin
{
    public class ApplicationPause : MonoBehaviour
    {
        public delegate void PauseActive();

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        static PauseActive pauseHandlers;
        /// <summary>
        /// Add and remove use a compare-and-swap loop. It retries whenever another thread changed
        /// the handler list between the read and the swap, so no subscription is lost. Delegates
        /// are immutable, so each swap builds a new list.
        /// </summary>
        public static event PauseActive pauseActive
        {
            add
            {
                PauseActive current = pauseHandlers;
                PauseActive expected;
                do
                {
                    expected = current;
                    current = System.Threading.Interlocked.CompareExchange(ref pauseHandlers, expected + value, current);
                } while (current != expected);
            }
            remove
            {
                PauseActive current = pauseHandlers;
                PauseActive expected;
                do
                {
                    expected = current;
                    current = System.Threading.Interlocked.CompareExchange(ref pauseHandlers, expected - value, current);
                } while (current != expected);
            }
        }

        /// <summary>
        /// Raised when the app gets focus back, comes out of pause or an interstitial closes.
        /// </summary>
        public static event PauseActive pauseDeactive;

        /// <summary>
        /// Ad events also pause sounds, and a closed interstitial resumes them. Unsubscribing on
        /// disable stops them calling into a disabled component.
        /// </summary>
        private void OnEnable()
        {
            AMEvents.Ad.Interstitial.Impression += Pause;
            AMEvents.Ad.Interstitial.Closed += Resume;
            AMEvents.Ad.CrossClicked += Pause;
        }

        private void OnDisable()
        {
            AMEvents.Ad.Interstitial.Impression -= Pause;
            AMEvents.Ad.Interstitial.Closed -= Resume;
            AMEvents.Ad.CrossClicked -= Pause;
        }

        void OnApplicationFocus(bool hasFocus)
        {
            if (!hasFocus)
            {
                Pause();
            }
            else
            {
                Resume();
            }
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                Pause();
            }
            else
            {
                Resume();
            }
        }

        void Pause()
        {
            if (pauseHandlers != null)
            {
                pauseHandlers();
            }
        }

        void Resume()
        {
            if (pauseDeactive != null)
            {
                pauseDeactive();
            }
        }
    }
}
