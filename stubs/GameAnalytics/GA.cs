// Stand-in for the GameAnalytics Unity SDK: design events are printed as [analytics] lines.
using System.Globalization;
using UnityEngine;

public static class GA
{
	public static readonly GA_API API = new GA_API();
}

public class GA_API
{
	public readonly GA_Design Design = new GA_Design();
}

public class GA_Design
{
	public void NewEvent(string eventName)
	{
		Engine.Print("[analytics] " + eventName);
	}

	public void NewEvent(string eventName, float eventValue)
	{
		Engine.Print("[analytics] " + eventName + " " + eventValue.ToString(CultureInfo.InvariantCulture));
	}
}
