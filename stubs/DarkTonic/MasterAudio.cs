// Stand-in for Dark Tonic's Master Audio: there is no audio device, so playing a sound group
// prints "[sound] NAME (volume V)", V being the asked volume times the mixer volume.
using System.Collections;
using System.Globalization;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public static class MasterAudio
	{
		// Every sound of the stand-in device lasts this long.
		public const float SoundLength = 1.5f;

		public static void PlaySound(string sType, float volumePercentage = 1f)
		{
			float volume = volumePercentage * (PersistentAudioSettings.MixerVolume ?? 1f);
			Engine.Print("[sound] " + sType + " (volume " + volume.ToString("0.##", CultureInfo.InvariantCulture) + ")");
		}

		public static IEnumerator PlaySoundAndWaitUntilFinished(string sType)
		{
			PlaySound(sType);
			float end = Time.time + SoundLength;
			while (Time.time < end)
				yield return null;
		}

		public static void MuteAllPlaylists()
		{
			Engine.Print("[sound] playlists muted");
		}

		public static void UnmuteAllPlaylists()
		{
			Engine.Print("[sound] playlists unmuted");
		}
	}

	public class PlaylistController : MonoBehaviour
	{
	}

	public class AudioEventGroup
	{
	}

	public static class PersistentAudioSettings
	{
		public static float? MixerVolume
		{
			get { return Get("MA_MixerVolume"); }
			set { Set("MA_MixerVolume", value); }
		}

		public static float? MusicVolume
		{
			get { return Get("MA_MusicVolume"); }
			set { Set("MA_MusicVolume", value); }
		}

		private static float? Get(string key)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : (float?)null;
		}

		private static void Set(string key, float? value)
		{
			if (value.HasValue)
				PlayerPrefs.SetFloat(key, value.Value);
			else
				PlayerPrefs.DeleteKey(key);
		}
	}
}
