/*
 * Plays a layup as a fixed 0.8-second arc: entering fixes the path and marks the ball's status,
 * and each Act moves the player along the arc, releases the ball once, then lands and ends the
 * action.
 */
using UnityEngine;

/// <summary>
/// A layup: LaunchLayup, a leap toward the ring, the release near it for two points, the landing.
/// </summary>
public class LayupActionState : FSMState {

	public PlayerController player;

	float elapsed;
	bool isReleased;
	Vector3 start;
	Vector3 end;
	const float duration = 0.8f;

	public LayupActionState(int id) : base(id)
	{
	}

	public override void DoBeforeEntering()
	{
		elapsed = 0;
		isReleased = false;
		player.isGrounded = false;
		start = player.floorPosition;
		// The leap covers 60% of the floor distance to the basket, so the player never reaches the
		// ring's spot.
		end = Vector3.Lerp(start, player.GetBasketPosition().FloorPosition(), 0.6f);
		player.Face(player.GetBasketPosition());
		player.animatorController.LaunchLayup();
		player.ball.currentStatusID = BallController.StatusID.Layup;
	}

	public override void Act(float deltaTime)
	{
		elapsed += deltaTime;
		float t = Mathf.Min(elapsed / duration, 1);
		// The height is a sine hump over the straight path: 0 at t 0, a peak of 0.8 at t 0.5 (0.4
		// s in), and 0 again at t 1.
		player.thisTransform.position = Vector3.Lerp(start, end, t) + Vector3.up * 0.8f * Mathf.Sin(Mathf.PI * t);
		// The release comes at t 0.55, 0.44 s into the leap, and the flag keeps it to one shot
		// however many frames follow.
		if (!isReleased && t >= 0.55f) {
			isReleased = true;
			// If the ball was taken from the player during the leap, nothing is shot.
			if (player.ball.ownerPlayer == player)
				player.ball.Shoot(player, player.IsShotMade(player.situation.floorDistanceFromBasket.GetValue(), true), 2);
		}
		if (t >= 1) {
			player.Land();
			player.EndAction();
		}
	}
}
