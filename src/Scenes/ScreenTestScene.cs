using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using static SceneParts;

/// <summary>
/// Scene code of ScreenTest, the menu: title, main menu, versus screen with its team and player
/// pickers, tutorial and campaign panels. Every screen but the title starts hidden.
/// </summary>
public static class ScreenTestScene
{
	public static void Build()
	{
		GameObject canvas = new GameObject("Canvas");
		Transform root = canvas.transform;
		new GameObject("ChartboostManager").AddComponent<ChartboostManager>();

		// ScreenManager, TitleScreen, MainScreen and VersusScreen find each other with GetComponent.
		GameObject screens = Make("Screens", root, true);
		screens.AddComponent<ScreenManager>();
		TitleScreen title = screens.AddComponent<TitleScreen>();
		MainScreen main = screens.AddComponent<MainScreen>();
		VersusScreen versus = screens.AddComponent<VersusScreen>();

		Transform t = Make("Title", root, true).transform;
		title.quavitiaLogo = Animated("QuavitiaLogo", t, "QUAVITIA", "quavitiaLogoAnim", 2f);
		title.renrivikLogo = Animated("RenrivikLogo", t, "RENRIVIK", "renrivikLogoAnim", 2f);
		title.quavitiaSlamLogo = Animated("QuavitiaSlamLogo", t, "QUAVITIA SLAM!", "quavitiaSlamLogoAnim", 2.5f);
		title.quavitiaSlamLogo.GetComponent<Animation>().AddClip("QUAVITIASlamLogoToTitleScreenAnim", 1f);
		title.tapToStart = Animated("TapToStartLabel", t, "TAP TO START", "tapToStartAnim", 3f);
		title.tapToStartHitBox = Click("TapToStart", t, title.GoToMainScreen).gameObject;
		main.copyright = Label("Copyright", t, "(c) QUAVITIA").gameObject;

		GameObject menu = Make("MainMenu", root, false);
		Transform m = menu.transform;
		main.mainScreen = menu;
		main.shake = menu.AddComponent<PerlinShake>();
		main.lightning = Make("Lightning", m, true);
		main.playSingleGame = Click("PlaySingleGame", m, main.GoToPlaySingleGame).gameObject;
		SavePage savePage = CampaignPanels.Build(canvas, main);
		Click("Campaign", m, () => menu.SetActive(false), () => savePage.gameObject.SetActive(true));
		FBButton fb = Make("Share", m, true).AddComponent<FBButton>();
		fb.gameObject.AddComponent<Button>().onClick.AddListener(fb.Share);
		fb = Make("FacebookPage", m, true).AddComponent<FBButton>();
		fb.gameObject.AddComponent<Button>().onClick.AddListener(fb.OpenFacebookPage);
		RandomPlayer random1 = Make("RandomPlayer1", m, true).AddComponent<RandomPlayer>();
		RandomPlayer random2 = Make("RandomPlayer2", m, true).AddComponent<RandomPlayer>();
		random1.gameObject.AddComponent<Image>();
		random2.gameObject.AddComponent<Image>();
		random1.other = random2;
		random2.other = random1;

		Transform v = Make("Versus", root, true).transform;
		versus.lightning = Make("VersusLightning", v, true);
		versus.vsScreenBack = Make("VsScreenBack", v, false);
		versus.vsText = Label("VsText", versus.vsScreenBack.transform, "VS").gameObject;
		// The front is active under the lightning, so its logos and portraits are awake when the
		// scene loads; VersusScreen.Start hides the lightning and the front with it.
		GameObject front = Make("VsScreenFront", versus.lightning.transform, true);
		versus.vsScreenFront = front;
		GraphicIgnoreRaycast behind = front.AddComponent<GraphicIgnoreRaycast>();
		versus.uiBehind.Add(behind);

		// The player picker: one card per player from the PlayerCard prefab.
		GameObject picker = Make("PlayerSelection", root, false);
		versus.playerSelectionCanvas = picker;
		PlayerRosterController roster = picker.AddComponent<PlayerRosterController>();
		versus.playerRosterController = roster;
		roster.playerRosterGameObject = picker;
		roster.scrollRect = picker.AddComponent<ScrollRect>();
		roster.uiBehind.Add(behind);
		Click("ClosePicker", picker.transform, roster.EnableRaycast, roster.CleanPlayerRoster, versus.hidePlayerSelectionCanvas);
		roster.playerRosterPrefab = PlayerCard("PlayerCard");

		GameObject item = Make("TeamRosterItem", null, true);
		item.AddComponent<Image>();
		Engine.Prefab(item);
		versus.team1 = Side(1, front.transform, versus, roster, item);
		versus.team2 = Side(2, front.transform, versus, roster, item);
		versus.team1.otherTeam = versus.team2;
		versus.team2.otherTeam = versus.team1;
		Click("Back", front.transform, versus.GoToMainScreen);
		Click("Continue", front.transform, versus.StartGame);

		TutorialPanel tutorial = Make("Tutorial", root, true).AddComponent<TutorialPanel>();
		versus.tutorialPanel = tutorial;
		tutorial.panel = Make("TutorialPanel", tutorial.transform, false);
		tutorial.pages = new GameObject[] {
			Label("Page1", tutorial.panel.transform, "Move your player with the stick.").gameObject,
			Label("Page2", tutorial.panel.transform, "Pass and shoot with the buttons.").gameObject,
			Label("Page3", tutorial.panel.transform, "Steal and block on defence.").gameObject };
		foreach(GameObject page in tutorial.pages) page.SetActive(false);
		Click("TapToContinue", tutorial.panel.transform, tutorial.TapToContinue);
		tutorial.versusHideObjects = new GameObject[] { front, versus.vsScreenBack, versus.lightning };
	}

