using UnityEngine;

/// <summary>
/// A jump shot: LaunchShot, the release at the top of the jump (three points beyond the
/// three-point distance; the release indicator shrinks to it, then fades), then the landing. A
/// ball knocked away before the release is not shot.
/// </summary>
public class ShootActionState : FSMState {

	public PlayerController player;

	float elapsed;
	bool isReleased;
	const float duration = 0.8f;

	public ShootActionState(int id) : base(id)
	{
	}

	public override void DoBeforeEntering()
	{
		elapsed = 0;
		isReleased = false;
		player.isGrounded = false;
		player.Face(player.GetBasketPosition());
		player.animatorController.LaunchShot(player.isLefty);
		player.playerIndicator.ShowReleaseIndicator();
		player.ball.currentStatusID = BallController.StatusID.Shooting;
	}

	public override void Act(float deltaTime)
	{
		elapsed += deltaTime;
		Vector3 position = player.floorPosition;
		position.y = 0.5f * player.jumpshotLeap * Mathf.Sin(Mathf.PI * Mathf.Min(elapsed / duration, 1));
		player.thisTransform.position = position;
		if (!isReleased)
			player.playerIndicator.UpdateReleaseIndicator(1 - elapsed / duration);
		if (!isReleased && elapsed >= duration * 0.5f) {
			isReleased = true;
			player.playerIndicator.FadeOutReleaseIndicator();
			if (player.ball.ownerPlayer == player) {
				float distance = player.situation.floorDistanceFromBasket.GetValue();
				player.animatorController.ReleaseShot();
				player.ball.Shoot(player, player.IsShotMade(distance, false), distance > player.threePointDistance ? 3 : 2);
			}
		}
		if (elapsed >= duration) {
			player.Land();
			player.EndAction();
		}
	}
}
