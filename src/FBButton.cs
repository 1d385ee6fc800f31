/*
 * Unity component that posts a preset link to the player's Facebook feed, logging in first when
 * needed, and opens a fixed Facebook page in the browser. Sharing checks the login state, and when
 * logged out it requests login with LoginCallback, which resumes the post only if login succeeded.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook;
using SampleClassLibrary;

public class FBButton : MonoBehaviour {
	/// <summary>
	/// When true, CallFBFeed passes FeedProperties to FB.Feed; otherwise it passes null.
	/// </summary>
	public bool IncludeFeedProperties;
	
	private string FeedToId = string.Empty;
	
	private string FeedLink = "www.basketballgame.example";
	private string FeedLinkName = "Check out QUAVITIA Slam! The official mobile game of the QUAVITIA!";
	private string FeedLinkCaption = "Download now and get electrified!";
	private string FeedLinkDescription = "QUAVITIA SLAM! is an action-packed 2 vs 2 basketball game featuring all your favorite QUAVITIA teams and players!";
	private string FeedPicture = "http://i.imgur.com/lBnNGLa.png";
	private string FeedMediaSource = string.Empty;
	private string FeedActionName = string.Empty;
	private string FeedActionLink = string.Empty;
	private string FeedReference = string.Empty;
	
	/// <summary>
	/// Nothing in this class adds entries, so when included it is sent empty.
	/// </summary>
	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
	
	public void Share()
	{
		ShareOnFacebook();
	}
	
	public void OpenFacebookPage()
	{
		ShowPage();
	}
	
	private void ShowPageCallback (FBResult result) {
		
		if (!FB.IsLoggedIn) {
			return;
		}
		ShowPage();
	}
	
	private void ShowPage()
	{
		Application.OpenURL("https://www.facebook.com/examplegamepage");
	}
	
	
	
	public void ShareOnFacebook()
	{
		// Logged-in players post at once; others go through login and then LoginCallback.
		if (FB.IsLoggedIn)
			CallFBFeed ();
		else
			CallFBLogin(LoginCallback);
	}
	
	private void CallFBFeed()
	{
		Dictionary<string, string[]> feedProperties = null;
		if (IncludeFeedProperties)
		{
			feedProperties = FeedProperties;
		}
		FB.Feed( 
			FeedToId, 
			FeedLink, 
			FeedLinkName, 
			FeedLinkCaption,
			FeedLinkDescription,
			FeedPicture, 
			FeedMediaSource, 
			FeedActionName, 
			FeedActionLink, 
			FeedReference, 
			feedProperties,
			Callback);
	}
	
	/// <summary>
	/// The feed result is ignored.
	/// </summary>
	protected void Callback(FBResult result)
	{
	}
	
	private void CallFBLogin(FacebookDelegate callback)
	{
		FB.Login("public_profile,email,user_friends", callback);
	}
	
	/// <summary>
	/// If login was cancelled or failed, IsLoggedIn stays false and nothing is posted.
	/// </summary>
	private void LoginCallback(FBResult result)
	{
		if (!FB.IsLoggedIn) { 
			return; 
		}
		
		CallFBFeed();
	}
}
