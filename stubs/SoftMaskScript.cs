// Stand-in for the soft alpha UI mask asset: the real one is a shader, and there is no renderer here.
// It only holds the cut-off value that the demo's scrollbar sets.
using UnityEngine;

namespace RandomchaosLtd.SAUIM
{
    public class SoftMaskScript : MonoBehaviour
    {
        public float CutOff = 1;
    }
}
