/*
 * Spins its object about its local z axis at ten degrees per second, scaled by frame time.
 */
using UnityEngine;

namespace BeautifyEffect
{
    public class CameraAnimator : MonoBehaviour
    {
        void Update()
        {
            transform.Rotate(new Vector3(0, 0, Time.deltaTime * 10));
        }
    }
}
