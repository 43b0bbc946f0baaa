/*
 * Sends LevelUpped to the hand object, then hides this object.
 */
using UnityEngine;

public class HeadMenuBg : MonoBehaviour {

	public Transform hand;

	public void Goon () {
		this.hand.SendMessage ("LevelUpped");
		this.transform.gameObject.SetActive(false);
	}

}
