// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not here. It has no
// viewer: an ad "shown" answers with result, Finished unless a test sets another.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized, isShowing;
		public static ShowResult result = ShowResult.Finished;

		public static void Initialize(string gameId) { isInitialized = true; }

		public static bool isReady(string placementId) => isInitialized;

		public static void Show(string placementId, ShowOptions showOptions)
		{
			isShowing = true;
			showOptions.resultCallback(result);
			isShowing = false;
		}
	}
}
