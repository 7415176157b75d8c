using UnityEngine;

namespace SoundPlugin
{
    public class ApplicationPause : MonoBehaviour
    {
        public delegate void PauseActive();

        public static event PauseActive pauseActive;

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
            if (pauseActive != null)
            {
                pauseActive();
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
