using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// Saves kept in PlayerPrefs: the user settings, the campaign tree as JSON and the first-run flag.
/// </summary>
public static class QUAVITIAPref {

	private const string GAME_TIME = "game_time_index";
	private const string ANALOG_TYPE = "analog_type";
	private const string DIFFICULTY = "difficulty_level";
	private const string CAMPAIGN = "campaign_data";
	private const string FIRST_TIME = "first_time";

	/// <summary>
	/// Settings never saved get a new player's values: shortest quarters, floating stick, easy.
	/// </summary>
	public static void LoadUserSettings () {
		BSGameplaySettings.game_time_index = PlayerPrefs.GetInt(GAME_TIME, 0);
		BSGameplaySettings.analog_type = PlayerPrefs.GetInt(ANALOG_TYPE, 0);
		BSGameplaySettings.difficulty_level = PlayerPrefs.GetInt(DIFFICULTY, 1);
	}

	public static void SaveUserSettings () {
		PlayerPrefs.SetInt(GAME_TIME, BSGameplaySettings.game_time_index);
		PlayerPrefs.SetInt(ANALOG_TYPE, BSGameplaySettings.analog_type);
		PlayerPrefs.SetInt(DIFFICULTY, BSGameplaySettings.difficulty_level);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Null when no campaign was saved.
	/// </summary>
	public static RootObject LoadCampaignData () {
		string json = PlayerPrefs.GetString(CAMPAIGN, string.Empty);
		if (json == string.Empty) {
			return null;
		}
		return JsonConvert.DeserializeObject<RootObject>(json);
	}

	public static void SaveCampaignData (RootObject data) {
		PlayerPrefs.SetString(CAMPAIGN, JsonConvert.SerializeObject(data));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Deletes the campaign saves; the campaign manager starts again from three empty slots.
	/// </summary>
	public static void DeleteEverything () {
		PlayerPrefs.DeleteKey(CAMPAIGN);
		PlayerPrefs.Save();
		CampaignManager.instance.Init();
	}

	/// <summary>
	/// True only on the first call ever.
	/// </summary>
	public static bool FirstTime () {
		if (PlayerPrefs.HasKey(FIRST_TIME)) {
			return false;
		}
		PlayerPrefs.SetInt(FIRST_TIME, 1);
		PlayerPrefs.Save();
		return true;
	}
}
