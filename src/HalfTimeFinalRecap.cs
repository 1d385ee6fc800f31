using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Halftime/final panel: the labels QuarterScreen fills with the scores by quarter and each side's MVP.
/// </summary>
public class HalfTimeFinalRecap : MonoBehaviour {

	public Image homeLogo;
	public Image awayLogo;

	public Text homeScore;
	public Text awayScore;
	public Text homeName;
	public Text awayName;

	public Text[] homeQuarterScores;
	public Text[] awayQuarterScores;
	public Text homeTotalScore;
	public Text awayTotalScore;

	public GameObject HalftimeLogo;
	public GameObject FinalLogo;

	public Text homePlayerName;
	public Image homeMVP;
	public Text homeFGs;
	public Text home3pts;
	public Text homeDunks;
	public Text homePTS;
	public Text homeAssist;
	public Text homeSteal;
	public Text homeBlocks;
	public Text homeRebound;

	public Text awayPlayerName;
	public Image awayMVP;
	public Text awayFGs;
	public Text away3pts;
	public Text awayDunks;
	public Text awayPTS;
	public Text awayAssist;
	public Text awaySteal;
	public Text awayBlocks;
	public Text awayRebound;
}
