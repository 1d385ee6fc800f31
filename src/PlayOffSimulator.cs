/*
 * Drives the playoff screen on top of PlayOffsLogic. InitializePlayOffs has the logic load its
 * state, hands it two refresh methods as callbacks, and fills the bracket labels up to the round
 * in progress. Each Update*Texts pass also sets enemyTeam to the player's opponent in that
 * bracket, so the last pass to run decides which opponent is shown. StartMockBattle submits the
 * two entered scores, redraws the current round's panel and the opponent, and prefills fresh
 * random scores.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class PlayOffSimulator : MonoBehaviour
{
    public PlayOffsLogic logic;

    public Text myTeamText;
    public InputField myScore;
    public Text enemyText;
    public InputField enemyScore;

    public Teams myTeam;
    public Teams enemyTeam;

    public Text[] QuarterTeams;

    public Text[] SemiTeams;

    public Text[] FinalTeams;

	// Use this for initialization
	void Start ()
    {
        this.InitializePlayOffs();
    }

    public void InitializePlayOffs()
    {
        // The two methods are passed as delegates, so the logic can trigger redraws of the
        // matching panels.
        logic.InitializeTeams(StartingSemiFinals, StartingFinals);
        myTeam = logic.myTeam;
        UpdateQuarterTexts();
        // A resumed semi or final takes the opponent from that round's bracket.
        if (logic.currentRound != PlayOffRound.Quarter) UpdateSemiTexts();
        if (logic.currentRound == PlayOffRound.Finals) UpdateFinalText();
        // Must follow the bracket updates, since those set enemyTeam.
        UpdateTeamText();
        GenerateScoresForMeandEnemy();
    }

	
    /// <summary>
    /// Bracket i fills label slots 2i and 2i+1, so QuarterTeams needs two entries per bracket. A
    /// status other than a winner leaves both tags empty.
    /// </summary>
    public void UpdateQuarterTexts()
    {
        List<RoundBracket> brackets = logic.quarterBracket;

        for(int i = 0; i < brackets.Count; i ++)
        {
            RoundBracket bracket = brackets[i];

            string win = string.Empty;
            string los = string.Empty;

            if(bracket.status == BracketStatus.TeamAWinner)
            {
                win = "[WIN]";
                los = "[LOS]";
            }
            else if(bracket.status == BracketStatus.TeamBWinner)
            {
                win = "[LOS]";
                los = "[WIN]";
            }

            QuarterTeams[i*2].text = string.Format("[{0}] {1} {2}", bracket.teamAWins, bracket.teamA.ToString(), win);
            QuarterTeams[i * 2 +1].text = string.Format("[{0}] {1} {2}", bracket.teamBWins, bracket.teamB.ToString(), los);
            
            if(bracket.teamA == myTeam || bracket.teamB == myTeam)
            {
                enemyTeam = bracket.teamA != myTeam ? bracket.teamA : bracket.teamB;
            }
        }
    }

    /// <summary>
    /// Same layout as the quarter panel, but over the semi brackets and SemiTeams.
    /// </summary>
    public void UpdateSemiTexts()
    {
        List<RoundBracket> brackets = logic.semiBracket;

        for (int i = 0; i < brackets.Count; i++)
        {
            RoundBracket bracket = brackets[i];

            string win = string.Empty;
            string los = string.Empty;

            if (bracket.status == BracketStatus.TeamAWinner)
            {
                win = "[WIN]";
                los = "[LOS]";
            }
            else if (bracket.status == BracketStatus.TeamBWinner)
            {
                win = "[LOS]";
                los = "[WIN]";
            }

            SemiTeams[i * 2].text = string.Format("[{0}] {1} {2}", bracket.teamAWins, bracket.teamA.ToString(), win);
            SemiTeams[i * 2 + 1].text = string.Format("[{0}] {1} {2}", bracket.teamBWins, bracket.teamB.ToString(), los);
  
            if (bracket.teamA == myTeam || bracket.teamB == myTeam)
            {
                enemyTeam = bracket.teamA != myTeam ? bracket.teamA : bracket.teamB;
            }
        }
    }

    /// <summary>
    /// Same layout as the quarter panel, but over the final bracket and FinalTeams.
    /// </summary>
    public void UpdateFinalText()
    {
        List<RoundBracket> brackets = logic.finalBracket;

        for (int i = 0; i < brackets.Count; i++)
        {
            RoundBracket bracket = brackets[i];

            string win = string.Empty;
            string los = string.Empty;

            if (bracket.status == BracketStatus.TeamAWinner)
            {
                win = "[WIN]";
                los = "[LOS]";
            }
            else if (bracket.status == BracketStatus.TeamBWinner)
            {
                win = "[LOS]";
                los = "[WIN]";
            }

            FinalTeams[i * 2].text = string.Format("[{0}] {1} {2}", bracket.teamAWins, bracket.teamA.ToString(), win);
            FinalTeams[i * 2 + 1].text = string.Format("[{0}] {1} {2}", bracket.teamBWins, bracket.teamB.ToString(), los);

            if (bracket.teamA == myTeam || bracket.teamB == myTeam)
            {
                enemyTeam = bracket.teamA != myTeam ? bracket.teamA : bracket.teamB;
            }
        }
    }

    public void StartingSemiFinals()
    {
        UpdateQuarterTexts();
        UpdateSemiTexts();
    }

    public void StartingFinals()
    {
        UpdateSemiTexts();
        UpdateFinalText();
    }

    public void UpdateTeamText()
    {
        myTeamText.text = myTeam.ToString();
        enemyText.text = enemyTeam.ToString();
    }
    
	
	// Update is called once per frame
	void Update ()
    {

	}

    /// <summary>
    /// Convert.ToInt32 throws a FormatException on non-numeric field text.
    /// </summary>
    public void StartMockBattle()
    {
        int scoreA = Convert.ToInt32(myScore.text);
        int scoreB = Convert.ToInt32(enemyScore.text);

        logic.SubmitScoreWithOthers(scoreA, scoreB);

        // Reads the round after the submission and redraws only that round's panel, which also
        // refreshes enemyTeam.
        switch (logic.currentRound)
        {
            case PlayOffRound.Quarter:
                UpdateQuarterTexts();
                break;
            case PlayOffRound.Semi:
                UpdateSemiTexts();
                break;
            case PlayOffRound.Finals:
                UpdateFinalText();
                break;
            default:
                break;
        }
        UpdateTeamText();

        // Scores come from the elimination generator, so they are 50 to 90 and never equal.
        GenerateScoresForMeandEnemy();
    }

    public void GenerateScoresForMeandEnemy()
    {
        int scoreA = EliminationLogic.GenerateRandomBaseScore();
        int scoreB = EliminationLogic.GenerateRandomBaseScore(scoreA);

        myScore.text = scoreA + "";
        enemyScore.text = scoreB + "";
    }
}
