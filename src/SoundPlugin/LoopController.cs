/*
 * Starts and stops one looping pooled sound that follows this object; isActive makes repeated
 * RunSound or StopSound calls do nothing.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace SoundPlugin
{
    public class LoopController : MonoBehaviour
    {
        public AudioMixerGroup audioMixerGroup = null;

        public AudioClip clip;

        public GameObject soundPlayerPrefab;

        SoundPlayer soundPlayer_Shot;

        bool isActive = false;

        public void RunSound()
        {
            if (isActive == false)
            {
                isActive = true;
                Play(clip);
            }
        }

        public void StopSound()
        {
            if (isActive == true)
            {
                isActive = false;
                Stop();
            }
        }

        void Play(AudioClip clip)
        {
            GameObject tempObj = SoundPool.Instance.CreateObj(soundPlayerPrefab.name);

            SoundPlayer soundPlayer = tempObj.GetComponent<SoundPlayer>();
            // Kept so Stop can reach it; a looping player has no return timer and stays active
            // until stopped.
            soundPlayer_Shot = soundPlayer.Play(clip, transform, true, true, audioMixerGroup);
        }

        void Stop()
        {
            if (soundPlayer_Shot != null)
            {
                // SoundPlayer.Stop returns the object to the pool with zero delay.
                soundPlayer_Shot.Stop();
            }
        }

    }
}
