using UnityEngine;
using UnityEngine.UI;
using static SceneParts;

/// <summary>
/// The pause/settings panel of Test_101: the three setting buttons, the volume slider, Continue and
/// Exit. The panel starts hidden.
/// </summary>
public static class SettingsPanelScene
{
	public static void Build (Transform parent, BSGameManager gm)
	{
		GameObject root = Make("Settings", parent);
		SettingsPanel settings = root.AddComponent<SettingsPanel>();
		settings.panel = Make("Panel", root.transform);
		Transform p = settings.panel.transform;

		settings.gameTimeText = Label("GameTime", p);
		Click(null, settings.gameTimeText.transform, settings.ChangeGameTime);
		settings.analogTypeText = Label("AnalogType", p);
		Click(null, settings.analogTypeText.transform, settings.ChangeAnalogType);
		settings.difficultyText = Label("Difficulty", p);
		Click(null, settings.difficultyText.transform, settings.ChangeDifficulty);

		GameObject volume = Make("Volume", p);
		Slider slider = volume.AddComponent<Slider>();
		SoundController sound = volume.AddComponent<SoundController>();
		slider.onValueChanged.AddListener(v => sound.SetSoundVolume());

		Click(null, Label("Continue", p, "CONTINUE").transform, gm.Continue, () => SettingsPanel.Show(false));
		Click(null, Label("Exit", p, "EXIT").transform, gm.Exit);

		settings.panel.SetActive(false);
	}
}
