using System.Collections.Generic;
using System.IO;
using InControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
	string data = Path.Combine(Path.GetTempPath(), "settings-" + System.Guid.NewGuid().ToString("N"));

	static SettingsTests ()
	{
		GameScenes.Register();
	}

	// A (re)started program in the match; the same data folder keeps the saves.
	BSGameManager StartMatch ()
	{
		Engine.Reset(data, 3);
		InputManager.Reset();
		Engine.LoadScene("Test_101");
		Engine.Step(5);
		return Object.FindObjectOfType<BSGameManager>();
	}

	static string Text (string path) { return Engine.Find(path).GetComponent<Text>().text; }

	static void Menu ()
	{
		InputManager.ActiveDevice.PressMenu();
		Engine.Step(2);
	}

	[Fact]
	public void PauseChangeSettingsContinueRestartAndExit ()
	{
		BSGameManager gm = StartMatch();
		Assert.Null(Engine.Find("Settings/Panel"));
		Menu();
		Assert.False(Object.FindObjectOfType<BallController>().enabled);
		Assert.Equal("2 MIN", Text("Settings/Panel/GameTime"));
		Assert.Equal("EASY", Text("Settings/Panel/Difficulty"));
		Assert.True(Engine.Click("GameTime"));
		Assert.True(Engine.Click("Difficulty"));
		Assert.True(Engine.Click("AnalogType"));
		Assert.True(Engine.Type("Volume", "0.5"));
		Assert.Equal("3 MIN", Text("Settings/Panel/GameTime"));
		Assert.Equal("NORMAL", Text("Settings/Panel/Difficulty"));
		Assert.Equal(120, gm.gameTime);
		Assert.True(Engine.Click("Continue"));
		Engine.Step();
		Assert.Null(Engine.Find("Settings/Panel"));
		Assert.True(Object.FindObjectOfType<BallController>().enabled);

		gm = StartMatch();
		Assert.Equal(180, gm.gameTime);
		Assert.Equal(2, BSGameplaySettings.difficulty_level);
		Menu();
		Assert.Equal("FIXED", Text("Settings/Panel/AnalogType"));
		Assert.Equal(0.5f, Engine.Find("Settings/Panel/Volume").GetComponent<Slider>().value);
		SceneLoader.showAd = false;
		Assert.True(Engine.Click("Exit"));
		Engine.Seconds(2);
		Assert.Equal("ScreenTest", Application.loadedLevelName);
	}

	[Fact]
	public void MenuAgainWhilePausedDoesNotResume ()
	{
		StartMatch();
		Menu();
		Menu();
		Assert.NotNull(Engine.Find("Settings/Panel"));
		Assert.False(Object.FindObjectOfType<BallController>().enabled);
	}

	[Fact]
	public void CampaignTreeSurvivesARestartAndDelete ()
	{
		Engine.Reset(data);
		Assert.Null(QUAVITIAPref.LoadCampaignData());
		ConferenceData conf = new ConferenceData();
		conf.elimination = new Elimination(Teams.Kia);
		conf.elimination.currentRound = 4;
		conf.elimination.elimTeams = new List<EliminationTeam> { new EliminationTeam { team = Teams.NLEX, wins = 3,
			matchUps = new List<Matchup> { new Matchup(Teams.Kia, 80, 77, 1) } } };
		conf.playoffs = new Playoffs(Teams.Kia);
		conf.playoffs.currentRound = PlayOffRound.Semi;
		conf.playoffs.semiBracket = new List<RoundBracket> { new RoundBracket { teamA = Teams.Kia, teamB = Teams.Alaska,
			teamAWins = 2, status = BracketStatus.TeamAWinner } };
		TeamData team = new TeamData();
		team.teamID = Teams.Kia;
		team.conferenceData.Add(Conference.Governors, conf);
		RootObject root = new RootObject();
		root.saveData.Add("save2", new SaveData { saveName = "save2", teamData = new List<TeamData> { team } });
		QUAVITIAPref.SaveCampaignData(root);

		Engine.Reset(data);
		ConferenceData back = QUAVITIAPref.LoadCampaignData().saveData["save2"].teamData[0].conferenceData[Conference.Governors];
		Assert.Equal(Teams.Kia, back.elimination.team);
		Assert.Equal(4, back.elimination.currentRound);
		Assert.Equal(77, back.elimination.elimTeams[0].matchUps[0].enemyScore);
		Assert.Equal(Teams.Kia, back.playoffs.team);
		Assert.Equal(PlayOffRound.Semi, back.playoffs.currentRound);
		Assert.Equal(BracketStatus.TeamAWinner, back.playoffs.semiBracket[0].status);

		QUAVITIAPref.DeleteEverything();
		Engine.Reset(data);
		Assert.Empty(QUAVITIAPref.LoadCampaignData().saveData["save2"].teamData);
	}

	[Fact]
	public void FirstTimeIsTrueOnlyOnce ()
	{
		Engine.Reset(data);
		Assert.True(QUAVITIAPref.FirstTime());
		Assert.False(QUAVITIAPref.FirstTime());
		Engine.Reset(data);
		Assert.False(QUAVITIAPref.FirstTime());
	}
}
