// Stand-in for the Facebook SDK for Unity (global FB, FBResult, FacebookDelegate): Login always
// succeeds; Feed prints the post it was given. Nothing reaches Facebook.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook { internal static class Placeholder { } }

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
}

public static class FB
{
	public static bool IsLoggedIn { get; set; }

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		Engine.Print("[facebook] login: " + scope);
		if (callback != null) callback(new FBResult());
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		Engine.Print("[facebook] feed: link=" + link + ", name=" + linkName + ", caption=" + linkCaption + ", description=" + linkDescription + ", picture=" + picture);
		if (callback != null) callback(new FBResult());
	}
}
