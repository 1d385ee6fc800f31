/*
 * Each of three button handlers creates its conference in CampaignManager, then MoveToNext shows
 * the elimination screen and hides the parent of this object.
 */
using UnityEngine;

public class ConferenceSelection : MonoBehaviour {
	public GameObject eliminationScreen;
	public void OnQUAVITIAConference () {
		CampaignManager.instance.CreateConference(Conference.QUAVITIACup);
		MoveToNext();
	}

	public void OnCommissioner () {
		CampaignManager.instance.CreateConference(Conference.Commisioner);
		MoveToNext();
	}

	public void OnGovernors () {
		CampaignManager.instance.CreateConference(Conference.Governors);
		MoveToNext();
	}

	private void MoveToNext () {
		eliminationScreen.SetActive(true);
		transform.parent.gameObject.SetActive(false);
	}
}
