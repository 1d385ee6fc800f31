using UnityEngine;
using UnityEngine.UI;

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

		settings.gameTimeText = MakeButton("GameTime", p, settings.ChangeGameTime).GetComponent<Text>();
		settings.analogTypeText = MakeButton("AnalogType", p, settings.ChangeAnalogType).GetComponent<Text>();
		settings.difficultyText = MakeButton("Difficulty", p, settings.ChangeDifficulty).GetComponent<Text>();

		GameObject volume = Make("Volume", p);
		Slider slider = volume.AddComponent<Slider>();
		SoundController sound = volume.AddComponent<SoundController>();
		slider.onValueChanged.AddListener(v => sound.SetSoundVolume());

		Button cont = MakeButton("Continue", p, gm.Continue);
		cont.onClick.AddListener(() => SettingsPanel.Show(false));
		cont.GetComponent<Text>().text = "CONTINUE";
		MakeButton("Exit", p, gm.Exit).GetComponent<Text>().text = "EXIT";

		settings.panel.SetActive(false);
	}

	static GameObject Make (string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		return go;
	}

	static Button MakeButton (string name, Transform parent, UnityEngine.Events.UnityAction onClick)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Text>();
		Button button = go.AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}
}
