/*
 * Plays one randomly chosen clip through a pooled, following SoundPlayer, but only with
 * probability chancePlay on each PlaySound call.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace SoundPlugin
{
    public class OneShotRandom : MonoBehaviour
    {
        public AudioMixerGroup audioMixerGroup = null;

        public AudioClip[] clip;

        public GameObject soundPlayerPrefab;

        [Header("Вероятность запуска")][Range(0, 1)]
        public float chancePlay = 1;
        
        public void PlaySound()
        {
            // Rolls in 0..1 inclusive, so 1 always plays; at 0.3, a roll of 0.5 skips.
            if(Random.Range(0f,1f)>chancePlay)
            {
                return;
            }

            Play(clip);
        }

        void Play(AudioClip[] clip)
        {
            // Integer Range excludes Length, so every index is valid.
            int index = Random.Range(0, clip.Length);

            GameObject tempObj = SoundPool.Instance.CreateObj(soundPlayerPrefab.name);

            SoundPlayer soundPlayer = tempObj.GetComponent<SoundPlayer>();
            soundPlayer.Play(clip[index], transform, true, false, audioMixerGroup);
        }
    }
}
