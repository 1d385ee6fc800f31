/*
 * Runs the round-robin elimination stage. CreateRoundRobin builds a shuffled team list that, once
 * saved, fixes the schedule: each round splits the list into two halves and rotates them with
 * Swap, so for an even team count every pair meets once over N-1 rounds. UpdateMyBattle records
 * the player's result, SimulateOtherBattles fills in the other pairings with random scores, and
 * the updated standings are handed back to CampaignManager. After the last round,
 * ComputeEliminationResults ranks the teams by wins and, if the player qualifies, starts the
 * playoffs with the top eight.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class EliminationTeam
{
    /// <summary>
    /// Win and loss counters plus a per-opponent score history, with one Matchup added to each side
    /// for every battle.
    /// </summary>
    public Teams team;

    public int wins;
    public int lose;

    public List<Matchup> matchUps;

    public EliminationTeam()
    {

    }

    /// <summary>
    /// Ratio of points scored to points conceded, counted only over matches against the listed
    /// enemies. Example: 150 scored and 120 conceded give 1.25.
    /// </summary>
    public float GetQuotient(List<Teams> enemies)
    {
        float pointsFor = 0;
        float pointsAgainst = 0;

        foreach(Matchup match in matchUps)
        {
            if (enemies.Contains(match.enemy))
            {
                pointsFor += match.myScore;
                pointsAgainst += match.enemyScore;
            }
        }

        return pointsFor / pointsAgainst;

    }

}

[Serializable]
public class Matchup
{
    public Teams enemy;
    public int myScore;
    public int enemyScore;

    public int round;

    public Matchup(Teams enemy, int myScore, int enemyScore, int round)
    {
        this.enemy = enemy;
        this.myScore = myScore;
        this.enemyScore = enemyScore;
        this.round = round;

    }
}



public class EliminationLogic : MonoBehaviour
{
    /// <summary>
    /// Round numbers start at 1.
    /// </summary>
    public int currentRound = 1;

    public List<EliminationTeam> elimTeams;

    /// <summary>
    /// Scratch halves rebuilt by each SetRoundMatchup call, and rotated in place by Swap.
    /// </summary>
    List<EliminationTeam> group1;
    List<EliminationTeam> group2;

    
    /// <summary>
    /// This round's pairings with zero scores. Results from the last submitted round go into
    /// _matchupResults, with the player's battle first.
    /// </summary>
    List<CurrentBattle> _currentMatchup;
    List<CurrentBattle> _matchupResults; 

    [SerializeField]
    private Teams _myTeam;

    public bool GetMatchup;

    public Teams myTeam { get { return _myTeam; } }

    void Awake()
    {
        
        _matchupResults = new List<CurrentBattle>();
        _currentMatchup = new List<CurrentBattle>();

        elimTeams = new List<EliminationTeam>();
        group1 = new List<EliminationTeam>();
        group2 = new List<EliminationTeam>();
    }

    public List<CurrentBattle> CurrentMatchUp()
    {
        return _currentMatchup;
    }

    public List<CurrentBattle> MatchUpResults()
    {
        return _matchupResults;
    }




    void Update()
    {

        if (GetMatchup && currentRound != 0)
        {
            GetMatchup = false;
        }


        // Debug toggle set from the Inspector. It logs one sample score pair and then resets
        // itself.
        if (generateText)
        {
            generateText = false;

            int scoreA = 0;
            int scoreB = 0;

            scoreA = GenerateRandomBaseScore();
            scoreB = GenerateRandomBaseScore(scoreA);

            BSDebugger.Log(string.Format("score A [{0}] = [{1}] score B", scoreA, scoreB));
        }

    }

    public GameObject textPrefab;

    public bool generateText;


    public static List<EliminationTeam> CreateRoundRobin()
    {
        List<EliminationTeam> teamRoundRobin = new List<EliminationTeam>();       

        foreach (Teams item in Enum.GetValues(typeof(Teams)))
        {
            if (item == Teams.Reserved2 || item == Teams.Reserved3 || item == Teams.SelectTeam)
            {
                continue;
            }

            EliminationTeam eTeam = new EliminationTeam();
            eTeam.team = item;
            eTeam.wins = 0;
            eTeam.lose = 0;
            eTeam.matchUps = new List<Matchup>();

            teamRoundRobin.Add(eTeam);
        }

        // Fisher-Yates shuffle; Random.Range with ints excludes the upper bound, so j is in
        // 0..i.
        int i = teamRoundRobin.Count;
        while (i > 1)
        {
            i--;
            int j = UnityEngine.Random.Range(0, i + 1);
            EliminationTeam tValue = teamRoundRobin[j];
            teamRoundRobin[j] = teamRoundRobin[i];
            teamRoundRobin[i] = tValue;
        }

        return teamRoundRobin;

    }

    /// <summary>
    /// Shares the saved standings list instead of copying it, so match records added here are
    /// written by later saves.
    /// </summary>
    public void InitializeTeams()
    {
        Elimination elimInfo = CampaignManager.instance.GetEliminationInfo();
        this._myTeam = elimInfo.team;
        this.currentRound = elimInfo.currentRound;
        this.elimTeams = elimInfo.elimTeams;
        SetRoundMatchup(currentRound);
    }



    /// <summary>
    /// N teams give rounds 1 to N-1. Example with 4 teams: the caller raises the round to 4 after
    /// round 3, 4 &lt; 4 is false, and the stage ends.
    /// </summary>
    public bool CheckIfNewRoundAvailable()
    {
        if (currentRound < elimTeams.Count)
        {
            SetRoundMatchup(currentRound);
            return true;
        }
        return false;
    }

    
    private void SetRoundMatchup(int round)
    {
        currentRound = round;

        // With an odd count, the last entry of the list is never placed in either half.
        int halfTeams = elimTeams.Count / 2;

        group1.Clear();
        group2.Clear();

        for (int i = 0; i < halfTeams; i++)
        {
            group1.Add(elimTeams[i]);
        }

        for (int i = 0; i < halfTeams; i++)
        {
            group2.Add(elimTeams[i + halfTeams]);
        }

        Swap(round);

        _currentMatchup.Clear();
        for(int i = 0; i < elimTeams.Count / 2; i ++)
        {
            EliminationTeam owner = group1[i];
            EliminationTeam enemy = group2[i];

            CurrentBattle cc = new CurrentBattle();
            cc.teamA = owner.team;
            cc.teamB = enemy.team;
            cc.teamAScore = 0;
            cc.teamBScore = 0;
            _currentMatchup.Add(cc);


        }
    }

    public List<CurrentBattle> GetRoundMatchup()
    {
        return _currentMatchup;
    }

    public void SimulateOtherBattles()
    {
        foreach(CurrentBattle match in _currentMatchup)
        {
            if(match.teamA == _myTeam || match.teamB == _myTeam)
            {
                continue;
            }

            SimulateBattle(GetEliminationTeam(match.teamA), GetEliminationTeam(match.teamB));
        }        

    }

    /// <summary>
    /// scoreA is the player's score. The currentRound parameter shadows the field, and currentRound
    /// + 1 is saved so a resumed session opens the next round.
    /// </summary>
    public void UpdateMyBattle(Teams enemy, int scoreA, int scoreB, int currentRound, bool willSimulateOthers = true)
    {
        // Cleared first so the result list holds only this round, starting with the player's
        // battle.
        _matchupResults.Clear();

        EliminationTeam myTeam = GetEliminationTeam(this._myTeam);
        EliminationTeam enemyTeam = GetEliminationTeam(enemy);
        
        myTeam.matchUps.Add(new Matchup(enemy, scoreA, scoreB, currentRound));
        enemyTeam.matchUps.Add(new Matchup(this._myTeam, scoreB, scoreA, currentRound));

        
        // Equal scores count as a win for the enemy.
        if (scoreA > scoreB)
        {
            myTeam.wins++;
            enemyTeam.lose++;
        }
        else
        {
            enemyTeam.wins++;
            myTeam.lose++;
        }

        CurrentBattle cc = new CurrentBattle();
        cc.teamA = this._myTeam;
        cc.teamAScore = scoreA;
        cc.teamB = enemy;
        cc.teamBScore = scoreB;

        _matchupResults.Add(cc);

        if (willSimulateOthers)
        {
            SimulateOtherBattles();
        }

        CampaignManager.instance.SaveEliminationinfo(currentRound + 1, elimTeams);

    }


    private enum FightIntensity
    {
        closeFight,
        normal
    }

    /// <summary>
    /// About 70% of simulated battles are close fights, where the second score lands 1 to 5 points
    /// from the first.
    /// </summary>
    public void SimulateBattle(EliminationTeam teamA, EliminationTeam teamB)
    {
        FightIntensity randIntensity = RandomFightIntensity();

        int scoreA = 0;
        int scoreB = 0;
        switch (randIntensity)
        {
            case FightIntensity.closeFight:
                scoreA = GenerateRandomBaseScore();
                scoreB = GenerateCloseFightScore(scoreA);
                break;

            case FightIntensity.normal:
                scoreA = GenerateRandomBaseScore();
                scoreB = GenerateRandomBaseScore(scoreA);
                break;

            default:
                break;
        }



        // Each side gets a mirrored record, so GetQuotient works from either team's perspective.
        teamA.matchUps.Add(new Matchup(teamB.team, scoreA, scoreB, currentRound));
        teamB.matchUps.Add(new Matchup(teamA.team, scoreB, scoreA, currentRound));


        if (scoreA > scoreB)
        {
            teamA.wins++;
            teamB.lose++;
        }
        else
        {
            teamB.wins++;
            teamA.lose++;
        }

        CurrentBattle cc = new CurrentBattle();
        cc.teamA = teamA.team;
        cc.teamAScore = scoreA;
        cc.teamB = teamB.team;
        cc.teamBScore = scoreB;

        _matchupResults.Add(cc);

    }

    /// <summary>
    /// Random.value covers 0 to 1 inclusive, so the result is 50 to 90. Example: 0.5 gives 70.
    /// </summary>
    public static int GenerateRandomBaseScore()
    {
        return Mathf.RoundToInt(UnityEngine.Random.value * 40 + 50);
    }

    public static int GenerateRandomBaseScore(int baseScore)
    {
        int score = Mathf.RoundToInt(UnityEngine.Random.value * 40 + 50);

        // Re-rolls recursively until the score differs from baseScore, so a generated pair never
        // ties.
        if (score == baseScore)
        {
            score = GenerateRandomBaseScore(baseScore);
        }

        return score;
    }


    /// <summary>
    /// The offset rounds to -5 to 5, and a zero is replaced by +1 or -1, so the result differs from
    /// the base by 1 to 5. Example: base 88 with value 0.9 gives offset 4 and a score of 92, above
    /// the usual 90 cap.
    /// </summary>
    static int GenerateCloseFightScore(int baseScore)
    {
        int score = Mathf.RoundToInt(UnityEngine.Random.value * 10 - 5);

        if (score == 0)
        {
            score = UnityEngine.Random.value > 0.5f ? 1 : -1;
        }

        baseScore += score;

        return baseScore;
    }

    FightIntensity RandomFightIntensity()
    {
        if (UnityEngine.Random.value < 0.7f)
        {
            return FightIntensity.closeFight;
        }
        else
        {
            return FightIntensity.normal;
        }
    }

    public List<Teams> ComputeEliminationResults()
    {
        // Sorts by wins, highest first. List.Sort is not stable, so teams with equal wins end up
        // in no guaranteed order.
        elimTeams.Sort((a, b) => { return b.wins.CompareTo(a.wins); });

        List<Teams> teams = new List<Teams>();

        bool teamIncluded = false;
        for (int i = 0; i < elimTeams.Count; i++)
        {
            EliminationTeam eTeam = elimTeams[i];
            if (i < 8)
            {
                teams.Add(eTeam.team);
                if (eTeam.team == myTeam)
                {
                    teamIncluded = true;
                }
            }
            else
            {
                if(teamIncluded)
                {
                    break;
                }

                // A player ranked outside the top eight but level on wins with eighth place takes
                // eighth place's slot. Example: eighth place and the player at index 10 both have
                // 5 wins, so the player replaces the team at index 7.
                if (eTeam.team == myTeam && eTeam.wins == elimTeams[7].wins)
                {
                    teamIncluded = true;
                    teams.RemoveAt(7);
                    teams.Add(myTeam);
                    break;
                }
            }
           
        }

        if (teamIncluded)
        {
            CampaignManager.instance.StartingPlayoffs(teams);
            return teams;
        }

        // Returns null when the player misses the cut, and no playoffs are started.
        return null;
    }

    public EliminationTeam GetMyEnemyThisRound()
    {
        foreach (CurrentBattle battle in _currentMatchup)
        {
            if (battle.teamA == _myTeam)
            {
                return GetEliminationTeam(battle.teamB);
            }

            if (battle.teamB == _myTeam)
            {
                return GetEliminationTeam(battle.teamA);
            }
        }

        // Reached when the player appears in no pairing this round.
        return  null;
    }



    /// <summary>
    /// Linear search that returns null for a team not in the standings.
    /// </summary>
    public EliminationTeam GetEliminationTeam(Teams team)
    {
        foreach(EliminationTeam eTeam in elimTeams)
        {
            if(eTeam.team == team)
            {
                return eTeam;
            }
        }
        return null;
    }


    /// <summary>
    /// Circle-method rotation applied round - 1 times. group1[0] stays fixed, group2's last team
    /// moves to the end of group1, and group1[1] moves to the front of group2. Trace with
    /// [A,B,C,D]: round 1 pairs A-C and B-D, round 2 A-B and D-C, round 3 A-D and C-B, so all six
    /// pairs meet once.
    /// </summary>
    public void Swap(int round)
    {
        if (round == 1)
        {
            return;
        }

        EliminationTeam swing = group2[group2.Count - 1];
        group1.Add(swing);


        group2.RemoveAt(group2.Count - 1);


        // Index 1 is used because group1[0] is the fixed pivot of the rotation.
        EliminationTeam group1Team = group1[1];
        group2.Insert(0, group1Team);
        group1.RemoveAt(1);

        round--;

        Swap(round);

        this._currentMatchup.Clear();

    }
}
