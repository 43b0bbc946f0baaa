using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class ShakeMeAds : MonoBehaviour {

	// INTERSTITIAL ADS
	InterstitialAd interstitial;
	/// <summary>
	/// 0 lets CdGetAd request an ad; 1 blocks new requests until CdShowAd shows one or the load fails.
	/// </summary>
	int adState = 0;

	//UNITY STUFFS
	void Start()
	{

		string adId = "ADMOB_APP_ID_PLACEHOLDER";

		MobileAds.Initialize(adId);

		StartCoroutine(CheckAds());


	} //START ENDS


	//WAIT STUFFS

	IEnumerator CheckAds()
	{

		// The first ad request goes out four seconds after Start.
		yield return new WaitForSeconds (4f);

		CdGetAd ();

	} //CHECK ADS

	//CODE FUNCTIONS


	//GET AD START

	public void CdGetAd()
	{

	    string adUnit = "ADMOB_AD_UNIT_ID_PLACEHOLDER";
	    
		//if it's already not loading an ad
		if(adState == 0)
		{

			if (interstitial != null) interstitial.Destroy();
			interstitial = new InterstitialAd(adUnit);
			interstitial.OnAdFailedToLoad += (sender, args) => adState = 0;
			AdRequest request = new AdRequest.Builder().TagForChildDirectedTreatment(false).Build();
			interstitial.LoadAd(request);
			

	
             // AD GETTING STATE
			 adState = 1;


		} //IF IT'S NOT LOADING ENDS

	} //GET AD ENDS

	// SHOW AD

	public void CdShowAd()
	{
            
             // If no ad is ready, nothing happens and adState stays unchanged.
             if (interstitial != null && interstitial.IsLoaded())

             {

             // NO LONGER LOADING
			 adState = 0;

              interstitial.Show();

			 



            } //IF AD LOADED ENDS

	} //SHOW AD ENDS


} //CLASS ENDS
