/*
 * Hides its own object, or sends CoverOpened to its parent and to meTime.
 */
using UnityEngine;

public class TheCover : MonoBehaviour {

	public Transform meTime;


	public void MeGone () {

	this.gameObject.SetActive(false);
		
	}

	public void MeOpened () {

		    //GAME IS ABOUT TO BEGIN
		    transform.parent.SendMessage ("CoverOpened");

		    meTime.SendMessage ("CoverOpened");

	
	
	}

}
