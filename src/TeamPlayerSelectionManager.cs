/*
 * Holds the match setup shared across screens: the two chosen teams and two players for each.
 * SetTeam1 and SetTeam2 set a team together with its pair. Each player slot can also be replaced
 * on its own, as QUAVITIATeamPlayer does after a pick, while the teams are set only through
 * SetTeam1 and SetTeam2.
 */
using UnityEngine;

public class TeamPlayerSelectionManager : MonoBehaviour 
{
    private BasketballTeam 			    team1;
	private BasketballTeam 			    team2;

    private BasketPlayer 				team1Player1;
	private BasketPlayer 				team1Player2;

    private BasketPlayer 				team2Player1;
	private BasketPlayer 				team2Player2;

    private static TeamPlayerSelectionManager instance;

    public static TeamPlayerSelectionManager Instance
    {
        get
        { 
            // Created lazily: the first read with no instance makes a new GameObject carrying this
            // component, and later reads return that same component.
            return instance ?? (instance = new GameObject("TeamPlayerSelectionManager").AddComponent<TeamPlayerSelectionManager>()); 
        }
    }

    public void SetTeam1(BasketballTeam team, BasketPlayer player1, BasketPlayer player2)
    {
        team1         = team;
        team1Player1  = player1;
        team1Player2  = player2;
    }

    public void SetTeam2(BasketballTeam team, BasketPlayer player1, BasketPlayer player2)
    {
        team2         = team;
        team2Player1  = player1;
        team2Player2  = player2;
    }

    public BasketPlayer Team1Player1
    {
        get
        {
            return team1Player1;
        }
        set
        {
            team1Player1 = value;
        }
    }


    public BasketPlayer Team1Player2
    {
        get
        {
            return team1Player2;
        }
        set
        {
            team1Player2 = value;
        }
    }


    public BasketPlayer Team2Player1
    {
        get
        {
            return team2Player1;
        }
        set
        {
            team2Player1 = value;
        }
    }


    public BasketPlayer Team2Player2
    {
        get
        {
            return team2Player2;
        }
        set
        {
            team2Player2 = value;
        }
    }

    public BasketballTeam Team1
    {
        get
        {
            return team1;
        }
    }

    public BasketballTeam Team2
    {
        get
        {
            return team2;
        }
    }
}
