/*
 * Turns a player's Rating values into the numbers gameplay uses: move speed, speed boost, push
 * strength, drive accuracy, and the block, steal and pass-intercept checks. Each Rating scales its
 * base by 0.1, so the default 5 reads as 0.5. Contests weigh one rating against the other side's
 * as (mine + 1 - theirs) / 2. The block and steal results are also multiplied by a random handicap
 * from the player's tendency analyzer, so repeated calls can differ.
 */
using UnityEngine;

[System.Serializable]
public class PlayerRatingAnalyzer  {

	private PlayerController player;
	
	public Rating shoot;
	public Rating dunk;
	public Rating block;
	public Rating dribble;
	public Rating pass;
	public Rating steal;
	public Rating speed;
	public Rating strength;

	public PlayerRatingAnalyzer(PlayerController _player)
	{
		player = _player;
		shoot = new Rating(5);
		dunk = new Rating(5);
		block = new Rating(5);
		dribble = new Rating(5);
		pass = new Rating(5);
		steal = new Rating(5);
		speed = new Rating(5);
		strength = new Rating(5);
	}

	public float GetMoveSpeed()
	{
		float _speed = speed.GetValue();

		// Dribble slows the player only while they own the ball in the Handled state. With
		// defaults, speed 0.5 gives 7.5; while dribbling the value becomes 0.25 and the result
		// 6.875.
		if( player.ball.ownerPlayer == player && player.ball.currentStatusID == BallController.StatusID.Handled)
		{
			_speed *= dribble.GetValue();
		}

		return 7.5f + ( _speed - .5f) * 2.5f;
	}

	public float GetSpeedBoost(float duration)
	{
		return 5f * duration * dribble.GetValue();
	}


	//public result
	public float ShootAccuracy()
	{


		return 1;
	}

	public float GetPushStrength(PlayerController opponent)
	{
		float _strength = strength.GetValue();
		float opponentStrength = opponent.rating.strength.GetValue();
		
		// Equal strengths give 0.5. With ratings in 0..1 the result runs from 0 (weakest against
		// strongest) to 1.
		return (_strength + 1f - opponentStrength) * .5f;
	}

	public float DriveAccuracy()
	{
		float _driveAccuracy = 1f;


		PlayerController opponent = player.matchupPlayer;

		float angleFromOpponent = opponent.AngleBetweenPositions(player.thisTransform.position.FloorPosition(), player.basketController.fixedBasketPosition.FloorPosition() );

		float distanceFromOpponent = player.GetFloorDistanceFromOpponent(opponent);

		float dunkValue = dunk.GetValue();
		_driveAccuracy += dunkValue*2f;

		// At 2 units or more from the matchup the result is 1 + 2 * dunk, which is 2 at default.
		// Closer in, the result is (180 - angle) / 180 alone, so an angle of 90 degrees gives 0.5.
		if( distanceFromOpponent < 2f)
		{
			float dunkMinimumBoost = dunkValue * 3f;
			float distanceBoost = ((2f - distanceFromOpponent)  / 2f);
			float angleBoost = (180f - angleFromOpponent) / 180f;
			
			_driveAccuracy = angleBoost;
		}

		return _driveAccuracy;
	}



