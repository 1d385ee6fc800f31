/*
 * Runs a half-second steal attempt as an FSM state. On entry it starts the steal animation and
 * sound, sets the first expression face and counts an attempt. Act turns the player toward the
 * ball owner each frame. Once a quarter of the duration has passed, it resolves the steal exactly
 * once and then, when time runs out, returns to the main action state.
 */
using UnityEngine;

public class StealActionState : FSMState {
	
	public PlayerController player;

	float duration = 0;
	float elapsed = 0;
	bool isSwatted = false;

	Vector3 ballPosition;


	float stealRange = 0f;
	
	public StealActionState(int id) : base(id)
	{
	}
	
	public override void DoBeforeEntering()
	{
		stealRange = BSGameplaySettings.steal_range;
		elapsed = 0f;
		duration = 0.5f;
		player.animatorController.Steal();
		ballPosition = player.ball.thisTransform.position;
		isSwatted = false;

		BSSoundManager.instance.Play(BSSoundManager.SoundClipName.SoundEffects_squeak, 0.5f);
		player.UpdateFaceMode( FaceSwapper.FaceMode.expression1 );
		player.statsTracker.stealAttempt ++;
	}

	public override void Act(float deltaTime)
	{
		Vector3 position = player.thisTransform.position;
		if( elapsed < duration )
		{
			elapsed += deltaTime;
			// Face a target
			if( player.ball.ownerPlayer != null )
			{
				player.thisTransform.rotation = Quaternion.Slerp( player.thisTransform.rotation, player.thisTransform.position.LookRotationY(player.ball.ownerPlayer.thisTransform.position.FloorPosition()), deltaTime * 10 );
			}
			// With a duration of 0.5, the swat is checked once elapsed reaches 0.125 s. isSwatted
			// stops it from being checked again in later frames.
			if( !isSwatted && elapsed / duration >= 0.25f )
			{
				isSwatted = true;
				if( player.ball.ownerPlayer != null &&
				   player.ball.teamID == -player.courtBasketID && player.ball.currentStatusID == BallController.StatusID.Handled )
				{
					float distance = Vector3.Distance( player.ball.ownerPlayer.thisTransform.position.FloorPosition(), player.thisTransform.position.FloorPosition() );
					if( distance < stealRange )
					{
						// On success, the owner loses the ball and its movement and goes into
						// knockback before the ball is stolen. A failed roll counts as a dribble
						// success for the owner, while being out of range counts as neither.
						if( player.rating.StealSuccess() >= 1 )
						{
							player.ball.ownerPlayer.statsTracker.dribbleFailed ++;
							player.ball.ownerPlayer.animatorController.hasBall = false;
							player.ball.ownerPlayer.moveDirection = Vector3.zero;
							player.ball.ownerPlayer.knockback = 0.5f;
							player.ball.ownerPlayer.ChangeActionState(PlayerController.ActionStateID.Knockback);
							player.ball.Stolen(player);					
						}else{
							player.ball.ownerPlayer.statsTracker.dribbleSuccess ++;
						}
					}

					// These sounds play whenever the ball checks pass, even when the owner is out
					// of range.
					BSSoundManager.instance.Play(BSSoundManager.SoundClipName.Crowd_cheer, 0.25f);
					BSSoundManager.instance.Play(BSSoundManager.SoundClipName.SoundEffects_squeak, 0.5f);
				}
			}
		}
		else
		{
			// The height is reset to 0 before handing control back to the player's main action
			// state.
			position.y = 0;
			player.thisTransform.position = position;
			player.ChangeActionState(player.mainActionStateID);
		}
	}
	
}
