/*
 * Runs the between-quarters scene. Start takes the two TeamStatsTracker objects held on
 * BSGameManager and fills the quarter recap and the halftime/final recap with logos, names,
 * per-quarter and total scores and MVP lines. It then picks which panel animates in, treating
 * BSGameManager.quarter - 1 as the quarter just played. After the second quarter the halftime
 * panel shows with a Unity Ads video; after the fourth or later, with unequal scores, the final
 * panel shows with an AdBuddiz ad. HalfTimeFinalHide then either loads ScreenTest or falls through
 * to the quarter panel, and Hide loads Test_101. Roster substitutions refresh player names through
 * OnSubstitute, and the share button posts to Facebook, logging in first when needed.
 */
using UnityEngine;

using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using DarkTonic;
using DarkTonic.MasterAudio;
using System;

public class QuarterScreen : MonoBehaviour 
{
	/// <summary>
	/// Recap panel shown between ordinary quarters, and again after the halftime panel is
	/// dismissed.
	/// </summary>
	public Animator quarterPanel;
	/// <summary>
	/// One Animator serves both the halftime and the final recap; which logo is switched on decides
	/// which one it is.
	/// </summary>
	public Animator halftimePanel;
	public QuarterRecap quarterRecap;
	public HalfTimeFinalRecap halftimefinalrecap;
	
	public bool isShown;
	public System.Action hideCallback;

	public TeamStatsTracker teamA;
	public TeamStatsTracker teamB;

	/// <summary>
	/// Overall scores copied in Start; HalfTimeFinalHide and UpdateFBFeedStrings compare them to
	/// tell a decided game from a tied one that goes on.
	/// </summary>
	public int scoreA;
	public int scoreB;
	/// <summary>
	/// Substitution panel toggled by ShowPlayerRoster and HidePlayerRoster.
	/// </summary>
	public GameObject ChooseSubs;

	/// <summary>
	/// In Start, player1 and player2 are bound to team A, and player3 and player4 to team B.
	/// </summary>
	public QUAVITIATeamPlayer player1;
	public QUAVITIATeamPlayer player2;
	public QUAVITIATeamPlayer player3;
	public QUAVITIATeamPlayer player4;

	public PlayerRosterController playerRosterController; 

	private PlayerConfig playerConfig;
	private TeamConfig teamConfig;

	private BasketballTeam team1Stats;
	private BasketballTeam team2Stats;

	private bool adLoaded = true;
	
	/// <summary>
	/// Ads are initialized in Awake so that Advertisement.isReady can be queried later in Start.
	/// The second argument turns test mode off.
	/// </summary>
	void Awake()
	{
		if(Advertisement.isSupported) {
			Advertisement.allowPrecache = true;
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log("Platform not supported");
		}
	}

