// Stand-in for AdMob (GoogleMobileAds.Api): an interstitial that loads at once; Show only counts.
namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class InterstitialAd {
		public static int shown;
		bool loaded;

		/// <summary>
		/// The unit id is ignored here, unlike the SDK, which requests ads for that unit.
		/// </summary>
		public InterstitialAd (string adUnitId) { }

		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () { return loaded; }
		public void Destroy () { loaded = false; }

		public void Show () {
			shown++;
			loaded = false;
		}
	}
}
