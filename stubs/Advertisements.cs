// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is shown. Show calls back on the next frame
// (when a real ad would have ended) with `result`, Finished unless a test sets another.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady (string placementId) { return true; }

		internal static readonly List<Action> shown = new List<Action> ();

		public static void Show (string placementId, ShowOptions showOptions) {
			var r = result;
			shown.Add (() => showOptions.resultCallback (r));
		}

		internal static void Finish () {
			var done = shown.ToArray ();
			shown.Clear ();
			foreach (var call in done) call ();
		}
	}
}
