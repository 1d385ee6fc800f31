/*
 * Runs one of two linked player portraits. Each instance loads its team's players, shows one of
 * them, and checks otherPortrait's index so that choosing a starter or cycling passes over the
 * list position the other portrait holds. TeamChanged or SetPlayerList fills the list and chooses
 * the starter, and ChangePlayer steps through the list. Clicked opens the roster controller so a
 * substitute can be chosen, and the pick comes back through the CurrentPlayer setter. That setter
 * stores the choice in the TeamPlayerSelectionManager slot picked by teamPlayer and redraws the
 * portrait.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class QUAVITIATeamPlayer : MonoBehaviour
{
    private PlayerConfig playerConfig;

    private List<BasketPlayer> 		basketplayers;
    private BasketPlayer            currentPlayer;
    private int 					playerCount;
    private int						playerIndex;
    public QUAVITIATeamPlayer		    otherPortrait;

    public QUAVITIAPlayerDetails         details;
    public PlayerRosterController    controller;
    public int                      teamPlayer;

    public void Awake()
    {
        playerConfig = Resources.Load("Players/Players") as PlayerConfig;
        // -1 marks that no list position is held yet; real positions start at 0.
        playerIndex = -1;
    }

    public void SetPlayerList(Teams teamID, bool isInQuarterScreen)
    {

        if(playerConfig == null)
        {
            Debug.Log("player config is null.fuck that shit!!");
        }
        basketplayers = playerConfig.GetPlayersOfTeam(teamID);
        // playerCount caches the list size for ChangePlayer's wrap-around.
        playerCount = basketplayers.Count;
        SetStarterPlayer(teamID,isInQuarterScreen);
    }

    public void SetStarterPlayer(Teams teamID, bool isInQuarterScreen)
    {
        List<BasketPlayer> starters;
        // On the quarter screen, the starters are the two players already stored in the selection
        // manager for this side. The side is found by comparing the team ID with Team1, and any
        // other ID is read as team 2. Elsewhere the configured starters are used.
        if(isInQuarterScreen)
        {
            starters = new List<BasketPlayer>();
            TeamPlayerSelectionManager manager = TeamPlayerSelectionManager.Instance;

            if(manager.Team1.TeamID == teamID)
            {
                starters.Add(manager.Team1Player1);
                starters.Add(manager.Team1Player2);
            }
            else
            {
                starters.Add(manager.Team2Player1);
                starters.Add(manager.Team2Player2);
            }

        }
        else
        {
            starters = playerConfig.GetStarters(teamID);
        }

        // Takes the first starter whose list position is not the other portrait's: starters at
        // positions 2 and 5, with the other portrait on 2, give position 5. playerIndex is written
        // before the check, so after a skip it holds the skipped position until a later starter is
        // accepted.
        for(int i = 0; i < starters.Count; i++)
        {
            BasketPlayer starter = starters[i];
            int idx = FindPlayerIndex(basketplayers,starter);
            BasketPlayer player = basketplayers[idx];
            playerIndex = idx;
            if(otherPortrait.GetPlayerIndex() == idx)
            {
                continue;
            }
            currentPlayer = player;
            break;
        }
        SetPortrait();
    }

    public int FindPlayerIndex(List<BasketPlayer> basketplayers, BasketPlayer player)
    {
        // Matches by jersey number and returns -1 when no player in the list has it.
        return basketplayers.FindIndex(p => p.jerseyNumber == player.jerseyNumber);
    }

    public void ChangePlayer()
	{
        // With one player or none, the portrait is cleared and shows the default picture instead
        // of cycling.
        if(playerCount <= 1)
        {
            currentPlayer = null;
            SetPortrait();
            return;
        }
		playerIndex++;
		if(playerIndex >= playerCount)
		{
			playerIndex = 0;
		}
        // Passes over the other portrait's position with wrap-around: with 4 players, playerIndex
        // 3 and the other portrait on 0, the index goes 3 to 0 to 1, and player 1 is shown.
        while(playerIndex == otherPortrait.GetPlayerIndex())
        {
            playerIndex ++;
            if(playerIndex >= playerCount)
            {
                playerIndex = 0;
            }
        }
        currentPlayer = basketplayers[playerIndex];
		SetPortrait();
	}

    public void SetDetails()
    {
        // Fills the details labels from the current player, or with dashes when none is set.
        if(currentPlayer != null)
        {
            details.name.text   = currentPlayer.firstName + " " + currentPlayer.lastName;
            details.speed.text  = currentPlayer.speed.ToString();
            details.threePt.text= currentPlayer.threePoints.ToString();
            details.dunk.text   = currentPlayer.dunk.ToString();
            details.pass.text   = currentPlayer.pass.ToString();
            details.dribble.text = currentPlayer.dribble.ToString();
            details.steal.text  = currentPlayer.steal.ToString();
            details.block.text  = currentPlayer.block.ToString();
            details.clutch.text = currentPlayer.jerseyNumber.ToString();
        }
        else
        {
            details.name.text   = "-";
            details.speed.text  = "-";
            details.threePt.text= "-";
            details.dunk.text   = "-";
            details.pass.text   = "-";
            details.dribble.text = "-";
            details.steal.text  = "-";
            details.block.text  = "-";
            details.clutch.text = "-";
        }
    }

    public void SetPortrait()
    {
        string portraitlocation 	= string.Empty;
        if(currentPlayer != null)
        {
            portraitlocation 		= currentPlayer.portraitLocation;
        }
        // The Image is taken from this same GameObject; when the path loads no sprite, the default
        // picture replaces it below.
        Image playerImage 			= this.GetComponent<Image>();
        Sprite playerSprite 		= Resources.Load<Sprite>(portraitlocation);
        playerImage.sprite 			= playerSprite;
        if(playerSprite == null)
        {
            Sprite defaultImage 	= Resources.Load<Sprite>("portraits/defaultpic");
            playerImage.sprite 		= defaultImage;
        }
    }

    public void TeamChanged(Teams teamID, bool isInQuarterScreen = false, bool isSameTeam = false)
    {
        // When the team did not change, nothing is reset and the current pick survives.
        if(isSameTeam) return;
        // Clears the old team's position and player; SetPlayerList then picks a starter from the
        // new team.
        playerIndex = -1;
        currentPlayer = null;
        SetPlayerList(teamID,isInQuarterScreen);
    }

    public int GetPlayerIndex()
    {
        return playerIndex;
    }

    public List<BasketPlayer> GetStarters(Teams teams)
    {
        return playerConfig.GetStarters(teams);
    }

    public BasketPlayer CurrentPlayer
    {
        get
        {
            return currentPlayer;
        }
        set
        {
            // playerIndex is not updated here, so a later ChangePlayer steps on from the
            // previously held position rather than from the substituted player.
            currentPlayer = value;
            Debug.Log("player " + currentPlayer.firstName);
            SetTeamPlayer();
            SetPortrait();
        }
    }

    public void SetTeamPlayer()
    {
        // teamPlayer 1 and 2 write team 1's first and second slots, and 3 and 4 write team 2's;
        // any other value writes nothing.
        switch(teamPlayer)
        {
            case 1:
                SetTeam1Player1();
                break;

            case 2:
                SetTeam1Player2();
                break;

            case 3:
                SetTeam2Player1();
                break;

            case 4:
                SetTeam2Player2();
                break;
        }
    }

    public void SetTeam1Player1()
    {
        TeamPlayerSelectionManager.Instance.Team1Player1 = currentPlayer;
    }

    public void SetTeam1Player2()
    {
        TeamPlayerSelectionManager.Instance.Team1Player2 = currentPlayer;
    }

    public void SetTeam2Player1()
    {
        TeamPlayerSelectionManager.Instance.Team2Player1 = currentPlayer;
    }

    public void SetTeam2Player2()
    {
        TeamPlayerSelectionManager.Instance.Team2Player2 = currentPlayer;
    }

    public void Clicked()
    {
        Debug.Log( transform.parent.name );
        // Passes this portrait so the roster can exclude its player and the other portrait's, and
        // can write the pick back through CurrentPlayer.
        controller.InstantiatePlayerRosters(this);
    }
}
