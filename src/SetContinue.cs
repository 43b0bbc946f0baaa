/*
 * Drives the continue screen: plays a woosh on sfx after setting that source's volume to 0.3,
 * which later clips on it keep, and reveals the goon button while enabling the animator at
 * objs/cdwn/cdwn.
 */
using UnityEngine;

public class SetContinue : MonoBehaviour {

	public AudioSource sfx;

	public AudioClip iclip;

	public void PlayWoosh () {
		this.sfx.volume = 0.3f;
		this.sfx.PlayOneShot (iclip);
	}

	public void EnableButton () {
		this.transform.Find ("objs").Find ("cdwn").Find ("cdwn").gameObject.GetComponent<Animator> ().enabled = true;
		this.transform.Find ("objs").Find ("goon").gameObject.SetActive (true);
	}
}
