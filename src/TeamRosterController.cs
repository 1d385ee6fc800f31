/*
 * Builds the scrollable strip of team logos one side can choose from. The strip holds every
 * configured team except the one the opposing logo shows, rotated so this side's current team sits
 * near the middle. InitTeamRoster reads both teams from the QUAVITIATeamLogo on this GameObject,
 * replaces the old logo items with new ones under container, and hands the same ordered list to
 * HorizontalScrollSnap. ChangeAlpha then highlights one item by index by dimming the others.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TeamRosterController : MonoBehaviour 
{
    private TeamConfig                      teamConfig;
    private List<BasketballTeam>            teams;

    private List<GameObject>                rosterItems;
    private QUAVITIATeamLogo			            teamLogo;

    public GameObject                       teamRosterPrefab;
    public GameObject                       container;

    private void Awake()
    {
        teamConfig                          = Resources.Load("Teams/Teams") as TeamConfig;
        teams                               = teamConfig.teams;
        rosterItems                         = new List<GameObject>();

        teamLogo                            = this.GetComponent<QUAVITIATeamLogo>();
        //this should be called here because inside the pbateamlogo's awake. it is not sure
        //if this is the last to get called in their awake methods
        teamLogo.InitTeamRosterController();//intialize here team to be displayed based on opposing team
    }

    public void InitTeamRoster()
    {
        Teams otherTeamId                   = teamLogo.otherTeam.CurrentTeam.TeamID;
        Teams thisTeamId                    = teamLogo.CurrentTeam.TeamID;

        List<BasketballTeam> teamRoster     = CreateTeamRosterWithout(otherTeamId);

        // Rotation happens before the items are placed, so the item order and the list given to
        // the scroll snap match.
        CenterCurrentlySelectedTeamInQueue(teamRoster, thisTeamId);

        DestroyAllRosterItems();
        PlaceRosterItems(teamRoster);

        HorizontalScrollSnap scrollSnap = this.GetComponent<HorizontalScrollSnap>();
        scrollSnap.InitScrollSnap(teamRoster);
    }

    /// <summary>
    /// Rotates the list in place until the team's index lies within one of the middle index. With 6
    /// teams the middle is 3, so indices 2 to 4 are accepted. A team at 5 reaches 4 after one
    /// front-to-back rotation, and a team at 0 reaches 2 after two back-to-front rotations.
    /// </summary>
    private void CenterCurrentlySelectedTeamInQueue(List<BasketballTeam> availableTeams, Teams team)
    {
        //determine where the team index is
        int teamArraySize                   = availableTeams.Count;
        int middle                          = teamArraySize / 2;

        int leftIndexCenter                 = middle - 1; //if < leftIndexCenter then move left
        int rightIndexCenter                = middle + 1; //if > rightIndexCenter then move right

        int currentIndex                    = GetIndexByTeam(availableTeams, team);

        while(currentIndex < leftIndexCenter || currentIndex > rightIndexCenter)
        {
            //move left
            if(currentIndex < leftIndexCenter)
            {
                BasketballTeam endItem = availableTeams[teamArraySize - 1];
                availableTeams.Remove(endItem);
                availableTeams.Insert(0,endItem);
            }

            //move right
            if(currentIndex > rightIndexCenter)
            {
                BasketballTeam frontItem = availableTeams[0];
                availableTeams.Remove(frontItem);
                // After Remove the list is one shorter, so inserting at the old last index appends
                // the item at the end.
                availableTeams.Insert(teamArraySize - 1,frontItem);
            }

            currentIndex = GetIndexByTeam(availableTeams,team);
            leftIndexCenter = middle - 1;
            rightIndexCenter = middle + 1;
        }
    }

    private int GetIndexByTeam(List<BasketballTeam> teams, Teams team)
    {
        // Returns 0 when no team has this ID.
        int retVal = 0;
        for(int i = 0; i < teams.Count; i++)
        {
            BasketballTeam t = teams[i];
            if(t.TeamID == team)
            {
                retVal = i;
                break;
            }

        }
        return retVal;
    }

    private List<BasketballTeam> CreateTeamRosterWithout(Teams team)
    {
        List<BasketballTeam> availableTeams = new List<BasketballTeam>();
        for (int i = 0; i < teams.Count; i++ )
        {
            BasketballTeam t = teams[i];
            if(t.TeamID == team) continue;
            availableTeams.Add(t);
        }
        return availableTeams;
    }

    public void PlaceRosterItems(List<BasketballTeam> availableTeams)
    {
        for (int i = 0; i < availableTeams.Count; i++)
        {
            BasketballTeam t = availableTeams[i];
            GameObject go = Instantiate(teamRosterPrefab) as GameObject;
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position under the new parent.
            go.transform.SetParent(container.transform, false);

            Image img = go.GetComponent<Image>();
            string loc = t.logoLocation;
            // A missing logo only logs its path; the item is still added, with no sprite.
            if( (img.sprite = Resources.Load<Sprite>(loc)) == null )
            {
                Debug.Log("logo location " + loc + " ");
            }
                
            rosterItems.Add(go);
        }
    }

    /// <summary>
    /// With 5 items and index 2, items 0, 1, 3 and 4 get alpha 0.3 and item 2 gets alpha 1;
    /// visibleAll makes all 5 opaque and ignores index.
    /// </summary>
    public void ChangeAlpha(int index, bool visibleAll = false)
    {
        for(int i = 0; i < rosterItems.Count; i++)
        {
            Image img   = rosterItems[i].GetComponent<Image>();
            Color col   = img.color;
            if(!visibleAll)
            {
                if( i != index )
                    col.a   = 0.3f;
                else
                    col.a   = 1.0f;
            }
            else
            {
                col.a = 1.0f;
            }
            img.color   = col;
        }
    }

    private void DestroyAllRosterItems()
    {
        for(int i = 0; i < rosterItems.Count; i ++)
        {
            // rosterItems already holds GameObjects, so .gameObject refers to the same object.
            Destroy(rosterItems[i].gameObject);
        }
        rosterItems.Clear();
    }
}
