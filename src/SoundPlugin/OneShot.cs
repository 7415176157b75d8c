/*
 * Plays clip once through a pooled SoundPlayer placed on this object and following it.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace SoundPlugin
{
    public class OneShot : MonoBehaviour
    {
        public AudioMixerGroup audioMixerGroup = null;

        public AudioClip clip;

        public GameObject soundPlayerPrefab;
        public void PlaySound()
        {
            Play(clip);
        }

        void Play(AudioClip clip)
        {
            GameObject tempObj = SoundPool.Instance.CreateObj(soundPlayerPrefab.name);

            SoundPlayer soundPlayer = tempObj.GetComponent<SoundPlayer>();
            // The player is not kept: its AutoDestroy returns it to the pool after the clip's
            // length.
            soundPlayer.Play(clip, transform, true, false, audioMixerGroup);
        }
    }

}
