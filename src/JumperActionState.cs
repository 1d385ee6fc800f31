using UnityEngine;

/// <summary>
/// Goes to the jump-ball spot and reports ready once. The centres (player 2 of each side) jump when
/// the ball is tossed, and at its top one of them tips it; then everybody plays on.
/// </summary>
public class JumperActionState : FSMState {

	public PlayerController player;

	bool isReady;
	bool isJumping;

	public JumperActionState(int id) : base(id)
	{
	}

	public override void DoBeforeEntering()
	{
		isReady = false;
		isJumping = false;
	}

	public override void Act(float deltaTime)
	{
		BallController ball = player.ball;
		if (ball.currentStatusID != BallController.StatusID.JumpBall) {
			player.Land();
			player.EndAction();
			return;
		}
		bool isCentre = player.playerID == 2;
		Vector3 spot = isCentre ? new Vector3(-player.courtBasketID * 0.6f, 0, 0) : new Vector3(-player.courtBasketID * 3f, 0, player.courtBasketID * 2f);
		if (!isReady) {
			if (player.MoveTo(spot)) {
				isReady = true;
				player.Face(Vector3.zero);
				player.onReadyTriggered(player);
			}
			return;
		}
		if (!isCentre || ball.duration <= 0)
			return;
		if (!isJumping) {
			isJumping = true;
			player.animatorController.JumpTip();
		}
		player.thisTransform.position = spot + Vector3.up * 0.8f * Mathf.Min(ball.elapsed / ball.duration, 1);
		if (ball.elapsed >= ball.duration)
			ball.Tip(Random.value < 0.5f ? player : player.matchupPlayer);
	}
}
