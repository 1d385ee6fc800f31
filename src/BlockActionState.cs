using UnityEngine;

/// <summary>
/// JumpReach, then at the top JumpBlock: a successful block knocks loose an opponent's shot, layup
/// or dunk in the air.
/// </summary>
public class BlockActionState : FSMState {

	public PlayerController player;

	float elapsed;
	bool isSwatted;
	const float duration = 0.7f;

	public BlockActionState(int id) : base(id)
	{
	}

	public override void DoBeforeEntering()
	{
		elapsed = 0;
		isSwatted = false;
		player.isGrounded = false;
		player.Face(player.ball.position);
		player.animatorController.JumpReach();
		player.statsTracker.blockAttempt++;
	}

	public override void Act(float deltaTime)
	{
		elapsed += deltaTime;
		Vector3 position = player.floorPosition;
		position.y = 0.8f * Mathf.Sin(Mathf.PI * Mathf.Min(elapsed / duration, 1));
		player.thisTransform.position = position;
		if (!isSwatted && elapsed >= duration * 0.4f) {
			isSwatted = true;
			player.animatorController.JumpBlock();
			BallController ball = player.ball;
			if (ball.teamID == -player.courtBasketID && ball.isBlockable && player.rating.isBlockSuccess())
				ball.Blocked(player);
		}
		if (elapsed >= duration) {
			player.Land();
			player.EndAction();
		}
	}
}
