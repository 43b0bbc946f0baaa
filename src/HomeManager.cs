/*
 * Runs the home screen: it shows the stored score, runs a first-time tutorial and starts the
 * camera and jar animations. EnableTuts checks the tutate preference and, while it is 0, starts
 * the tutorial clips and a coroutine that swaps the menu for the tutorial panel. TutorialEnded
 * saves tutate as 1, restores the menu and starts the game animations. Children are found by the
 * names score, ops and tut, so those must exist under this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HomeManager : MonoBehaviour {

	public Transform playBtn;

	public Transform onlineBtn;

	public Transform meCam;

	public Transform jarHand;

	public Transform candyMachine;

	public Transform tand;

	public Transform bgUi;

	public Sprite[] bgs;

	/// <summary>
	/// Formats the isweety total with comma separators: 1234567 gives 1, then the remainder 234567
	/// splits into 234 and 567, giving 1,234,567; 4005 gives 4,005. Lower groups are zero-padded to
	/// three digits, the leading group is not.
	/// </summary>
	void Start () {
		int total = PlayerPrefs.GetInt ("isweety");
		string text = string.Empty;
		if (total > 999999) {
			text = total / 1000000 + ",";
			total = total % 1000000;
			text += (total/1000).ToString ("000") + "," + (total%1000).ToString ("000");
		} else if (total > 999) {
			text = (total/1000) + "," + (total%1000).ToString ("000");
		} else {
			text = string.Empty + total;
		}
		this.transform.Find("score").Find("in").GetComponent<UnityEngine.UI.Text>().text = text;
	}

	public void EnableTuts () {
		int tutate = PlayerPrefs.GetInt ("tutate");
		// A key that was never saved reads as 0, so a first run shows the tutorial.
		if (tutate == 0) {
			this.meCam.GetComponent<Animator> ().Play ("tut");
			this.jarHand.GetComponent<Animator> ().Play ("null");
			StartCoroutine (this.SetTui());
		}
	}

	/// <summary>
	/// Runs 0.18 seconds after EnableTuts starts it, then hides play, online, ops and score, shows
	/// tand and the tut panel, and sets the background to bgs[0].
	/// </summary>
	public IEnumerator SetTui () {
		yield return new WaitForSeconds (0.18f);
		this.playBtn.gameObject.SetActive (false);
		this.onlineBtn.gameObject.SetActive (false);
		this.transform.Find ("ops").gameObject.SetActive (false);
		this.transform.Find ("score").gameObject.SetActive (false);
		this.tand.gameObject.SetActive (true);
		this.transform.Find ("tut").gameObject.SetActive (true);
		this.bgUi.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = this.bgs [0];
	}

	/// <summary>
	/// Undoes the changes made in SetTui, using background bgs[1], and destroys tand instead of
	/// hiding it; the saved tutate of 1 makes EnableTuts skip the tutorial later.
	/// </summary>
	public void TutorialEnded () {
		PlayerPrefs.SetInt ("tutate", 1);
		this.transform.Find ("tut").gameObject.SetActive (false);
		this.playBtn.gameObject.SetActive (true);
		this.onlineBtn.gameObject.SetActive (true);
		this.transform.Find ("ops").gameObject.SetActive (true);
		this.transform.Find ("score").gameObject.SetActive (true);
		this.bgUi.gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = this.bgs [1];
		this.meCam.GetComponent<Animator> ().Play ("game");
		this.jarHand.GetComponent<Animator> ().Play ("start");
		Destroy (this.tand.gameObject);
	}

	public void EnablePlayBtn () {
		this.playBtn.gameObject.SetActive (true);
		this.transform.Find ("score").gameObject.SetActive (true);
	}

	public void EnableOnlineBtn () {
		this.onlineBtn.gameObject.SetActive (true);
	}

	/// <summary>
	/// Starts the same camera and jar clips as TutorialEnded, and sends SetStages with 1 to the
	/// candy machine.
	/// </summary>
	public void EnableJar () {
		this.meCam.GetComponent<Animator> ().Play ("game");
		this.jarHand.GetComponent<Animator> ().Play ("start");
		this.candyMachine.SendMessage ("SetStages", 1);
	}

}
