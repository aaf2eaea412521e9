// Stand-in for Unity Ads: no ad is fetched or shown. The host says whether an ad is ready and how the viewer
// leaves it (by default one is ready and is watched to the end), and Show hands that result to the callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool IsReady() => EngineHost.adReady;
		public static void Show(string zoneId, ShowOptions options) => options.resultCallback(EngineHost.adResult);
	}
}
