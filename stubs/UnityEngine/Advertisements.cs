// Stand-in for Unity's ads service (UnityEngine.Advertisements): ready once initialised; an ad
// is only logged, and always reports that it finished.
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
		static bool initialized;

		public static void Initialize(string gameId, bool testMode) { initialized = true; }

		public static bool IsReady(string placementId) => initialized;

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Advert " + placementId);
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