	// Use this for initialization
	void Start () 
	{
		// The "as" casts give null if the loaded asset is missing or of another type, and later
		// lookups depend on both configs.
		teamConfig = Resources.Load("Teams/Teams") as TeamConfig;
		playerConfig = Resources.Load("Players/Players") as PlayerConfig;

		// The name labels in ReloadPlayers are refreshed on every substitution made in the roster
		// panel.
		playerRosterController.OnSubstitute += ReloadPlayers;

		// The debug branch builds fresh trackers and seeds the selection manager with the first
		// two configured players of Purefoods and Ginebra.
		if(isDebug)
		{
			teamA = new TeamStatsTracker();
			teamB = new TeamStatsTracker();

			BasketPlayer teamABasketPlayer1 = playerConfig.GetPlayersOfTeam(Teams.Purefoods)[0];
			BasketPlayer teamABasketPlayer2 = playerConfig.GetPlayersOfTeam(Teams.Purefoods)[1];

			BasketPlayer teamBBasketPlayer1 = playerConfig.GetPlayersOfTeam(Teams.Ginebra)[0];
			BasketPlayer teamBBasketPlayer2 = playerConfig.GetPlayersOfTeam(Teams.Ginebra)[1];

			TeamPlayerSelectionManager.Instance.SetTeam1(teamConfig.GetTeam(Teams.Purefoods),teamABasketPlayer1,teamABasketPlayer2);	
			TeamPlayerSelectionManager.Instance.SetTeam2(teamConfig.GetTeam(Teams.Ginebra),teamBBasketPlayer1,teamBBasketPlayer2);
		}
		else
		{
			// Outside debug, the trackers are shared with gameplay through static fields, so the
			// scores and quarter totals here are the live match values.
			teamA = BSGameManager.teamAStats;
			teamB = BSGameManager.teamBStats;
		}

		// Team IDs come from the selection manager; with no Team1 selected, the screen falls back
		// to Purefoods against Ginebra.
		if(TeamPlayerSelectionManager.Instance.Team1 != null)
		{
			teamA.SetTeam(TeamPlayerSelectionManager.Instance.Team1.TeamID);
			teamB.SetTeam(TeamPlayerSelectionManager.Instance.Team2.TeamID);
		}
		else
		{
			teamA.SetTeam(Teams.Purefoods);
			teamB.SetTeam(Teams.Ginebra);
		}


		// These are the team config entries, used here for logo paths and display names.
		team1Stats = teamConfig.GetTeam(teamA.GetTeam());
		team2Stats = teamConfig.GetTeam(teamB.GetTeam());

		player1.TeamChanged(teamA.GetTeam(),true,false);
		player2.TeamChanged(teamA.GetTeam(),true,false);
		player3.TeamChanged(teamB.GetTeam(),true,false);
		player4.TeamChanged(teamB.GetTeam(),true,false);

		scoreA = teamA.GetOverallScore();
		scoreB = teamB.GetOverallScore();

		quarterRecap.homeLogo.sprite =  Resources.Load<Sprite>(team1Stats.logoLocation);
		quarterRecap.awayLogo.sprite = Resources.Load<Sprite>(team2Stats.logoLocation);
		
		halftimefinalrecap.homeLogo.sprite = quarterRecap.homeLogo.sprite;
		halftimefinalrecap.awayLogo.sprite = quarterRecap.awayLogo.sprite;

		// Appending string.Empty turns the int into its decimal text.
		quarterRecap.HomeScore.text = scoreA+string.Empty;
		quarterRecap.AwayText.text = scoreB+string.Empty;

		halftimefinalrecap.homeScore.text = scoreA+string.Empty;
		halftimefinalrecap.awayScore.text = scoreB+string.Empty;

		halftimefinalrecap.homeName.text = team1Stats.displayName;
		halftimefinalrecap.awayName.text = team2Stats.displayName;

		// GetQuarterScore takes quarter numbers 1 to 4, while the label arrays are indexed 0 to 3.
		halftimefinalrecap.homeQuarterScores[0].text = teamA.GetQuarterScore(1)+string.Empty;
		halftimefinalrecap.homeQuarterScores[1].text = teamA.GetQuarterScore(2)+string.Empty;
		halftimefinalrecap.homeQuarterScores[2].text = teamA.GetQuarterScore(3)+string.Empty;
		halftimefinalrecap.homeQuarterScores[3].text = teamA.GetQuarterScore(4)+string.Empty;
		
		halftimefinalrecap.awayQuarterScores[0].text = teamB.GetQuarterScore(1)+string.Empty;
		halftimefinalrecap.awayQuarterScores[1].text = teamB.GetQuarterScore(2)+string.Empty;
		halftimefinalrecap.awayQuarterScores[2].text = teamB.GetQuarterScore(3)+string.Empty;
		halftimefinalrecap.awayQuarterScores[3].text = teamB.GetQuarterScore(4)+string.Empty;

		halftimefinalrecap.homeTotalScore.text = scoreA+string.Empty;
		halftimefinalrecap.awayTotalScore.text = scoreB+string.Empty;

		// Only the quarter argument is used by ShowQuarterScreen.
		ShowQuarterScreen(teamA.GetTeam(),scoreA,teamB.GetTeam(),scoreB, BSGameManager.quarter);
		ReloadPlayers();

		if(!isDebug)
		{
			GetMVPs();
		}

		// Worked cases: quarter 3 gives 2, so the halftime panel shows. Quarter 5 at 98-95 shows
		// the final panel. Quarter 5 at 90-90, or quarter 4, shows the plain quarter panel.
		if (BSGameManager.quarter - 1 == 2 || (BSGameManager.quarter - 1 >= 4 && scoreA != scoreB))
		{
			if(BSGameManager.quarter - 1 == 2)
			{
				halftimefinalrecap.HalftimeLogo.SetActive(true);
				// Music is muted while the ad plays. The result callback unmutes it whatever the
				// result was, and pause stops the game during the ad.
				if (Advertisement.isReady(null))
				{
					MasterAudio.MuteAllPlaylists();
					ShowOptions showOptions = new ShowOptions();
					showOptions.pause= true;
					showOptions.resultCallback = result => 
					{
						MasterAudio.UnmuteAllPlaylists();
						Debug.Log(result.ToString());
					};
					Advertisement.Show(null,showOptions);
				}

				// The halftime panel is triggered whether or not an ad was ready.
				halftimePanel.SetTrigger("startShow");
			}
			else
			{
				halftimefinalrecap.FinalLogo.SetActive(true);
				// AdBuddiz show, fail and hide events are only logged, by the handlers registered
				// in OnEnable.
				AdBuddizBinding.ShowAd();
				halftimePanel.SetTrigger("startShow");
			}
		}
		else
		{
			quarterPanel.SetTrigger("startShow");
		}
		
	}
	
