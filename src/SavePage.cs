/*
 * Lets the user pick one of three save slots. Loading a slot through CampaignManager yields a
 * screen result, after which this page hides itself and opens the matching screen. campaignManager
 * is cached in Start, so the slot handlers rely on Start having run.
 */
using UnityEngine;

public class SavePage : MonoBehaviour {
	public GameObject teamScreen;
	public GameObject conferenceScreen;
	public GameObject eliminationScreen;
	public GameObject playoffScreen;
	private CampaignManager campaignManager;
	void Start () {
		campaignManager = CampaignManager.instance;
	}

	public void UserSave1 () {
		ContinueNextScreen(campaignManager.LoadCampaign(CampaignManager.SAVE_1));
	}

	public void UserSave2 () {
		ContinueNextScreen(campaignManager.LoadCampaign(CampaignManager.SAVE_2));
	}

	public void UserSave3 () {
		ContinueNextScreen(campaignManager.LoadCampaign(CampaignManager.SAVE_3));
	}

	public void DeleteShit () {
		QUAVITIAPref.DeleteEverything();
	}

	private void ContinueNextScreen (CampaignScreenResult result) {
		gameObject.SetActive(false);
		if (result == CampaignScreenResult.Team) {
			teamScreen.SetActive(true);
		} else if (result == CampaignScreenResult.Conference) {
			conferenceScreen.SetActive(true);
		} else if (result == CampaignScreenResult.Elimination) {
			eliminationScreen.SetActive(true);
		} else {
			// Any result other than Team, Conference or Elimination opens the playoff screen.
			playoffScreen.SetActive(true);
		}
	}
}
