// The host's part of the engine: builds the runner's scene (what the Unity editor's scene file holds)
// and wires the fields a scene would. The tests build the game through it too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene {
	public const int GroundLayer = 8;
	static readonly List<GameObject> pending = new List<GameObject> ();
	static readonly HashSet<GameObject> off = new HashSet<GameObject> ();

	public static void Build () {
		Engine.Clear ();
		pending.Clear ();
		off.Clear ();

		var manager = Make<Manager> ("Manager");
		var player = Make<Player> ("Player");
		var music = Make<MusicManager> ("MusicManager");
		var map = Make<MapManager> ("MapManager");
		var trigger = Make<TriggerEnble> ("TriggerEnble");
		Make<UnityAds> ("UnityAds");
		Make<IapUnity> ("IapUnity");
		Make<AdmodADS> ("AdmodADS");

		// The player: own body, feet circle, hit box, feet point, the nun under it.
		var p = player.gameObject;
		p.tag = "player";
		p.transform.position = new Vector3 (-75.5f, 0.36f, -4);
		player.rb = p.AddComponent<Rigidbody2D> ();
		player.rb.gravityScale = 8;
		player.Cir2D = p.AddComponent<CircleCollider2D> ();
		player.Cir2D.radius = 0.36f;
		player.Box2D = p.AddComponent<BoxCollider2D> ();
		player.Box2D.isTrigger = true;
		player.Box2D.size = new Vector2 (0.8f, 1.6f);
		player.Box2D.offset = new Vector2 (0, 0.6f);
		player.anim = p.AddComponent<Animator> ();
		player.grounder1 = Child ("grounder1", p, new Vector3 (0, -0.36f, 0)).transform;
		player.pointBullet = Child ("pointBullet", p, new Vector3 (1, 0.8f, 0)).transform;
		player.parItem4 = Child ("parItem4", p, new Vector3 (0, 0, 0));
		// The dashing nun's hit box: a child collider, so it is the player's body's.
		var dash = player.parItem4.AddComponent<BoxCollider2D> ();
		dash.isTrigger = true;
		dash.size = player.Box2D.size;
		dash.offset = player.Box2D.offset;
		player.parItem4.SetActive (false);
		player.radius = 0.1f;
		player.ground = 1 << GroundLayer;
		player.speedPlayerMin = 13;
		player.jumpVelocity = 20;
		player.jumpVelocityPlus = 4;
		player.speedForce1 = 5;
		player.speedForce2 = -25;
		player.speedItem4 = 20;
		player.isBuy = true;
		player.objPlayer = Child ("objPlayer", p, new Vector3 (0, 0, 0));
		player.scriptObjPlayer = player.objPlayer.AddComponent<ObjPlayer> ();
		player.objPlayer.AddComponent<MusicStep> ();
		player.item1Partical = new GameObject ("item1Partical");
		player.item1Partical.AddComponent<ParticleSystem> ();
		player.akObj = new GameObject ("akObj");
		player.runForword = new GameObject ("runForword");
		player.akBullet = new GameObject ("akBullet");
		player.meshPlayer = new GameObject ("meshPlayer");
		player.bgMove1 = new GameObject ("bgMove1");
		player.diamond = Trigger ("diamond", "diamond");
		player.objItem1 = Trigger ("objItem1", "item1");
		player.objItem2 = Trigger ("objItem2", "item2");
		player.objItem3 = Trigger ("objItem3", "item3");
		player.objItem4 = Trigger ("objItem4", "item4");
		player.objItem5 = Trigger ("objItem5", "item5");
		for (int i = 0; i < 5; i++) {
			player.ex1Bullet.Add (Off (new GameObject ("ex1Bullet" + i)));
			player.ex2Bullet.Add (Off (new GameObject ("ex2Bullet" + i)));
		}
		for (int i = 0; i < 8; i++) {
			player.objbullet1.Add (Shot ("objbullet1_" + i));
			player.objbullet2.Add (Shot ("objbullet2_" + i));
		}
		var groundItem4 = Make<GroundItem4> ("groundItem4");
		groundItem4.box2d = groundItem4.gameObject.AddComponent<BoxCollider2D> ();
		groundItem4.sp = groundItem4.gameObject.AddComponent<SpriteRenderer> ();
		Child ("groundItem4Sprite", groundItem4.gameObject, new Vector3 (0, 0, 0));
		player.groundItem4 = Off (groundItem4.gameObject);
		player.akItemMove = Make<Ak> ("akItemMove");
		player.akItemMove.targetHand = p.transform;
		player.cameraFllow = Make<CameraFllow> ("cameraFllow");
		player.cameraFllow.target = p.transform;
		player.moveTarget = Make<MoveTarget> ("moveTarget");
		player.moveTarget.target = p.transform;

		// The ground, and the trigger that runs ahead of the player with the item-4 lanes.
		var ground = new GameObject ("ground");
		ground.layer = GroundLayer;
		ground.transform.position = new Vector3 (99900, -0.5f, 0);
		ground.AddComponent<BoxCollider2D> ().size = new Vector2 (200000, 1);
		var t = trigger.gameObject;
		t.AddComponent<MovePlayer> ().targetPlayer = p.transform;
		t.AddComponent<Rigidbody2D> ().isKinematic = true;
		var ahead = t.AddComponent<BoxCollider2D> ();
		ahead.isTrigger = true;
		ahead.offset = new Vector2 (20, 1);
		ahead.size = new Vector2 (1, 20);
		player.p1Item4 = Child ("p1Item4", t, new Vector3 (0, 0.36f, 0)).transform;
		player.p2Item4 = Child ("p2Item4", t, new Vector3 (0, 5, 0)).transform;
		player.p3Item4 = Child ("p3Item4", t, new Vector3 (0, 9.5f, 0)).transform;

		// Track sections: 40 units each, the next one set at the end box's child 0.
		map.maps = new List<GameObject> ();
		map.intros = new List<GameObject> ();
		// Two spawn points (an item, then a diamond) where the trigger 20 ahead meets them: a section turns on 2 ahead of the player.
		for (int i = 0; i < 3; i++) {
			var section = Section ("map" + i, "boxendmap");
			Level ("coin", section.transform, new Vector3 (16, 1, 0));
			Level ("pointitem", section.transform, new Vector3 (24, 1, 0));
			Level ("pointitem", section.transform, new Vector3 (32, 1, 0));
			map.maps.Add (section);
		}
		// The black holes and their exits, one pair a world, from the hole into world 2; the hole locks jumping and sliding, its exit unlocks them.
		map.mapHoles = new List<GameObject> ();
		map.mapEndHoles = new List<GameObject> ();
		foreach (var world in new[] { "1", "2", "" }) {
			map.mapHoles.Add (Section ("mapHole" + world, "boxstarthole", "boxlock", "speedup", "boxbh" + world));
			map.mapEndHoles.Add (Section ("mapEndHole" + world, "boxendhole", "speeddown", "boxbhend" + world, "boxunlock"));
		}
		map.intros.Add (Section ("intro1", "intro1", "introjump"));
		map.intros.Add (Section ("intro2", "intro2", "introslide"));
		map.intros.Add (Section ("intro3", "intro3", "introshoot"));
		map.holeEvery = 4;
		bool intro = PlayerPrefs.GetInt ("RunIntro") == 0;
		foreach (var section in map.maps.Concat (map.intros).Concat (map.mapHoles).Concat (map.mapEndHoles)) {
			section.transform.position = new Vector3 (-80, 0, 0);
			section.SetActive (false);
		}
		map.maps [0].SetActive (!intro);
		map.intros [0].SetActive (intro);

		// The manager's panels: gameplay (off) holds the item shop (on) and its clock; the revival clock under its panel.
		manager.timeDelay = 0.1f;
		manager.linkADR = "market://details?id=com.nun.runner";
		manager.objPanelGamePlay = Off (new GameObject ("objPanelGamePlay"));
		manager.objpanelBuyItem = Child ("objpanelBuyItem", manager.objPanelGamePlay, new Vector3 (0, 0, 0));
		manager.clockItem = Make<Clock> ("clockItem", manager.objpanelBuyItem);
		manager.clockItem.timeDelay = 10;
		manager.instantRevival = Off (new GameObject ("instantRevival"));
		manager.clockRevival = Make<Clock> ("clockRevival", manager.instantRevival);
		manager.clockRevival.timeDelay = 5;
		var slots = new[] { manager.p1 = new GameObject ("p1"), manager.p2 = new GameObject ("p2"), manager.p3 = new GameObject ("p3"), manager.p4 = new GameObject ("p4"), manager.p5 = new GameObject ("p5") };
		for (int i = 0; i < 5; i++) {
			slots [i].transform.localPosition = new Vector3 (0, 400 - 100 * i, 0);
			Off (slots [i]);
		}
		var timeItems = new TimeItem[5];
		for (int i = 0; i < 5; i++) {
			timeItems [i] = Make<TimeItem> ("objtimeItem" + (i + 1), manager.objPanelGamePlay.transform);
			Off (timeItems [i].gameObject);
		}
		player.timeItem1 = timeItems [0];
		player.timeItem2 = timeItems [1];
		player.timeItem3 = timeItems [2];
		player.timeItem4 = timeItems [3];
		player.timeItem5 = timeItems [4];
		manager.objtimeItem1 = timeItems [0].gameObject;
		manager.objtimeItem2 = timeItems [1].gameObject;
		manager.objtimeItem3 = timeItems [2].gameObject;
		manager.objtimeItem4 = timeItems [3].gameObject;
		manager.objtimeItem5 = timeItems [4].gameObject;
		manager.animGroundItem4 = Make<Animator> ("animGroundItem4", groundItem4.transform);

		// Everything else the scripts name: blank objects.
		for (int i = 0; i < pending.Count; i++) {
			foreach (var b in pending [i].GetComponents<MonoBehaviour> ()) {
				Fill (b);
			}
		}

		// The background music's source plays on awake.
		music.background.Play ();
		player.bg1.speed = 1;
		player.bg2.speed = 2;
		player.bg3.speed = 4;

		// What a player sees at launch.
		foreach (var name in new[] { "objPanelHome", "canvasGamePlay", "heart1", "heart2", "heart3", "heart4",
			"bItem1M", "bItem2M", "bItem3M", "bItem4M", "bItem5M", "cIg1", "dIg1", "btnDiaRevival",
			"noInitChest", "noInitCoin", "noInitDimond", "objCountNumber", "objClocBuyOffer",
			"priceCoinObj", "priceCoinProtectObj", "priceCoinEarmObj", "priceCoinLightObj", "priceCoinGunObj" }) {
			((GameObject)typeof (Manager).GetField (name).GetValue (manager)).SetActive (true);
		}
		foreach (var g in pending.ToList ()) {
			g.SetActive (!off.Contains (g));
		}
		Engine.Step (Engine.FrameSeconds);
	}

	// A new object held back (as in a loading scene) until Build lets the scene wake.
	static T Make<T> (string name, Transform parent = null) where T : Component {
		return (T)Make (name, typeof (T), parent);
	}

	static T Make<T> (string name, GameObject parent) where T : Component {
		return Make<T> (name, parent.transform);
	}

	static Component Make (string name, Type type, Transform parent) {
		var g = new GameObject (name);
		if (parent != null) g.transform.SetParent (parent);
		g.SetActive (false);
		pending.Add (g);
		return type == typeof (Transform) ? g.transform : g.AddComponent (type);
	}

	static GameObject Off (GameObject g) {
		g.SetActive (false);
		off.Add (g);
		return g;
	}

	static GameObject Child (string name, GameObject parent, Vector3 local) {
		var g = new GameObject (name);
		g.transform.SetParent (parent.transform);
		g.transform.localPosition = local;
		return g;
	}

	static GameObject Trigger (string name, string tag) {
		var g = new GameObject (name);
		g.tag = tag;
		g.AddComponent<BoxCollider2D> ().isTrigger = true;
		return Off (g);
	}

	static GameObject Shot (string name) {
		var bullet = Make<Bullet> (name);
		bullet.speed = 30;
		bullet.lifeTime = 1;
		bullet.gameObject.tag = "bullet";
		bullet.gameObject.AddComponent<Rigidbody2D> ().isKinematic = true;
		bullet.gameObject.AddComponent<BoxCollider2D> ().isTrigger = true;
		return Off (bullet.gameObject);
	}

	// A section: the end box (first tag) at its end, then the other tags along it, each as tall as the three dash lanes.
	static GameObject Section (string name, params string[] tags) {
		var section = new GameObject (name);
		for (int i = 0; i < tags.Length; i++) {
			var box = Level (tags [i], section.transform, new Vector3 (i == 0 ? 39 : 8 * i, 5, 0));
			box.GetComponent<BoxCollider2D> ().size = new Vector2 (1, 20);
		}
		section.transform.GetChild (0).GetChild (0).localPosition = new Vector3 (1, -5, 0);
		return section;
	}

	// The host's `put TAG DX [Y]`: a level object DX ahead of the player, at the player's height unless Y is given.
	public static GameObject Put (string tag, float dx, float? y = null) {
		var player = Player.Instance.transform.position;
		return Level (tag, null, new Vector3 (player.x + dx, y ?? player.y + 0.5f, 0));
	}

	// A level object with that tag: a 1x1 trigger with child 0 on and child 1 off, plus what its tag's handler reads.
	public static GameObject Level (string tag, Transform parent, Vector3 local) {
		var g = new GameObject (tag);
		g.tag = tag;
		g.transform.SetParent (parent);
		g.transform.localPosition = local;
		var box = g.AddComponent<BoxCollider2D> ();
		box.isTrigger = true;
		Child ("child0", g, new Vector3 (0, 0, 0));
		Child ("child1", g, new Vector3 (0, 0, 0)).SetActive (false);
		switch (tag) {
		case "ground":
			g.layer = GroundLayer;
			box.isTrigger = false;
			box.size = new Vector2 (10, 1);
			break;
		case "trap":
		case "heartdie":
		case "emnemyrockmove":
			g.AddComponent<OneTrigger> ();
			break;
		case "emnemy":
			g.AddComponent<OneTrigger> ();
			g.AddComponent<MoveRock> ().speed = 3;
			break;
		case "magice6":
			g.AddComponent<OneTrigger> ();
			g.AddComponent<MagicE6> ();
			break;
		case "magic":
			g.AddComponent<OneTrigger> ();
			Holder (g).AddComponent<Magic> ().ball = g;
			break;
		case "rockeggdie":
			g.AddComponent<OneTrigger> ();
			Holder (g).AddComponent<RockEgg> ().speed = 5;
			break;
		case "rockegg":
			g.AddComponent<RockEgg> ().speed = 5;
			break;
		case "rockfall":
			g.AddComponent<RockFallObj> ().speed = 5;
			break;
		case "boosrock":
			g.transform.GetChild (0).gameObject.AddComponent<MoveRock> ().speed = 3;
			break;
		case "e":
		case "e5":
			g.AddComponent<E> ().anim = g.AddComponent<Animator> ();
			break;
		}
		return g;
	}

	static GameObject Holder (GameObject g) {
		var holder = new GameObject (g.tag + "Holder");
		holder.transform.SetParent (g.transform.parent);
		holder.transform.position = g.transform.position;
		g.transform.SetParent (holder.transform);
		return holder;
	}

	// Fills every null public field of an engine or game type: GameObjects start off,
	// components get an active object with that component (whose own fields are filled the same way).
	static void Fill (object owner) {
		foreach (var f in owner.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue (owner) != null) continue;
			var type = f.FieldType;
			if (type == typeof (GameObject)) {
				f.SetValue (owner, Off (new GameObject (f.Name)));
			} else if (typeof (Component).IsAssignableFrom (type)) {
				f.SetValue (owner, Make (f.Name, type, null));
			} else if (typeof (UnityEngine.Object).IsAssignableFrom (type)) {
				var value = (UnityEngine.Object)Activator.CreateInstance (type);
				value.name = f.Name;
				f.SetValue (owner, value);
			}
		}
	}
}