	/// <summary>
	/// Asks each tracker for its MVP and looks that player up by ID for name and portrait. It then
	/// writes the stat lines. Field goal percentage is scaled from a fraction: 0.456 becomes 45.6,
	/// rounded to 46, shown as "46%".
	/// </summary>
	public void GetMVPs()
	{


		PlayerStatsTracker mvp1 = teamA.GetMVP ();
		BasketPlayer mvp1Player = playerConfig.GetPlayer (mvp1.GetID ());

		halftimefinalrecap.homePlayerName.text = mvp1Player.formattedName;
		halftimefinalrecap.homeMVP.sprite = Resources.Load <Sprite> (mvp1Player.portraitLocation); 
		halftimefinalrecap.homeFGs.text = Mathf.RoundToInt(mvp1.fieldGoalPercentage * 100) + "%";
		halftimefinalrecap.home3pts.text = mvp1.threePointsScored + string.Empty;
		halftimefinalrecap.homeDunks.text = mvp1.dunksSuccess + string.Empty;
		halftimefinalrecap.homePTS.text = mvp1.score + string.Empty;
		halftimefinalrecap.homeAssist.text = mvp1.assist + string.Empty;
		halftimefinalrecap.homeSteal.text = mvp1.stealSuccess + string.Empty;
		halftimefinalrecap.homeBlocks.text = mvp1.blockSuccess + string.Empty;
		halftimefinalrecap.homeRebound.text = mvp1.reboundSuccess + string.Empty;
		
		
		PlayerStatsTracker mvp2 = teamB.GetMVP ();
		BasketPlayer mvp2Player = playerConfig.GetPlayer (mvp2.GetID ());
		
		halftimefinalrecap.awayPlayerName.text = mvp2Player.formattedName;
		halftimefinalrecap.awayMVP.sprite = Resources.Load <Sprite> (mvp2Player.portraitLocation); 
		halftimefinalrecap.awayFGs.text = Mathf.RoundToInt(mvp2.fieldGoalPercentage * 100) + "%";
		halftimefinalrecap.away3pts.text = mvp2.threePointsScored + string.Empty;
		halftimefinalrecap.awayDunks.text = mvp2.dunksSuccess + string.Empty;
		halftimefinalrecap.awayPTS.text = mvp2.score + string.Empty;
		halftimefinalrecap.awayAssist.text = mvp2.assist + string.Empty;
		halftimefinalrecap.awaySteal.text = mvp2.stealSuccess + string.Empty;
		halftimefinalrecap.awayBlocks.text = mvp2.blockSuccess + string.Empty;
		halftimefinalrecap.awayRebound.text = mvp2.reboundSuccess + string.Empty;

	}
	
