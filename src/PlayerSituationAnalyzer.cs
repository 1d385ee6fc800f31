using UnityEngine;

/// <summary>
/// Per-player geometry readings, each wrapped in a CacheFloat so one call can be reused by many
/// checks.
/// </summary>
public class PlayerSituationAnalyzer  {


	public CacheFloat distanceFromBall = null;
	public CacheFloat floorDistanceFromBall = null;
	public CacheFloat distanceFromBasket = null;
	public CacheFloat floorDistanceFromBasket = null;
	public CacheFloat distanceFromTeammate = null;
	public CacheFloat floorDistanceFromTeammate = null;
	
	public CacheFloat distanceFromMatchup = null;
	public CacheFloat floorDistanceFromMatchup = null;
	public CacheFloat distanceFromMatchupTeammate = null;
	public CacheFloat floorDistanceFromMatchupTeammate = null;
	
	
	//for CPU Threat analysis
	public CacheFloat basketMatchupThreat = null;
	public CacheFloat basketMatchupTeammateThreat = null;
	public CacheFloat passingMatchupThreat = null;
	public CacheFloat passingMatchupTeammateThreat = null;
	
	
	
	
	
	public PlayerController player;
	
	public PlayerSituationAnalyzer(PlayerController _player)
	{
		player = _player;
		
		distanceFromBall = new CacheFloat(GetDistanceFromBall);
		floorDistanceFromBall = new CacheFloat(GetFloorDistanceFromBall);
		
		distanceFromBasket = new CacheFloat(GetDistanceFromBasket);
		floorDistanceFromBasket = new CacheFloat(GetFloorDistanceFromBasket);
		
		distanceFromTeammate =  new CacheFloat(GetDistanceFromTeammate);
		floorDistanceFromTeammate =  new CacheFloat(GetFloorDistanceFromTeammate);
		
		
		distanceFromMatchup = new CacheFloat(GetDistanceFromMatchup);
		floorDistanceFromMatchup = new CacheFloat(GetFloorDistanceFromMatchup);
		
		distanceFromMatchupTeammate = new CacheFloat(GetDistanceFromMatchupTeammate);
		floorDistanceFromMatchupTeammate = new CacheFloat(GetFloorDistanceFromMatchupTeammate);
		
		
		
		//Threat analysis.

		basketMatchupThreat = new CacheFloat( GetBasketMatchupThreat);
		basketMatchupTeammateThreat  = new CacheFloat( GetBasketMatchupTeammateThreat);
		passingMatchupThreat = new CacheFloat( GetPassingMatchupThreat);
		passingMatchupTeammateThreat = new CacheFloat( GetPassingMatchupTeammateThreat);
		
	}
	
	public float GetDistanceFromBall()
	{	
		// The ball position is dropped one unit to compare against the player's reference point
		// rather than the ball's raw height.
		float distance = Vector3.Distance(player.position, player.ball.position + Vector3.down);
		
		return distance;
	}
	
	public float GetFloorDistanceFromBall()
	{	
		float distance = player.position.FloorDistance( player.ball.position + Vector3.down);
		
		return distance;
	}
	
	
	public float GetDistanceFromBasket()
	{	
		Vector3 basketPosition = player.GetBasketPosition() ;
		
		float distance = Vector3.Distance(player.position, basketPosition);
		
		return distance;
	}
	
	public float GetFloorDistanceFromBasket()
	{	
		float floorDistance = player.position.FloorDistance( player.GetBasketPosition());
		
		return floorDistance;
	}
	
	
	public float GetDistanceFromTeammate()
	{	
		float distance = Vector3.Distance(player.position, player.teammatePlayer.position);
		
		return distance;
	}
	
	public float GetFloorDistanceFromTeammate()
	{	
		float distance = player.position.FloorDistance(player.teammatePlayer.position);
		
		return distance;
	}
	
	
	public float GetDistanceFromMatchup()
	{	
		float distance = Vector3.Distance(player.position, player.matchupPlayer.position);
		
		return distance;
	}
	
	public float GetFloorDistanceFromMatchup()
	{	
		float floorDistance = player.position.FloorDistance(player.matchupPlayer.position);
		
		return floorDistance;
	}
	
	public float GetDistanceFromMatchupTeammate()
	{	
		float distance = Vector3.Distance(player.position, player.matchupPlayer.teammatePlayer.position);
		
		return distance;
	}
	
	public float GetFloorDistanceFromMatchupTeammate()
	{	
		float floorDistance = player.position.FloorDistance(player.matchupPlayer.teammatePlayer.position);
		
		return floorDistance;
	}
	
	
	/// <summary>
	/// Picks whichever opponent is nearer on the floor. A tie goes to the matchup's teammate.
	/// </summary>
	public PlayerController closeOpponent
	{
		get{
			

			if ( floorDistanceFromMatchup.GetValue(0) < floorDistanceFromMatchupTeammate.GetValue(0)) return player.matchupPlayer;
			
			return player.matchupPlayer.teammatePlayer;
		}
	}
	
	
	/// <summary>
	/// Threat readings are the angle at an opponent between this player and a target, either the
	/// basket or the teammate. The pass check compares that angle with its threshold.
	/// </summary>
	public float GetBasketMatchupThreat()
	{	
		float angle =  player.matchupPlayer.floorPosition.AngleBetweenPositions(player.floorPosition, player.basketController.fixedBasketPosition.FloorPosition());
		
		return angle;
	}
	
	public float GetBasketMatchupTeammateThreat()
	{	
		float angle =  player.matchupPlayer.teammatePlayer.floorPosition.AngleBetweenPositions( player.floorPosition, player.basketController.fixedBasketPosition.FloorPosition());
		
		return angle;
	}
	
	public float GetPassingMatchupThreat()
	{	
		float angle =  player.matchupPlayer.floorPosition.AngleBetweenPositions(player.floorPosition, player.teammatePlayer.floorPosition);
		
		return angle;
	}
	
	public float GetPassingMatchupTeammateThreat()
	{	
		float angle =  player.matchupPlayer.teammatePlayer.floorPosition.AngleBetweenPositions( player.floorPosition, player.teammatePlayer.floorPosition);
		
		return angle;
	}
}
