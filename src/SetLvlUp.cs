/*
 * Level-up screen hooks: a burst sound, the menu background's go clip, and messages asking meAd to
 * fetch or show an ad.
 */
using UnityEngine;

public class SetLvlUp : MonoBehaviour {

	public Transform meAd;

	public Transform menubg;

	public AudioSource sfx;

	public AudioClip iclip;

	public void ShowAd () {
		// Stage 4, 7, 10 and so on: above 2 with remainder 1 after dividing by 3, so stage 1 is
		// skipped.
		if (MeHands.stage > 2 && MeHands.stage % 3 == 1) {
			this.meAd.SendMessage ("CdShowAd");
		}
	}
	
	public void OpenBurst () {
		this.sfx.PlayOneShot (iclip);
	}
	
	public void GoLvlUp () {
		this.menubg.GetComponent<UnityEngine.Animator> ().Play ("go");
	}

	public void SetAd () {
		this.meAd.SendMessage ("CdGetAd");
	}

}
