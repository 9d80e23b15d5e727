/*
 * Shows a rewarded video and routes its result by index. A finished video calls Manager's matching
 * method: GiveGift for 1, the double-coin success for 2, the double-diamond success for 3 and the
 * video revival for 4. Any other result takes the cancel path; for index 1 that shows the chest
 * panel and its cancel button again.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {
	public static UnityAds instance;
	public string placement = "rewardedVideo";

	void Awake(){
		instance = this;
	}

	public bool UnityAdsloaded(){
		return Advertisement.IsReady (placement);
	}

	public void ShowUnityADS(int index){
		Advertisement.Show (placement, new ShowOptions { resultCallback = result => HandleShowResult (index, result) });
	}

	void HandleShowResult(int index, ShowResult result){
		if (result == ShowResult.Finished) {
			switch (index) {
			case 1:
				Manager.Instance.GiveGift ();
				break;
			case 2:
				Manager.Instance.TestSucess2xCoin ();
				break;
			case 3:
				Manager.Instance.TestSucess2xDia ();
				break;
			case 4:
				Manager.Instance.SuccessVideoRevival ();
				break;
			}
		} else {
			switch (index) {
			case 1:
				Manager.Instance.panelChest.SetActive (true);
				Manager.Instance.CancelChest.SetActive (true);
				break;
			case 2:
				Manager.Instance.TestCancel2xCoin ();
				break;
			case 3:
				Manager.Instance.TestCancel2xDia ();
				break;
			case 4:
				Manager.Instance.CancelVideoRevival ();
				break;
			}
		}
	}
}
