/*
 * Keeps one AdMob interstitial loaded from Start on; ShowFullBaner shows it only when it has
 * loaded, then always replaces it with a newly requested one for the next call.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmodADS : MonoBehaviour {
	public static AdmodADS instance;
	public string adUnitId;
	InterstitialAd interstitial;

	void Awake(){
		instance = this;
	}

	void Start(){
		RequestInterstitial ();
	}

	void RequestInterstitial(){
		if (interstitial != null) {
			interstitial.Destroy ();
		}
		interstitial = new InterstitialAd (adUnitId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowFullBaner(){
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
		RequestInterstitial ();
	}
}
