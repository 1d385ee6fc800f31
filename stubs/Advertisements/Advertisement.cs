// Stand-in for Unity Ads (UnityEngine.Advertisements): not supported here and never ready.
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public bool pause;
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool allowPrecache;

		public static bool isSupported
		{
			get { return false; }
		}

		public static void Initialize(string appId, bool testMode)
		{
		}

		public static bool isReady(string zoneId = null)
		{
			return false;
		}

		public static void Show(string zoneId = null, ShowOptions options = null)
		{
			Engine.Print("[ad] Unity Ads: no ad shown");
		}
	}
}
