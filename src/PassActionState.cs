using UnityEngine;

/// <summary>
/// Throws the ball to the teammate; an opponent that can intercept it catches it instead.
/// </summary>
public class PassActionState : FSMState {

	public PlayerController player;

	float elapsed;

	public PassActionState(int id) : base(id)
	{
	}

	public override void DoBeforeEntering()
	{
		elapsed = 0;
		PlayerController interceptor;
		bool isIntercepted = player.rating.IsPassInterceptable(out interceptor, 0.2f);
		player.Face(player.teammatePlayer.position);
		player.animatorController.Pass();
		player.ball.Pass(player, player.teammatePlayer, isIntercepted ? interceptor : null);
	}

	public override void Act(float deltaTime)
	{
		elapsed += deltaTime;
		if (elapsed >= 0.3f)
			player.EndAction();
	}
}
