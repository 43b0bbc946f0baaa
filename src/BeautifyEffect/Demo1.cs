/*
 * Toggles the Beautify component's enabled flag when T is pressed and shows the new state on a
 * label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

namespace BeautifyEffect
{
    public class Demo1 : MonoBehaviour
    {
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.T))
            {
                Beautify.instance.enabled = !Beautify.instance.enabled;
                UpdateText();
            }
        }

        /// <summary>
        /// Looks the label up by name on every call, so the scene needs an object named Beautify
        /// with a Text component; it is called after the toggle, so the text reflects the new flag.
        /// </summary>
        void UpdateText()
        {
            if (Beautify.instance.enabled)
            {
                GameObject.Find("Beautify").GetComponent<Text>().text = "Beautify ON";
            }
            else
            {
                GameObject.Find("Beautify").GetComponent<Text>().text = "Beautify OFF";
            }
        }
    }
}
