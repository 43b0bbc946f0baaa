/*
 * Keeps a sound switch in the audios preference, where 0 means sound on and 1 means paused, and
 * shows ins[0] or ins[1] on the in child to match.
 */
using UnityEngine;

public class OppsController : MonoBehaviour {

	public Sprite[] ins;

	/// <summary>
	/// Any stored value other than 0 counts as muted, and a missing key reads as 0, so audio starts
	/// unpaused.
	/// </summary>
	void Start () {
		int state = PlayerPrefs.GetInt ("audios");
		if (state == 0) {
			AudioListener.pause = false;
			this.transform.Find ("in").gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = this.ins [0];
			return;
		}
		AudioListener.pause = true;
		this.transform.Find ("in").gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = this.ins [1];
	}

	/// <summary>
	/// Only a stored 1 switches sound back on; 0 or any other value becomes 1 and pauses the global
	/// listener.
	/// </summary>
	public void SetActivity () {
		int state = PlayerPrefs.GetInt ("audios");
		if (state == 1) {
			AudioListener.pause = false;
			PlayerPrefs.SetInt ("audios", 0);
			this.transform.Find ("in").gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = this.ins [0];
			return;
		}
		AudioListener.pause = true;
		PlayerPrefs.SetInt ("audios", 1);
		this.transform.Find ("in").gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = this.ins [1];
	}

}
