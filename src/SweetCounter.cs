/*
 * Shows the saved sweet total when enabled and saves it with this round's MeHands.sweetCount
 * added. SetCounter then animates the text counting up to the new sum.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SweetCounter : MonoBehaviour {

	public Text sin = null;
	public AudioSource sfx = null;
	public AudioClip snt = null;
	
	int isweety;

	void OnEnable()
	{


		// LAST SWEET RECORD

		isweety = PlayerPrefs.GetInt("isweety");
		sin.GetComponent<Text>().text = "" + isweety;

		// FINAL COUNT

		int finalSweet = isweety + MeHands.sweetCount;

		PlayerPrefs.SetInt("isweety", finalSweet);

	}


	public void SetCounter ()
	{

		// PLAY SFX

		sfx.volume = 0.05f; //initial value 0.05f       

		sfx.PlayOneShot (snt);


		StartCoroutine(CountSweet());

	}

	public IEnumerator CountSweet ()
	{

		int value = isweety;
		int total = value + MeHands.sweetCount;

		int added = 1;

		if(MeHands.sweetCount>20)
		{
			// The step grows with the round's count: 50 sweets give 1 + 50/20 = 3 per tick.
			added = added + MeHands.sweetCount/20;

		}

		if(added < 1)
		{
			added = 1;

		}

	
		while (value + added < total)
		{
			
			value = value + added;
			
			sin.text = "" + value;
			
			yield return new WaitForSeconds (0.02f);
		}
		// The loop stops before a step would pass the total, so the exact total is set here.
		if (value != total) {
			sin.text = "" + total;
		}
	}

}
