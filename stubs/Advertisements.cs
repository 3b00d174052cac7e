// Stand-in for the ads service (UnityEngine.Advertisements). Not the service: it shows no ad. An
// initialised service is ready, and Show ends at once with Finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		/// <summary>A test may clear it to reach the "no ad" branches.</summary>
		public static bool isInitialized { get; set; }
		/// <summary>How many times Initialize ran.</summary>
		public static int initializeCount { get; set; }
		/// <summary>How many ads were shown.</summary>
		public static int shownCount { get; set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			initializeCount++;
		}

		public static bool IsReady() { return isInitialized; }
		public static bool IsReady(string placementId) { return isInitialized; }

		public static void Show(string placementId, ShowOptions options)
		{
			shownCount++;
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