	/// <summary>
	/// One side: its logo (tap: team picker), the picker with its buttons, and two portraits
	/// (tap: player picker).
	/// </summary>
	static QUAVITIATeamLogo Side(int n, Transform parent, VersusScreen versus, PlayerRosterController roster, GameObject item)
	{
		GameObject go = Make("Team" + n + "Logo", parent, true);
		go.AddComponent<Image>();
		QUAVITIATeamLogo logo = go.AddComponent<QUAVITIATeamLogo>();
		TeamRosterController teamRoster = go.AddComponent<TeamRosterController>();
		HorizontalScrollSnap snap = go.AddComponent<HorizontalScrollSnap>();
		go.AddComponent<Button>().onClick.AddListener(logo.OpenTeamRoster);
		teamRoster.teamRosterPrefab = item;
		teamRoster.container = Make("Team" + n + "Roster", parent, false);
		Click("Team" + n + "Previous", teamRoster.container.transform, snap.PreviousScreen);
		Click("Team" + n + "Next", teamRoster.container.transform, snap.NextScreen);
		Click("Team" + n + "Choose", teamRoster.container.transform, snap.SelectTeam);
		logo.player1 = Portrait("Team" + n + "Player1", parent, n * 2 - 1, versus, roster);
		logo.player2 = Portrait("Team" + n + "Player2", parent, n * 2, versus, roster);
		logo.player1.otherPortrait = logo.player2;
		logo.player2.otherPortrait = logo.player1;
		return logo;
	}

	static QUAVITIATeamPlayer Portrait(string name, Transform parent, int teamPlayer, VersusScreen versus, PlayerRosterController roster)
	{
		GameObject go = Make(name, parent, true);
		go.AddComponent<Image>();
		QUAVITIATeamPlayer player = go.AddComponent<QUAVITIATeamPlayer>();
		player.teamPlayer = teamPlayer;
		player.controller = roster;
		player.details = Details(go);
		Button button = go.AddComponent<Button>();
		button.onClick.AddListener(versus.ShowPlayerSelectionCanvas);
		button.onClick.AddListener(player.Clicked);
		return player;
	}

	static GameObject Animated(string name, Transform parent, string text, string clip, float length)
	{
		GameObject go = Label(name, parent, text).gameObject;
		go.AddComponent<Animation>().AddClip(clip, length);
		go.AddComponent<PBAUIAnimationEvent>();
		return go;
	}
}
