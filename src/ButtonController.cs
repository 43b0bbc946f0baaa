/*
 * Forwards a press to the receiver as a Pressed message carrying this object's name, so one
 * handler can tell buttons apart.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {

	public Transform receiver;

	public void SetActivity () {
		this.receiver.SendMessage ("Pressed", this.transform.name);
	}

}
