using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One side's team logo on the versus screen. It keeps the side's two portraits and the selection
/// manager in step with its team, and opens the side's team picker when tapped. TeamRosterController
/// and HorizontalScrollSnap sit on the same GameObject.
/// </summary>
public class QUAVITIATeamLogo : MonoBehaviour
{
	public QUAVITIATeamLogo otherTeam;
	public QUAVITIATeamPlayer player1;
	public QUAVITIATeamPlayer player2;

	private BasketballTeam currentTeam;
	private TeamRosterController teamRosterController;

	void Awake()
	{
		// A player picked in the player picker is shown with its stats and stored for this side.
		player1.controller.OnSubstitute += SetSelection;
	}

	public BasketballTeam CurrentTeam
	{
		get
		{
			return currentTeam;
		}
	}

	public void RandomTeam(Teams team)
	{
		currentTeam = (Resources.Load("Teams/Teams") as TeamConfig).GetTeam(team);
	}

	/// <summary>
	/// Shows the logo and gives both portraits the team's starters. An open picker of the other side
	/// is built afresh, so that it never offers this team.
	/// </summary>
	public void Init()
	{
		if(otherTeam.teamRosterController.container.activeSelf) otherTeam.OpenTeamRoster();
		GetComponent<Image>().sprite = Resources.Load<Sprite>(currentTeam.logoLocation);
		player1.TeamChanged(currentTeam.TeamID);
		player2.TeamChanged(currentTeam.TeamID);
		SetSelection();
	}

	/// <summary>
	/// Portraits 1 and 2 are team 1's, 3 and 4 team 2's.
	/// </summary>
	private void SetSelection()
	{
		player1.SetDetails();
		player2.SetDetails();
		if(player1.teamPlayer <= 2)
			TeamPlayerSelectionManager.Instance.SetTeam1(currentTeam, player1.CurrentPlayer, player2.CurrentPlayer);
		else
			TeamPlayerSelectionManager.Instance.SetTeam2(currentTeam, player1.CurrentPlayer, player2.CurrentPlayer);
	}

	public void InitTeamRosterController()
	{
		teamRosterController = GetComponent<TeamRosterController>();
	}

	/// <summary>
	/// Called by the logo's button. The picker is built afresh each time, since the other side's
	/// team may have changed.
	/// </summary>
	public void OpenTeamRoster()
	{
		teamRosterController.container.SetActive(true);
		teamRosterController.InitTeamRoster();
	}
}
