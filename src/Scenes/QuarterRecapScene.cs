using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using static SceneParts;

/// <summary>
/// Scene code of "quarterrecap": the quarter recap, the halftime/final panel and the substitution picker.
/// A portrait's click opens the picker for that slot.
/// </summary>
public static class QuarterRecapScene
{
	public static void Build ()
	{
		QuarterScreen screen = new GameObject("QuarterScreen").AddComponent<QuarterScreen>();
		Transform root = screen.transform;

		// Quarter panel: scores, logos, quarter markers, the players on court and their portraits.
		Transform quarter = Make("QuarterPanel", root).transform;
		screen.quarterPanel = quarter.gameObject.AddComponent<Animator>();
		QuarterRecap recap = screen.quarterRecap = quarter.gameObject.AddComponent<QuarterRecap>();
		recap.homeLogo = Picture("homeLogo", quarter);
		recap.awayLogo = Picture("awayLogo", quarter);
		recap.HomeScore = Label("HomeScore", quarter);
		recap.AwayText = Label("AwayScore", quarter);
		recap.homePlayer1Text = Label("homePlayer1Text", quarter);
		recap.homePlayer2Text = Label("homePlayer2Text", quarter);
		recap.awayPlayer1Text = Label("awayPlayer1Text", quarter);
		recap.awayPlayer2Text = Label("awayPlayer2Text", quarter);
		recap.quarterGO = new GameObject[3];
		string[] marks = { "1st", "2nd", "3rd" };
		for (int i = 0; i < 3; i++) {
			recap.quarterGO[i] = Label("Quarter" + (i + 1), quarter, marks[i]).gameObject;
			recap.quarterGO[i].SetActive(false);
		}
		Click("Continue", quarter, screen.Hide);

		// Halftime/final panel.
		Transform half = Make("HalftimeFinalPanel", root).transform;
		screen.halftimePanel = half.gameObject.AddComponent<Animator>();
		HalfTimeFinalRecap r = screen.halftimefinalrecap = half.gameObject.AddComponent<HalfTimeFinalRecap>();
		r.homeLogo = Picture("homeLogo", half);
		r.awayLogo = Picture("awayLogo", half);
		r.homeScore = Label("homeScore", half);
		r.awayScore = Label("awayScore", half);
		r.homeName = Label("homeName", half);
		r.awayName = Label("awayName", half);
		r.homeQuarterScores = new Text[4];
		r.awayQuarterScores = new Text[4];
		for (int i = 0; i < 4; i++) {
			r.homeQuarterScores[i] = Label("homeQ" + (i + 1), half);
			r.awayQuarterScores[i] = Label("awayQ" + (i + 1), half);
		}
		r.homeTotalScore = Label("homeTotalScore", half);
		r.awayTotalScore = Label("awayTotalScore", half);
		r.HalftimeLogo = Label("HalftimeLogo", half, "HALFTIME").gameObject;
		r.FinalLogo = Label("FinalLogo", half, "FINAL").gameObject;
		r.HalftimeLogo.SetActive(false);
		r.FinalLogo.SetActive(false);
		r.homePlayerName = Label("homePlayerName", half);
		r.homeMVP = Picture("homeMVP", half);
		r.homeFGs = Label("homeFGs", half); r.home3pts = Label("home3pts", half);
		r.homeDunks = Label("homeDunks", half); r.homePTS = Label("homePTS", half);
		r.homeAssist = Label("homeAssist", half); r.homeSteal = Label("homeSteal", half);
		r.homeBlocks = Label("homeBlocks", half); r.homeRebound = Label("homeRebound", half);
		r.awayPlayerName = Label("awayPlayerName", half);
		r.awayMVP = Picture("awayMVP", half);
		r.awayFGs = Label("awayFGs", half); r.away3pts = Label("away3pts", half);
		r.awayDunks = Label("awayDunks", half); r.awayPTS = Label("awayPTS", half);
		r.awayAssist = Label("awayAssist", half); r.awaySteal = Label("awaySteal", half);
		r.awayBlocks = Label("awayBlocks", half); r.awayRebound = Label("awayRebound", half);
		Click("Continue", half, screen.HalfTimeFinalHide);
		Click("Share", half, screen.ShareOnFacebook);

		// Substitution picker; the panels behind it take no input while it lists players.
		GameObject subs = screen.ChooseSubs = Make("ChooseSubs", root);
		Transform list = Make("Roster", subs.transform).transform;
		PlayerRosterController roster = screen.playerRosterController = list.gameObject.AddComponent<PlayerRosterController>();
		roster.playerRosterGameObject = subs;
		roster.scrollRect = list.gameObject.AddComponent<ScrollRect>();
		roster.uiBehind.Add(quarter.gameObject.AddComponent<GraphicIgnoreRaycast>());
		roster.uiBehind.Add(half.gameObject.AddComponent<GraphicIgnoreRaycast>());
		roster.playerRosterPrefab = PlayerCard("PlayerRoster");
		Click("HideRoster", subs.transform, screen.HidePlayerRoster, roster.EnableRaycast, roster.CleanPlayerRoster);
		subs.SetActive(false);

		// Portraits of the four players (teamPlayer 1-4), paired per team.
		QUAVITIATeamPlayer[] p = new QUAVITIATeamPlayer[4];
		string[] names = { "HomePlayer1", "HomePlayer2", "AwayPlayer1", "AwayPlayer2" };
		for (int i = 0; i < 4; i++) {
			GameObject go = Make(names[i], quarter);
			go.AddComponent<Image>();
			p[i] = go.AddComponent<QUAVITIATeamPlayer>();
			p[i].teamPlayer = i + 1;
			p[i].controller = roster;
			Click(null, go.transform, screen.ShowPlayerRoster, p[i].Clicked);
		}
		p[0].otherPortrait = p[1]; p[1].otherPortrait = p[0];
		p[2].otherPortrait = p[3]; p[3].otherPortrait = p[2];
		screen.player1 = p[0]; screen.player2 = p[1]; screen.player3 = p[2]; screen.player4 = p[3];

		// A panel is on screen only while its last trigger is startShow; off screen its buttons take no click.
		foreach (Animator panel in new[] { screen.quarterPanel, screen.halftimePanel }) {
			Button[] buttons = panel.GetComponentsInChildren<Button>(true);
			panel.triggered = trigger => { foreach (Button b in buttons) b.enabled = trigger == "startShow"; };
			panel.triggered(null);
		}
	}
}
