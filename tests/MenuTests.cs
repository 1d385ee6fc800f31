/*
 * Drives the title, main menu, versus screen, team and player pickers, tutorial and loading
 * screens through a simulated engine, using clicks, frame steps and elapsed seconds. Boot resets
 * the engine and turns off the scene loader's flags. Menu gets past the title after the intro
 * delay, and Versus then opens the single-game versus screen, so each test starts from a known
 * screen. The current picks are read from the shared TeamPlayerSelectionManager instance and
 * checked against the text and sprites the UI shows.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// GameScenes.Register runs only once for all tests of this class; later Boot calls only reset
	/// the engine.
	/// </summary>
	static bool registered;

	static void Boot()
	{
		if (!registered) { GameScenes.Register(); registered = true; }
		Engine.Reset(null, 3);
		// Both loader flags start off in every test; the last test relies on tapToStart being
		// false so the loading screen moves on by itself.
		SceneLoader.showAd = SceneLoader.tapToStart = false;
	}

	static void Menu()
	{
		Boot();
		Engine.LoadScene("ScreenTest");
		// Four seconds is past the intro; the first test shows that a tap after one second is
		// taken as a click but does not open the main menu.
		Engine.Seconds(4);
		Assert.True(Engine.Click("TapToStart"));
	}

	static void Versus()
	{
		Menu();
		Assert.True(Engine.Click("PlaySingleGame"));
		Engine.Step();
	}

	static string Text(string path) { return Engine.Find(path).GetComponent<Text>().text; }
	static TeamPlayerSelectionManager Selection { get { return TeamPlayerSelectionManager.Instance; } }
	/// <summary>
	/// Any n other than 1 gives team2.
	/// </summary>
	static QUAVITIATeamLogo Logo(int n)
	{
		VersusScreen versus = Engine.Find("Screens").GetComponent<VersusScreen>();
		return n == 1 ? versus.team1 : versus.team2;
	}

	/// <summary>
	/// GetComponentsInChildren also returns the roster object's own Image if it has one, so the
	/// count covers every Image in the subtree.
	/// </summary>
	static List<Image> RosterItems(string roster)
	{
		return Engine.Find(roster).transform.GetComponentsInChildren<Image>().ToList();
	}

	[Fact]
	public void TitleTakesTapOnlyAfterIntroThenMainMenuShakes()
	{
		Boot();
		Engine.LoadScene("ScreenTest");
		Engine.Seconds(1);
		Assert.True(Engine.Click("TapToStart"));
		Assert.Null(Engine.Find("PlaySingleGame"));
		Engine.Seconds(3);
		Assert.True(Engine.Click("TapToStart"));
		Assert.Null(Engine.Find("TapToStart"));
		Assert.NotNull(Engine.Find("MainMenu/Lightning"));
		// Two frames after the tap the menu is still off its rest position because of the shake;
		// one second later it is back at zero.
		Engine.Step(2);
		Assert.NotEqual(Vector3.zero, Engine.Find("MainMenu").transform.localPosition);
		Engine.Seconds(1);
		Assert.Equal(Vector3.zero, Engine.Find("MainMenu").transform.localPosition);
		string p1 = Engine.Find("RandomPlayer1").GetComponent<Image>().sprite.name;
		Assert.NotEqual(p1, Engine.Find("RandomPlayer2").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void VersusShowsTwoTeamsAndTeamPickerChangesThatSide()
	{
		Versus();
		Assert.NotEqual(Selection.Team1.TeamID, Selection.Team2.TeamID);
		Assert.Equal(Selection.Team1.TeamID, Selection.Team1Player1.team);
		Assert.Equal(Selection.Team2.TeamID, Selection.Team2Player2.team);
		Assert.Equal(Selection.Team1Player2.firstName + " " + Selection.Team1Player2.lastName, Text("Team1Player2/Name"));
		Assert.Equal(Selection.Team2Player1.steal.ToString(), Text("Team2Player1/Steal"));
		// Every team of the list can be drawn, the last one too.
		HashSet<Teams> drawn = new HashSet<Teams>();
		VersusScreen versus = Engine.Find("Screens").GetComponent<VersusScreen>();
		// Each call redraws the teams, and only team 1's ID is collected; sixty draws must reach
		// all twelve teams.
		for (int i = 0; i < 60; i++) {
			versus.ShowVersusScreen();
			drawn.Add(Selection.Team1.TeamID);
		}
		Assert.Equal(12, drawn.Count);

		BasketballTeam old = Selection.Team1;
		// Opening side 1's picker, stepping once and choosing closes the picker and gives side 1 a
		// new team whose players belong to it.
		Assert.True(Engine.Click("Team1Logo"));
		Engine.Click("Team1Next");
		Engine.Click("Team1Choose");
		Assert.Null(Engine.Find("Team1Roster"));
		Assert.NotEqual(old.TeamID, Selection.Team1.TeamID);
		Assert.NotEqual(Selection.Team2.TeamID, Selection.Team1.TeamID);
		Assert.Equal(Selection.Team1.TeamID, Selection.Team1Player1.team);
		Assert.Equal(Selection.Team1.TeamID, Selection.Team1Player2.team);
		// logoLocation is "logos/" plus the sprite name (see the roster check below), so
		// Substring(6) strips that prefix.
		Assert.Equal(Selection.Team1.logoLocation.Substring(6), Engine.Find("Team1Logo").GetComponent<Image>().sprite.name);
		// The name text is "first last"; Split(' ')[1] takes the second word and so expects a
		// first name with no space.
		Assert.Equal(Selection.Team1Player1.lastName, Text("Team1Player1/Name").Split(' ')[1]);
	}

	[Fact]
	public void TeamPickerLeavesOutOtherTeamAndCentresOwn()
	{
		Versus();
		// With side 1 fixed to Kia, side 2's picker must leave out the "kia" logo and show 11
		// items.
		Logo(1).RandomTeam(Teams.Kia);
		Logo(1).Init();
		List<Image> items = null;
		// The first and the last team of the list are both rotated to the middle.
		foreach (Teams team in new[] { Teams.Alaska, Teams.Ginebra })
		{
			Logo(2).RandomTeam(team);
			Logo(2).Init();
			Engine.Click("Team2Logo");
			Engine.Step();
			items = RosterItems("Team2Roster");
			Assert.Equal(11, items.Count);
			Assert.DoesNotContain(items, i => i.sprite.name == "kia");
			// Only the current team's item is fully opaque. Its index must fall in 4..6 of the 11
			// items, i.e. near the middle, even for the first and last team.
			int lit = items.FindIndex(i => i.color.a == 1);
			Assert.Equal(Selection.Team2.logoLocation, "logos/" + items[lit].sprite.name);
			Assert.InRange(lit, 4, 6);
			Assert.Single(items, i => i.color.a == 1);
		}

		// Next and Previous stop at the ends of the list.
		for (int i = 0; i < 12; i++) Engine.Click("Team2Next");
		// items still holds the list from the last loop pass. Twelve Next clicks over 11 items
		// stop at index 10 instead of wrapping, and twelve Previous clicks stop at 0.
		Assert.Equal(1, items[10].color.a);
		for (int i = 0; i < 12; i++) Engine.Click("Team2Previous");
		Assert.Equal(1, items[0].color.a);

		// A team chosen on one side leaves the other side's open picker.
		Engine.Click("Team1Logo");
		Engine.Click("Team2Choose");
		Engine.Step();
		Assert.DoesNotContain(RosterItems("Team1Roster"), i => "logos/" + i.sprite.name == Selection.Team2.logoLocation);
	}

	[Fact]
	public void PlayerPickerListsOtherPlayersLocksAndBlocksMenuBehind()
	{
		Versus();
		// Fixing the team makes the card names, lock states and stats known values.
		Logo(1).RandomTeam(Teams.Alaska);
		Logo(1).Init();
		Assert.True(Engine.Click("Team1Player1"));
		Engine.Step();
		PlayerRoster[] cards = Engine.Find("PlayerSelection").GetComponentsInChildren<PlayerRoster>();
		// The picker lists only the team's other players, not the one already in the slot.
		Assert.Equal(new[] { "Jomar Liwanag", "Elmer Bituin" }, cards.Select(c => c.GetComponent<QUAVITIAPlayerDetails>().name.text));
		Assert.False(cards[0].lockObject.activeSelf);
		Assert.True(cards[1].lockObject.activeSelf);
		Assert.Equal("3", cards[0].GetComponent<QUAVITIAPlayerDetails>().steal.text);
		// While the picker is open, neither Continue nor the other player slot responds.
		Assert.False(Engine.Click("Continue"));
		Assert.False(Engine.Click("Team1Player2"));

		// A locked card leaves the picker open and the player unchanged.
		cards[1].GetComponent<Button>().onClick.Invoke();
		Assert.NotNull(Engine.Find("PlayerSelection"));
		Assert.Equal("Malakas", Selection.Team1Player1.lastName);

		// An unlocked card replaces the player and closes the picker after one frame.
		cards[0].GetComponent<Button>().onClick.Invoke();
		Engine.Step();
		Assert.Null(Engine.Find("PlayerSelection"));
		Assert.Equal("Liwanag", Selection.Team1Player1.lastName);
		Assert.Equal("Jomar Liwanag", Text("Team1Player1/Name"));
		Assert.True(Engine.Click("Team1Player2"));
		Engine.Step();
		// Slot 2's picker now lists the player who was swapped out and leaves out the one who now
		// holds slot 1.
		Assert.Equal(new[] { "Ramil Malakas", "Elmer Bituin" }, Engine.Find("PlayerSelection").GetComponentsInChildren<PlayerRoster>().Select(c => c.GetComponent<QUAVITIAPlayerDetails>().name.text));
	}

	[Fact]
	public void ContinueShowsTutorialFirstTimeThenLoadingScreenWithTapToStart()
	{
		Versus();
		Engine.Click("Continue");
		Engine.Seconds(5);
		// Five seconds after Continue, the team group sound and the matchup sound have played, and
		// the first tutorial page shows; three taps then lead to the loading scene.
		Assert.Contains("[sound] " + Engine.Find("Screens").GetComponent<VersusScreen>().GetTeamGroupName(Selection.Team1.TeamID) + " (volume 1)", Engine.Output);
		Assert.Contains("[sound] matchup (volume 1)", Engine.Output);
		Assert.Null(Engine.Find("VsScreenFront"));
		Assert.Equal("Move your player with the stick.", Text("Page1"));
		Engine.Click("TapToContinue");
		Engine.Click("TapToContinue");
		Engine.Click("TapToContinue");
		Engine.Step();
		Assert.Equal("LoadingScene", Application.loadedLevelName);

		// The second time (the first-time flag is kept) goes straight to the loading screen.
		Engine.LoadScene("ScreenTest");
		Engine.Seconds(4);
		Engine.Click("TapToStart");
		Engine.Click("PlaySingleGame");
		Engine.Click("Continue");
		Engine.Seconds(5);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Contains(Engine.Output, l => l.StartsWith("[ad] Chartboost"));
		Engine.Seconds(2);
		Assert.Equal("TAP TO START", Text("Progress"));
		BasketballTeam team1 = Selection.Team1;
		Engine.Click("TapToStart");
		Engine.Step(2);
		Assert.Equal("Test_101", Application.loadedLevelName);
		// Assert.Same checks that the selection survives the scene change as the same object.
		Assert.Same(team1, Selection.Team1);
	}

	[Fact]
	public void LoadingScreenShowsProgressAndGoesOnAtOnceWithoutTapToStart()
	{
		Boot();
		// SceneLoader.LoadScene passes through the loading scene first; its progress text ends in
		// "%" until the target scene loads.
		SceneLoader.LoadScene("ScreenTest");
		Engine.Step(2);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.EndsWith("%", Text("Progress"));
		Engine.Seconds(3);
		Assert.Equal("ScreenTest", Application.loadedLevelName);
	}
}
