/*
 * ShakeIt plays the ssfx clip once through the shakeSfx source.
 */
using UnityEngine;

public class HeadManager : MonoBehaviour
{
	public void ShakeIt()
	{
		this.shakeSfx.PlayOneShot(this.ssfx);
	}

	public AudioSource shakeSfx;

	public AudioClip ssfx;
}
