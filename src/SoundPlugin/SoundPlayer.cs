/*
 * Plays one clip on a pooled AudioSource at a transform, optionally following it, and for
 * non-looping clips has AutoDestroy return the object to SoundPool after the clip's length.
 * ApplicationPause events pause and resume it, and LateUpdate lowers pitch when time runs slow.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace SoundPlugin
{
    public class SoundPlayer : MonoBehaviour
    {
        public FollowToTarget followToTarget = null;

        public AutoDestroy autoDestroy = null;

        AudioSource source = null;

        float volume = 0;

        private void Start()
        {
            // Subscribed for the whole object lifetime, so players parked in the pool are still
            // paused and resumed. OnDestroy removes the handlers from the static lists.
            ApplicationPause.pauseActive += ActivePause;
            ApplicationPause.pauseDeactive += DeactivePause;
        }

        private void OnDestroy()
        {
            ApplicationPause.pauseActive -= ActivePause;
            ApplicationPause.pauseDeactive -= DeactivePause;
        }

        /// <summary>
        /// Fetched lazily here and in each Play, since pause events can come before any Play.
        /// </summary>
        void ActivePause()
        {
            if (source == null)
            {
                source = GetComponent<AudioSource>();
            }
            source.Pause();
        }

        void DeactivePause()
        {
            if (source == null)
            {
                source = GetComponent<AudioSource>();
            }
            source.UnPause();
        }

        /// <summary>
        /// This overload never loops and sets volume, but leaves outputAudioMixerGroup as an
        /// earlier use of this pooled object set it.
        /// </summary>
        public void Play(AudioClip clip, Transform createPosition, bool isFollowToTarget, float volume)
        {
            if (source == null)
            {
                source = GetComponent<AudioSource>();
            }

            source.transform.position = createPosition.position;

            // FollowToTarget turns itself off when the pool deactivates the object, so a reused
            // player follows only when asked again.
            if (isFollowToTarget == true)
            {
                followToTarget.Run(createPosition);
            }

            source.clip = clip;
            source.loop = false;
            source.volume = volume;
            source.Play();

            autoDestroy.RunTimer(clip.length);
        }

        public SoundPlayer Play(AudioClip clip, Transform createPosition, bool isFollowToTarget, bool isLoop, AudioMixerGroup audioMixerGroup)
        {
            if (source == null)
            {
                source = GetComponent<AudioSource>();
            }

            source.transform.position = createPosition.position;

            if (isFollowToTarget == true)
            {
                followToTarget.Run(createPosition);
            }

            // Volume is not set here, so it keeps whatever value this pooled object last had.
            source.outputAudioMixerGroup = audioMixerGroup;

            source.clip = clip;
            source.loop = isLoop;
            source.Play();

            if (isLoop == false)
            {
                autoDestroy.RunTimer(clip.length);
            }

            return this;
        }

        public void Stop()
        {
            if (source == null)
            {
                source = GetComponent<AudioSource>();
            }

            source.Stop();
            autoDestroy.RunTimer(0);
        }

        void LateUpdate()
        {
            // Pitch follows time scale only at 0.5 or below: at 0.25 a 2 s clip lasts 8 s, as long
            // as the pool's scaled-time return timer; at 0.8 pitch stays 1.
            if (Time.timeScale <= 0.5f)
            {
                source.pitch = Time.timeScale;
            }
            else
            {
                source.pitch = 1.0f;
            }
        }
    }
}
