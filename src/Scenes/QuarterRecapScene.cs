using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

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
		Transform quarter = Node("QuarterPanel", root).transform;
		screen.quarterPanel = quarter.gameObject.AddComponent<Animator>();
		QuarterRecap recap = screen.quarterRecap = quarter.gameObject.AddComponent<QuarterRecap>();
		recap.homeLogo = Img("homeLogo", quarter);
		recap.awayLogo = Img("awayLogo", quarter);
		recap.HomeScore = Txt("HomeScore", quarter);
		recap.AwayText = Txt("AwayScore", quarter);
		recap.homePlayer1Text = Txt("homePlayer1Text", quarter);
		recap.homePlayer2Text = Txt("homePlayer2Text", quarter);
		recap.awayPlayer1Text = Txt("awayPlayer1Text", quarter);
		recap.awayPlayer2Text = Txt("awayPlayer2Text", quarter);
		recap.quarterGO = new GameObject[3];
		string[] marks = { "1st", "2nd", "3rd" };
		for (int i = 0; i < 3; i++) {
			recap.quarterGO[i] = Txt("Quarter" + (i + 1), quarter, marks[i]).gameObject;
			recap.quarterGO[i].SetActive(false);
		}
		Btn("Continue", quarter, screen.Hide);

		// Halftime/final panel.
		Transform half = Node("HalftimeFinalPanel", root).transform;
		screen.halftimePanel = half.gameObject.AddComponent<Animator>();
		HalfTimeFinalRecap r = screen.halftimefinalrecap = half.gameObject.AddComponent<HalfTimeFinalRecap>();
		r.homeLogo = Img("homeLogo", half);
		r.awayLogo = Img("awayLogo", half);
		r.homeScore = Txt("homeScore", half);
		r.awayScore = Txt("awayScore", half);
		r.homeName = Txt("homeName", half);
		r.awayName = Txt("awayName", half);
		r.homeQuarterScores = new Text[4];
		r.awayQuarterScores = new Text[4];
		for (int i = 0; i < 4; i++) {
			r.homeQuarterScores[i] = Txt("homeQ" + (i + 1), half);
			r.awayQuarterScores[i] = Txt("awayQ" + (i + 1), half);
		}
		r.homeTotalScore = Txt("homeTotalScore", half);
		r.awayTotalScore = Txt("awayTotalScore", half);
		r.HalftimeLogo = Txt("HalftimeLogo", half, "HALFTIME").gameObject;
		r.FinalLogo = Txt("FinalLogo", half, "FINAL").gameObject;
		r.HalftimeLogo.SetActive(false);
		r.FinalLogo.SetActive(false);
		r.homePlayerName = Txt("homePlayerName", half);
		r.homeMVP = Img("homeMVP", half);
		r.homeFGs = Txt("homeFGs", half); r.home3pts = Txt("home3pts", half);
		r.homeDunks = Txt("homeDunks", half); r.homePTS = Txt("homePTS", half);
		r.homeAssist = Txt("homeAssist", half); r.homeSteal = Txt("homeSteal", half);
		r.homeBlocks = Txt("homeBlocks", half); r.homeRebound = Txt("homeRebound", half);
		r.awayPlayerName = Txt("awayPlayerName", half);
		r.awayMVP = Img("awayMVP", half);
		r.awayFGs = Txt("awayFGs", half); r.away3pts = Txt("away3pts", half);
		r.awayDunks = Txt("awayDunks", half); r.awayPTS = Txt("awayPTS", half);
		r.awayAssist = Txt("awayAssist", half); r.awaySteal = Txt("awaySteal", half);
		r.awayBlocks = Txt("awayBlocks", half); r.awayRebound = Txt("awayRebound", half);
		Btn("Continue", half, screen.HalfTimeFinalHide);
		Btn("Share", half, screen.ShareOnFacebook);

		// Substitution picker; the panels behind it take no input while it lists players.
		GameObject subs = screen.ChooseSubs = Node("ChooseSubs", root);
		Transform list = Node("Roster", subs.transform).transform;
		PlayerRosterContoller roster = screen.playerRosterController = list.gameObject.AddComponent<PlayerRosterContoller>();
		roster.playerRosterGameObject = subs;
		roster.scrollRect = list.gameObject.AddComponent<ScrollRect>();
		roster.uiBehind.Add(quarter.gameObject.AddComponent<GraphicIgnoreRaycast>());
		roster.uiBehind.Add(half.gameObject.AddComponent<GraphicIgnoreRaycast>());
		roster.playerRosterPrefab = RosterPrefab();
		Btn("HideRoster", subs.transform, screen.HidePlayerRoster, roster.EnableRaycast, roster.CleanPlayerRoster);
		subs.SetActive(false);

		// Portraits of the four players (teamPlayer 1-4), paired per team.
		QUAVITIATeamPlayer[] p = new QUAVITIATeamPlayer[4];
		string[] names = { "HomePlayer1", "HomePlayer2", "AwayPlayer1", "AwayPlayer2" };
		for (int i = 0; i < 4; i++) {
			GameObject go = Node(names[i], quarter);
			go.AddComponent<Image>();
			p[i] = go.AddComponent<QUAVITIATeamPlayer>();
			p[i].teamPlayer = i + 1;
			p[i].controller = roster;
			Btn(null, go.transform, screen.ShowPlayerRoster, p[i].Clicked);
		}
		p[0].otherPortrait = p[1]; p[1].otherPortrait = p[0];
		p[2].otherPortrait = p[3]; p[3].otherPortrait = p[2];
		screen.player1 = p[0]; screen.player2 = p[1]; screen.player3 = p[2]; screen.player4 = p[3];
	}

	/// <summary>
	/// One card of the picker: portrait, lock overlay and the player's details.
	/// </summary>
	static GameObject RosterPrefab ()
	{
		GameObject card = new GameObject("PlayerRoster");
		Transform t = card.transform;
		PlayerRoster pr = card.AddComponent<PlayerRoster>();
		pr.portrait = Img("Portrait", t).gameObject;
		pr.lockObject = Txt("Lock", t, "LOCKED").gameObject;
		pr.lockObject.SetActive(false);
		QUAVITIAPlayerDetails d = card.AddComponent<QUAVITIAPlayerDetails>();
		d.name = Txt("Name", t); d.speed = Txt("Speed", t); d.threePt = Txt("ThreePt", t);
		d.dunk = Txt("Dunk", t); d.pass = Txt("Pass", t); d.drible = Txt("Dribble", t);
		d.steal = Txt("Steal", t); d.block = Txt("Block", t); d.clutch = Txt("Clutch", t);
		Btn(null, t, pr.Clicked);
		return Engine.Prefab(card);
	}

	static GameObject Node (string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		return go;
	}

	static Text Txt (string name, Transform parent, string text = "")
	{
		Text t = Node(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Image Img (string name, Transform parent)
	{
		return Node(name, parent).AddComponent<Image>();
	}

	/// <summary>
	/// A Button with its listeners in order; with no name it goes on the parent itself.
	/// </summary>
	static void Btn (string name, Transform parent, params UnityAction[] calls)
	{
		Button b = (name == null ? parent.gameObject : Node(name, parent)).AddComponent<Button>();
		foreach (UnityAction call in calls)
			b.onClick.AddListener(call);
	}
}
