/*
 * Destroys any object whose collider enters this trigger.
 */
using UnityEngine;

public class TheTrashOff: MonoBehaviour {

	void OnTriggerEnter (Collider other)
	{
		Destroy(other.gameObject);

	}


}
