/*
 * Supplies a player's random decision weights and difficulty-based handicaps. Every tendency built
 * in the constructor wraps Random.value, except targetLead, which draws a whole number.
 * GetHandicap picks a base from the difficulty level and whether the player is the user, adds up
 * to 100 when the team trails, and returns the total divided by 100. Each Get...Handicap
 * multiplies a fresh Random.value by that result.
 */
using UnityEngine;

public class PlayerTendencyAnalyzer  {

	public CacheFloat random1; // value from 0 to 1
	public CacheFloat random2; // value from 0 to 1
	public CacheFloat random3; // value from 0 to 1


	
	public CacheFloat targetLead;
	public CacheFloat handicap;

	public CacheFloat helpDefense;
	public CacheFloat denyBall;
	public CacheFloat lowPost;
	public CacheFloat evade;

	// Stat related information
	public CacheFloat steal;
	public CacheFloat crossover;
	public CacheFloat shoot;
	public CacheFloat halfPress;
	public CacheFloat block;
	public CacheFloat push;
	public CacheFloat attack;

	public PlayerController player;

	public PlayerTendencyAnalyzer(PlayerController _player)
	{
		player = _player;

		random1 = new CacheFloat(GetRandom);
		random2 = new CacheFloat(GetRandom);
		random3 = new CacheFloat(GetRandom);

		targetLead = new CacheFloat(GetTargetLead);


		helpDefense = new CacheFloat(GetRandom);
		denyBall = new CacheFloat(GetRandom);
		lowPost = new CacheFloat(GetRandom);
		evade = new CacheFloat(GetRandom);

		steal = new CacheFloat(GetRandom);
		crossover = new CacheFloat(GetRandom);
		shoot = new CacheFloat(GetRandom);
		halfPress = new CacheFloat(GetRandom);
		block = new CacheFloat(GetRandom);
		attack = new CacheFloat(GetRandom);
		push = new CacheFloat(GetRandom);
	}


	public float GetRandom()
	{
		return Random.value;
	}


	public float GetTargetLead()
	{
		int pointDifferential = player.GetPointDifferential();
		int quarter = BSGameManager.quarter;
		int AILevel = BSGameplaySettings.difficulty_level;

		// The int overload excludes its maximum, so results run from -10 to 9.
		return Random.Range(-10, 10);
	}
	
	public float GetHandicap()
	{
		float handicap = 100; // normal value is 100 


		int pointDifferential = player.GetPointDifferential();
		int quarter = BSGameManager.quarter;
		float time =player.gameManager.gameClock;
		int AILevel = BSGameplaySettings.difficulty_level;


		// Users get 300 at level 1 and 200 at any other level. CPU players get 50 at level 1, 200
		// at level 2 and 300 at any other level.
		if ( IsUser() )
		{
			if( AILevel == 1)
			{
				handicap = 300f;
			}
			else if( AILevel == 2)
			{
				handicap = 200;
			}
			else
			{
				handicap = 200;
			}
			
		}
		else
		{
			if( AILevel == 1)
			{
				handicap = 50;
			}
			else if( AILevel == 2)
			{
				handicap = 200;

			}
			else
			{
				handicap = 300;

			}
		}







		// Only a deficit raises the handicap, by deficit / pressValue, capped at 1, times 100.
		// Example: trailing by 4 after the third quarter with 60 seconds or less left gives 4 / 3,
		// which is capped to 1 and adds 100.
		if( pointDifferential < 0)
		{
			float pressValue = 6;

			if( quarter == 1)
			{
				pressValue = 5 + Random.value * 7;
			}
			else if( quarter == 2)
			{
				pressValue = 9 + Random.value * 7;
				
			}
			else if( quarter == 3)
			{
				pressValue = 3 + Random.value * 7;
			}
			else
			{
				if( time > 60)
				{
					pressValue = 3 + Random.value * 4;
				}
				else
				{
					pressValue = 3;
				}
			}

			
			float pressByScore = -pointDifferential / pressValue;
			
			pressByScore = pressByScore > 1 ? 1 : pressByScore;
			
			pressByScore *= 100;
			handicap += pressByScore;
		}

		// 100 maps to 1, so a CPU player at level 2 trailing as above returns 3.
		return handicap / 100f;
	}

	public float GetBlockHandicap()
	{
		return Random.value * GetHandicap();
	}
	
	public float GetStealHandicap()
	{
	
		
		float handicap = GetHandicap();

		return Random.value * handicap;
	}
	
	public float GetShootHandicap()
	{
		float handicap = GetHandicap();

		return Random.value * handicap;
	}
	
	public float GetDunkHandicap()
	{
		float handicap = GetHandicap();

		return Random.value * handicap;
	}
	
	public float GetContestShotHandicap()
	{
		float handicap = GetHandicap();

		return Random.value * handicap;
	}
	
	public float GetContestLayupHandicap()
	{
		float handicap = GetHandicap();
		return Random.value * handicap;
	}


	private bool IsUser()
	{
		// The player counts as the user only on court basket 1 with Control as the main action
		// state.
		return player.courtBasketID == 1 && player.mainActionStateID == PlayerController.ActionStateID.Control;
	}



}
