/*
 * Pressing T flips Beautify's depth-of-field transparency support and rewrites the Text on the
 * object named Beautify; the message is chosen from the flag after flipping, so it reports the new
 * value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

namespace BeautifyEffect
{
    public class Demo4 : MonoBehaviour
    {
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.T))
            {
                Beautify.instance.depthOfFieldTransparencySupport = !Beautify.instance.depthOfFieldTransparencySupport;
                GameObject.Find("Beautify").GetComponent<Text>().text = Beautify.instance.depthOfFieldTransparencySupport ? "Beautify (DoF transparency support is ON)" : "Beautify (DoF transparency support is OFF)";
            }
        }
    }
}
