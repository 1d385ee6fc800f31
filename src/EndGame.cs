using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel shown when a quarter ends: the end of the quarter, or the winner's logo after the last.
/// </summary>
public class EndGame : MonoBehaviour {

	public GameObject endQuarterDisplay;
	public GameObject winnerDisplay;
	public Image winnerLogo;

	public void ShowWinner(string logoLocation)
	{
		winnerLogo.sprite = Resources.Load<Sprite>(logoLocation);
		winnerDisplay.SetActive(true);
	}

	public void ShowEndQuarter()
	{
		endQuarterDisplay.SetActive(true);
	}
}