	public bool isBlockSuccess()
	{


		// While the ball is in flight (Shot, Shooting or Layup), the block reaches block *
		// handicap * 3 from the ball. Any smaller distance succeeds.
		if( player.ball.currentStatusID == BallController.StatusID.Shot ||
		   player.ball.currentStatusID == BallController.StatusID.Shooting ||
		   player.ball.currentStatusID == BallController.StatusID.Layup)
		{
			float distance = player.GetDistanceFromBall();
			float _blockProbability = block.GetValue();
			
			_blockProbability *= player.tendency.GetBlockHandicap() * 3; // arbitrary value

			if( distance < _blockProbability) return true;
			else return false;

		}
		else
		{
			float distance = player.GetDistanceFromBallOwner();
			
			// Facing is 1 when the two players face each other and 0 when they face the same way or
			// nobody holds the ball.
			float facingAngle = player.ball.ownerPlayer == null ? 0 : (-Vector3.Dot(player.thisTransform.forward, player.ball.ownerPlayer.thisTransform.forward) + 1) * .5f;
			
			float _block = block.GetValue();
			
			float _blockProbability = _block;
			
			if( player.ball.ownerPlayer != null)
			{
				float dunkValue = player.ball.ownerPlayer.rating.dunk.GetValue();
				
				_blockProbability = ( _block + 1f - dunkValue) / 2f;
			}
			
			// Example: probability 0.5 and facing 1 give 0.5 * (0.25 + 1) = 0.625 times the
			// handicap. That value is the reach within which the block succeeds.
			_blockProbability *= ( .5f * _blockProbability + facingAngle)  * player.tendency.GetBlockHandicap();
			
			
			
			if( distance < _blockProbability) return true;
			else return false;
			
		}


	}



	
	public float StealSuccess()
	{
		// There is nothing to steal from when no one owns the ball or the owner is airborne (y
		// above 0).
		if( player.ball.ownerPlayer == null) return 0f;
		if( player.ball.ownerPlayer.position.y > 0) return 0f;
		float distance = player.GetDistanceFromBallOwner();
		
		float facingAngle = (-Vector3.Dot(player.thisTransform.forward, player.ball.ownerPlayer.thisTransform.forward) + 1) * .5f;
		
		float _steal = steal.GetValue();
		
		float dribbleValue = player.ball.ownerPlayer.rating.dribble.GetValue();
		
		float stealProbability = ( _steal + 1f - dribbleValue) / 2f;
		
		float stealRange = BSGameplaySettings.steal_range;
		
		float stealScore = ( stealProbability*  .5f + stealProbability * facingAngle)  * player.tendency.GetStealHandicap();

		// Closer defenders score higher. With probability 0.5 and facing 1 the score is 0.75 *
		// handicap, and at distance 1.5 the result is 0.75 * handicap / 1.5 * 3 = 1.5 * handicap.
		float finalProbability = stealScore / distance;
		finalProbability *= 3;

		return finalProbability;
	}

	public bool IsPassInterceptable(out PlayerController opponent, float accuracyDelay = 0)
	{
		bool isInterceptable = false;
		opponent = player.matchupPlayer;
		float flyZMultiplier = 1f;

		if( player.thisTransform.position.y > 0f)
		{
			flyZMultiplier = 2f;
		}

		float _pass = pass.GetValue();

		float oppSteal = opponent.rating.steal.GetValue();
		
		float oppStealProbability = ( _pass + 1f - oppSteal) / 2f;

		float minStealProbability = .1f;

		// The bar is 0.9 + 0.1 * probability, for example 0.95 at 0.5. The pass is interceptable
		// only when three things hold: the defender is in its main action state, the threat from
		// the situation analyzer exceeds the bar, and a random roll beats the probability.
		float totalProbToSteal = 1f - minStealProbability + oppStealProbability * minStealProbability;
		

		float matchupThreat = player.situation.passingMatchupThreat.GetValue(accuracyDelay);

		BSDebugger.Log("1? " + matchupThreat + " " + totalProbToSteal);
			
		if( opponent.fsmAction.CurrentStateID == (int)opponent.mainActionStateID && matchupThreat > totalProbToSteal
		   && Random.value > oppStealProbability)
		{
		
			isInterceptable = true;
		}
		
		if( !isInterceptable)
		{
			// When the matchup can't intercept, the same test runs for the matchup's teammate.
			// opponent is left pointing at that teammate whether or not the test succeeds.
			opponent = opponent.teammatePlayer;
			oppSteal = opponent.rating.steal.GetValue();
			
			oppStealProbability = ( _pass + 1f - oppSteal) / 2f;
			
			totalProbToSteal = 1f - minStealProbability + oppStealProbability * minStealProbability;
			
			matchupThreat = player.situation.passingMatchupTeammateThreat.GetValue(accuracyDelay);
			

			BSDebugger.Log("2? " + matchupThreat + " " + totalProbToSteal);
			if( opponent.fsmAction.CurrentStateID == (int)opponent.mainActionStateID && matchupThreat > totalProbToSteal
				&& Random.value > oppStealProbability)
			{
				isInterceptable = true;
			}
			
		}

		
		return isInterceptable;
	}




	[System.Serializable]
	public struct Rating
	{
		public float _baseValue;
		
		
		public Rating(float _baseValue = 5)
		{
			this._baseValue = _baseValue;
		}
		
		public float baseValue
		{
			get{ return _baseValue;}
			set{
				// The setter ignores zero, so baseValue can't be cleared to 0 through it.
				if(value != 0) _baseValue = value;
			}
		}
		
		public float GetValue()
		{
			return baseValue*.1f;
		}
	}
}
