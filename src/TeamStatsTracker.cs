/*
 * Holds a team's running score, its per-quarter scores and one PlayerStatsTracker per player id.
 * LoadPlayer binds each PlayerController to the tracker stored for its id, so stats carry over
 * when the same id is loaded again.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TeamStatsTracker {                                     
	
	private int score;
	private Teams team;
	
	private List<int> quarterScores;
	
	private Dictionary<int, PlayerStatsTracker> playersStatsTracker;
	
	
	public TeamStatsTracker ()
	{
		playersStatsTracker = new Dictionary<int, PlayerStatsTracker>();
		quarterScores = new List<int>();
	}
	
	public void SetTeam (Teams team)
	{
		this.team = team;
	}
	
	
	public void LoadPlayer(PlayerController player)
	{
		// For a known id, the player's own tracker is replaced with the stored one and rebound to
		// this controller. A new id stores the player's current tracker.
		if( playersStatsTracker.ContainsKey( player.id))
		{
			player.statsTracker = playersStatsTracker[player.id];
			player.statsTracker.AddPlayerControllerReference(player);
			player.statsTracker.SetID(player.id);
		}
		else
		{
			playersStatsTracker.Add( player.id, player.statsTracker);
			
			player.statsTracker = playersStatsTracker[player.id];
			
			player.statsTracker.SetID(	player.id);
		}
	}
	
	public PlayerStatsTracker GetPlayerStats(int playerIndex)
	{
		if( playersStatsTracker.ContainsKey(playerIndex))
		{
			return playersStatsTracker[playerIndex];
		}
		// An unknown id gets an empty tracker, which is not stored.
		return new PlayerStatsTracker(null);
	}

	public PlayerStatsTracker GetMVP()
	{
		PlayerStatsTracker prevMVP = null;
		// Because the comparison is >=, ties go to the tracker enumerated later. An empty team
		// returns null.
		foreach( KeyValuePair<int, PlayerStatsTracker> keyPair in playersStatsTracker)
		{
			if( prevMVP == null)
			{
				prevMVP = keyPair.Value;
			}
			else if( keyPair.Value.fieldGoalMade >= prevMVP.fieldGoalMade)
			{
				prevMVP = keyPair.Value;
			}
		}

		return prevMVP;
	}
	
	public Teams GetTeam()
	{
		return team;
	}
	
	public void AddScore(int value, int quarter)
	{
		// Missing quarters are padded with zeros, so quarter 3 on an empty list yields three
		// entries. quarter must be at least 1.
		while( quarterScores.Count < quarter)
		{
			quarterScores.Add(0);
		}
		

		score += value;
		quarterScores[quarter - 1] += value;
		
	}
	
	public int GetOverallScore()
	{
		return score;
	}
	
	public int GetQuarterScore(int quarter)
	{
		if( quarterScores.Count <= quarter - 1)
		{
			return 0;
		}
		
		return quarterScores[quarter - 1];
	}
	
	
	
	
}
