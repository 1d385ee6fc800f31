/*
 * Builds the pop-up list of substitutes for one portrait. InstantiatePlayerRosters takes the
 * portrait's team and drops the player that portrait shows and the player the opposing portrait
 * shows. It puts locked players after the rest, orders them again by whether a portrait sprite
 * loads, and creates one PlayerRoster card per player under this transform. While the list is
 * open, the UI elements in uiBehind are non-interactable. Picking a card assigns the player to the
 * portrait and raises OnSubstitute, and HidePlayerRoster restores interaction, destroys the cards
 * and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class PlayerRosterController : MonoBehaviour 
{
	public GameObject 					playerRosterPrefab;
	public GameObject					playerRosterGameObject;
	private List<GameObject>			playerRosters = new List<GameObject>();
    public ScrollRect                   scrollRect;
    public List<GraphicIgnoreRaycast>	uiBehind = new List<GraphicIgnoreRaycast>();
    private Action                      onSubstitute;

    /// <summary>
    /// Subscribers attach to the private delegate, so only this class can fire the event, which it
    /// does after each pick.
    /// </summary>
    public event Action OnSubstitute
    {
        add
        {
            onSubstitute += value;
        }

        remove
        {
            onSubstitute -= value;
        }
    }



    private PlayerConfig playerConfig;


    private void Awake()
    {
        playerConfig = Resources.Load("Players/Players") as PlayerConfig;
    }

    public void InstantiatePlayerRosters(QUAVITIATeamPlayer quavitiaTeamPlayer)
    {
        Teams currentTeamID = quavitiaTeamPlayer.CurrentPlayer.team;

        // Input behind the panel is blocked before the list is built, and HidePlayerRoster turns
        // it back on after a pick.
        disableRaycast();
        //first thing to do is to create a list of the teams that we can use
        List<BasketPlayer> availablePlayers = new List<BasketPlayer>();
        List<BasketPlayer> lockedPlayers    = new List<BasketPlayer>();

        List<BasketPlayer> team = playerConfig.GetPlayersOfTeam(currentTeamID);

        for(int i = 0; i < team.Count; i++)
        {
            BasketPlayer player = team[i];

            // Locked players skip the jersey checks below, so a locked player is listed even if it
            // matches either portrait's current player.
            if(player.isLockedByDefault)
            {
                lockedPlayers.Add(player);
                continue;
            }

            //add check if player is already added to team2
            if( quavitiaTeamPlayer.otherPortrait.CurrentPlayer.jerseyNumber == player.jerseyNumber )
            {
                continue;
            }

            //add check if player is the current player
            if(player.jerseyNumber == quavitiaTeamPlayer.CurrentPlayer.jerseyNumber)
            {
                continue;
            }


            availablePlayers.Add(player);

        }
        // Locked players go last, but ArrangeList reorders again: unlocked A (no portrait),
        // unlocked B (portrait) and locked C (portrait) in order A, B, C come out as B, C, A.
        availablePlayers.AddRange(lockedPlayers);
        availablePlayers = ArrangeList(availablePlayers);

        //then instantiate the prefabs with filled data
        for(int i = 0; i < availablePlayers.Count; i++)
        {
            BasketPlayer player = availablePlayers[i];

            GameObject playerRoster = Instantiate(playerRosterPrefab) as GameObject;
            playerRosters.Add(playerRoster);
            playerRoster.transform.SetParent(this.transform, false);

            PlayerRoster rosterController = playerRoster.GetComponent<PlayerRoster>();
            rosterController.InitPlayerRoster(player);

            if(player.isLockedByDefault)
            {
                rosterController.Disabled();
            }

            // Each card gets its own closure over quavitiaTeamPlayer; setting CurrentPlayer
            // updates the selection manager slot and the portrait before the event fires and the
            // list closes.
            Action<BasketPlayer> selected = (selectedPlayer) => 
            {
                quavitiaTeamPlayer.CurrentPlayer = selectedPlayer;

                if(onSubstitute != null)
                {
                    onSubstitute();
                }
                 
                HidePlayerRoster();
            };
            rosterController.clicked = selected;

        }
        // Puts the scroll view back at its leftmost position for the new list.
        scrollRect.horizontalNormalizedPosition = .0f;
    }

    /// <summary>
    /// Splits the list into players whose portrait sprite loads and players whose sprite does not,
    /// keeping the relative order inside each group, and returns the first group followed by the
    /// second.
    /// </summary>
    private List<BasketPlayer> ArrangeList(List<BasketPlayer> list)
    {
        List<BasketPlayer> withNoPortrait = new List<BasketPlayer>();
        List<BasketPlayer> withPortrait = new List<BasketPlayer>();

        for(int i = 0; i <list.Count; i ++)
        {
            BasketPlayer player = list[i];
            string loc = player.portraitLocation;
            Sprite sprite = Resources.Load<Sprite>(loc);
            if(sprite != null)
            {
                withPortrait.Add(player);
            }
            else
            {
                withNoPortrait.Add(player);
            }
        }
        withPortrait.AddRange(withNoPortrait);    
        return withPortrait;
    }

    public void CleanPlayerRoster()
    {
        // Destroy takes effect at the end of the frame, but the tracking list is cleared at once,
        // so the next open starts from an empty list.
        for(int i = 0; i < playerRosters.Count; i++)
        {
            GameObject o = playerRosters[i];
            Destroy(o);
        }
        playerRosters.Clear();
    }

    public void disableRaycast()
    {
        for(int i =0; i < uiBehind.Count; i ++)
        {
            uiBehind[i].interactable = false;
        }
    }

    public void EnableRaycast()
    {
        for(int i =0; i < uiBehind.Count; i ++)
        {
            uiBehind[i].interactable = true;
        }
    }

    /// <summary>
    /// Called from a card's pick closure: it restores the blocked UI, removes the cards, then hides
    /// the panel GameObject.
    /// </summary>
    private void HidePlayerRoster()
    {
        EnableRaycast();
        CleanPlayerRoster();
        playerRosterGameObject.SetActive(false);
    }
}
