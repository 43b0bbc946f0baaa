/*
 * Activates the "home" child as soon as this object wakes.
 */
using UnityEngine;

public class meUiManager : MonoBehaviour
{
    void Awake()
    {
        transform.Find("home").gameObject.SetActive(true);
    }
}
