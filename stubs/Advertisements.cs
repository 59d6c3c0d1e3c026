// A plain stand-in for the ad service, which is not rebuilt here: its rewarded video is always
// reported watched to its end.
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
		public static void Show (string placementId, ShowOptions options) => options.resultCallback (ShowResult.Finished);
	}
}
