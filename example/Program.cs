// The start: builds the scene, then takes one command a line from stdin, each echoed.
//   Type.Method [args]   a tap on a button or an animation event
//   step SECONDS         runs the game
//   pause                sends the application-pause message
//   put TAG DX [Y]       a level object with that tag DX ahead of the player
//   show                 the manager's texts, saved values, the player's state
//   get Type.field[.member]
// Manager.TestBuy*Succses are refused: they are the store's answers (IapUnity.ProcessPurchase), not taps.
// When stdin ends, PlayerPrefs are written.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Reads commands until stdin ends; a command that throws prints its message, and the loop goes
	/// on with the next line.
	/// </summary>
	public static void Main () {
		Scene.Build ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			// Blank lines and lines starting with # are skipped without an echo, so each echoed ">
			// " line has its output right under it.
			if (line.Length == 0 || line.StartsWith ("#")) continue;
			Console.WriteLine ("> " + line);
			try {
				Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				// A game method called through reflection throws TargetInvocationException, and
				// its inner exception carries the game's own message.
				Console.WriteLine ("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
			}
		}
		// As Unity does on quit.
		PlayerPrefs.Save ();
	}

	static void Run (string[] words) {
		// words always has an entry, because blank lines never get here; a missing argument
		// throws, and the error is printed.
		switch (words [0]) {
		case "step":
			Engine.Step (Number (words [1]));
			break;
		case "pause":
			Engine.Pause ();
			break;
		case "put":
			// Without Y, null lets Scene.Put use the player's height plus 0.5.
			var g = Scene.Put (words [1], Number (words [2]), words.Length > 3 ? Number (words [3]) : (float?)null);
			Console.WriteLine (g.tag + " at " + g.transform.position);
			break;
		case "show":
			Show ();
			break;
		case "get":
			var path = words [1].Split ('.');
			// Each later segment goes one member deeper: "get Player.ex1Bullet.0" takes the Player
			// component, then its ex1Bullet list, then item 0, which prints as the GameObject's
			// name with on or off.
			object value = Find (path [0]);
			foreach (var member in path.Skip (1)) {
				value = Member (value, member);
			}
			Console.WriteLine (words [1] + " = " + Print (value));
			break;
		default:
			var call = words [0].Split ('.');
			if (call.Length != 2) throw new ArgumentException ("unknown command " + words [0]);
			if (call [0] == "Manager" && new[] { "TestBuyCoinSuccses", "TestBuyDiamondSuccses", "TestBuyOfferSuccses" }.Contains (call [1])) throw new ArgumentException (words [0] + " is the store's answer, not a tap: buy through Manager.OnClickBuyCoin/Diamond/Offer");
			var target = Find (call [0]);
			// The method is found by name and argument count alone: every word after the command
			// is an argument, and the first public match wins.
			var method = target.GetType ().GetMethods ().FirstOrDefault (m => m.Name == call [1] && m.GetParameters ().Length == words.Length - 1);
			if (method == null) throw new ArgumentException ("no method " + words [0] + " with " + (words.Length - 1) + " arguments");
			// Each word is converted to its parameter's type with the invariant culture, so
			// "IapUnity.OnClick_BuyCoin 2" passes the int 2, and decimals always use a dot.
			var args = method.GetParameters ().Select ((p, i) => Convert.ChangeType (words [i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
			var result = method.Invoke (target, args);
			if (method.ReturnType != typeof (void)) Console.WriteLine (Print (result));
			break;
		}
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Objects are searched in Engine.Objects order, inactive ones included, matching the type's
	/// short name; the first match is used.
	/// </summary>
	static Component Find (string typeName) {
		foreach (var g in Engine.Objects) {
			var c = g.GetComponents<Component> ().FirstOrDefault (x => x.GetType ().Name == typeName);
			if (c != null) return c;
		}
		throw new ArgumentException ("no component " + typeName);
	}

	static object Member (object owner, string name) {
		var type = owner.GetType ();
		// A list is indexed by the segment read as a number; anything else is looked up as a
		// public field, then as a public property.
		if (owner is System.Collections.IList list) return list [int.Parse (name)];
		var field = type.GetField (name);
		if (field != null) return field.GetValue (owner);
		var property = type.GetProperty (name);
		if (property != null) return property.GetValue (owner);
		throw new ArgumentException ("no member " + name + " on " + type.Name);
	}

	static string Print (object value) {
		if (value is GameObject g) return g.name + (g.activeInHierarchy ? " (on)" : " (off)");
		if (value is Text t) return "\"" + t.text + "\"";
		// Floats print with at most three decimals: 1.23456 gives "1.235" and 0.5 gives "0.5".
		if (value is float f) return f.ToString ("0.###", CultureInfo.InvariantCulture);
		return value == null ? "null" : value.ToString ();
	}

	static void Show () {
		var manager = Manager.Instance;
		// Lists every public Text field of Manager whose text is not empty, with newlines shown as
		// \n so each entry stays on one line.
		foreach (var f in typeof (Manager).GetFields ().Where (f => f.FieldType == typeof (Text))) {
			var text = (Text)f.GetValue (manager);
			if (text.text != "") Console.WriteLine ("  " + f.Name + ": " + text.text.Replace ("\n", "\\n"));
		}
		// A key that was never saved reads as 0.
		foreach (var key in new[] { "CoinAmount", "CoinDiamond", "SpeedLevel", "ProtectLevel", "EarmLevel", "LightLevel", "GunLevel", "HighScore" }) {
			Console.WriteLine ("  " + key + " = " + PlayerPrefs.GetInt (key));
		}
		var player = Player.Instance;
		Console.WriteLine ("  player at " + player.transform.position + ", heart " + player.heart + (player.isDeath ? ", dead" : ""));
	}
}
