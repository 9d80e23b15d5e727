/*
 * Plays whole runs from the manager's side: the first-run intro, HUD counters, hearts and death,
 * revival by video or diamonds, end-of-run rewards, pauses and restarting. Tests share statics
 * such as InterstitialAd.shown and Advertisement.result, and Launch's assembly attribute runs them
 * one at a time. Ad callbacks run on a later frame, so tests step one frame after asking for a
 * video.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RunTests {
	/// <summary>
	/// Each hit sets the object 1 ahead and steps 0.2 s, enough at the player's speed to reach it
	/// before the next one.
	/// </summary>
	static void Hit (string tag, int times = 1) {
		for (int i = 0; i < times; i++) {
			Scene.Put (tag, 1);
			Engine.Step (0.2f);
		}
	}

	[Fact]
	public void FirstRunPlaysTheIntroAndLaterRunsStartWithTheItemShop () {
		var manager = Launch.Fresh ();
		var player = Player.Instance;
		var map = MapManager.Instance;
		// With RunIntro unsaved, Scene turns on the first intro section and RunGame takes the
		// intro branch.
		manager.RunGame ();
		Assert.True (manager.animPanelHome.GetBool ("RunIntro"));
		Assert.False (manager.animPanelHome.GetBool ("Run"));
		manager.RunAgainIntro ();
		Assert.Equal (-75.5f, player.transform.position.x);
		// The intro's animation events are called here one after another, as Launch.Running does
		// with RunOpenBuyItem.
		manager.EnbIntro ();
		manager.CloseHomeAndIntro ();
		Assert.True (manager.objpanelIntro.activeInHierarchy);
		Assert.False (manager.objPanelHome.activeSelf);
		Assert.False (manager.objPanelGamePlay.activeSelf);
		Engine.Step (0.3f);
		Assert.True (player.introJumpUp.activeSelf);
		Assert.True (player.transform.position.y > 1);
		manager.IntroToRun ();
		manager.SetCameraAgain ();
		manager.IntroRunOpenBuyItem ();
		Assert.Equal (1, PlayerPrefs.GetInt ("RunIntro"));
		Assert.False (manager.objpanelIntro.activeSelf);
		Assert.True (manager.objpanelBuyItem.activeInHierarchy);
		Assert.False (map.intros [0].activeSelf);
		Assert.True (map.maps [0].activeSelf);
		Assert.Equal (-75.5f, player.transform.position.x);

		// The app launched again: straight to the run.
		Scene.Build ();
		manager = Manager.Instance;
		manager.LoadingManager ();
		manager.RunGame ();
		Assert.True (manager.animPanelHome.GetBool ("Run"));
		Assert.False (manager.animPanelHome.GetBool ("RunIntro"));
		Assert.True (manager.objPanelGamePlay.activeInHierarchy);
		Assert.True (manager.objpanelBuyItem.activeInHierarchy);
	}

	[Fact]
	public void HudCountsScoreDistanceAndCoins () {
		var manager = Launch.Running ();
		Scene.Put ("coin", 1);
		Scene.Put ("coin", 3);
		// 25 frames of 0.022 s: 5 steps of timeDelay
		Engine.Step (0.5f);
		Assert.Equal ("290", manager.scoreText.text);
		Assert.Equal ("2", manager.coinTextInGamePlay.text);
		Engine.Step (1.5f);
		manager.PauseGame ();
		manager.YesGame ();
		// YesGame ends the run and copies the distance to the table.
		Assert.Equal ("2", manager.distanceTableText.text);
	}

	[Fact]
	public void TrapsTakeOneHeartEachAndTheFourthKills () {
		var manager = Launch.Running ();
		var player = Player.Instance;
		// Each trap hides the top heart and shows its parHeart object; the player keeps moving.
		Hit ("trap");
		Assert.Equal (3, player.heart);
		Assert.False (manager.heart4.activeSelf);
		Assert.True (manager.parHeart4.activeSelf);
		Assert.True (manager.heart3.activeSelf);
		var before = player.transform.position.x;
		Engine.Step (0.2f);
		Assert.True (player.transform.position.x > before);
		Hit ("trap", 2);
		Assert.Equal (1, player.heart);
		Assert.False (manager.heart2.activeSelf);
		Assert.True (manager.parHeart2.activeSelf);
		Assert.True (manager.heart1.activeSelf);
		Assert.False (player.isDeath);
		Hit ("trap");
		// The fourth trap kills; after that neither position nor score changes.
		Assert.True (player.isDeath);
		Assert.False (manager.heart1.activeSelf);
		Assert.True (manager.parHeart1.activeSelf);
		var x = player.transform.position.x;
		var score = manager.scoreText.text;
		Engine.Step (1);
		Assert.Equal (x, player.transform.position.x);
		Assert.Equal (score, manager.scoreText.text);
	}

	[Fact]
	public void DeathOffersInstantRevivalByVideoAndItsClockEndsTheRun () {
		var manager = Launch.Running ();
		// The counter is static across tests, so only the increase is checked.
		int shown = GoogleMobileAds.Api.InterstitialAd.shown;
		Scene.Put ("heartdie", 1);
		Engine.Step (4.5f);
		Assert.Equal (shown + 1, GoogleMobileAds.Api.InterstitialAd.shown);
		// The interstitial comes first; the revival panel opens only between 4.5 and 5 s after
		// death.
		Assert.False (manager.instantRevival.activeSelf);
		Engine.Step (0.5f);
		Assert.True (manager.instantRevival.activeInHierarchy);
		Assert.False (manager.objPanelGamePlay.activeSelf);
		Assert.Equal ("1", manager.numberDiamondRevivalText.text);
		manager.RevivalVideo ();
		// One frame lets the video's callback run; a finished video swaps the diamond button for
		// the free one.
		Engine.Step (Engine.FrameSeconds);
		Assert.True (manager.btnFreeRevival.activeSelf);
		Assert.False (manager.btnDiaRevival.activeSelf);
		manager.RevivalPlayer (2);
		Assert.False (manager.instantRevival.activeSelf);
		Assert.True (manager.objPanelGamePlay.activeSelf);
		// The free revival leaves the starting 8 diamonds untouched.
		Assert.Equal (8, PlayerPrefs.GetInt ("CoinDiamond"));
		Engine.Step (3);
		Assert.False (Player.Instance.isDeath);
	}

	[Fact]
	public void RevivalPriceDoublesAndShortOfDiamondsOpensTheShop () {
		var manager = Launch.Running ();
		// The price doubles with each revival in a run: 1, 2, 4, paid from 8, leaving 1.
		foreach (var price in new[] { "1", "2", "4" }) {
			Scene.Put ("mustdie", 1);
			Engine.Step (5);
			Assert.Equal (price, manager.numberDiamondRevivalText.text);
			manager.RevivalPlayer (1);
			Engine.Step (3);
		}
		Assert.Equal (1, PlayerPrefs.GetInt ("CoinDiamond"));
		Assert.Equal ("1", manager.diamondTextPanelHome.text);
		Scene.Put ("mustdie", 1);
		Engine.Step (5);
		// The next price, 8, is more than the 1 diamond left, so paying opens the diamond shop
		// instead.
		Assert.Equal ("8", manager.numberDiamondRevivalText.text);
		manager.RevivalPlayer (1);
		Assert.True (manager.purchasePanel.activeSelf);
		Assert.True (manager.animpurchasePanel.GetBool ("DiamondP"));
		// While the shop is open the revival panel is expected to stay past its 5 s clock.
		Engine.Step (6);
		Assert.True (manager.instantRevival.activeSelf);
		Assert.True (Player.Instance.isDeath);
		manager.ClosePurchase ();
		// After the shop closes, the 5 s clock runs again: still open at 4.5 s, gone by 5.1 s,
		// back home.
		Engine.Step (4.5f);
		Assert.True (manager.instantRevival.activeSelf);
		Engine.Step (0.6f);
		Assert.False (manager.instantRevival.activeSelf);
		Assert.True (manager.objPanelHome.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("CoinDiamond"));
	}

	[Fact]
	public void VideoAfterGameOverDoublesTheRunsCoinsAndDiamonds () {
		var manager = Launch.Running ();
		Scene.Put ("coin", 1);
		Scene.Put ("coin", 2);
		Scene.Put ("diamond", 3);
		Engine.Step (0.3f);
		Scene.Put ("heartdie", 1);
		// About 5 s to the revival panel, then its 5 s clock runs out, ending the run.
		Engine.Step (10.5f);
		Assert.True (manager.objPanelHome.activeSelf);
		Assert.Equal ("2", manager.coinTableText.text);
		// Run takings are saved: 450 + 2 coins, 8 + 1 diamonds.
		Assert.Equal (452, PlayerPrefs.GetInt ("CoinAmount"));
		Assert.Equal (9, PlayerPrefs.GetInt ("CoinDiamond"));
		Assert.True (manager.cIg1.activeInHierarchy);
		Assert.True (manager.dIg1.activeInHierarchy);
		// A finished video adds the run's coins again (2 to 4, 452 to 454) and swaps cIg1 for
		// cIg2.
		manager.SOCan2Coin ();
		Engine.Step (Engine.FrameSeconds);
		Assert.Equal ("4", manager.coinTableText.text);
		Assert.Equal (454, PlayerPrefs.GetInt ("CoinAmount"));
		Assert.False (manager.cIg1.activeSelf);
		Assert.True (manager.cIg2.activeSelf);
		// The doubling is used once; a second call changes nothing.
		manager.SOCan2Coin ();
		Engine.Step (Engine.FrameSeconds);
		Assert.Equal (454, PlayerPrefs.GetInt ("CoinAmount"));
		manager.SOCan2Dia ();
		Engine.Step (Engine.FrameSeconds);
		Assert.Equal (10, PlayerPrefs.GetInt ("CoinDiamond"));
		Assert.False (manager.dIg1.activeSelf);
		Assert.True (manager.dIg2.activeSelf);
	}

	[Fact]
	public void SkippedAdsShowAnErrorAndPayNothing () {
		try {
			var manager = Launch.Running ();
			Scene.Put ("coin", 1);
			Scene.Put ("heartdie", 2);
			Engine.Step (5);
			// Advertisement.result is static; from here every video reports Skipped.
			Advertisement.result = ShowResult.Skipped;
			manager.RevivalVideo ();
			Engine.Step (Engine.FrameSeconds);
			Assert.True (manager.objErrorRevival.activeSelf);
			Assert.False (manager.btnFreeRevival.activeSelf);
			Assert.True (manager.btnDiaRevival.activeSelf);
			// The error is expected to hold the revival panel open past its clock.
			Engine.Step (6);
			Assert.True (manager.instantRevival.activeSelf);
			manager.DisRevivalError ();
			Engine.Step (5.1f);
			Assert.True (manager.objPanelHome.activeSelf);
			// A skipped video pays nothing: coins stay at 450 + 1.
			manager.SOCan2Coin ();
			Engine.Step (Engine.FrameSeconds);
			Assert.True (manager.objErrorInter.activeSelf);
			Assert.Equal ("1", manager.coinTableText.text);
			Assert.Equal (451, PlayerPrefs.GetInt ("CoinAmount"));
		} finally {
			// Restored so later tests get finished videos again.
			Advertisement.result = ShowResult.Finished;
		}
	}

	[Fact]
	public void PauseFreezesTheRunContinueResumesAndQuitEndsIt () {
		var manager = Launch.Running ();
		var player = Player.Instance;
		Engine.Step (0.5f);
		manager.PauseGame ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (manager.objPanelPause.activeSelf);
		Assert.True (manager.objBlurPause.activeSelf);
		Assert.False (manager.objCountNumber.activeSelf);
		var x = player.transform.position.x;
		var score = manager.scoreText.text;
		Engine.Step (1);
		manager.ContinueGame ();
		// ContinueGame shows the countdown, but time stays stopped until SetSpeedContinue.
		Assert.True (manager.objCountNumber.activeSelf);
		Assert.False (manager.objBlurPause.activeSelf);
		Engine.Step (1);
		Assert.Equal (x, player.transform.position.x);
		Assert.Equal (score, manager.scoreText.text);
		// Called here as the countdown's end, it restarts at 1.1.
		player.SetSpeedContinue ();
		Assert.Equal (1.1f, Time.timeScale);
		Engine.Step (0.2f);
		Assert.True (player.transform.position.x > x);
		manager.PauseGame ();
		// Quitting from pause resets timeScale to 1 and ends the run as a death.
		manager.YesGame ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (manager.objPanelPause.activeSelf);
		Assert.False (manager.objPanelGamePlay.activeSelf);
		Assert.True (manager.objPanelHome.activeSelf);
		Assert.Equal (manager.scoreText.text, manager.scoreTableText.text);
		Assert.True (player.isDeath);
	}

	[Fact]
	public void AppPauseStopsEveryClockButNotAfterDeath () {
		var manager = Launch.Running ();
		// An app pause during a run acts like the pause button.
		Engine.Pause ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (manager.objBlurPause.activeSelf);
		manager.ContinueGame ();
		Player.Instance.SetSpeedContinue ();
		Hit ("heartdie");
		// After death an app pause changes nothing, so the revival clock keeps running.
		Engine.Pause ();
		Assert.NotEqual (0, Time.timeScale);
		Assert.False (manager.objBlurPause.activeSelf);
		Engine.Step (5);
		Assert.True (manager.instantRevival.activeSelf);
	}

	[Fact]
	public void RevivedPlayerRunsAgainWithFourHearts () {
		var manager = Launch.Running ();
		var player = Player.Instance;
		Hit ("trap", 4);
		Engine.Step (5);
		// Four traps killed; this revival pays one diamond.
		manager.RevivalPlayer (1);
		Assert.False (player.objPlayer.activeSelf);
		Assert.True (player.turnelTime.activeSelf);
		// The light is expected between 0.45 and 0.65 s after the call.
		Engine.Step (0.45f);
		Assert.False (player.lightRevival.activeSelf);
		Engine.Step (0.2f);
		Assert.True (player.lightRevival.activeSelf);
		Assert.True (player.objPlayer.activeInHierarchy);
		Assert.True (player.isDeath);
		Assert.Equal (1, player.heart);
		// The player stays dead with 1 heart until between 2.55 and 2.65 s after the call, then
		// runs with 4.
		Engine.Step (1.9f);
		Assert.True (player.isDeath);
		Engine.Step (0.1f);
		Assert.False (player.isDeath);
		Assert.True (player.isGrounded);
		Assert.Equal (4, player.heart);
		var x = player.transform.position.x;
		var score = manager.scoreText.text;
		Engine.Step (0.5f);
		Assert.True (player.transform.position.x > x);
		Assert.NotEqual (score, manager.scoreText.text);
	}

	[Fact]
	public void RunAgainAfterGameOverStartsFromScratch () {
		var manager = Launch.Running ();
		var player = Player.Instance;
		var map = MapManager.Instance;
		Scene.Put ("trap", 2);
		Scene.Put ("emnemy", 6);
		player.GunBullet ();
		// past the first section's end: the next one is set
		Engine.Step (2.6f);
		manager.PauseGame ();
		manager.YesGame ();
		Assert.Equal ("1", manager.killTableText.text);
		Assert.NotEqual ("0", manager.coinTableText.text);
		Assert.Equal (2, map.maps.Count (m => m.activeSelf));
		manager.RunGame ();
		Assert.Equal ("0", manager.scoreText.text);
		Assert.Equal ("0", manager.coinTextInGamePlay.text);
		Assert.Equal (0, manager.killCount);
		Assert.Equal (-75.5f, player.transform.position.x);
		Assert.Equal (4, player.heart);
		Assert.False (player.isDeath);
		Assert.Equal (1, map.maps.Count (m => m.activeSelf));
		Assert.True (map.maps [0].activeSelf);
		// the first section is laid again with the coin taken in the last run
		Engine.Step (1);
		Assert.Equal (1, manager.coinCount);
		Assert.NotEqual ("0", manager.scoreText.text);
	}
}
