/*
 * xUnit tests of match play in the Test_101 scene: shot points, made and missed shots,
 * touch-button faces, steals, blocks, handing over control, the shot clock, the end of the fourth
 * quarter and the momentum ring. Load resets the Engine with a seed, resets the InControl
 * InputManager and BSGameManager's static state, sets the quarter, loads the scene and steps once.
 * Play then halts every player not named, gives the ball to the first named one at a chosen x and
 * starts the clock. Input goes through Press, and time passes through Engine.Step, Engine.Seconds
 * and Until.
 */
using System.Linq;
using InControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
	BSGameManager gm;
	BallController ball;

	static MatchTests ()
	{
		GameScenes.Register();
	}

	void Load (int quarter = 1, int seed = 0)
	{
		Engine.Reset(null, seed);
		InputManager.Reset();
		BSGameManager.Reset();
		// The quarter is set after the reset and before the scene loads, so the scene starts in
		// that quarter.
		BSGameManager.quarter = quarter;
		Engine.LoadScene("Test_101");
		gm = Object.FindObjectOfType<BSGameManager>();
		ball = gm.ball;
		Engine.Step();
	}

	static PlayerController P (string name) { return Engine.Find(name).GetComponent<PlayerController>(); }

	static string Text (string path) { return Engine.Find(path).GetComponent<Text>().text; }

	static bool Printed (string line) { return Engine.Output.Contains(line); }

	/// <summary>
	/// Live play with only the given players moving; the first holds the ball at x on the floor.
	/// </summary>
	PlayerController Play (float x, params string[] names)
	{
		foreach (PlayerController p in Object.FindObjectsOfType<PlayerController>()) {
			// Queued actions are cleared and each player returns to its main state, so nothing
			// from the tip-off carries on. Disabled players then stay where they are.
			p.ClearActionQueue();
			p.ChangeActionState(p.mainActionStateID);
			p.enabled = names.Contains(p.name);
		}
		PlayerController holder = P(names[0]);
		holder.thisTransform.position = new Vector3(x, 0, 0);
		// The holder is placed first and then given the ball, so the play starts from that x.
		ball.Take(holder);
		// These two calls start live play and the game clock.
		gm.isStarted = true;
		gm.TimeOn();
		return holder;
	}

	static void Until (System.Func<bool> done)
	{
		// At most 600 steps, so a condition that never comes true ends the wait and the next
		// assertion fails instead of the test hanging.
		for (int i = 0; i < 600 && !done(); i++)
			Engine.Step();
	}

	static void Press (string button)
	{
		// The button is held for exactly one step and then released, which makes one press.
		InputManager.ActiveDevice.SetButton(button, true);
		Engine.Step();
		InputManager.ActiveDevice.SetButton(button, false);
	}

	[Fact]
	public void AQuarterPlaysItselfToTheRecap ()
	{
		Load();
		Engine.Seconds(60);
		Assert.Contains("[sound] SoundEffects_whistle (volume 1)", Engine.Output);
		// After the whistle, Space is pressed, and 30 more seconds must carry the game into
		// quarter 2 and the recap scene.
		Engine.PressKey(KeyCode.Space);
		Engine.Seconds(30);
		Assert.Equal(2, BSGameManager.quarter);
		Assert.True(BSGameManager.teamAStats.GetOverallScore() + BSGameManager.teamBStats.GetOverallScore() > 0);
		Assert.Equal("quarterrecap", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(4f, 2)]
	[InlineData(8f, 3)]
	public void AShotBeyondTheThreePointDistanceIsAThree (float distance, int points)
	{
		Load();
		// Distance 4 puts the user at x 8.4 and must count a two-point attempt; distance 8 puts
		// the user at x 4.4 and must count a three.
		PlayerController user = Play(12.4f - distance, "Player1");
		Press("Action1");
		Engine.Seconds(0.5f);
		Assert.Equal(BallController.StatusID.Shot, ball.currentStatusID);
		Assert.Equal(points == 3 ? 1 : 0, user.statsTracker.threePointsAttempt);
		Assert.Equal(points == 2 ? 1 : 0, user.statsTracker.twoPointsAttempt);
	}

	[Fact]
	public void AMadeShotScoresAndTheOtherSideInbounds ()
	{
		Load();
		PlayerController user = Play(6, "Player1", "Teammate", "MatchUp1", "MatchUp2");
		// The test passes true here for the made shot and false for the miss in the next test.
		ball.Shoot(user, true, 2);
		Engine.Seconds(1.5f);
		Assert.Equal(2, BSGameManager.teamAStats.GetOverallScore());
		Assert.Equal("2", Text("Scoreboard/ScoreRight"));
		// The ball's teamID reads −1 right after the basket, and again once the inbound pass is
		// under way.
		Assert.Equal(-1, ball.teamID);
		Engine.Seconds(1);
		Assert.Equal(BallController.StatusID.Inbound, ball.currentStatusID);
		Assert.False(gm.isPlay);
		Until(() => gm.isPlay);
		Assert.Equal(BallController.StatusID.Pass, ball.currentStatusID);
		Assert.Equal(-1, ball.teamID);
	}

	[Fact]
	public void AMissedShotComesOffTheRingForTheRebound ()
	{
		Load();
		PlayerController mate = P("Teammate");
		PlayerController user = Play(6, "Player1", "Teammate");
		ball.Shoot(user, false, 2);
		Engine.Seconds(1.2f);
		Assert.Contains("[sound] Commentator_missed_shot (volume 1)", Engine.Output);
		Assert.Equal(0, BSGameManager.teamAStats.GetOverallScore());
		// Only Player1 and Teammate move, so the rebound can only go to one of them, and the test
		// expects the teammate.
		Until(() => ball.ownerPlayer != null);
		Assert.Equal(mate, ball.ownerPlayer);
		Assert.Equal(1, mate.statsTracker.reboundSuccess);
	}

	[Fact]
	public void TheTouchButtonsShowOffenceFacesAtTipOffAndDefenceFacesWithoutTheBall ()
	{
		Load();
		System.Func<string> face = () => Engine.Find("Action1").GetComponent<TouchButtonControl>().button.IdleSprite.name;
		Assert.Equal("shoot1", face());
		// After MatchUp1 takes the ball and one step passes, Action1 must show its defence face.
		Play(0, "MatchUp1");
		Engine.Step();
		Assert.Equal("block1", face());
	}

	[Fact]
	public void TheUserStealsAndTheHandlerIsKnockedBack ()
	{
		Load();
		PlayerController handler = Play(0, "MatchUp1", "Player1");
		PlayerController user = P("Player1");
		// Half a unit apart and facing each other, with ratings of 10 against 1, the steal is set
		// up to win.
		user.thisTransform.position = new Vector3(0.5f, 0, 0);
		user.Face(handler.position);
		handler.Face(user.position);
		handler.rating.dribble.baseValue = 1;
		user.rating.steal.baseValue = 10;
		Press("Action2");
		Engine.Seconds(0.3f);
		Assert.Equal(user, ball.ownerPlayer);
		Assert.Equal((int)PlayerController.ActionStateID.Knockback, handler.fsmAction.CurrentStateID);
		Assert.Equal(1, user.statsTracker.stealSuccess);
		Assert.Equal(1, handler.statsTracker.turnover);
	}

	/// <summary>
	/// The side that takes the blocked ball gets a fresh shot clock only if it was defending.
	/// </summary>
	[Theory]
	[InlineData("Teammate", "MatchUp1", true)]
	[InlineData("MatchUp1", "Teammate", false)]
	public void TheUserBlocksAShotInTheAir (string taker, string other, bool isReset)
	{
		Load();
		PlayerController shooter = Play(6, "MatchUp1", "Player1", "Teammate");
		PlayerController user = P("Player1");
		user.thisTransform.position = new Vector3(5.5f, 0, 0);
		user.rating.block.baseValue = 10;
		// The clock is set to 10, so a reset to more than 20 can be told apart.
		gm.shotClock = 10;
		// The shooter is forced into the Shoot state, so the user's Action1 press meets a shot in
		// the air.
		shooter.ChangeActionState(PlayerController.ActionStateID.Shoot);
		Press("Action1");
		Engine.Seconds(0.3f);
		Assert.Equal(BallController.StatusID.LooseBall, ball.currentStatusID);
		Assert.Equal(1, user.statsTracker.blockSuccess);
		Assert.Equal(0, shooter.statsTracker.twoPointsAttempt);
		Assert.False(user.rating.isBlockSuccess());
		// With the other player halted, the chosen taker is the only one who can pick up the loose
		// ball.
		P(other).enabled = false;
		Until(() => ball.ownerPlayer != null);
		Assert.Equal(P(taker), ball.ownerPlayer);
		// The shot clock is reset only when Teammate, on the defending side, takes the ball.
		Assert.Equal(isReset, gm.shotClock > 20);
	}

	/// <summary>
	/// On defence and with the teammate holding the ball, the press only hands control over.
	/// </summary>
	[Theory]
	[InlineData("MatchUp1")]
	[InlineData("Teammate")]
	public void Action3HandsTheUserToTheTeammate (string holder)
	{
		Load();
		Play(6, holder, "Player1", "Teammate");
		Press("Action3");
		Engine.Step();
		// The user's player goes to auto control and the teammate becomes controlled, while the
		// ball stays with its holder.
		Assert.Equal(PlayerController.ActionStateID.AutoControl, P("Player1").mainActionStateID);
		Assert.Equal((int)PlayerController.ActionStateID.Control, P("Teammate").fsmAction.CurrentStateID);
		Assert.Equal(P(holder), ball.ownerPlayer);
	}

	[Fact]
	public void HoldingTheBallRunsOutTheShotClock ()
	{
		Load();
		PlayerController user = Play(0, "Player1");
		// Holding the ball for 25 seconds must give a violation sound, a turnover and a ball
		// teamID of −1.
		Engine.Seconds(25);
		Assert.Contains("[sound] Commentator_shotclock_violation (volume 1)", Engine.Output);
		Assert.Equal(1, user.statsTracker.turnover);
		Assert.Equal(-1, ball.teamID);
	}

	[Fact]
	public void ATiedFourthQuarterGoesToOvertime ()
	{
		Load(4);
		Play(0, "Player1");
		Engine.PressKey(KeyCode.Space);
		// With the score still tied, ending the fourth quarter must raise the quarter to 5, and
		// reloading the scene shows OT with a jump ball.
		Until(() => BSGameManager.quarter == 5);
		Engine.Seconds(1.5f);
		Assert.Equal("END OF QUARTER", Text("EndGame/EndOfQuarter"));
		Engine.LoadScene("Test_101");
		Engine.Step();
		Assert.Equal("OT", Text("Scoreboard/Quarter"));
		Assert.Equal(BallController.StatusID.JumpBall, Object.FindObjectOfType<BallController>().currentStatusID);
	}

	[Fact]
	public void AFourthQuarterLeadShowsTheWinner ()
	{
		Load(4);
		Play(0, "Player1");
		// Team B gets a lead before the quarter ends, so the winner is shown instead of the
		// end-of-quarter text.
		BSGameManager.teamBStats.AddScore(3, 4);
		Engine.PressKey(KeyCode.Space);
		Until(() => BSGameManager.quarter == 5);
		Engine.Seconds(1.5f);
		Assert.NotNull(Engine.Find("EndGame/Winner"));
		Assert.Null(Engine.Find("EndGame/EndOfQuarter"));
	}

	[Fact]
	public void ThreeScoresInARowLightTheRing ()
	{
		Load();
		PlayerController user = Play(6, "Player1");
		for (int i = 0; i < 3; i++) {
			// The ball is handed back before each shot, so the user scores three times in a row.
			ball.Take(user);
			ball.Shoot(user, true, 2);
			Engine.Seconds(1.5f);
		}
		Assert.Equal(3, user.GetTeamMomentumLevel());
		Assert.NotNull(Engine.Find("RightRing/Lightning"));
		PlayerController cpu = P("MatchUp1");
		ball.Take(cpu);
		// One basket by the other side must reset the user's momentum level to −1 and remove the
		// lightning.
		ball.Shoot(cpu, true, 2);
		Engine.Seconds(1.5f);
		Assert.Equal(-1, user.GetTeamMomentumLevel());
		Assert.Null(Engine.Find("RightRing/Lightning"));
	}
}
