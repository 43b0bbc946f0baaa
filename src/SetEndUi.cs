/*
 * Fills in the end-of-round screen on enable and sequences its reveal through methods called
 * later. OnEnable shows the stage and score from MeHands, resets the stage to 1 and records in
 * nState whether the score beat the stored ibest. On a new best, HitBest shows the newest badge
 * and burst and GetCounter sends SetCounter; otherwise HitBest sends it directly.
 */
using UnityEngine;

public class SetEndUi : MonoBehaviour {

	public Transform sin;

	public Transform point;

	public Transform newest;

	public Transform lvl;

	public Transform home;

	public Transform replay;

	public Transform burst;

	public AudioSource sfx;

	public AudioClip spawn;

	public AudioClip jsx;

	private int nState;

	void OnEnable () {
		// The stage is shown before being reset, since after the reset it would read 1.
		this.lvl.GetComponent<UnityEngine.UI.Text> ().text = string.Empty + MeHands.stage;
		MeHands.stage = 1;
		// A score equal to ibest is not a new best; the best is saved at once, so enabling the
		// screen again with the same score gives nState 0.
		if (MeHands.sweetCount > PlayerPrefs.GetInt ("ibest")) {
			this.nState = 1;
			PlayerPrefs.SetInt ("ibest", MeHands.sweetCount);
		} else {
			this.nState = 0;
		}
		this.point.Find("in").GetComponent<UnityEngine.UI.Text>().text = string.Empty + MeHands.sweetCount;
		// Hides home and replay on each opening, so they return only through OpenHome.
		if (this.home.gameObject.activeSelf) {
			this.home.gameObject.SetActive (false);
			this.replay.gameObject.SetActive (false);
		}
	}

	public void PlayJsx () {
		this.sfx.PlayOneShot (jsx);
	}

	public void HitPoint () {

	}

	public void HitBest () {
		if (this.nState == 1) {
			this.newest.gameObject.SetActive (true);
			this.sfx.PlayOneShot (spawn);
			this.burst.gameObject.SetActive (true);
			return;
		}
		this.sin.SendMessage ("SetCounter");
	}

	public void GetCounter () {
		if (this.nState == 1) {
			this.sin.SendMessage ("SetCounter");
		}
	}

	public void OpenHome () {
		this.home.gameObject.SetActive (true);
		this.replay.gameObject.SetActive (true);
	}

	public void OpenAd () {
		// Sends CdShowAd to this object's grandparent.
		this.transform.parent.parent.SendMessage ("CdShowAd");
	}
}
