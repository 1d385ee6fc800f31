/*
 * Binds a UI Slider on the same GameObject to Master Audio's persisted volume settings. Enabling
 * it shows the saved mixer volume, or 1 when none is saved. SetSoundVolume writes the slider value
 * to both the mixer volume and the music volume.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class SoundController : MonoBehaviour 
{
    public PlaylistController controller;
    private Slider slider;
    void Awake()
    {
        if(slider == null)
        {
            slider = GetComponent<Slider>();
        }
    }

    void OnEnable()
    {
        slider.value = PersistentAudioSettings.MixerVolume.HasValue ?
            PersistentAudioSettings.MixerVolume.Value : 1f;
    }

    public void SetSoundVolume()
    {
        PersistentAudioSettings.MixerVolume = slider.value;
        PersistentAudioSettings.MusicVolume = slider.value;
    }
}
