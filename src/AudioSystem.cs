/*
 * Loads all clips under Resources/Audio in Awake and adds two AudioSources. Their order is
 * AudioLayer's, so a layer's int value is its source's index. Awake must have run before Init or
 * any play or mute call. Init sets each source's mute from settings, and PlayAudioClip swaps the
 * layer's clip by name, replacing whatever the layer was playing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// One audio source per AudioLayer. Clips are the files under Resources/Audio, played by name.
/// </summary>
public class AudioSystem : SingletonMonoBehaviour<AudioSystem> {
    const string AUDIO_CLIPS_PATH = "Audio";

    List<AudioClip> audioClips;
    List<AudioSource> audioSources;

    void Awake() {
        audioClips = Resources.LoadAll<AudioClip>(AUDIO_CLIPS_PATH).ToList();
        // The first source is Music and the second Gameplay; reordering breaks every index below.
        audioSources = new List<AudioSource> { gameObject.AddComponent<AudioSource>(), gameObject.AddComponent<AudioSource>() };
    }

    public void Init(SettingsData settingsData) {
        audioSources[(int)AudioLayer.Music].mute = settingsData.musicMode == AudioMode.Off;
        audioSources[(int)AudioLayer.Gameplay].mute = settingsData.sfxsMode == AudioMode.Off;
    }

    public void PlayAudioClip(string name, AudioLayer audioLayer, bool loop) {
        AudioSource audioSource = audioSources[(int)audioLayer];
        // With no clip of that name, FirstOrDefault leaves the clip null.
        audioSource.clip = audioClips.FirstOrDefault(audioClip => audioClip.name == name);
        audioSource.loop = loop;
        audioSource.Play();
    }

    public void MuteMusic() {
        audioSources[(int)AudioLayer.Music].mute = true;
    }

    public void UnMuteMusic() {
        audioSources[(int)AudioLayer.Music].mute = false;
    }

    public void MuteSFXs() {
        audioSources[(int)AudioLayer.Gameplay].mute = true;
    }

    public void UnMuteSFXs() {
        audioSources[(int)AudioLayer.Gameplay].mute = false;
    }
}
