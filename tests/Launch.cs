using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Every test starts the game as a player would: saved values from the given state, the scene built.
public static class Launch {
	public static Manager Fresh () {
		// Cleared first so no saved value leaks in from an earlier test.
		PlayerPrefs.DeleteAll ();
		Scene.Build ();
		return Manager.Instance;
	}

	// A player who has been through the intro, on the home screen.
	public static Manager Home () {
		PlayerPrefs.DeleteAll ();
		// RunIntro 1 skips the intro, so RunGame then opens the item shop.
		PlayerPrefs.SetInt ("RunIntro", 1);
		PlayerPrefs.Save ();
		Scene.Build ();
		Manager.Instance.LoadingManager ();
		return Manager.Instance;
	}

	// A run under way (the item shop still open over it).
	public static Manager Running () {
		var manager = Home ();
		manager.RunGame ();
		manager.RunOpenBuyItem (); // the run clip's event
		return manager;
	}
}
