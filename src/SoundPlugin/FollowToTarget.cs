using UnityEngine;

namespace SoundPlugin
{
    public class FollowToTarget : MonoBehaviour
    {
        Transform target = null;

        bool isRun = false;

        void OnDisable()
        {
            isRun = false;
        }

        public void Run(Transform target)
        {
            this.target = target;
            isRun = true;
        }

        public void Stop()
        {
            isRun = false;
        }

        /// <summary>
        /// Runs after Update, so it copies where the target ended up this frame. Once the target is
        /// destroyed or Stop is called the sound stays put.
        /// </summary>
        void LateUpdate()
        {
            if (isRun && target != null)
            {
                transform.position = target.position;
            }
        }
    }

}
