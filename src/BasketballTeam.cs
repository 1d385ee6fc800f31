/*
 * Stores per-team presentation data (jerseys, display name, font colours, and font and logo paths)
 * and looks a team up by its Teams id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TeamConfig : ScriptableObject {
	public List<BasketballTeam> teams;

	/// <summary>
	/// Returns the first entry with a matching TeamID, or null.
	/// </summary>
	public BasketballTeam GetTeam(Teams teamID) {
		foreach (BasketballTeam team in teams) {
			if (team.TeamID == teamID ) {
				return team;
			}
		}
		return null;
	}
}

[Serializable]
public class BasketballTeam {
	public Teams TeamID;
	public string homeJerseyLocation;
	public string awayJerseyLocation;
	public string displayName;
	public Color homeFontColor;
	public Color awayFontColor;
	public string nameFontLocation;
	public string numberFontLocation;
	public string logoLocation;
}
