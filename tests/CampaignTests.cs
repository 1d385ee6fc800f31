/*
 * xUnit tests that drive the campaign through its UI: open a save slot, choose a team and
 * conference, play elimination rounds and then playoffs by typing scores and clicking, and check
 * that slots resume after a restart. The static constructor registers the game scenes plus
 * CampaignOnly, which builds only the campaign panels under a new Canvas. xUnit makes a new
 * instance for each test, so each test gets its own temp data folder. Restart resets the Engine on
 * that folder with seed 7 and reloads, and so behaves like a new start of the program that reads
 * the same saves. Open, Choose and Play wrap the clicks and steps each screen needs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CampaignTests
{
	/// <summary>
	/// A new GUID per instance gives every test its own folder, so saves written by one test are
	/// never read by another.
	/// </summary>
	string data = Path.Combine(Path.GetTempPath(), "campaign-" + System.Guid.NewGuid().ToString("N"));

	static CampaignTests ()
	{
		GameScenes.Register();
		Application.RegisterScene("CampaignOnly", () => CampaignPanels.Build(new GameObject("Canvas"), null).gameObject.SetActive(true));
	}

	// A (re)started program showing the save page; the same data folder keeps the saves.
	void Restart ()
	{
		// The seed is the same on every restart, so simulated results repeat between runs.
		Engine.Reset(data, 7);
		Engine.LoadScene("CampaignOnly");
		Engine.Step();
	}

	static string Text (string path) { return Engine.Find(path).GetComponent<Text>().text; }

	static void Open (string slot)
	{
		// Click returning false fails the test at once when the named button cannot be clicked.
		Assert.True(Engine.Click(slot));
		// It steps twice after the click, because callers look up the next screen right away.
		Engine.Step(2);
	}

	static void Choose (string team, string conference)
	{
		Assert.True(Engine.Click(team));
		Assert.True(Engine.Click(conference));
		Engine.Step();
	}

	static void Play (string button, int mine, int theirs, int times = 1)
	{
		for (int i = 0; i < times; i++) {
			// Both scores are typed before every click, since each click submits the values in the
			// fields.
			Engine.Type("MyScore", mine.ToString());
			Engine.Type("EnemyScore", theirs.ToString());
			Assert.True(Engine.Click(button));
		}
	}

	static Playoffs PlayOffsToTheEnd ()
	{
		Engine.Step();
		Playoffs playoffs = CampaignManager.instance.GetPlayoffsInfo();
		// The loop allows 15 games at most: a team that plays every series to the end needs 3 + 5
		// + 7 = 15 games for best-of-three, five and seven. It stops as soon as status leaves
		// ongoing.
		for (int i = 0; i < 15 && playoffs.status == DataStatus.ongoing; i++) {
			Play("PlayGame", 90, 50);
		}
		return playoffs;
	}

	[Fact]
	public void NewSlotPlaysEliminationAndPlayoffsToTheFinal ()
	{
		Engine.Reset(data, 7);
		Engine.LoadScene("ScreenTest");
		Engine.Seconds(4);
		Engine.Click("TapToStart");
		Engine.Seconds(3);
		Assert.True(Engine.Click("Campaign"));
		Engine.Step();
		Open("Save1");
		// The team screen must offer 12 team buttons.
		Assert.Equal(12, Engine.Find("TeamScreen").transform.childCount);
		Choose("Kia", "Governors");
		Assert.Null(Engine.Find("TeamScreen"));
		Assert.StartsWith("ROUND 1\n\n", Text("RoundBoard"));
		Assert.Equal("wins 0 | 0 lose", Text("Standings/Kia"));

		Play("PlayRound", 90, 50);
		// Kia's first elimination opponent is read from the saved elimination data, so the
		// expected result line does not depend on the seed.
		string firstEnemy = CampaignManager.instance.GetEliminationInfo().elimTeams.First(t => t.team == Teams.Kia).matchUps[0].enemy.ToString();
		Assert.StartsWith("Round 1 Result\n\n[WIN] Kia 90 == 50 " + firstEnemy + " [LOST]", Text("RoundResult"));
		// The twelve teams pair into 6 games, so the result text has the heading plus 6 blocks, 7
		// in all.
		Assert.Equal(7, Text("RoundResult").Split("\n\n").Length);
		Assert.StartsWith("ROUND 2\n\n", Text("RoundBoard"));
		Assert.Equal("wins 1 | 0 lose", Text("Standings/Kia"));

		// A score that is not a number is refused before anything changes.
		Engine.Type("MyScore", "ninety");
		// With the bad score the click only logs an error about the format, and the board stays on
		// round 2.
		Engine.Click("PlayRound");
		Assert.Contains(Engine.Output, l => l.StartsWith("[error]") && l.Contains("Format"));
		Assert.StartsWith("ROUND 2\n\n", Text("RoundBoard"));

		// Ten more rounds make 11 in all, one against each other team, after which the elimination
		// screen is gone.
		Play("PlayRound", 90, 50, 10);
		Assert.Null(Engine.Find("EliminationScreen"));
		Playoffs playoffs = PlayOffsToTheEnd();
		Assert.StartsWith("[4] Kia [WIN]", Text("Final1"));
		Assert.Equal(playoffs.finalBracket[0].teamB.ToString(), Text("Opponent"));
		Assert.Equal(DataStatus.completed, playoffs.status);
		// All 11 matchups hold Kia's score of 90, so the refused "ninety" did not record a game.
		Assert.Equal(11, CampaignManager.instance.GetEliminationInfo().elimTeams.First(t => t.team == Teams.Kia).matchUps.Count(m => m.myScore == 90));
	}

	[Fact]
	public void RoundRobinMeetsEveryOtherTeamOnceInElevenRounds ()
	{
		Engine.Reset(data);
		// The logic runs on a bare new GameObject with no scene, so only its own round-robin
		// methods are tested.
		EliminationLogic logic = new GameObject().AddComponent<EliminationLogic>();
		logic.elimTeams = EliminationLogic.CreateRoundRobin();
		HashSet<string> pairs = new HashSet<string>();
		// After eleven rounds CheckIfNewRoundAvailable becomes false and the loop exits with
		// currentRound at 12.
		for (logic.currentRound = 1; logic.CheckIfNewRoundAvailable(); logic.currentRound++) {
			List<CurrentBattle> games = logic.GetRoundMatchup();
			Assert.Equal(12, games.SelectMany(g => new[] { g.teamA, g.teamB }).Distinct().Count());
			foreach (CurrentBattle g in games) {
				// Each pair is keyed with the lower team first, so A-B and B-A count as one; Add
				// returns false on a repeat and fails the test.
				Assert.True(pairs.Add((int)g.teamA < (int)g.teamB ? g.teamA + "-" + g.teamB : g.teamB + "-" + g.teamA));
			}
		}
		Assert.Equal(12, logic.currentRound);
		// 66 is 12 × 11 / 2, every pair of twelve teams exactly once.
		Assert.Equal(66, pairs.Count);
	}

	[Fact]
	public void TieForEighthTakesThePlayersTeamAndSeedsItAgainstTheFirst ()
	{
		Restart();
		Open("Save1");
		Choose("Ginebra", "QUAVITIACup");
		EliminationLogic logic = Object.FindObjectOfType<EliminationLogic>();
		foreach (EliminationTeam t in logic.elimTeams) {
			// Teams below Purefoods in the enum get 10 wins and the rest get 5.
			t.wins = t.team < Teams.Purefoods ? 10 : 5;
		}
		logic.GetEliminationTeam(Teams.Ginebra).wins = 4;
		// With Ginebra on 4 the method returns null, and the slot still opens on the elimination
		// screen.
		Assert.Null(logic.ComputeEliminationResults());
		Assert.Equal(CampaignScreenResult.Elimination, CampaignManager.instance.LoadCampaign("save1"));

		logic.GetEliminationTeam(Teams.Ginebra).wins = 5;
		List<Teams> teams = logic.ComputeEliminationResults();
		// With Ginebra on 5, the expected eight are teams 0 to 6 plus Ginebra, and Ginebra is
		// placed last.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 11 }, teams.Select(t => (int)t).OrderBy(t => t));
		Assert.Equal(Teams.Ginebra, teams[7]);
		List<RoundBracket> quarter = CampaignManager.instance.GetPlayoffsInfo().quarterBracket;
		for (int i = 0; i < 4; i++) {
			// Quarter i pairs seed i with seed 7 − i: first against eighth, second against
			// seventh, and so on.
			Assert.Equal(new[] { teams[i], teams[7 - i] }, new[] { quarter[i].teamA, quarter[i].teamB });
		}
		Assert.Equal(CampaignScreenResult.Playoffs, CampaignManager.instance.LoadCampaign("save1"));
	}

	[Fact]
	public void PlayoffWinnersMoveUpTheBracketsInBestOfThreeFiveAndSeven ()
	{
		Restart();
		Open("Save1");
		Choose("Kia", "Commissioner");
		// Kia is not among the eight, so every series is decided by the simulation.
		CampaignManager.instance.StartingPlayoffs(Enumerable.Range(0, 9).Where(t => t != (int)Teams.Kia).Select(t => (Teams)t).ToList());
		// The restart and reopen load the playoffs from the save rather than from the objects
		// already in memory.
		Restart();
		Open("Save1");
		PlayOffsLogic logic = Object.FindObjectOfType<PlayOffsLogic>();
		int days = 0;
		while (logic.currentRound == PlayOffRound.Quarter) { logic.SubmitScoreWithOthers(90, 50); days++; }
		// Each call plays one day of every quarter series, and best of three ends in 2 or 3 days.
		Assert.InRange(days, 2, 3);
		Assert.True(logic.quarterBracket.All(b => System.Math.Max(b.teamAWins, b.teamBWins) == 2));
		Teams[] Winners (List<RoundBracket> b) { return b.Select(x => x.status == BracketStatus.TeamAWinner ? x.teamA : x.teamB).ToArray(); }
		Teams[] q = Winners(logic.quarterBracket);
		// The semis pair the winner of quarter 1 with that of quarter 4, and quarter 2 with
		// quarter 3.
		Assert.Equal(new[] { q[0], q[3], q[1], q[2] }, logic.semiBracket.SelectMany(b => new[] { b.teamA, b.teamB }));
		Assert.StartsWith("[0] " + q[0], Text("Semi1"));

		while (logic.currentRound == PlayOffRound.Semi) { logic.SubmitScoreWithOthers(90, 50); }
		Teams[] s = Winners(logic.semiBracket);
		Assert.Equal(new[] { s[0], s[1] }, new[] { logic.finalBracket[0].teamA, logic.finalBracket[0].teamB });
		for (days = 0; CampaignManager.instance.GetPlayoffsInfo().status == DataStatus.ongoing; days++) { logic.SubmitScoreWithOthers(90, 50); }
		// A best-of-seven final lasts 4 to 7 days and ends with 4 wins for one side.
		Assert.InRange(days, 4, 7);
		Assert.Equal(4, System.Math.Max(logic.finalBracket[0].teamAWins, logic.finalBracket[0].teamBWins));
	}

	[Fact]
	public void SlotResumesItsScreenAndRoundAfterARestartUntilDeleted ()
	{
		Restart();
		Open("Save2");
		Assert.NotNull(Engine.Find("TeamScreen"));
		// The inspector's rebuild makes one button a team and nothing else.
		Engine.Find("TeamScreen").GetComponent<TeamGridOrganizer>().CreateTeamButtons = true;
		// The rebuild happens on the next step after the flag is set.
		Engine.Step();
		// The rebuilt grid has one child per Teams value, and each button is renamed, so none
		// keeps the (Clone) name.
		Assert.Equal(System.Enum.GetValues(typeof(Teams)).Length, Engine.Find("TeamScreen").transform.childCount);
		Assert.Null(Engine.Find("TeamButton(Clone)"));
		Engine.Click("Alaska");
		// Clicking a team saves the slot at once, before any restart.
		Assert.Equal(CampaignScreenResult.Conference, CampaignManager.instance.LoadCampaign("save2"));

		Restart();
		Open("Save1");
		Choose("Kia", "Governors");
		Play("PlayRound", 90, 50, 3);
		Restart();
		Open("Save1");
		// After 3 rounds and a restart the slot resumes on round 4 with Kia at 3 wins.
		Assert.StartsWith("ROUND 4\n\n", Text("RoundBoard"));
		Assert.Equal("wins 3 | 0 lose", Text("Standings/Kia"));
		// Eight more rounds finish the eleven, then a step lets the playoffs appear before the
		// first playoff game is played.
		Play("PlayRound", 90, 50, 8);
		Engine.Step();
		Play("PlayGame", 90, 50);
		Restart();
		Open("Save1");
		// After a restart the quarter bracket still lists Kia; the loop below then plays until the
		// quarter round is over.
		Assert.StartsWith("[1] Kia", Text("Quarter1"));
		while (CampaignManager.instance.GetPlayoffsInfo().currentRound == PlayOffRound.Quarter) Play("PlayGame", 90, 50);
		Restart();
		Open("Save1");
		Assert.Equal(CampaignManager.instance.GetPlayoffsInfo().semiBracket[0].teamB.ToString(), Text("Opponent"));
		PlayOffsToTheEnd();
		Restart();
		Open("Save1");
		// A finished campaign reopens on the conference choice.
		Assert.NotNull(Engine.Find("Conferences"));

		Restart();
		Open("Save2");
		Assert.NotNull(Engine.Find("TeamScreen"));
		Restart();
		// After DeleteSaves, Save1 opens on team choice, and it still does after another restart.
		Engine.Click("DeleteSaves");
		Open("Save1");
		Assert.NotNull(Engine.Find("TeamScreen"));
		Restart();
		Open("Save1");
		Assert.NotNull(Engine.Find("TeamScreen"));
	}
}