	/// <summary>
	/// Reads the two players each team currently has on court from the selection manager. It runs
	/// at Start and after each substitution.
	/// </summary>
	public void ReloadPlayers()
	{
		TeamPlayerSelectionManager singleton = TeamPlayerSelectionManager.Instance;

		quarterRecap.homePlayer1Text.text = singleton.Team1Player1.formattedName;
		quarterRecap.homePlayer2Text.text = singleton.Team1Player2.formattedName;
		
		quarterRecap.awayPlayer1Text.text = singleton.Team2Player1.formattedName;
		quarterRecap.awayPlayer2Text.text = singleton.Team2Player2.formattedName;
		
	}

	public void ShowPlayerRoster()
	{
		ChooseSubs.SetActive(true);
	}

	public void HidePlayerRoster()
	{
		ChooseSubs.SetActive(false);
	}

	/// <summary>
	/// Uses the same decided-game test as Start. A finished game leaves through the loading scene;
	/// halftime, or a tie after regulation, swaps the halftime panel for the quarter panel.
	/// </summary>
	public void HalfTimeFinalHide()
	{
		if(BSGameManager.quarter - 1 >= 4 && scoreA != scoreB)
		{
			SceneLoader.LoadScene("ScreenTest");
		}
		else
		{
			halftimePanel.SetTrigger("startHide");
			quarterPanel.SetTrigger("startShow");
		}
	}

	/// <summary>
	/// Goes through SceneLoader's loading scene rather than loading Test_101 directly.
	/// </summary>
	public void Hide()
	{
		SceneLoader.LoadScene("Test_101");
	}
	
	/// <summary>
	/// The quarter that was just played is passed to the recap, e.g. 3 becomes 2.
	/// </summary>
	public void ShowQuarterScreen(Teams homeTeam, int homeScore, Teams awayTeam, int awayScore, int quarter)
	{
		quarterRecap.UpdateInfo(quarter-1);
	}

	private bool isDebug;

	/// <summary>
	/// With no active session, the login callback posts the feed once login succeeds.
	/// </summary>
	public void ShareOnFacebook()
	{
		if (FB.IsLoggedIn)
		{
			CallFBFeed();
		}
		else
		{
			CallFBLogin();
		}
	}
	
	/// <summary>
	/// Chooses text by the same decided-game test. A win or loss is judged from team A's side, and
	/// a tie never reaches that branch. Every other moment uses the halftime wording.
	/// </summary>
	private void UpdateFBFeedStrings() {
		if(BSGameManager.quarter - 1 >= 4 && scoreA != scoreB)
		{

			if(scoreA>scoreB)
			{
				FeedLinkDescription = string.Format("I played {0} and WON against {1} with the final score of {2} to {3}!.", TeamPlayerSelectionManager.Instance.Team1.displayName, TeamPlayerSelectionManager.Instance.Team2.displayName, scoreA+string.Empty, scoreB+string.Empty);
				FeedLinkCaption = "Experience the same thrill in QUAVITIA Slam! The first official game of the QUAVITIA.";
			}
			else
			{
				FeedLinkDescription = string.Format("I played {0} and LOST against {1} with the final score of {2} to {3}!.", TeamPlayerSelectionManager.Instance.Team1.displayName,TeamPlayerSelectionManager.Instance.Team2.displayName, scoreA+string.Empty, scoreB+string.Empty);
				FeedLinkCaption = "Experience the same thrill in QUAVITIA Slam! The first official game of the QUAVITIA.";
			}
		}
		else
		{
			FeedLinkName = "QUAVITIA Slam! Halftime!";
			FeedLinkDescription = string.Format("Its Halftime and I'm playing {0} against {1}. ", TeamPlayerSelectionManager.Instance.Team1.displayName, TeamPlayerSelectionManager.Instance.Team2.displayName);
			FeedLinkCaption = "Experience the same thrill in QUAVITIA Slam! The first official game of the QUAVITIA.";
		}

			
	}

