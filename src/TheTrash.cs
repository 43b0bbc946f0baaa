/*
 * Counts objects entering the trigger into MeHands.sweetCount. Each one is parked at candycollect
 * while the count stays below 20, and destroyed after that. Once CandyMachine.candyCount items
 * have arrived, jar gets StageCompleted.
 */
using UnityEngine;

public class TheTrash: MonoBehaviour {

	public Transform candycollect;
	public Transform jar;
	public AudioSource sfx;
	public AudioClip endsfx;

	int itemCount;

	public void SetCc(){

		MeHands.sweetCount = 0;
		itemCount = 0;

	//RESET
	}

	void OnTriggerEnter (Collider other)
	{
		itemCount++;

		MeHands.sweetCount++;

		if(other.transform != null &&  MeHands.sweetCount <20){
		other.transform.parent = candycollect;
		other.transform.position = candycollect.position;

		}else{
		Destroy(other.gameObject);
		
		}

		if(itemCount>= CandyMachine.candyCount){

			jar.SendMessage("StageCompleted");
			sfx.volume = 0.25f; //initial value 0.25f       
			sfx.PlayOneShot(endsfx);
			// Only the stage count restarts here; sweetCount keeps growing.
			itemCount = 0;
		}

	}

}
