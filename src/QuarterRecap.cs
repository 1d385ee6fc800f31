/*
 * Activates recap objects from quarterGO according to a quarter number.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuarterRecap : MonoBehaviour {

	public Image homeLogo;
	public Image awayLogo;
	public Image homePlayer1;
	public Image homePlayer2;
	public Image awayPlayer1;
	public Image awayPlayer2;
	
	public Text HomeScore;
	public Text AwayText;
	public Text homePlayer1Text;
	public Text homePlayer2Text;
	public Text awayPlayer1Text;
	public Text awayPlayer2Text;
	
	
	public int quarter;


	public GameObject[] quarterGO;




	void Start () {
	

	}

	public void UpdateInfo(int quarter)
	{
		// Quarters 1 to 3 activate entries 0 to 2, so quarterGO needs at least three entries.
		// Other values do nothing, earlier entries stay active, and the quarter field is left
		// unchanged.
		if(quarter == 1)
		{
			quarterGO[0].SetActive(true);
		}
		else if(quarter == 2)
		{
			quarterGO[1].SetActive(true);
		}
		else if(quarter == 3)
		{
			quarterGO[2].SetActive(true);
		}
		
		
	}

	public void ShowCorrectPortrait()
	{
	}
	
	void Update () {
	
	}
	
	
}
