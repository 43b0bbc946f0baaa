using UnityEngine;
using System.Collections;

public class TutMan: MonoBehaviour {

public Transform playBtn;

	public void TutOver(){
		
		if(!playBtn.gameObject.activeSelf){
		//SHOW START IF NOT THERE ALREADY	
		playBtn.gameObject.SetActive(true);
			
		
		
		}//IF ENDS

		StartCoroutine(ReLoop());
		//RE-LOOP

	} //END

	public IEnumerator ReLoop () {

		// After 1.4 seconds the udrl animation restarts from its beginning.
		yield return new WaitForSeconds(1.4f);

		transform.GetComponent<Animator>().Play("udrl", -1, 0f);

    } //CO ENDS
    

} // CLASS
