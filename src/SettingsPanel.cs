using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pause panel of the match. Each setting button steps to its next value and saves it at once;
/// BSGameManager reads game time when a quarter loads and analog type on Continue.
/// </summary>
public class SettingsPanel : MonoBehaviour {

	private static SettingsPanel instance;

	public GameObject panel;
	public Text gameTimeText;
	public Text analogTypeText;
	public Text difficultyText;

	private static readonly string[] analogNames = { "FLOATING", "FIXED" };
	private static readonly string[] difficultyNames = { "EASY", "NORMAL", "HARD" };

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// False when there is no panel in the scene or it is already shown (or hidden).
	/// </summary>
	public static bool Show (bool show) {
		if (instance == null || instance.panel.activeSelf == show) {
			return false;
		}
		instance.panel.SetActive(show);
		instance.UpdateTexts();
		return true;
	}

	public void ChangeGameTime () {
		BSGameplaySettings.game_time_index = (BSGameplaySettings.game_time_index + 1) % 3;
		Save();
	}

	public void ChangeAnalogType () {
		BSGameplaySettings.analog_type = (BSGameplaySettings.analog_type + 1) % 2;
		Save();
	}

	public void ChangeDifficulty () {
		BSGameplaySettings.difficulty_level = BSGameplaySettings.difficulty_level % 3 + 1;
		Save();
	}

	private void Save () {
		QUAVITIAPref.SaveUserSettings();
		UpdateTexts();
	}

	private void UpdateTexts () {
		gameTimeText.text = (2 + BSGameplaySettings.game_time_index) + " MIN";
		analogTypeText.text = analogNames[BSGameplaySettings.analog_type];
		difficultyText.text = difficultyNames[BSGameplaySettings.difficulty_level - 1];
	}
}
