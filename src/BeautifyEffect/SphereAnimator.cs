/*
 * Pushes a rigidbody back and forth along world z in each physics step, using the Rigidbody cached
 * in Start.
 */
using UnityEngine;

namespace BeautifyEffect
{
    public class SphereAnimator : MonoBehaviour
    {

        Rigidbody rb;

        void Start()
        {
            rb = GetComponent<Rigidbody>();
        }

        void FixedUpdate() 
        {
            // Between z 1 and 8 no force is added, so the body coasts until it crosses a bound,
            // then is pushed back each step it stays beyond it.
            if (transform.position.z < 1)
            {
                rb.AddForce(Vector3.forward * 10);
            }
            else if (transform.position.z > 8)
            {
                rb.AddForce(-Vector3.forward * 10);
            }
        }
    }
}