	/// <summary>
	/// These fields become the FB.Feed arguments; empty strings leave the matching feed parameters
	/// unused.
	/// </summary>
	private string FeedToId = string.Empty;
	private string FeedLink = "www.hoopsgame.example";
	private string FeedLinkName = "QUAVITIA Slam";
	private string FeedLinkCaption = "link caption";
	private string FeedLinkDescription="Link description";
	private string FeedPicture = "http://i.imgur.com/lBnNGLa.png";
	private string FeedMediaSource = string.Empty;
	private string FeedActionName = string.Empty;
	private string FeedActionLink = string.Empty;
	private string FeedReference = string.Empty;
	/// <summary>
	/// While false, the properties dictionary is ignored and null is passed to FB.Feed.
	/// </summary>
	private bool IncludeFeedProperties = false;
	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
	
	/// <summary>
	/// The strings are rebuilt just before posting so that the post carries the current scores.
	/// </summary>
	void CallFBFeed() 
	{
		UpdateFBFeedStrings();
		
		Dictionary<string, string[]> feedProperties = null;
		if (IncludeFeedProperties) {
			feedProperties = FeedProperties;
		}
		FB.Feed(
			toId: FeedToId,
			link: FeedLink,
			linkName: FeedLinkName,
			linkCaption: FeedLinkCaption,
			linkDescription: FeedLinkDescription,
			picture: FeedPicture,
			mediaSource: FeedMediaSource,
			actionName: FeedActionName,
			actionLink: FeedActionLink,
			reference: FeedReference,
			properties: feedProperties,
			callback: Callback
			);
	}
	
	/// <summary>
	/// The feed result is not inspected.
	/// </summary>
	protected void Callback(FBResult result) {
	}
	
	void CallFBLogin() 
	{
		// Requests these read permissions; the post follows only through LoginCallback.
		FB.Login("public_profile,email,user_friends", LoginCallback);
	}
	
	/// <summary>
	/// Posts only when login succeeded; a cancelled or failed login ends with nothing posted.
	/// </summary>
	void LoginCallback(FBResult result) 
	{
		if (FB.IsLoggedIn)
		{
			CallFBFeed();
			return;
		}
		else
		{
			return;
		}
	}

	/// <summary>
	/// The AdBuddiz events are static, so handlers are added on enable and removed on disable to
	/// keep a disabled or destroyed screen from being called.
	/// </summary>
	void OnEnable()
	{
		AdBuddizManager.didFailToShowAd += didFailToShowAd;
		AdBuddizManager.didShowAd += didShowAd;
		AdBuddizManager.didHideAd += didHideAd;
		
	}
	void OnDisable()
	{
		AdBuddizManager.didFailToShowAd -= didFailToShowAd;
		AdBuddizManager.didShowAd -= didShowAd;
		AdBuddizManager.didHideAd -= didHideAd;
		
	}	
	
	/// <summary>
	/// The three ad handlers write to both the native log and the Unity console.
	/// </summary>
	void didFailToShowAd(string adBuddizError)
	{
		AdBuddizBinding.LogNative("DidFailToShowAd: " + adBuddizError);
		Debug.Log("Unity: DidFailToShowAd: " + adBuddizError);
	}
	
	void didShowAd()
	{
		AdBuddizBinding.LogNative("DidShowAd");
		Debug.Log("Unity: DidShowAd");
	}
	
	void didHideAd()
	{
		AdBuddizBinding.LogNative("DidHideAd");
		Debug.Log("Unity: DidHideAd");
	}
	
}
