/*
 * Accumulates one player's box-score counts and derives scoring totals from them. Dunks count as
 * made field goals worth 2, alongside twos and threes. TeamStatsTracker stores these by playerID,
 * and the optional PlayerController reference is used only for teammate comparisons.
 */
using UnityEngine;

[System.Serializable]
public class PlayerStatsTracker {


	
	public float scoringLocZ;
	public int twoPointsAttempt = 0;
	public int twoPointsScored = 0;
	public int threePointsAttempt = 0;
	public int threePointsScored= 0;
	public int dunksAttempt= 0;
	public int dunksSuccess = 0;
	public int assist = 0;
	public int turnover= 0;
	public int passSuccess= 0;
	public int passFailed= 0;
	public int stealAttempt= 0;
	public int stealSuccess= 0;
	public int blockAttempt= 0;
	public int blockSuccess= 0;
	public int reboundSuccess= 0;
	public int dribbleSuccess= 0;
	public int dribbleFailed= 0;

	private int playerID;
	private PlayerController player;
	
	public PlayerStatsTracker(PlayerController _player)
	{
		playerID = _player != null ? _player.id : 0;

		
		AddPlayerControllerReference(_player);
		
		
		scoringLocZ = 0;
	}
	
	
	
	public int fieldGoalMade{
		get{
			return twoPointsScored + dunksSuccess + threePointsScored;
		}
	}
	
	public int fieldGoalAttempt{
		get{
			return twoPointsAttempt + threePointsAttempt + dunksAttempt;
		}
	}
	
	public float fieldGoalPercentage{
		get{
			// Example: 3 twos, 1 dunk and 2 threes made from 10 attempts give 6 made, a percentage
			// of 0.6, a score of 14 and a scoreEfficiency of 8.4. No attempts give 0.
			return fieldGoalAttempt > 0 ? (float)fieldGoalMade / (float)fieldGoalAttempt : 0;
			}
	}
	
	public int score{
		get{
			return twoPointsScored * 2 + dunksSuccess * 2 + threePointsScored * 3;
		}
	}
	
	public float scoreEfficiency{
		get{
			return score * fieldGoalPercentage;
		}
	}
	
	public float dribbleEfficiency{
		get{
			return dribbleSuccess + dribbleFailed > 0 ? (float)dribbleSuccess / (float)(dribbleSuccess + dribbleFailed) : 0;
		}
	}
	
	public void SetID (int id)
	{
		playerID = id;
	}
	
	public int GetID()
	{
		return playerID;
	}
	
	public void AddPlayerControllerReference(PlayerController _player)
	{
		player = _player;
	}
	
	public void RemovePlayerControllerReference()
	{
		player = null;
	}
	
	
	public void AddShotLocation(Vector3 location, bool isScored)
	{
		// Only made shots add their Z coordinate; misses leave scoringLocZ unchanged.
		if( isScored)
		{
			scoringLocZ += location.z;
		}

	}
	
	public int ScoreTeammateDifferential()
	{
		// Requires a bound controller that has a teammate. The reference is null after
		// RemovePlayerControllerReference or after construction with null.
		return score - player.teammatePlayer.statsTracker.score;
	}
	
	public float ScoreEfficiencyTeammateDifferential()
	{
		return scoreEfficiency - player.teammatePlayer.statsTracker.scoreEfficiency;
	}

	public float DriveShootRatio()
	{
		int totalScore = twoPointsScored + threePointsScored + dunksSuccess;
		// Returns dunks as a share of all made field goals, or 0 when none were made.
		if(totalScore == 0) return 0;

		return (float)dunksSuccess / (float)totalScore;
	}
	
	
	[System.Serializable]
	public struct ShotLocation
	{
		public Vector3 location;
		public bool isScored;
		public ShotLocation(Vector3 _location, bool _isScored)
		{
			location = _location;
			// The stored location is passed through FloorPosition as soon as the struct is built.
			location = location.FloorPosition();
			isScored = _isScored;
		}
	}
}
