// Stand-in for the AdBuddiz ad SDK: there is never an ad, so ShowAd answers through
// AdBuddizManager.didFailToShowAd.
using System;
using UnityEngine;

public static class AdBuddizBinding
{
	public static void ShowAd()
	{
		Engine.Print("[ad] AdBuddiz: no ad available");
		AdBuddizManager.FailToShowAd("no ad available");
	}

	public static void LogNative(string text)
	{
		Engine.Print("[ad] AdBuddiz log: " + text);
	}
}

public static class AdBuddizManager
{
	public static event Action<string> didFailToShowAd;
	public static event Action didShowAd;
	public static event Action didHideAd;

	internal static void FailToShowAd(string error)
	{
		if (didFailToShowAd != null) didFailToShowAd(error);
	}
}
