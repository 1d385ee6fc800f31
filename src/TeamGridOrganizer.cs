/*
 * Rebuilds the team button grid, also in edit mode, when CreateTeamButtons is ticked: the flag
 * resets, the children are destroyed, and one labelled prefab instance is created per Teams value.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TeamGridOrganizer : MonoBehaviour {
	public bool CreateTeamButtons;

	public GameObject buttonPrefab;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (CreateTeamButtons) {
			CreateTeamButtons = false;
			// Runs backwards so that removing a child does not shift the indices still to visit.
			for (int i = this.transform.childCount - 1; i >= 0; i--) {
				DestroyImmediate(transform.GetChild(i).gameObject);
			}
			foreach (Teams team in System.Enum.GetValues(typeof(Teams))) {
				GameObject obj = (GameObject)Instantiate(buttonPrefab);
				obj.transform.parent = this.transform;
				obj.name = team.ToString();
				TeamSelectButton tsb = obj.GetComponent<TeamSelectButton>();
				tsb.team = team;
				tsb.teamName.text = team.ToString();
			}
		}
	}

	public void MoveToConference (Teams team) {
		
	}
}
