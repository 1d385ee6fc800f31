using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Steps through the teams of one side's team picker, highlighting the current one, and makes the
/// chosen one the side's team. Sits with TeamRosterController and QUAVITIATeamLogo.
/// </summary>
public class HorizontalScrollSnap : MonoBehaviour
{
	private List<BasketballTeam> teams;
	private int currentIndex;

	/// <summary>
	/// Starts on the side's own team, which TeamRosterController placed near the middle.
	/// </summary>
	public void InitScrollSnap(List<BasketballTeam> teams)
	{
		this.teams = teams;
		Teams current = GetComponent<QUAVITIATeamLogo>().CurrentTeam.TeamID;
		ChangeScreen(teams.FindIndex(t => t.TeamID == current));
	}

	public void NextScreen()
	{
		ChangeScreen(currentIndex + 1);
	}

	public void PreviousScreen()
	{
		ChangeScreen(currentIndex - 1);
	}

	/// <summary>
	/// Stops at either end of the list.
	/// </summary>
	private void ChangeScreen(int index)
	{
		currentIndex = Mathf.Clamp(index, 0, teams.Count - 1);
		GetComponent<TeamRosterController>().ChangeAlpha(currentIndex);
	}

	/// <summary>
	/// Closes the picker; a different team becomes the side's team with its starters.
	/// </summary>
	public void SelectTeam()
	{
		QUAVITIATeamLogo logo = GetComponent<QUAVITIATeamLogo>();
		if(teams[currentIndex].TeamID != logo.CurrentTeam.TeamID)
		{
			logo.RandomTeam(teams[currentIndex].TeamID);
			logo.Init();
		}
		GetComponent<TeamRosterController>().container.SetActive(false);
	}
}
