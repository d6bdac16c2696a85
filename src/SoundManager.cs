using UnityEngine;

/// <summary>
/// Plays the BGM, SE and Voice clips by index, at the levels of its SoundVolume. As with AdManager, only
/// the instance the singleton base reports is kept and survives scene loads; a duplicate removes itself.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager> {
  public SoundVolume volume = new SoundVolume();
  public AudioClip[] BGM;
  public AudioClip[] SE;
  public AudioClip[] Voice;

  AudioSource bgmSource;
  AudioSource seSource;
  AudioSource voiceSource;

  public void Awake () {
    if (this != Instance) {
      Destroy(this);
      return;
    }
    DontDestroyOnLoad(this.gameObject);
    bgmSource = gameObject.AddComponent<AudioSource>();
    bgmSource.loop = true;
    seSource = gameObject.AddComponent<AudioSource>();
    voiceSource = gameObject.AddComponent<AudioSource>();
  }

  public void PlayBGM (int index) {
    play(bgmSource, BGM[index], volume.BGM);
  }

  public void StopBGM () {
    bgmSource.Stop();
  }

  public void PlaySE (int index) {
    play(seSource, SE[index], volume.SE);
  }

  public void PlayVoice (int index) {
    play(voiceSource, Voice[index], volume.Voice);
  }

  void play (AudioSource source, AudioClip clip, float level) {
    source.clip = clip;
    source.volume = level;
    source.mute = volume.Mute;
    source.Play();
  }
}
