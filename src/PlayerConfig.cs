/*
 * Holds the full player list and answers lookups by team or by index, skipping hidden players for
 * team queries.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class PlayerConfig : ScriptableObject {
	public List<BasketPlayer> basketplayers;

	/// <summary>
	/// Returns at most two visible starters of the team, in list order; further starters are
	/// ignored.
	/// </summary>
	public List<BasketPlayer> GetStarters (Teams teamID) {
		List<BasketPlayer> list = new List<BasketPlayer>();
		int starters = 0;
		for (int i = 0; i < basketplayers.Count; i++) {
			BasketPlayer data = basketplayers[i];
			if (data.isHidden)	continue;

			if (data.team == teamID && data.isStarter) {
				list.Add(data);
				starters++;
				if (starters >= 2) {
					break;
				}
			}
		}
		return list;
	}

	public List<BasketPlayer> GetPlayersOfTeam (Teams teamID) {
		List<BasketPlayer> list = new List<BasketPlayer>();
		for (int i = 0; i < basketplayers.Count; i++) {
			BasketPlayer data = basketplayers[i];
			if (data.isHidden)	continue;

			if (data.team == teamID) {
				list.Add(data);
			}
		}
		return list;
	}

	/// <summary>
	/// Matches on currentIndex, not list position, and includes hidden players; returns null when
	/// none match.
	/// </summary>
	public BasketPlayer GetPlayer (int id) {
		for (int i = 0; i < basketplayers.Count; i++) {
			BasketPlayer data = basketplayers[i];
			if (data.currentIndex == id) {
				return data;
			}
		}
		return null;
	}
}
