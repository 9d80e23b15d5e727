// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is shown. Show calls back at once with
// `result`, Finished unless a test sets another.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady (string placementId) { return true; }

		public static void Show (string placementId, ShowOptions showOptions) {
			showOptions.resultCallback (result);
		}
	}
}
