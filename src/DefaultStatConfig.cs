/*
 * Holds one default stat block per basketball position; PlayerStat carries the same eight ratings
 * as the stat fields of BasketPlayer.
 */
using System;
using UnityEngine;

[Serializable]
public class DefaultStatConfig : ScriptableObject {
	public PlayerStat center;
	public PlayerStat powerForward;
	public PlayerStat smallForward;
	public PlayerStat shootingGuard;
	public PlayerStat pointGuard;
}

[Serializable]
public class PlayerStat {
	public float speed;
	public float dunk;
	public float threePoints;
	public float pass;
	public float dribble;
	public float steal;
	public float block;
	public float rebound;
}
