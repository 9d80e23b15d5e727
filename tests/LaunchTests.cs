/*
 * Checks a first launch: with no saved values, LoadingManager stores 450 coins and 8 diamonds,
 * shows them on the home panel and sets the gun's price, its first star, the first offer and the
 * home animation.
 */
using UnityEngine;
using Xunit;

public class LaunchTests {
	[Fact]
	public void FirstLaunchSetsDefaultsHomeTextsPowerCardsAndOfferOne () {
		var manager = Launch.Fresh ();
		manager.LoadingManager ();
		Assert.Equal (450, PlayerPrefs.GetInt ("CoinAmount"));
		Assert.Equal (8, PlayerPrefs.GetInt ("CoinDiamond"));
		Assert.Equal ("450", manager.coinTextPanelHome.text);
		Assert.Equal ("8", manager.diamondTextPanelHome.text);
		Assert.Equal ("1000", manager.priceCoinGun.text);
		Assert.True (manager.starGreenGun1.activeSelf);
		Assert.True (manager.obj1Offer.activeSelf);
		Assert.False (manager.obj2Offer.activeSelf);
		Assert.True (manager.animPanelHome.GetBool ("Home"));
	}
}
