using UnityEngine;
using UnityEngine.UI;
using InControl;
using static SceneParts;

/// <summary>
/// Scene code of Test_101, the match: the game manager with the ball, both rings, the player prefab,
/// the scoreboard, the timer popup, the end-game panel, the camera with its shake, the virtual
/// controls under InControl and the settings panel; MatchLookScene adds the look of the match.
/// The court runs along x; rings stand 1.6 inside each end, 3.05 high.
/// </summary>
public static class Test101Scene
{
	public static void Build ()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 9, -16);

		GameObject canvas = new GameObject("Canvas");
		BSGameManager gm = new GameObject("GameManager").AddComponent<BSGameManager>();
		gm.ball = new GameObject("Basketball").AddComponent<BallController>();
		gm.cameraShake = camera.AddComponent<PerlinShake>();
		gm.leftRing = Ring("LeftRing", -12.4f);
		gm.rightRing = Ring("RightRing", 12.4f);
		gm.startingPositionTeam1Player1 = new Vector3(-3, 0, 2);
		gm.startingPositionTeam1Player2 = new Vector3(-3, 0, -2);
		gm.startingPositionTeam2Player1 = new Vector3(3, 0, -2);
		gm.startingPositionTeam2Player2 = new Vector3(3, 0, 2);
		gm.aiBehaviorTree = ScriptableObject.CreateInstance<RAIN.BehaviorTrees.BTAsset>();

		GameObject player = new GameObject("PlayerController");
		player.AddComponent<Animator>();
		player.AddComponent<PlayerAnimatorController>();
		player.AddComponent<RAIN.Core.AIRig>();
		player.AddComponent<PlayerController>();
		gm.PlayerControllerPrefab = Engine.Prefab(player);

		Transform ui = canvas.transform;
		ScoreboardDisplay board = Make("Scoreboard", ui).AddComponent<ScoreboardDisplay>();
		Transform b = board.transform;
		board.scoreBoardAnimator = board.gameObject.AddComponent<Animator>();
		board.quarterLabel = Label("Quarter", b);
		board.gameClockLabel = Label("GameClock", b);
		board.gameClockLabelCourt = Label("GameClockCourt", b);
		board.shotClockLabels = new Text[] { Label("ShotClock", b), Label("ShotClockCourt", b) };
		board.TeamALabel = Label("TeamLeft", b);
		board.TeamBLabel = Label("TeamRight", b);
		board.scoreALabel = Label("ScoreLeft", b);
		board.scoreALabelCourt = Label("ScoreLeftCourt", b);
		board.scoreBLabel = Label("ScoreRight", b);
		board.scoreBLabelCourt = Label("ScoreRightCourt", b);
		gm.scoreboardDisplay = board;

		gm.timerPopup = Make("TimerPopup", ui);
		gm.timerPopupText = Label("TimerPopupText", gm.timerPopup.transform);
		gm.timerPopup.SetActive(false);

		EndGame end = Make("EndGame", ui).AddComponent<EndGame>();
		end.endQuarterDisplay = Label("EndOfQuarter", end.transform, "END OF QUARTER").gameObject;
		end.endQuarterDisplay.SetActive(false);
		end.winnerDisplay = Label("Winner", end.transform, "WINNER").gameObject;
		end.winnerLogo = Make("WinnerLogo", end.winnerDisplay.transform).AddComponent<Image>();
		end.winnerDisplay.SetActive(false);
		gm.endGameDisplay = end;

		gm.InControl = Make("InControl", ui);
		Transform c = gm.InControl.transform;
		gm.virtualControl = new BSGameManager.VirtualControl();
		gm.virtualControl.button1 = Make("Action1", c).AddComponent<TouchButtonControl>();
		gm.virtualControl.button2 = Make("Action2", c).AddComponent<TouchButtonControl>();
		gm.virtualControl.button3 = Make("Action3", c).AddComponent<TouchButtonControl>();
		gm.virtualControl.stickControl = Make("LeftStick", c).AddComponent<TouchStickControl>();
		gm.virtualControl.stickControl.knobRange = 60;
		// The touch buttons' faces on offence (shoot, evade, pass) and defence (block, steal, switch).
		BSGameManager.VirtualControl v = gm.virtualControl;
		System.Func<string, Sprite> face = name => Resources.Load<Sprite>("controls/" + name);
		v.shoot1Sprite = face("shoot1"); v.evade1Sprite = face("evade1"); v.pass1Sprite = face("pass1");
		v.shoot2Sprite = face("shoot2"); v.evade2Sprite = face("evade2"); v.pass2Sprite = face("pass2");
		v.block1Sprite = face("block1"); v.steal1Sprite = face("steal1"); v.switch1Sprite = face("switch1");
		v.block2Sprite = face("block2"); v.steal2Sprite = face("steal2"); v.switch2Sprite = face("switch2");
		// VirtualControl starts on offence and changes faces only on a change of side: the buttons start with the offence faces.
		v.button1.button.IdleSprite = v.shoot1Sprite; v.button2.button.IdleSprite = v.evade1Sprite; v.button3.button.IdleSprite = v.pass1Sprite;
		v.button1.button.BusySprite = v.shoot2Sprite; v.button2.button.BusySprite = v.evade2Sprite; v.button3.button.BusySprite = v.pass2Sprite;

		SettingsPanelScene.Build(ui, gm);
		MatchLookScene.Build(gm);
	}

	static BasketController Ring (string name, float x)
	{
		BasketController ring = new GameObject(name).AddComponent<BasketController>();
		ring.transform.position = new Vector3(x, 3.05f, 0);
		ring.lightning = Make("Lightning", ring.transform);
		ring.lightning.SetActive(false);
		ring.debris = Make("Debris", ring.transform);
		ring.debris.SetActive(false);
		return ring;
	}
}
