/*
 * Checks the quarter recap scene: scores by quarter, the halftime or final panel, MVP lines,
 * sharing and substitutions, plus service hooks in the match scene. EndOfQuarter builds the static
 * state the recap reads: both selected teams with their first two starters, a stats tracker for
 * each side built by Side, and the quarter number. It then loads the recap and steps one frame.
 * Side puts every point on the first starter and spreads the score over the finished quarters, so
 * the expected text can be worked out by hand.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RecapTests
{
	static bool registered;

	static void Fresh ()
	{
		if (!registered) { GameScenes.Register(); registered = true; }
		Engine.Reset();
		// teamAStats, teamBStats and quarter are static, so they must be cleared between tests.
		BSGameManager.Reset();
	}

	/// <summary>
	/// Leaves the statics as BSGameManager does at a quarter's end: the quarter already bumped, each
	/// side's trackers loaded through player controllers and scored by quarter. One MVP per side.
	/// </summary>
	static void EndOfQuarter (int quarter, int homePoints, int awayPoints)
	{
		Fresh();
		PlayerConfig pc = Resources.Load("Players/Players") as PlayerConfig;
		TeamConfig tc = Resources.Load("Teams/Teams") as TeamConfig;
		var home = pc.GetStarters(Teams.Alaska);
		var away = pc.GetStarters(Teams.Meralco);
		TeamPlayerSelectionManager.Instance.SetTeam1(tc.GetTeam(Teams.Alaska), home[0], home[1]);
		TeamPlayerSelectionManager.Instance.SetTeam2(tc.GetTeam(Teams.Meralco), away[0], away[1]);
		BSGameManager.teamAStats = Side(home, homePoints, quarter);
		BSGameManager.teamBStats = Side(away, awayPoints, quarter);
		BSGameManager.quarter = quarter;
		Engine.LoadScene("quarterrecap");
		Engine.Step();
	}

	/// <summary>The first starter scores every point as twos (one three when odd), one per quarter.</summary>
	static TeamStatsTracker Side (System.Collections.Generic.List<BasketPlayer> starters, int points, int quarter)
	{
		TeamStatsTracker t = new TeamStatsTracker();
		foreach (BasketPlayer p in starters) {
			// Each starter gets a new PlayerController whose id is its currentIndex;
			// GetPlayerStats is then looked up by that same index.
			PlayerController c = new GameObject().AddComponent<PlayerController>();
			c.id = p.currentIndex;
			t.LoadPlayer(c);
		}
		PlayerStatsTracker mvp = t.GetPlayerStats(starters[0].currentIndex);
		mvp.threePointsScored = points % 2;
		// Odd totals get one three and the rest as twos: 21 gives one three and (21 - 3) / 2 = 9
		// twos, and 12 gives six twos.
		mvp.twoPointsScored = (points - 3 * mvp.threePointsScored) / 2;
		// Attempts always double the makes: for 21 points there are 10 makes out of 19 + 1 = 20
		// attempts, which is the "50%" the halftime test expects.
		mvp.twoPointsAttempt = mvp.twoPointsScored * 2 + mvp.threePointsScored;
		mvp.threePointsAttempt = mvp.threePointsScored;
		mvp.assist = 3;
		// Quarters 1 to quarter - 1 are finished. Each gets points / (quarter - 1), and quarter 1
		// also gets the remainder, so 21 over two quarters gives 11 and 10.
		for (int q = 1; q < quarter; q++)
			t.AddScore(points / (quarter - 1) + (q == 1 ? points % (quarter - 1) : 0), q);
		return t;
	}

	static string Text (string path) { return Engine.Find(path).GetComponent<Text>().text; }

	static Animator Panel (string path) { return Engine.Find(path).GetComponent<Animator>(); }

	[Fact]
	public void HalftimeShowsScoresByQuarterAndMVPsThenNextQuarter ()
	{
		// Quarter 3 means two quarters are done, so this is halftime and the third quarter shows
		// 0.
		EndOfQuarter(3, 21, 12);
		BasketPlayer mvp = TeamPlayerSelectionManager.Instance.Team1Player1;
		Assert.Equal("21", Text("QuarterPanel/HomeScore"));
		Assert.Equal("12", Text("QuarterPanel/AwayScore"));
		Assert.NotNull(Engine.Find("QuarterPanel/Quarter2"));
		Assert.Null(Engine.Find("QuarterPanel/Quarter3"));
		Assert.NotNull(Engine.Find("HalftimeLogo"));
		Assert.Null(Engine.Find("FinalLogo"));
		Assert.Equal("11", Text("homeQ1"));
		Assert.Equal("10", Text("homeQ2"));
		Assert.Equal("0", Text("homeQ3"));
		Assert.Equal(mvp.formattedName, Text("homePlayerName"));
		Assert.Equal("21", Text("homePTS"));
		Assert.Equal("50%", Text("homeFGs"));
		Assert.Equal("3", Text("homeAssist"));
		// The halftime panel shows first; the quarter panel opens only after its Continue.
		Assert.True(Panel("HalftimeFinalPanel").GetBool("startShow"));
		Assert.False(Panel("QuarterPanel").GetBool("startShow"));
		Assert.True(Engine.Click("HalftimeFinalPanel/Continue"));
		Assert.True(Panel("QuarterPanel").GetBool("startShow"));
		Assert.True(Engine.Click("QuarterPanel/Continue"));
		Engine.Step();
		Assert.Equal("Test_101", SceneLoader.nextSceneName);
	}

	[Fact]
	public void FinalWithWinnerSharesResultAndReturnsToMenu ()
	{
		// Quarter 5 means four quarters are done; the home side lost 40 to 52, and the shared text
		// says so.
		EndOfQuarter(5, 40, 52);
		Assert.NotNull(Engine.Find("FinalLogo"));
		Assert.Null(Engine.Find("HalftimeLogo"));
		Assert.True(Engine.Click("Share"));
		Assert.Contains(Engine.Output, l => l.StartsWith("[facebook]") && l.Contains("LOST against") && l.Contains("40 to 52"));
		Assert.False(Engine.Click("QuarterPanel/Continue"));
		Assert.True(Engine.Click("HalftimeFinalPanel/Continue"));
		Assert.Equal("ScreenTest", SceneLoader.nextSceneName);
	}

	[Fact]
	public void TieAfterFourthGetsQuarterPanelOnly ()
	{
		// A tie after four quarters shows neither logo, only the quarter panel, and the recap
		// scene stays loaded.
		EndOfQuarter(5, 40, 40);
		Assert.True(Panel("QuarterPanel").GetBool("startShow"));
		Assert.Null(Engine.Find("FinalLogo"));
		Assert.Null(Engine.Find("HalftimeLogo"));
		Assert.False(Engine.Click("HalftimeFinalPanel/Continue"));
		Engine.Step();
		Assert.Equal("quarterrecap", Application.loadedLevelName);
	}

	[Fact]
	public void SubstitutionChangesWhoPlaysNext ()
	{
		EndOfQuarter(2, 6, 4);
		BasketPlayer before = TeamPlayerSelectionManager.Instance.Team1Player1;
		Assert.True(Engine.Click("HomePlayer1"));
		Assert.False(Engine.Click("QuarterPanel/Continue"));
		// Find returns the first card clone; its name text is the player who is expected to come
		// in.
		string picked = Engine.Find("PlayerRoster(Clone)").GetComponent<QUAVITIAPlayerDetails>().name.text;
		Assert.True(Engine.Click("PlayerRoster(Clone)"));
		BasketPlayer after = TeamPlayerSelectionManager.Instance.Team1Player1;
		Assert.NotEqual(before.jerseyNumber, after.jerseyNumber);
		Assert.Equal(after.firstName + " " + after.lastName, picked);
		Assert.Equal(after.formattedName, Text("homePlayer1Text"));
		Assert.Null(Engine.Find("ChooseSubs"));
		Assert.True(Engine.Click("QuarterPanel/Continue"));
	}

	[Fact]
	public void ServicesRunWhereTheGameAndInspectorCallThem ()
	{
		Fresh();
		Engine.LoadScene("Test_101");
		Engine.Step(2);
		Assert.Contains(Engine.Output, l => l.StartsWith("[analytics] SingleTeamSelect:"));
		// These are called directly, as the inspector would, to check that they log.
		AnalyticsManager.instance.GetDeviceModel();
		ScreenshotUpload.instance.TakeScreenshot();
		Assert.Contains("[analytics] StartUp:Devices:" + SystemInfo.deviceModel, Engine.Output);
		Engine.Find("Crowd").GetComponent<CrowdControl>().cheer = true;
		Engine.Find("Scoreboard").GetComponent<ScoreboardDisplay>().Hide = true;
		BSDebugger.instance.offTimer = true;
		string clock = Text("GameClock");
		Engine.Seconds(1.5f);
		// With offTimer set, the clock text stays the same over 1.5 seconds.
		Assert.Equal(clock, Text("GameClock"));
		Assert.True(Engine.Find("Fan0").GetComponent<Animator>().GetBool("StartCheer"));
		Assert.True(Panel("Scoreboard").GetBool("Hide"));
	}
}
