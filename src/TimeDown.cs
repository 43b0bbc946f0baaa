/*
 * Countdown hooks: lowers the music volume to 0.06 when the countdown starts and sends
 * NonContinued to meHand when it ends.
 */
using UnityEngine;

public class TimeDown : MonoBehaviour {

	public Transform meHand;
	public AudioSource meMusic;
	
	public void Started () {
		this.meMusic.volume = 0.06f;
	}
	
	public void Counting (int id) {
		
	}
	
	public void Counted () {
		this.meHand.SendMessage ("NonContinued");
	}

}
