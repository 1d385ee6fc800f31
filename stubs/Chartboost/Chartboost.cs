// Stand-in for the Chartboost SDK: no interstitial is ever shown; an [ad] line says so.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		private readonly string name;

		private CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location)
		{
			Engine.Print("[ad] Chartboost interstitial at " + location + ": none shown");
		}
	}
}
