/*
 * Hands its object back to SoundPool after a delay; the pool deactivates the object rather than
 * destroying it.
 */
using UnityEngine;

namespace SoundPlugin
{
    public class AutoDestroy : MonoBehaviour
    {
        AudioSource source = null;

        public void RunTimer(float time)
        {
            if (source == null)
                source = GetComponent<AudioSource>();

            SoundPool.Instance.DestroyObj(gameObject, time);
        }
    }
}
