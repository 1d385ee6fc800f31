/*
 * Measures a player's position on court as 3D and floor distances to five points: the ball, the
 * basket, the teammate, the matchup and the matchup's teammate. It also gives the angles each
 * defender forms with the player's line to the basket or to the teammate. The constructor wraps
 * every getter in a CacheFloat, and other code reads the values through GetValue. The passing
 * threats are read by PlayerRatingAnalyzer.IsPassInterceptable.
 */
using UnityEngine;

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
	
	/// <summary>
	/// The getters dereference the player's ball, teammate, matchup and basket references directly.
	/// Those references must be set before any value is read.
	/// </summary>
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
		// Measures to a point one unit below the ball, not to the ball's own position.
		return Vector3.Distance(player.position, player.ball.position + Vector3.down);
	}
	
	public float GetFloorDistanceFromBall()
	{	
		return player.position.FloorDistance( player.ball.position + Vector3.down);
	}
	
	
	public float GetDistanceFromBasket()
	{	
		return Vector3.Distance(player.position, player.GetBasketPosition());
	}
	
	public float GetFloorDistanceFromBasket()
	{	
		return player.position.FloorDistance( player.GetBasketPosition());
	}
	
	
	public float GetDistanceFromTeammate()
	{	
		return Vector3.Distance(player.position, player.teammatePlayer.position);
	}
	
	public float GetFloorDistanceFromTeammate()
	{	
		return player.position.FloorDistance(player.teammatePlayer.position);
	}
	
	
	public float GetDistanceFromMatchup()
	{	
		return Vector3.Distance(player.position, player.matchupPlayer.position);
	}
	
	public float GetFloorDistanceFromMatchup()
	{	
		return player.position.FloorDistance(player.matchupPlayer.position);
	}
	
	public float GetDistanceFromMatchupTeammate()
	{	
		return Vector3.Distance(player.position, player.matchupPlayer.teammatePlayer.position);
	}
	
	public float GetFloorDistanceFromMatchupTeammate()
	{	
		return player.position.FloorDistance(player.matchupPlayer.teammatePlayer.position);
	}
	
	
	public PlayerController closeOpponent
	{
		get{
			

			// Ties go to the matchup's teammate, since only a strictly smaller distance picks the
			// matchup.
			if ( floorDistanceFromMatchup.GetValue(0) < floorDistanceFromMatchupTeammate.GetValue(0)) return player.matchupPlayer;
			
			return player.matchupPlayer.teammatePlayer;
		}
	}
	
	
	/// <summary>
	/// Gives the angle at the matchup between the player and the fixed basket, with all three
	/// points passed through FloorPosition. It places the defender relative to the player's line to
	/// the basket.
	/// </summary>
	public float GetBasketMatchupThreat()
	{	
		return player.matchupPlayer.floorPosition.AngleBetweenPositions(player.floorPosition, player.basketController.fixedBasketPosition.FloorPosition());
	}
	
	public float GetBasketMatchupTeammateThreat()
	{	
		return player.matchupPlayer.teammatePlayer.floorPosition.AngleBetweenPositions( player.floorPosition, player.basketController.fixedBasketPosition.FloorPosition());
	}
	
	/// <summary>
	/// Same angle, but measured toward the player's teammate, so it places the defender relative to
	/// the pass lane. The teammate version below uses the other defender.
	/// </summary>
	public float GetPassingMatchupThreat()
	{	
		return player.matchupPlayer.floorPosition.AngleBetweenPositions(player.floorPosition, player.teammatePlayer.floorPosition);
	}
	
	public float GetPassingMatchupTeammateThreat()
	{	
		return player.matchupPlayer.teammatePlayer.floorPosition.AngleBetweenPositions( player.floorPosition, player.teammatePlayer.floorPosition);
	}
}
