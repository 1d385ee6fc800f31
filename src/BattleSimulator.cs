/*
 * Drives the elimination-stage screen. On start it loads the saved elimination state through
 * EliminationLogic, binds a standing label to each team, and shows the current round's pairings,
 * the player's opponent and suggested scores. Each StartMockBattle press reads the two score
 * fields and has the logic record the player's match, simulate the rest and save. It then prepares
 * the next round or, after the last one, computes the qualifiers and switches to the playoffs
 * screen. enemyThisRound and EliminationRoundOver carry state between these steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleSimulator : MonoBehaviour
{
    public GameObject playoffsScreen;

    public Text myTeam;
    public Text opponent;
    public Text RoundBoard;
    public Text RoundResult;

    public InputField myScore;
    public InputField enemyScore;

    /// <summary>
    /// Built by InitializeUI, keyed by team, so UpdateCurrentStanding can find each team's label.
    /// </summary>
    public Dictionary<Teams, TextTeam> teamsText;

    [SerializeField]
    private EliminationLogic logic;

    [SerializeField]
    private TextTeam[] teams;

    /// <summary>
    /// Set once the last round is submitted, so further StartMockBattle presses do nothing.
    /// </summary>
    private bool EliminationRoundOver;

    // Use this for initialization
    void Start()
    {
        // InitializeTeams loads the saved state and builds this round's pairings before anything
        // below reads them, and InitializeUI must run before UpdateCurrentStanding because that
        // method indexes teamsText.
        logic.InitializeTeams();

        InitializeUI();

        UpdateCurrentStanding();

        myTeam.text = logic.myTeam.ToString();

        PrepareRounds();
    }

    private void PrepareRounds()
    {
        List<CurrentBattle> results = logic.CurrentMatchUp();
        RoundBoard.text = "ROUND " + logic.currentRound;
        foreach (CurrentBattle item in results)
        {
            RoundBoard.text += "\n\n" + item.teamA + " VS " + item.teamB;
        }

        UpdateCurrentStanding();

        // Stores the opponent in enemyThisRound, which StartMockBattle later passes to
        // UpdateMyBattle.
        GetMyEnemyThisRound();

        // The field values are only suggestions, and the player can edit them before pressing the
        // battle button.
        GenerateScoresForMeandEnemy();
    }

    public void GenerateScoresForMeandEnemy()
    {
        int scoreA = EliminationLogic.GenerateRandomBaseScore();
        int scoreB = EliminationLogic.GenerateRandomBaseScore(scoreA);

        myScore.text = scoreA + "";
        enemyScore.text = scoreB + "";
    }

    public void StartMockBattle()
    {
        if (EliminationRoundOver)
        {
            return;
        }

        BSDebugger.Log("Round " + logic.currentRound);

        // Convert.ToInt32 throws a FormatException when a field holds non-numeric text.
        int scoreA = Convert.ToInt32(myScore.text);
        int scoreB = Convert.ToInt32(enemyScore.text);

        // Records the player's match, simulates every other pairing and saves the next round
        // number.
        logic.UpdateMyBattle(enemyThisRound, scoreA, scoreB, logic.currentRound);

        UpdateMatchResultText();

        logic.currentRound++;

        // When it returns true, CheckIfNewRoundAvailable has already built the next round's
        // pairings, so PrepareRounds can display them.
        if (logic.CheckIfNewRoundAvailable())
        {
            PrepareRounds();            
        }
        else
        {
            // reset current round to last valid round
            logic.currentRound--;

            UpdateCurrentStanding();

            UpdateMatchResultText();

            EliminationRoundOver = true;
            RoundBoard.text = "elimination done";

            // If the player qualifies, this also hands the top eight to CampaignManager to start
            // the playoffs.
            logic.ComputeEliminationResults();

            playoffsScreen.SetActive(true);
            // Hides this screen's parent object and leaves the playoffs screen as the only one
            // shown.
            this.transform.parent.gameObject.SetActive(false);
            
        }
    }

    public void UpdateMatchResultText()
    {
        List<CurrentBattle> results = logic.MatchUpResults();

        RoundResult.text = "Round " + logic.currentRound + " Result";
        foreach (CurrentBattle item in results)
        {
            string teamALog = string.Empty;
            string teamBLog = string.Empty;

            // A tie falls to the else branch and marks team B as the winner, which matches how the
            // logic credits wins and losses.
            if (item.teamAScore > item.teamBScore)
            {
                teamALog = "[WIN] " + item.teamA;
                teamBLog = item.teamB + " [LOST]";
            }
            else
            {
                teamALog = "[LOST] " + item.teamA;
                teamBLog = item.teamB + " [WIN]";
            }

            RoundResult.text += string.Format("\n\n{0} {1} == {2} {3}", teamALog, item.teamAScore + "", item.teamBScore + "", teamBLog);
        }
        
    }

    private void GetMyEnemyThisRound()
    {
        EliminationTeam myEnemytoday = logic.GetMyEnemyThisRound();
        enemyThisRound = myEnemytoday.team;
        opponent.text = myEnemytoday.team.ToString();
    }

    private Teams enemyThisRound;

    private void InitializeUI()
    {
        teamsText = new Dictionary<Teams, TextTeam>();

        foreach (Teams item in Enum.GetValues(typeof(Teams)))
        {
            // Skips the same three enum values as CreateRoundRobin, so the keys line up with the
            // elimination teams. A second TextTeam for the same team makes Dictionary.Add throw.
            if (item == Teams.Reserved2 || item == Teams.Reserved3 || item == Teams.SelectTeam)
            {
                continue;
            }

            foreach (TextTeam tt in teams)
            {
                if (tt.team == item)
                {
                    teamsText.Add(item, tt);
                }
            }
        }
    }

    private void UpdateCurrentStanding()
    {
        foreach (EliminationTeam team in logic.elimTeams)
        {
            // Throws KeyNotFoundException when a team has no matching TextTeam in the teams array.
            TextTeam tt = teamsText[team.team];
            tt.text = string.Format("wins {0} | {1} lose", team.wins, team.lose);
            
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
