using UnityEngine;

/// <summary>
/// A CPU player (and the user's teammate), deciding twice a second from its tendencies and the
/// situation. With the ball: drive, dunk or lay up near the basket, shoot when open, cross over a
/// close matchup, pass when no opponent can intercept. Without it: get open. On defence: stay
/// between the matchup and the basket, help on a drive, steal, block. Everybody goes for the
/// rebound of a shot in the air and chases a loose ball.
/// </summary>
public class AutoControlActionState : FSMState {

	public PlayerController player;

	float nextDecision;

	public AutoControlActionState(int id) : base(id)
	{
	}

	public override void DoBeforeEntering()
	{
		nextDecision = Time.time + 0.5f;
		player.UpdateFaceMode(FaceSwapper.FaceMode.normal);
	}

	public override void Act(float deltaTime)
	{
		BallController ball = player.ball;
		PlayerController owner = ball.ownerPlayer;
		bool decide = Time.time >= nextDecision;
		if (decide)
			nextDecision = Time.time + 0.5f;
		player.TakeLooseBall();

		if (ball.currentStatusID == BallController.StatusID.LooseBall) {
			player.MoveTo(ball.position);
		} else if (ball.currentStatusID == BallController.StatusID.Shot) {
			Vector3 ring = ball.targetPosition.FloorPosition();
			player.MoveTo(ring + (player.floorPosition - ring).normalized * 2f);
		} else if (player.HasBall()) {
			Attack(decide);
		} else if (ball.teamID == player.courtBasketID) {
			player.MoveTo(OpenSpot());
		} else {
			Defend(decide, owner);
		}
	}

	void Attack(bool decide)
	{
		float distance = player.situation.floorDistanceFromBasket.GetValue();
		if (decide) {
			bool isOpen = player.situation.basketMatchupThreat.GetValue() < 0.8f || player.situation.floorDistanceFromMatchup.GetValue() > 2.5f;
			PlayerController interceptor;
			if (distance < player.dunkDistance) {
				player.Attack();
				return;
			}
			if ((distance < player.threePointDistance + 1.5f && player.tendency.shoot.GetValue(2f) > (isOpen ? 0.3f : 0.75f)) || player.gameManager.shotClock < 3) {
				player.ChangeActionState(PlayerController.ActionStateID.Shoot);
				return;
			}
			if (player.situation.floorDistanceFromMatchup.GetValue() < 1.5f && player.tendency.crossover.GetValue(1f) > 0.6f) {
				player.Crossover();
			} else if (player.tendency.attack.GetValue(2f) < 0.35f && !player.rating.IsPassInterceptable(out interceptor, 0.5f)) {
				player.ChangeActionState(PlayerController.ActionStateID.Pass);
				return;
			}
		}
		player.MoveTo(player.GetBasketPosition());
	}

	/// <summary>
	/// On the wing of the own side of the floor, in the low post or out on the perimeter.
	/// </summary>
	Vector3 OpenSpot()
	{
		Vector3 basket = player.GetBasketPosition().FloorPosition();
		Vector3 side = player.playerID == 1 ? Vector3.forward : Vector3.back;
		float distance = player.tendency.lowPost.GetValue(3f) > 0.5f ? 2.5f : 6f;
		return basket + (-basket.normalized + side).normalized * distance;
	}

	void Defend(bool decide, PlayerController owner)
	{
		PlayerController mark = player.matchupPlayer;
		if (owner != null && owner != mark && owner.situation.floorDistanceFromBasket.GetValue() < 4f && player.tendency.helpDefense.GetValue(2f) > 0.5f)
			mark = owner;
		Vector3 basket = mark.GetBasketPosition().FloorPosition();
		player.MoveTo(mark.floorPosition + (basket - mark.floorPosition).normalized * 1.2f);
		player.Face(owner != null ? owner.position : mark.position);

		BallController ball = player.ball;
		if (ball.isBlockable && player.GetDistanceFromBall() < 2.5f && player.tendency.block.GetValue(0.5f) > 0.5f)
			player.ChangeActionState(PlayerController.ActionStateID.Block);
		else if (decide && owner != null && owner.HasBall() && player.GetDistanceFromBallOwner() < BSGameplaySettings.steal_range && player.tendency.steal.GetValue(3f) > 0.85f)
			player.ChangeActionState(PlayerController.ActionStateID.Steal);
	}
}
