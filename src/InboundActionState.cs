using UnityEngine;

/// <summary>
/// Goes to the inbound spots: on the side with the ball the inbounder (player number
/// gameManager.randomInbounder) at the inbound spot, where he takes the ball, and his teammate
/// further in; each defender between his man and the basket. Reports ready once there.
/// </summary>
public class InboundActionState : FSMState {

	public PlayerController player;

	bool isReady;

	public InboundActionState(int id) : base(id)
	{
	}

	public override void DoBeforeEntering()
	{
		isReady = false;
		player.Land();
	}

	public override void Act(float deltaTime)
	{
		BallController ball = player.ball;
		bool isOffense = ball.teamID == player.courtBasketID;
		PlayerController attacker = isOffense ? player : player.matchupPlayer;
		bool isInbounder = attacker.playerID == player.gameManager.randomInbounder;
		Vector3 spot = BSGameplaySettings.INBOUND_OFF_POSITION_2;
		spot.x *= -ball.teamID;
		spot.z *= -ball.teamID;
		spot.y = 0;
		Vector3 toBasket = (attacker.GetBasketPosition().FloorPosition() - spot).normalized;
		if (!isInbounder)
			spot += toBasket * 4;
		if (!isOffense)
			spot += toBasket * 1.5f + (isInbounder ? Vector3.Cross(toBasket, Vector3.up) : Vector3.zero);
		if (!player.MoveTo(spot) || isReady)
			return;
		player.Face(isOffense ? player.teammatePlayer.position : attacker.position);
		if (isOffense && isInbounder)
			ball.ownerPlayer = player;
		isReady = true;
		player.onReadyTriggered(player);
	}
}
