// Stand-in for the video ad service. No ad network is behind it: it is ready once initialized,
// shows nothing, and reports a rewarded video as watched to its end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool ready;

		public static void Initialize(string gameId, bool testMode) => ready = true;
		public static bool IsReady() => ready;
		public static bool IsReady(string placementId) => ready;
		public static void Show() => Debug.Log("Advertisement: no ad network, nothing shown");
		public static void Show(string placementId, ShowOptions options) => options.resultCallback(ShowResult.Finished);
	}
}
