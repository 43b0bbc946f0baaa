/*
 * Plays sfx whenever any collider enters this object's trigger.
 */
using UnityEngine;

public class ExitController : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		this.sfx.Play();
	}

	public AudioSource sfx;
}
