/*
 * Builds the campaign screens hidden and chains each screen to the next: the team buttons open the
 * conference screen, the conference choice opens the elimination screen, and the elimination
 * simulator opens the playoffs. The save page gets all four screens and is returned to the caller.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using static SceneParts;

/// <summary>
/// Scene code of ScreenTest's campaign panels: the save page and its team, conference, elimination
/// and playoff screens, all hidden until opened.
/// </summary>
public static class CampaignPanels
{
	public static SavePage Build (GameObject canvas, MainScreen mainScreen)
	{
		Transform root = canvas.transform;
		// These screens are made before the components that hold references to them, because those
		// references are set as each component is built.
		GameObject conference = Make("ConferenceScreen", root, false);
		GameObject elimination = Make("EliminationScreen", root, false);
		GameObject playoff = Make("PlayoffScreen", root, false);

		// Team screen: the twelve playable teams' buttons, made from the prefab as the organizer's editor
		// pass leaves them once the designer keeps only real teams; the prefab stays for that pass.
		GameObject prefab = Make("TeamButton", null, true);
		TeamSelectButton tsb = prefab.AddComponent<TeamSelectButton>();
		tsb.button = prefab.AddComponent<Button>();
		tsb.teamName = Make("Text", prefab.transform, true).AddComponent<Text>();
		tsb.chooseConference = conference;
		Engine.Prefab(prefab);
		GameObject team = Make("TeamScreen", root, false);
		TeamGridOrganizer grid = team.AddComponent<TeamGridOrganizer>();
		grid.buttonPrefab = prefab;
		// Twelve buttons, one for each Teams value 0 to 11, each named and labelled with the
		// enum's name.
		for (int i = 0; i < 12; i++) {
			// Cloning the component copies its whole GameObject, so each clone already has its
			// Button, its Text child and the conference screen reference.
			TeamSelectButton b = (TeamSelectButton)Object.Instantiate(tsb);
			b.transform.SetParent(team.transform, false);
			b.name = b.teamName.text = ((Teams)i).ToString();
			b.team = (Teams)i;
		}

		ConferenceSelection cs = Make("Conferences", conference.transform, true).AddComponent<ConferenceSelection>();
		cs.eliminationScreen = elimination;
		Click("QUAVITIACup", cs.transform, cs.OnQUAVITIAConference);
		Click("Commissioner", cs.transform, cs.OnCommissioner);
		Click("Governors", cs.transform, cs.OnGovernors);

		Transform t = Make("Elimination", elimination.transform, true).transform;
		BattleSimulator bs = t.gameObject.AddComponent<BattleSimulator>();
		// The simulator's logic field is private, so it is set through Set.
		Set(bs, "logic", t.gameObject.AddComponent<EliminationLogic>());
		bs.playoffsScreen = playoff;
		bs.myTeam = Label("MyTeam", t);
		bs.opponent = Label("Opponent", t);
		bs.RoundBoard = Label("RoundBoard", t);
		bs.RoundResult = Label("RoundResult", t);
		bs.myScore = Make("MyScore", t, true).AddComponent<InputField>();
		bs.enemyScore = Make("EnemyScore", t, true).AddComponent<InputField>();
		Transform standings = Make("Standings", t, true).transform;
		TextTeam[] texts = new TextTeam[12];
		for (int i = 0; i < texts.Length; i++) {
			// One standings label for each team, in the same enum order as the buttons.
			texts[i] = Label(((Teams)i).ToString(), standings).gameObject.AddComponent<TextTeam>();
			texts[i].team = (Teams)i;
		}
		Set(bs, "teams", texts);
		Click("PlayRound", t, bs.StartMockBattle);

		t = Make("Playoffs", playoff.transform, true).transform;
		PlayOffSimulator ps = t.gameObject.AddComponent<PlayOffSimulator>();
		ps.logic = t.gameObject.AddComponent<PlayOffsLogic>();
		ps.myTeamText = Label("MyTeam", t);
		ps.enemyText = Label("Opponent", t);
		ps.myScore = Make("MyScore", t, true).AddComponent<InputField>();
		ps.enemyScore = Make("EnemyScore", t, true).AddComponent<InputField>();
		// The bracket labels are Quarter1 to Quarter8, Semi1 to Semi4 and Final1 to Final2.
		ps.QuarterTeams = Labels("Quarter", 8, t);
		ps.SemiTeams = Labels("Semi", 4, t);
		ps.FinalTeams = Labels("Final", 2, t);
		Click("PlayGame", t, ps.StartMockBattle);

		SavePage page = Make("SavePage", root, false).AddComponent<SavePage>();
		page.teamScreen = team;
		page.conferenceScreen = conference;
		page.eliminationScreen = elimination;
		page.playoffScreen = playoff;
		Click("Save1", page.transform, page.UserSave1);
		Click("Save2", page.transform, page.UserSave2);
		Click("Save3", page.transform, page.UserSave3);
		Click("DeleteSaves", page.transform, page.DeleteShit);
		return page;
	}

	static Text[] Labels (string name, int count, Transform parent)
	{
		Text[] texts = new Text[count];
		for (int i = 0; i < count; i++) {
			// The labels are numbered from 1, so a count of 4 gives name1 to name4.
			texts[i] = Label(name + (i + 1), parent);
		}
		return texts;
	}

	// What the inspector sets in a [SerializeField] private field.
	static void Set (object target, string field, object value)
	{
		// GetField returns null for a name that matches no private instance field, and the
		// SetValue call then throws a NullReferenceException.
		target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}
}
