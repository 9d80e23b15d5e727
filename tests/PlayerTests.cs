/*
 * Drives single runs and checks how the player and manager react to each tagged object: power-up
 * timers and their slots, moves, shooting, obstacles, pickups, track sections and sound. Each test
 * starts from Launch.Running, which clears the saved values and rebuilds the scene. Objects come
 * from Scene.Put, which sets them ahead of the player, and time passes only through Engine.Step.
 * The helpers step whole frames and stop on a condition, so asserted timings are only as fine as a
 * frame.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests {
	/// <summary>
	/// Checks done before each frame, so nothing is stepped if it already holds; the 5000-frame cap
	/// ends the loop when the condition never comes, and the caller's next assert then fails
	/// instead of hanging.
	/// </summary>
	static void Until (Func<bool> done) {
		for (int i = 0; i < 5000 && !done (); i++) {
			Engine.Step (Engine.FrameSeconds);
		}
	}

	/// <summary>
	/// Tracks the highest y frame by frame and returns it once the player is back at or below 0.4,
	/// just above the resting height of 0.36 (the ground's top is at 0 and the feet circle's radius
	/// is 0.36); 500 frames without landing throw.
	/// </summary>
	static float Peak (Player player) {
		float top = 0;
		for (int i = 0; i < 500; i++) {
			Engine.Step (Engine.FrameSeconds);
			top = Math.Max (top, player.transform.position.y);
			if (player.transform.position.y <= 0.4f) return top;
		}
		throw new Exception ("no landing");
	}

	/// <summary>
	/// Waits for on to turn false, then compares the time since start rounded to whole seconds, so
	/// for 20 anything from 19.5 to 20.5 passes.
	/// </summary>
	static void Lasts (float seconds, float start, Func<bool> on) {
		Until (() => !on ());
		Assert.Equal (seconds, Time.time - start, 0);
	}

	/// <summary>
	/// Same offset as Scene.Put's default (2 ahead, 0.5 up), so an object already passed is met
	/// again within the next short step.
	/// </summary>
	static void Ahead (GameObject g) {
		g.transform.position = Player.Instance.transform.position + new Vector3 (2, 0.5f, 0);
	}

	[Fact]
	public void PowerUpTimerTakesTheFirstFreeSlotDrainsTurnsRedAndFreesIt () {
		var manager = Launch.Running ();
		var player = Player.Instance;
		// The bar is taken before the pickup; the same Image is then read while it drains.
		var bar = player.timeItem1.bar;
		Scene.Put ("item1", 2);
		Engine.Step (0.3f);
		Assert.True (player.isItem1);
		Assert.True (manager.objtimeItem1.activeInHierarchy);
		Assert.True (manager.p1.activeSelf);
		// The timer is moved onto p1, the first of the five slots Scene lays at y 400, 300, 200,
		// 100 and 0.
		Assert.Equal (manager.p1.transform.localPosition, manager.objtimeItem1.transform.localPosition);
		Engine.Step (2);
		Assert.InRange (bar.fillAmount, 0.5f, 0.9f);
		Until (() => bar.fillAmount < 0.5f);
		Assert.Equal (Color.red, bar.color);
		Until (() => !manager.objtimeItem1.activeSelf);
		Assert.False (manager.p1.activeSelf);
		Assert.False (manager.isTrasItem1);
		Assert.False (player.isItem1);
	}

	[Fact]
	public void PlayerRunsSlidesUnderATrapJumpsDoubleJumpsAndJumpsDown () {
		Launch.Running ();
		var player = Player.Instance;
		var x = player.transform.position.x;
		player.Slide ();
		Engine.Step (0.1f);
		// Sliding is expected to keep the standing hit box for the first 0.1 s and turn it off by
		// 0.2 s.
		Assert.True (player.Box2D.enabled);
		Engine.Step (0.1f);
		Assert.False (player.Box2D.enabled);
		// The trap spans y 0.9 to 1.9 and the standing box spans 0.16 to 1.76 (centre 0.36 + 0.6,
		// half height 0.8), so they overlap; a full heart count after it shows the box was still
		// off.
		Scene.Put ("trap", 2, 1.4f);
		Engine.Step (0.3f);
		Assert.Equal (4, player.heart);
		Engine.Step (0.5f);
		Assert.True (player.Box2D.enabled);
		// The four steps since x was read total 1.0 s, so the distance should equal speedPlayerMin
		// scaled by timeScale, to one decimal place.
		Assert.Equal (player.speedPlayerMin * Time.timeScale, player.transform.position.x - x, 1);
		Assert.True (player.isGrounded);

		player.JumbUp ();
		var single = Peak (player);
		Engine.Step (0.1f);
		// The second JumbUp comes 0.1 s after landing while the player is in the air again, so the
		// third call is the one that double jumps.
		player.JumbUp ();
		Engine.Step (0.1f);
		player.JumbUp ();
		Assert.True (Peak (player) > single + 2);

		Engine.Step (0.1f);
		player.JumbUp ();
		Engine.Step (0.3f);
		// A ground piece is a solid 10x1 box on the ground layer; at y 1.5 its top is 2.0, so the
		// player lands with its centre at 2.0 + 0.36 = 2.36, and JumbDown drops it back to 0.36.
		Scene.Put ("ground", 4, 1.5f);
		Engine.Step (0.2f);
		Assert.Equal (2.36f, player.transform.position.y, 2);
		Assert.True (player.isGrounded);
		player.JumbDown ();
		Engine.Step (0.5f);
		Assert.Equal (0.36f, player.transform.position.y, 2);
	}

	[Fact]
	public void ShotFromPointBulletKillsAnEnemyCountedAtGameOver () {
		var manager = Launch.Running ();
		var player = Player.Instance;
		var enemy = Scene.Put ("emnemy", 8);
		player.GunBullet ();
		var shot = player.objbullet1 [0];
		Assert.True (shot.activeSelf);
		Assert.Equal (player.pointBullet.position, shot.transform.position);
		player.GunBullet ();
		// A second shot in the same frame is expected to be refused, so bullet 1 stays off.
		Assert.False (player.objbullet1 [1].activeSelf);
		Engine.Step (0.3f);
		// Shot sets bullets to 30 units a second against the player's 13, and the shot starts 1
		// ahead at pointBullet, so 0.3 s leaves it more than 5 ahead.
		Assert.True (shot.transform.position.x > player.transform.position.x + 5);
		Assert.False (enemy.activeSelf);
		Assert.Equal (1, manager.killCount);

		// item5 is expected to switch the gun to the second bullet pool.
		Scene.Put ("item5", 2);
		Engine.Step (0.3f);
		player.GunBullet ();
		Assert.True (player.objbullet2 [0].activeSelf);
		Assert.False (player.objbullet1 [1].activeSelf);
	}

	[Fact]
	public void ObstaclesAndEnemiesActByTag () {
		GameObject deadly = null;
		// Each tag kills outright: death without losing a heart; the scene is rebuilt for every
		// tag.
		foreach (var tag in new[] { "mustdie", "heartdie", "emnemyrockmove", "rockeggdie" }) {
			Launch.Running ();
			deadly = Scene.Put (tag, 2);
			Engine.Step (0.3f);
			Assert.True (Player.Instance.isDeath, tag);
			Assert.Equal (4, Player.Instance.heart);
		}
		// The last tag is rockeggdie, which Scene wraps in a holder carrying the RockEgg; the
		// holder itself is expected to be off.
		Assert.False (deadly.transform.parent.gameObject.activeSelf);

		var manager = Launch.Running ();
		var player = Player.Instance;
		var fall = Scene.Put ("rockfall", 2).GetComponent<RockFallObj> ();
		var magic = Scene.Put ("magic", 3);
		var magicE6 = Scene.Put ("magice6", 4);
		var egg = Scene.Put ("rockegg", 5);
		var boss = Scene.Put ("boosrock", 6).transform.GetChild (0);
		var e = Scene.Put ("e", 7).GetComponent<Animator> ();
		var e5 = Scene.Put ("e5", 8).GetComponent<Animator> ();
		Scene.Put ("continuebox", 9);
		player.moveTarget.isStopMoveBox = true; // the level stops it; no call does
		Engine.Step (0.1f);
		Assert.False (fall.isMove);
		Engine.Step (0.7f);
		Assert.True (fall.isMove);
		// Among these objects exactly two hits land, leaving 2 hearts with hearts 4 and 3 hidden.
		Assert.Equal (2, player.heart);
		Assert.False (manager.heart4.activeSelf);
		Assert.False (manager.heart3.activeSelf);
		Assert.False (magic.activeInHierarchy);
		Assert.False (magicE6.activeSelf);
		Assert.True (egg.transform.position.y < 0);
		Assert.True (boss.localPosition.x < 0);
		Assert.True (e.GetBool ("attack"));
		Assert.True (e5.GetBool ("attack"));
		Assert.False (player.moveTarget.isStopMoveBox);
		Assert.False (player.isDeath);

		// boxfail lets the player drop through: the ground's top is 0, so y below -1 means
		// falling.
		Scene.Put ("boxfail", 2);
		Engine.Step (0.5f);
		Assert.True (player.transform.position.y < -1);
	}

	[Fact]
	public void CoinCountsOnceAndDiamondIsTaken () {
		var manager = Launch.Running ();
		var player = Player.Instance;
		var coin = Scene.Put ("coin", 2);
		Engine.Step (0.3f);
		// Scene.Level makes child 0 on and child 1 off; a pickup swaps them.
		Assert.False (coin.transform.GetChild (0).gameObject.activeSelf);
		Assert.True (coin.transform.GetChild (1).gameObject.activeSelf);
		Assert.Equal (1, manager.coinCount);
		// The same coin met again while still active must not count twice.
		Ahead (coin);
		Engine.Step (0.3f);
		Assert.Equal (1, manager.coinCount);

		player.SpawnDiamond (player.transform.position + new Vector3 (2, 0.5f, 0));
		Assert.True (player.diamond.activeSelf);
		Engine.Step (0.3f);
		Assert.Equal (1, manager.diamondCount);
		Assert.False (player.diamond.activeSelf);
	}

	[Fact]
	public void PowerUpsLastByLevelProtectCarryThroughLanesAndSwitchTheGun () {
		Launch.Running ();
		var player = Player.Instance;
		// Levels are saved before the pickups; all five differ, and the expected lengths below run
		// 20, 24, 28, 32 and 36 s.
		PlayerPrefs.SetInt ("EarmLevel", 1);
		PlayerPrefs.SetInt ("LightLevel", 5);
		PlayerPrefs.SetInt ("ProtectLevel", 3);
		PlayerPrefs.SetInt ("SpeedLevel", 2);
		PlayerPrefs.SetInt ("GunLevel", 4);
		foreach (var tag in new[] { "item1", "item2", "item3", "item5" }) {
			Scene.Put (tag, 2);
		}
		Until (() => player.isItem1);
		var start = Time.time;
		Assert.True (player.akBullet1.activeSelf);
		Assert.False (player.akBullet.activeSelf);
		// With these power-ups on, a trap costs no heart.
		Scene.Put ("trap", 2);
		Engine.Step (0.3f);
		Assert.Equal (4, player.heart);

		Scene.Put ("item4", 2);
		Until (() => player.isItem4);
		var start4 = Time.time;
		Assert.True (player.rb.isKinematic);
		Assert.True (player.isNotDie);
		// parItem4 is the dashing nun; its lanes are p1Item4, p2Item4 and p3Item4 under the
		// trigger at heights 0.36, 5 and 9.5, and each JumbUp or JumbDown moves one lane.
		var lane = player.parItem4.transform;
		player.JumbUp ();
		Engine.Step (0.5f);
		Assert.Equal (5, lane.position.y, 2);
		// the dashing nun, not the player's own colliders, meets an end box and a lane coin
		int coins = Manager.Instance.coinCount;
		// Both sit at lane height, beyond the player's own colliders; only parItem4's box, which
		// copies Box2D's size and offset, can meet them. A box from Put keeps child 0 at its own
		// position, so the next section must land exactly there.
		var end = Scene.Put ("boxendmap", 2, 5);
		Scene.Put ("coin", 2, 6);
		Engine.Step (0.3f);
		Assert.False (player.Box2D.enabled);
		Assert.Equal (coins + 1, Manager.Instance.coinCount);
		Assert.Contains (MapManager.Instance.maps, m => m.activeSelf && m.transform.position.Equals (end.transform.position));
		player.JumbUp ();
		Engine.Step (0.5f);
		Assert.Equal (9.5f, lane.position.y, 2);
		player.JumbDown ();
		Engine.Step (0.5f);
		Assert.Equal (5, lane.position.y, 2);
		Assert.Equal (0.36f, player.transform.position.y, 2);
		// All durations are measured from the same start, and each Lasts goes on stepping from
		// where the previous one stopped.
		Lasts (20, start, () => player.isItem1);
		Lasts (24, start4, () => player.isItem4);
		Engine.Step (1);
		Assert.False (player.rb.isKinematic);
		Assert.True (player.isGrounded);
		Assert.Equal (0.36f, player.transform.position.y, 2);
		Lasts (28, start, () => player.isItem3);
		Lasts (32, start, () => player.isItem5);
		Lasts (36, start, () => player.isItem2);
	}

	[Fact]
	public void EndBoxesLaySectionsItemsDiamondsAndBlackHoles () {
		Launch.Running ();
		var player = Player.Instance;
		var map = MapManager.Instance;
		// A speed-up box is expected to raise timeScale to 1.6 and the minimum speed to 15.
		Scene.Put ("speedup", 1);
		Engine.Step (0.1f);
		Assert.Equal (1.6f, Time.timeScale);
		Assert.Equal (15, player.speedPlayerMin);
		Scene.Put ("boxbh", 1);
		Scene.Put ("speeddown", 2);
		Scene.Put ("boxbhend2", 3);
		Engine.Step (0.3f);
		Assert.True (player.bH1.GetBool ("start"));
		Assert.Equal (1.1f, Time.timeScale);
		Assert.Equal (13, player.speedPlayerMin);
		Assert.True (player.bgMove3.activeSelf);
		Assert.False (player.bgMove1.activeSelf);

		// An end-hole box sets 1.2, and the end box after it lays a section whose first spawn
		// point, at local (24, 1), gets exactly one of the five items.
		var end = Scene.Put ("boxendhole", 1);
		Scene.Put ("boxendmap", 2);
		Engine.Step (0.5f);
		Assert.Equal (1.2f, Time.timeScale);
		var point = end.transform.GetChild (0).position;
		Assert.Contains (map.maps, m => m.activeSelf && m.transform.position.Equals (point));
		var items = new[] { player.objItem1, player.objItem2, player.objItem3, player.objItem4, player.objItem5 };
		var item = Assert.Single (items, o => o.activeSelf);
		Assert.Equal (point + new Vector3 (24, 1, 0), item.transform.position);
		Assert.False (player.diamond.activeSelf);

		Scene.Put ("boxendmap", 1);
		// Two more end boxes: the diamond spawn point is used, and the first black-hole section is
		// laid at the second one.
		var hole = Scene.Put ("boxendmap", 2);
		Engine.Step (0.5f);
		Assert.True (player.diamond.activeSelf);
		Assert.True (map.mapHoles [0].activeSelf);
		Assert.Equal (hole.transform.position, map.mapHoles [0].transform.position);

		// through the first hole to the second world
		Engine.Step (6);
		Assert.True (player.bgMove2.activeSelf);
		Assert.False (player.bgMove3.activeSelf);
		Assert.True (player.bH2.GetBool ("end"));
		Assert.True (map.mapEndHoles [0].activeSelf);
	}

	[Fact]
	public void SoundsPlayForActionsItemsAndRunStartAndEnd () {
		var manager = Launch.Running ();
		var player = Player.Instance;
		var music = MusicManager.Instance;
		Assert.Equal (0.6f, music.background.volume);
		Assert.True (music.background.isPlaying);
		// MusicStep's footstep handler plays the jump clip through the shared one-shot source.
		player.objPlayer.GetComponent<MusicStep> ().JumpFoot ();
		Assert.Same (music.playerJump, music.sound.lastOneShot);
		Scene.Put ("coin", 2);
		Engine.Step (0.3f);
		Assert.Same (music.coin, music.sound.lastOneShot);
		player.GunBullet ();
		Assert.Same (music.playerGun, music.sound.lastOneShot);
		Scene.Put ("trap", 2);
		Engine.Step (0.3f);
		Assert.Same (music.playerDeath, music.sound.lastOneShot);
		Scene.Put ("item3", 2);
		Scene.Put ("item4", 3);
		Engine.Step (0.3f);
		Assert.Same (music.itemStart, music.sound.lastOneShot);
		Assert.True (music.it3Loop.isPlaying);
		Assert.True (music.it4Loop.isPlaying);
		// Both power-up loops are expected to stop when the dash ends.
		Until (() => !player.isItem4);
		Assert.False (music.it3Loop.isPlaying);
		Assert.False (music.it4Loop.isPlaying);
		Assert.Same (music.itemStop, music.sound.lastOneShot);
		manager.YesGame ();
		Assert.Equal (0.3f, music.background.volume);
	}

	[Fact]
	public void GroundItem4NunAndTriggerFollowThePlayer () {
		var manager = Launch.Running ();
		var player = Player.Instance;
		var bg = player.bg1.transform.localPosition.x;
		Engine.Step (0.3f);
		// The trigger, camera and move target follow x; akItemMove follows the whole position.
		Assert.Equal (player.transform.position.x, TriggerEnble.Instance.transform.position.x);
		Assert.Equal (player.transform.position.x, player.cameraFllow.transform.position.x);
		Assert.Equal (player.transform.position.x, player.moveTarget.transform.position.x);
		Assert.Equal (player.transform.position, player.akItemMove.transform.position);
		Assert.True (player.bg1.transform.localPosition.x < bg);
		var nun = player.objPlayer;
		var y = nun.transform.position.y;
		// SetPlayer drops the nun: it gets a Rigidbody2D and falls, then is turned off and loses
		// the body.
		player.scriptObjPlayer.SetPlayer ();
		Engine.Step (0.5f);
		Assert.NotNull (nun.GetComponent<Rigidbody2D> ());
		Assert.True (nun.transform.position.y < y - 1);
		Engine.Step (0.5f);
		Assert.False (nun.activeSelf);
		Assert.Null (nun.GetComponent<Rigidbody2D> ());

		// Once dead, the background no longer scrolls.
		Scene.Put ("mustdie", 2);
		Engine.Step (0.3f);
		bg = player.bg1.transform.localPosition.x;
		Engine.Step (0.3f);
		Assert.Equal (bg, player.bg1.transform.localPosition.x);
		manager.RevivalPlayer (2);
		var ground = player.groundItem4.GetComponent<GroundItem4> ();
		Assert.True (ground.gameObject.activeSelf);
		ground.box2d.enabled = false; // its animation hides them
		ground.sp.enabled = false;
		// DisObj turns the object off and turns its collider and sprite back on, ready for the
		// next use.
		ground.DisObj ();
		Assert.False (ground.gameObject.activeSelf);
		Assert.True (ground.box2d.enabled);
		Assert.True (ground.sp.enabled);
	}

	[Fact]
	public void TrapHitsOnceUntilItsObjectIsUsedAgain () {
		Launch.Running ();
		var player = Player.Instance;
		var trap = Scene.Put ("trap", 2);
		Engine.Step (0.3f);
		Assert.Equal (3, player.heart);
		Ahead (trap);
		Engine.Step (0.3f);
		Assert.Equal (3, player.heart);
		// Off first, then moved, then on: the trap is armed again and meets the player afresh.
		trap.SetActive (false);
		Ahead (trap);
		trap.SetActive (true);
		Engine.Step (0.3f);
		Assert.Equal (2, player.heart);
	}

	[Fact]
	public void ItemSlotFreedWhenItsTimerEndsIsReusedByTheNextItem () {
		var manager = Launch.Running ();
		var player = Player.Instance;
		PlayerPrefs.SetInt ("EarmLevel", 1);
		Scene.Put ("item1", 2);
		Scene.Put ("item4", 3);
		Engine.Step (0.3f);
		// item1 holds p1, so item4 takes p2.
		Assert.Equal (manager.p2.transform.localPosition, manager.objtimeItem4.transform.localPosition);
		Until (() => !player.isItem4);
		Assert.False (manager.p2.activeSelf);
		Assert.True (manager.p1.activeSelf);
		// the dash took the track's other items into the later slots
		Scene.Put ("item4", 2);
		Engine.Step (0.3f);
		Assert.Equal (manager.p2.transform.localPosition, manager.objtimeItem4.transform.localPosition);
		Assert.True (manager.p2.activeSelf);
	}
}
