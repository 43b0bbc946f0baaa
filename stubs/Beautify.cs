// Stand-in for the Beautify image effect: it renders nothing, it only holds its switches.
using UnityEngine;

namespace BeautifyEffect
{
    public class Beautify : MonoBehaviour
    {
        public static Beautify instance;

        public bool depthOfFieldTransparencySupport;

        void Awake() => instance = this;
    }
}
