using UnityEngine;

/// <summary>
/// A dunk: LaunchDunk, the flight up to the ring, the slam (unless the ball was knocked away on the
/// way) and the drop back to the floor.
/// </summary>
public class DunkActionState : FSMState {

	public PlayerController player;

	float elapsed;
	bool isSlammed;
	Vector3 start;
	Vector3 end;
	const float flight = 0.6f;
	const float fall = 0.5f;

	public DunkActionState(int id) : base(id)
	{
	}

	public override void DoBeforeEntering()
	{
		elapsed = 0;
		isSlammed = false;
		player.isGrounded = false;
		start = player.floorPosition;
		Vector3 ring = player.GetBasketPosition();
		end = ring.FloorPosition() + (start - ring.FloorPosition()).normalized * 0.4f + Vector3.up * (ring.y - 2.2f);
		player.Face(ring);
		player.animatorController.LaunchDunk();
		player.ball.Dunk(player);
	}

	public override void Act(float deltaTime)
	{
		elapsed += deltaTime;
		if (elapsed < flight) {
			float t = elapsed / flight;
			player.thisTransform.position = Vector3.Lerp(start, end, t) + Vector3.up * 0.5f * 4 * t * (1 - t);
			return;
		}
		if (!isSlammed) {
			isSlammed = true;
			if (player.ball.ownerPlayer == player) {
				player.animatorController.SlamDunk();
				player.animatorController.HangDunk();
				player.ball.DunkScored(player);
				player.gameManager.DunkSuccess();
			}
		}
		player.thisTransform.position = Vector3.Lerp(end, end.FloorPosition(), (elapsed - flight) / fall);
		if (elapsed >= flight + fall) {
			player.Land();
			player.EndAction();
		}
	}
}
