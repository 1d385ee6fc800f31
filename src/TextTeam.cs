using UnityEngine;
using UnityEngine.UI;

public class TextTeam : MonoBehaviour {
	public Teams team;
	private Text textComp;
	// Use this for initialization
	void Start () {
		textComp = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public string text {
		get {
			return textComp.text;
		}
		// The setter can run before Start, so it fetches the component if it is missing.
		set {
			if (textComp == null) {
				textComp = GetComponent<Text>();
			}
			textComp.text = value;
		}
	}
}
