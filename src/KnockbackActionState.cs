/// <summary>
/// Down for the player's knockback seconds, then back to play.
/// </summary>
public class KnockbackActionState : FSMState {

	public PlayerController player;

	float elapsed;

	public KnockbackActionState(int id) : base(id)
	{
	}

	public override void DoBeforeEntering()
	{
		elapsed = 0;
		player.animatorController.Knockback();
	}

	public override void Act(float deltaTime)
	{
		elapsed += deltaTime;
		if (elapsed >= player.knockback) {
			player.Land();
			player.EndAction();
		}
	}
}
