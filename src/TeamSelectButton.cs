/*
 * A team button that, once Start has registered its click listener, stores the team in
 * CampaignManager, hides the parent grid and shows the conference chooser; the random value is
 * only logged.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TeamSelectButton : MonoBehaviour {
	public Teams team;
	public Text teamName;
	public Button button;
	public Action<Teams> MoveToConference;
	public GameObject chooseConference;
	// Use this for initialization
	void Start () {
		button = GetComponent<Button>();
		button.onClick.AddListener(onClicked);
	}

	void onClicked () {
		float i =UnityEngine.Random.value;
		
		BSDebugger.Log(i + " = " + Mathf.RoundToInt(i));
		CampaignManager.instance.CreateTeamData(team);
		transform.parent.gameObject.SetActive(false);
		chooseConference.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
