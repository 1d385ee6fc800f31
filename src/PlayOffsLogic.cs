/*
 * Runs a knockout playoff of best-of series. Quarter brackets are built from a team list. Each
 * reported result of the player's team advances its own series, while every other ongoing series
 * gets a random game. Once all series of a round are decided, the winners are paired into the next
 * round. Bracket lists, round and game counter are read from CampaignManager and written back
 * after each step. InitializeTeams must run first, since it loads that state and stores the
 * callbacks that the round transitions invoke.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayOffsLogic : MonoBehaviour {
	/// <summary>
	/// Wins needed to take a series: 2 makes quarters best of three, 3 makes semis best of five, 4
	/// makes finals best of seven.
	/// </summary>
	public const int MAX_QUARTER_WINS = 2;
	public const int MAX_SEMI_WINS = 3;
	public const int MAX_FINAL_WINS = 4;
	public Teams myTeam;
	public List<RoundBracket> quarterBracket;
	public List<RoundBracket> semiBracket;
	public List<RoundBracket> finalBracket;
	public PlayOffRound currentRound;
	/// <summary>
	/// Games played in the current round; reset to 0 on each round change and checked against
	/// GetMaxRound.
	/// </summary>
	public int currentRoundNumber;
	private Action StartingSemiCallback;
	private Action StartingFinalsCallback;

	void Awake () {
		quarterBracket = new List<RoundBracket>();
		semiBracket = new List<RoundBracket>();
		finalBracket = new List<RoundBracket>();
	}
	// Use this for initialization
	void Start () {

	}

	public void InitializeTeams (Action StartingSemiCallback, Action StartingFinalsCallback) {
		Playoffs playoffs = CampaignManager.instance.GetPlayoffsInfo();
		myTeam = playoffs.team;
		
		currentRound = playoffs.currentRound;
		currentRoundNumber = playoffs.currentRoundNumber;
		quarterBracket = playoffs.quarterBracket;
		semiBracket = playoffs.semiBracket;
		finalBracket = playoffs.finalBracket;
		this.StartingSemiCallback = StartingSemiCallback;
		this.StartingFinalsCallback = StartingFinalsCallback;

		// When resuming, a save in Semi fires only the semi callback, while a save in Finals fires
		// the semi callback and then the finals callback.
		if (currentRound == PlayOffRound.Semi || currentRound == PlayOffRound.Finals) {
			StartingSemiCallback();
		}

		if (currentRound == PlayOffRound.Finals) {
			StartingFinalsCallback();
		}
	}

	/// <summary>
	/// Seeds by pairing from both ends: with 8 teams, i runs 0..3, giving pairs 0-7, 1-6, 2-5, 3-4
	/// and bracketNum 0, 0, 1, 1. An odd team count leaves the middle team unpaired.
	/// </summary>
	public static List<RoundBracket> GenerateQuarterList (List<Teams> teams) {
		List<RoundBracket> list = new List<RoundBracket>();
		int maxI = teams.Count / 2;
		for (int i = 0; i < maxI; i++) {
			RoundBracket roundData = new RoundBracket();
			roundData.round = PlayOffRound.Quarter;
			roundData.teamA = teams[i];
			roundData.teamB = teams[teams.Count - 1 - i];
			roundData.teamAWins = 0;
			roundData.teamBWins = 0;
			roundData.bracketNum = i / 2;
			roundData.status = BracketStatus.OnGoing;
			list.Add(roundData);
		}
		return list;
	}

	/// <summary>
	/// Records one game for every ongoing series of the current round. A tie counts against the
	/// player's team, since only myScore &gt; enemyScore credits it. Series already decided are
	/// only counted as finished.
	/// </summary>
	public void SubmitScoreWithOthers (int myScore, int enemyScore) {
		int totalFinished = 0;
		List<RoundBracket> brackets;
		switch (currentRound) {
			case PlayOffRound.Quarter: brackets = quarterBracket; break;
			case PlayOffRound.Semi  : brackets = semiBracket; break;
			default: 				  brackets = finalBracket; break;
		}
		for (int i = 0; i < brackets.Count; i++) {
			RoundBracket data = brackets[i];

			if (data.status != BracketStatus.OnGoing) {
				totalFinished++;
				continue;
			}

			// Example in quarters: the player's team is teamA with 1 win and wins again, so
			// teamAWins becomes 2, reaches MAX_QUARTER_WINS, and the series is marked TeamAWinner.
			if (data.teamA == myTeam || data.teamB == myTeam) {
				if (myScore > enemyScore) {
					if (data.teamA == myTeam) {
						if (++data.teamAWins >= GetMaxWinNeeded()) {
							data.status = BracketStatus.TeamAWinner;
							totalFinished++;
						}
					} else {
						if (++data.teamBWins >= GetMaxWinNeeded()) {
							data.status = BracketStatus.TeamBWinner;
							totalFinished++;
						}
					}
				} else {
					if (data.teamA == myTeam) {
						if (++data.teamBWins >= GetMaxWinNeeded()) {
							data.status = BracketStatus.TeamBWinner;
							totalFinished++;
						}
					} else {
						if (++data.teamAWins >= GetMaxWinNeeded()) {
							data.status = BracketStatus.TeamAWinner;
							totalFinished++;
						}
					}
				}
			} else {
				// RoundBracket is a class, so the random result written through the local also
				// updates the list entry.
				if (GetRandomWinnerAndCheckIfHasWinner(ref data)) {
					totalFinished++;
				}
			}
		}

		// The round advances only when every series in it is decided; otherwise the game counter
		// grows and the state is saved before the limit check.
		if (totalFinished == brackets.Count) {
			MoveToNextRound();
		} else {
			currentRoundNumber++;
			CampaignManager.instance.SavePlayoffs(quarterBracket, semiBracket, finalBracket, currentRoundNumber, currentRound);
			int maxRound = GetMaxRound();
			// Going past the most games a series can take, e.g. a fourth quarter game when
			// GetMaxRound is 3, ends in an InvalidOperationException from LOLBUG.
			if (currentRoundNumber > maxRound) {
				
				BSDebugger.Log("ERROR HERE" +  maxRound + " " + currentRoundNumber);
				LOLBUG();
			}
		}
	}

	private void LOLBUG () {
		throw new InvalidOperationException();
	}

	/// <summary>
	/// Resets the game counter before the transition, so the save each transition writes records
	/// round number 0.
	/// </summary>
	public void MoveToNextRound () {
		currentRoundNumber = 0;
		if (currentRound == PlayOffRound.Quarter) {
			MoveQuarterToSemi();
		} else if (currentRound == PlayOffRound.Semi) {
			MoveSemiToFinals();
		} else if (currentRound == PlayOffRound.Finals) {
			FinalsDone();
		}

	}

	/// <summary>
	/// Pairs quarter winners by list position, 0 with 3 and 1 with 2, so at least four quarter
	/// brackets are required.
	/// </summary>
	public void MoveQuarterToSemi() {
		currentRound = PlayOffRound.Semi;
		RoundBracket semiData = new RoundBracket();
		semiData.teamA = GetBracketWinner(quarterBracket, 0);
		semiData.teamB = GetBracketWinner(quarterBracket, 3);
		semiData.teamAWins = 0;
		semiData.teamBWins = 0;
		semiData.status = BracketStatus.OnGoing;
		semiBracket.Add(semiData);
		semiData = new RoundBracket();
		semiData.teamA = GetBracketWinner(quarterBracket, 1);
		semiData.teamB = GetBracketWinner(quarterBracket, 2);
		semiData.teamAWins = 0;
		semiData.teamBWins = 0;
		semiData.status = BracketStatus.OnGoing;
		semiBracket.Add(semiData);
		CampaignManager.instance.SavePlayoffs(quarterBracket, semiBracket, finalBracket, currentRoundNumber, currentRound);
		StartingSemiCallback();
	}

	/// <summary>
	/// Needs two semi brackets; the winner at index 0 becomes teamA and the winner at index 1
	/// becomes teamB of the single final.
	/// </summary>
	public void MoveSemiToFinals () {
		currentRound = PlayOffRound.Finals;
		RoundBracket finalRound = new RoundBracket();
		finalRound.teamA = GetBracketWinner(semiBracket, 0);
		finalRound.teamB = GetBracketWinner(semiBracket, 1);
		finalRound.teamAWins = 0;
		finalRound.teamBWins = 0;
		finalRound.status = BracketStatus.OnGoing;
		finalBracket.Add(finalRound);
		CampaignManager.instance.SavePlayoffs(quarterBracket, semiBracket, finalBracket, currentRoundNumber, currentRound);
		StartingFinalsCallback();
	}

	/// <summary>
	/// Any status other than TeamAWinner, including OnGoing, yields teamB, so the result is
	/// meaningful only for decided series.
	/// </summary>
	private Teams GetBracketWinner(List<RoundBracket> brackets, int bracketNum) {
		RoundBracket roundBracket = brackets[bracketNum];
		if (roundBracket.status == BracketStatus.TeamAWinner) {
			return roundBracket.teamA;
		}
		return roundBracket.teamB;
	}

	public void FinalsDone () {
		CampaignManager.instance.SavePlayoffs(quarterBracket, semiBracket, finalBracket, currentRoundNumber, currentRound);
		CampaignManager.instance.FinalsDone();
	}

	/// <summary>
	/// Plays one random game in each quarter series not involving myTeam, without checking whether
	/// that series is already decided and without counting finishes.
	/// </summary>
	public void QuarterOtherRandomWinners () {
		for (int i = 0; i < quarterBracket.Count; i++) {
			RoundBracket roundBracket = quarterBracket[i];
			if (roundBracket.teamA == myTeam || roundBracket.teamB == myTeam) {
				continue;
			}
			GetRandomWinnerAndCheckIfHasWinner(ref roundBracket);

		}
	}

	/// <summary>
	/// Returns 0 for a round outside the three, in which case any single win reaches the threshold.
	/// </summary>
	public int GetMaxWinNeeded () {
		switch (currentRound) {
			case PlayOffRound.Quarter: return MAX_QUARTER_WINS;
			case PlayOffRound.Semi: return MAX_SEMI_WINS;
			case PlayOffRound.Finals: return MAX_FINAL_WINS;
		}
		return 0;
	}

	/// <summary>
	/// Longest possible series is the wins needed by both sides minus one, e.g. quarters 2 + 2 - 1
	/// = 3 games and finals 4 + 4 - 1 = 7; an unrecognised round gives 0.
	/// </summary>
	public int GetMaxRound () {
		switch (currentRound) {
			case PlayOffRound.Quarter: return MAX_QUARTER_WINS + MAX_QUARTER_WINS - 1;
			case PlayOffRound.Semi: return MAX_SEMI_WINS + MAX_SEMI_WINS - 1;
			case PlayOffRound.Finals: return MAX_FINAL_WINS + MAX_FINAL_WINS - 1;
		}
		return 0;
	}
	/// <summary>
	/// A Random.value above 0.5 gives teamA the game, otherwise teamB; returns true only when that
	/// win reaches the round's wins needed, and then sets the matching status.
	/// </summary>
	public bool GetRandomWinnerAndCheckIfHasWinner (ref RoundBracket bracket) {
		if (UnityEngine.Random.value > 0.5f) {
			if (++bracket.teamAWins >= GetMaxWinNeeded()) {
				bracket.status = BracketStatus.TeamAWinner;
				return true;
			}
			return false;
		} else {
			if (++bracket.teamBWins >= GetMaxWinNeeded()) {
				bracket.status = BracketStatus.TeamBWinner;
				return true;
			}
			return false;
		}
	}
}

/// <summary>
/// One series: its two teams, their win counts, and whether it is still going or which side won.
/// </summary>
[Serializable]
public class RoundBracket {
	public PlayOffRound round;
	public int bracketNum;
	public Teams teamA;
	public int teamAWins;
	public Teams teamB;
	public int teamBWins;
	public BracketStatus status;
}
