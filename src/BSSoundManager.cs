using DarkTonic.MasterAudio;

/// <summary>
/// Plays the game's sounds through Master Audio; each clip is the sound group of the same name.
/// </summary>
public class BSSoundManager {

	public enum SoundClipName {
		Commentator_tip_off,
		Commentator_2nd_Quarter,
		Commentator_3rd_Quarter,
		Commentator_4th_Quarter,
		Commentator_2pts_scored,
		Commentator_3pts_scored,
		Commentator_dunk_success,
		Commentator_missed_shot,
		Commentator_blocked,
		Commentator_stolen,
		Commentator_shotclock_violation,
		Crowd_cheer,
		SoundEffects_buzzer,
		SoundEffects_countdown_beep,
		SoundEffects_whistle,
		SoundEffects_dribble,
		SoundEffects_net,
		SoundEffects_ring,
		SoundEffects_squeak,
		SoundEffects_Electrified_Dunk
	}

	public static readonly BSSoundManager instance = new BSSoundManager();

	/// <summary>
	/// Looping is set on the sound group itself, so loop is not passed on.
	/// </summary>
	public void Play (SoundClipName clip, float volume = 1, bool loop = false) {
		MasterAudio.PlaySound(clip.ToString(), volume);
	}

	/// <summary>
	/// Each team's winner call is its own sound group, e.g. "winner_Ginebra".
	/// </summary>
	public void PlayWinner (Teams team) {
		MasterAudio.PlaySound("winner_" + team);
	}
}
