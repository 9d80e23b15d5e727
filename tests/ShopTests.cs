/*
 * Tests for the home screen, the power upgrade shop, the in-run item shop, game over, gifts and
 * purchases, all driven through the `Manager` singleton. Each test starts from a `Launch` helper,
 * calls the manager's button handlers directly, and uses `Engine.Step` to let simulated time pass.
 * Balances and levels are read back from PlayerPrefs, which acts as the persisted store. Across
 * these tests a fresh launch starts with 450 coins and 8 diamonds.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests {
	/// <summary>
	/// Reads a public instance field of `Manager.Instance` by its name, so a test can build field
	/// names such as "starPowerSmall3" in a loop; a wrong name makes `GetField` return null and the
	/// `GetValue` call throws.
	/// </summary>
	static GameObject Obj (string field) {
		return (GameObject)typeof (Manager).GetField (field).GetValue (Manager.Instance);
	}

	static Text Label (string field) {
		return (Text)typeof (Manager).GetField (field).GetValue (Manager.Instance);
	}

	/// <summary>
	/// `PlayerPrefs.GetInt` yields 0 for a missing key, so an unset balance reads as zero rather
	/// than failing.
	/// </summary>
	static int Coins { get { return PlayerPrefs.GetInt ("CoinAmount"); } }
	static int Diamonds { get { return PlayerPrefs.GetInt ("CoinDiamond"); } }

	[Fact]
	public void HomeAndShopTabsAndPowerTabsShowOneCard () {
		var m = Launch.Home ();
		// Opening the shop sets the "Power" animator flag and hides `S2` behind `H2`; `HomeGame`
		// below must reverse all four.
		m.ShopGame ();
		Assert.True (m.animPanelHome.GetBool ("Power"));
		Assert.False (m.animPanelHome.GetBool ("Home"));
		Assert.True (m.H2.activeSelf);
		Assert.False (m.S2.activeSelf);
		var tabs = new Action[] { m.SpeedButton, m.ProtectButton, m.EarmButton, m.LightningButton, m.GunButton };
		var cards = new[] { m.speedPower, m.protectPower, m.earmCoinPower, m.lightningPower, m.gunPower };
		var marks = new[] { m.IgSelect1, m.IgSelect2, m.IgSelect3, m.IgSelect4, m.IgSelect5 };
		// The sequence ends back on tab 0, which checks that choosing a tab also hides whichever
		// card and mark were shown before it.
		foreach (int tab in new[] { 0, 1, 2, 3, 4, 0 }) {
			tabs [tab] ();
			for (int i = 0; i < 5; i++) {
				Assert.Equal (i == tab, cards [i].activeSelf);
				Assert.Equal (i == tab, marks [i].activeSelf);
			}
		}
		m.HomeGame ();
		Assert.True (m.animPanelHome.GetBool ("Home"));
		Assert.False (m.animPanelHome.GetBool ("Power"));
		Assert.False (m.H2.activeSelf);
		Assert.True (m.S2.activeSelf);
	}

	[Fact]
	public void EachPowerUpgradesToMaxWithPriceStarsAndCoins () {
		var m = Launch.Home ();
		// Five powers at 1000+2000+3000+4000+5000 = 15000 each cost 75000 in total, so the 450
		// starting coins are all that should remain.
		m.AddCoin (75000);
		var powers = new (string name, string stars, Action buy)[] {
			("Speed", "Power", m.BuySpeedItem), ("Protect", "Protect", m.BuyProtectItem), ("Earm", "Earm", m.BuyEarmItem),
			("Light", "Light", m.BuyLightItem), ("Gun", "Gun", m.BuyGunItem) };
		foreach (var (name, stars, buy) in powers) {
			// Speed's star and price fields carry no suffix, for example "starGreen3" against
			// "starGreenGun3".
			string green = "starGreen" + (name == "Speed" ? "" : name);
			var priceTag = Obj ("priceCoin" + (name == "Speed" ? "" : name) + "Obj");
			for (int level = 1; level <= 5; level++) {
				int coins = Coins;
				Assert.True (priceTag.activeSelf);
				buy ();
				Assert.Equal (level, PlayerPrefs.GetInt (name + "Level"));
				Assert.Equal (coins - 1000 * level, Coins);
				Assert.Equal (Coins.ToString (), m.coinTextPanelHome.text);
				// After level L the shown price is the next level's cost, 1000*(L+1); for example
				// level 2 shows "3000", and level 5 shows "MAX".
				Assert.Equal (level < 5 ? (1000 * level + 1000).ToString () : "MAX", Label ("priceCoin" + name).text);
				for (int star = 1; star <= 5; star++) {
					Assert.Equal (star <= level, Obj ("star" + stars + "Small" + star).activeSelf);
					Assert.Equal (star <= level, Obj ("star" + stars + "Big" + star).activeSelf);
					// The single green star marks the next level to buy, so at level 5 no green
					// star is shown.
					Assert.Equal (star == level + 1, Obj (green + star).activeSelf);
				}
			}
			Assert.False (priceTag.activeSelf);
		}
		// 75450 - 75000 = 450.
		Assert.Equal (450, Coins);
		Assert.False (m.purchasePanel.activeSelf);
	}

	[Fact]
	public void ItemShopSellsItemsAheadOfThePlayerUntilItsClockCloses () {
		var m = Launch.Running ();
		var player = Player.Instance;
		Assert.True (m.objpanelBuyItem.activeInHierarchy);
		// Item 5 costs 200, leaving 250 of the 450.
		m.BuyItemManager (5);
		Assert.Equal (250, Coins);
		Assert.True (player.objItem5.activeSelf);
		// The bought item is placed 3 units ahead of the player along x.
		Assert.Equal (player.transform.position.x + 3, player.objItem5.transform.position.x);
		Assert.True (m.bItem5.activeSelf);
		Assert.False (m.bItem5M.activeSelf);
		// 250 left: items 1-3 (350, 450, 350) grey out, item 4 (150) stays for sale
		foreach (var (grey, forSale) in new[] { (m.bItem1, m.bItem1M), (m.bItem2, m.bItem2M), (m.bItem3, m.bItem3M) }) {
			Assert.True (grey.activeSelf);
			Assert.False (forSale.activeSelf);
		}
		Assert.False (m.bItem4.activeSelf);
		Assert.True (m.bItem4M.activeSelf);
		// Four seconds in, the clock is about half drained and the panel is still open; by ten
		// seconds it is empty and the panel's "Close" flag is set.
		Engine.Step (4);
		Assert.InRange (m.clockItem.fill.fillAmount, 0.5f, 0.6f);
		Assert.False (m.animPanelBuyItem.GetBool ("Close"));
		Engine.Step (6);
		Assert.Equal (0, m.clockItem.fill.fillAmount);
		Assert.True (m.animPanelBuyItem.GetBool ("Close"));
	}

	[Fact]
	public void GameOverShowsTheRunTableAndKeepsTheHighScore () {
		var m = Launch.Running ();
		Engine.Step (1);
		// One more second after this must leave the player dead, as the next assertion requires.
		Scene.Put ("mustdie", 2);
		Engine.Step (1);
		// Score and coins are captured before the game-over screen so they can be compared with
		// its table.
		string score = m.scoreText.text;
		int coins = m.coinCount;
		Assert.True (Player.Instance.isDeath);
		Assert.True (coins > 0);
		Engine.Step (10);
		Assert.False (m.instantRevival.activeSelf);
		Assert.True (m.animPanelHome.GetBool ("Score"));
		Assert.Equal (score, m.scoreTableText.text);
		Assert.Equal (coins.ToString (), m.coinTableText.text);
		Assert.Equal ("1", m.distanceTableText.text);
		Assert.Equal ("0", m.killTableText.text);
		// The run's coins are added to the 450 already banked.
		Assert.Equal (450 + coins, Coins);
		Assert.Equal (Coins.ToString (), m.coinTextPanelHome.text);
		Assert.Equal (score, PlayerPrefs.GetInt ("HighScore").ToString ());
		Assert.Equal (score, m.textHighScore.text);
		Assert.True (m.boomScore.activeSelf);
		Assert.True (m.cIg1.activeSelf);
		// Pausing and confirming ends a new run with score 0, so the table resets while the stored
		// high score stays and the new-record marks switch off.
		m.RunGame ();
		m.PauseGame ();
		m.YesGame ();
		Assert.Equal ("0", m.scoreTableText.text);
		Assert.Equal (score, m.textHighScore.text);
		Assert.False (m.boomScore.activeSelf);
		Assert.False (m.cIg1.activeSelf);
		Assert.True (m.cIg2.activeSelf);
	}

	[Fact]
	public void EleventhGameOverAsksForARatingOnce () {
		// Both answers are checked; the panel must close either way, and only rating should open
		// the link.
		foreach (bool rate in new[] { true, false }) {
			var m = Launch.Home ();
			// The panel must stay hidden through the first ten game overs and appear only after
			// the eleventh.
			for (int death = 1; death <= 11; death++) {
				Assert.False (m.panelRate.activeSelf);
				m.RunGame ();
				m.YesGame ();
			}
			Assert.True (m.panelRate.activeSelf);
			var opened = new StringWriter ();
			var console = Console.Out;
			// Console output is captured to see whether the store link was opened, and it is
			// restored in `finally` so a failing call cannot leave it redirected.
			Console.SetOut (opened);
			try {
				if (rate) m.OkRate (); else m.LaterRate ();
			} finally {
				Console.SetOut (console);
			}
			Assert.False (m.panelRate.activeSelf);
			Assert.Equal (rate, opened.ToString ().Contains (m.linkADR));
			// A twelfth game over must not ask again.
			m.RunGame ();
			m.YesGame ();
			Assert.False (m.panelRate.activeSelf);
		}
	}

	[Fact]
	public void GiftChestGivesTheTwentyGiftsInTurnAsShown () {
		var m = Launch.Home ();
		// There are 21 rounds so that the counter wraps: "TypeGift" goes 1, 2, …, 19, 0, and round
		// 20 repeats round 0's 750 coins.
		for (int gift = 0; gift <= 20; gift++) {
			int coins = Coins, diamonds = Diamonds;
			UnityAds.instance.ShowUnityADS (1);
			Engine.Step (Engine.FrameSeconds);
			Assert.True (m.panelChest.activeSelf);
			Assert.True (m.successChest.activeSelf);
			// Whichever reward panel is visible supplies the expected text; a reward kind that is
			// not shown counts as zero.
			string coinText = m.objTypeC.activeSelf ? m.type2C.text : m.objTypeDC.activeSelf ? m.type3C.text : "0 COIN";
			string diamondText = m.objTypeD.activeSelf ? m.type1D.text : m.objTypeDC.activeSelf ? m.type3D.text : "0 DIAMOND";
			Assert.Equal (coinText, (Coins - coins) + " COIN");
			Assert.Equal (diamondText, (Diamonds - diamonds) + " DIAMOND");
			Assert.Equal ((gift + 1) % 20, PlayerPrefs.GetInt ("TypeGift"));
			if (gift == 1) {
				Assert.Equal ("250 COIN", coinText);
				Assert.Equal ("2 DIAMOND", diamondText);
			}
			if (gift % 20 == 0) Assert.Equal ("750 COIN", coinText);
			m.CloseGiftSucess ();
			Assert.False (m.panelChest.activeSelf);
		}
		Assert.Equal (Coins.ToString (), m.coinTextPanelHome.text);
		Assert.Equal (Diamonds.ToString (), m.diamondTextPanelHome.text);
	}

	[Fact]
	public void DeclinedPurchasesSayCancelledAndCreditNothing () {
		var m = Launch.Home ();
		// Purchases are declined unless `UnityPurchasing.approvePurchases` is set, so all three
		// buttons should report cancellation and leave 450 coins and 8 diamonds.
		m.BuyCoin ();
		m.btn1Coin.onClick.Invoke ();
		m.btn2Diamond.onClick.Invoke ();
		m.btn3Offer.onClick.Invoke ();
		Assert.True (m.purchasingCoin.activeSelf);
		Assert.True (m.purchasingDiamond.activeSelf);
		Assert.True (m.purchasingOffer.activeSelf);
		Assert.Equal ("Purchase Cancelled", m.textLoadCoin.text);
		Assert.Equal ("Purchase Cancelled", m.textLoadDiamond.text);
		Assert.Equal ("Purchase Cancelled", m.textLoadOffer.text);
		Assert.False (m.succesCoinIg.activeSelf);
		Assert.False (m.succesDiamondIg.activeSelf);
		Assert.False (m.succesOfferIg.activeSelf);
		Assert.Equal (450, Coins);
		Assert.Equal (8, Diamonds);
	}

	[Fact]
	public void ShortOfCoinsUpgradeOpensTheCoinShopAndExactCoinsBuyAnItem () {
		var m = Launch.Home ();
		// Gun level 1 costs 1000, more than the 450 on hand, so the level stays 0 and the coin
		// shop opens instead.
		m.BuyGunItem ();
		Assert.Equal (0, PlayerPrefs.GetInt ("GunLevel"));
		Assert.Equal ("1000", m.priceCoinGun.text);
		Assert.True (m.purchasePanel.activeSelf);
		Assert.True (m.animpurchasePanel.GetBool ("CoinP"));
		m.RunGame ();
		// item 2 costs 450: exactly 450 buys it
		Assert.True (m.bItem2M.activeSelf);
		m.BuyItemManager (2);
		Assert.True (Player.Instance.objItem2.activeSelf);
		Assert.False (m.bItem2M.activeSelf);
		Assert.Equal (0, Coins);
	}

	[Fact]
	public void MaxLevelPowerTakesNoMoreCoinsAndStaysMaxAfterRelaunch () {
		var m = Launch.Home ();
		// 20450 coins minus 15000 for five levels leaves 5450; the sixth tap must take nothing.
		m.AddCoin (20000);
		for (int tap = 0; tap < 6; tap++) {
			m.BuyLightItem ();
		}
		Assert.Equal (5, PlayerPrefs.GetInt ("LightLevel"));
		Assert.Equal (5450, Coins);
		Assert.False (m.purchasePanel.activeSelf);
		// The scene is rebuilt and `m` re-read from `Manager.Instance` so that the MAX state is
		// checked as loaded from PlayerPrefs.
		Scene.Build ();
		m = Manager.Instance;
		Assert.Equal ("MAX", m.priceCoinLight.text);
		Assert.False (m.priceCoinLightObj.activeSelf);
		Assert.True (m.starLightBig5.activeSelf);
		Assert.False (m.starGreenLight5.activeSelf);
	}

	[Fact]
	public void BillingApprovedCreditsCoinsDiamondsAndOffer () {
		var m = Launch.Home ();
		// The approval flag is reset in `finally` so that later tests still see declined
		// purchases.
		UnityPurchasing.approvePurchases = true;
		try {
			m.OnClickBuyCoin (1);
			m.OnClickBuyDiamond (2);
			Assert.Equal ("Purchase Successful", m.textLoadDiamond.text);
			m.OnClickBuyOffer (3);
		} finally {
			UnityPurchasing.approvePurchases = false;
		}
		Assert.Equal ("Purchase Successful", m.textLoadCoin.text);
		Assert.Equal ("Purchase Successful", m.textLoadOffer.text);
		Assert.True (m.succesCoinIg.activeSelf);
		Assert.Equal ("27000 COIN", m.succesCoinText.text);
		Assert.True (m.succesDiamondIg.activeSelf);
		Assert.Equal ("145 DIAMOND", m.succesDiamondText.text);
		Assert.True (m.succesOfferIg.activeSelf);
		Assert.Equal ("390000 COIN", m.succesCText.text);
		Assert.Equal ("400 DIAMOND", m.succesDText.text);
		// The coin pack, diamond pack and offer add 27000, 145 and 390000 plus 400 to the starting
		// 450 coins and 8 diamonds.
		Assert.Equal (450 + 27000 + 390000, Coins);
		Assert.Equal (8 + 145 + 400, Diamonds);
		Assert.Equal (Coins.ToString (), m.coinTextPanelHome.text);
		Assert.Equal (Diamonds.ToString (), m.diamondTextPanelHome.text);
	}

	[Fact]
	public void SkippedChestAdShowsTheCancelAndGivesNothing () {
		var m = Launch.Home ();
		// The ad result is put back to Finished in `finally` so other tests' ads complete.
		Advertisement.result = ShowResult.Skipped;
		try {
			UnityAds.instance.ShowUnityADS (1);
			Engine.Step (Engine.FrameSeconds);
		} finally {
			Advertisement.result = ShowResult.Finished;
		}
		Assert.True (m.panelChest.activeSelf);
		Assert.True (m.CancelChest.activeSelf);
		Assert.False (m.successChest.activeSelf);
		Assert.Equal (450, Coins);
		Assert.Equal (8, Diamonds);
		m.CloseGiftCancel ();
		Assert.False (m.panelChest.activeSelf);
		Assert.False (m.CancelChest.activeSelf);
		// The skip did not advance the gift counter, so the next finished ad still gives the first
		// gift of 750 coins: 450 + 750 = 1200.
		UnityAds.instance.ShowUnityADS (1);
		Engine.Step (Engine.FrameSeconds);
		Assert.Equal ("750 COIN", m.type2C.text);
		Assert.Equal (1200, Coins);
	}
}
