using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the "soundManager" object beside the clicking AudioSources, and fades between the
/// gameplay music and the shop music.
/// </summary>
public class SoundManager : MonoBehaviour
{
    #region Sound tracks
    public AudioSource gamePlaySoundTrack;
    public AudioSource shopSoundTrack;
    #endregion

    /// <summary>
    /// Fades the shop music in and the gameplay music out; each speed is how much of the way to the
    /// target volume is covered in a second.
    /// </summary>
    public void fadInSoundTrack(float fadeInSpeed, float fadeOutSpeed)
    {
        #region fadInSoundTrack()
        StopAllCoroutines();
        StartCoroutine(fade(shopSoundTrack, 1.0f, fadeInSpeed));
        StartCoroutine(fade(gamePlaySoundTrack, 0.0f, fadeOutSpeed));
        #endregion
    }

    /// <summary>
    /// Fades the gameplay music back in and the shop music out.
    /// </summary>
    public void fadInGamePlay(float fadeInSpeed, float fadeOutSpeed)
    {
        #region fadInGamePlay()
        StopAllCoroutines();
        StartCoroutine(fade(gamePlaySoundTrack, 1.0f, fadeInSpeed));
        StartCoroutine(fade(shopSoundTrack, 0.0f, fadeOutSpeed));
        #endregion
    }

    IEnumerator fade(AudioSource track, float targetVolume, float speed)
    {
        #region fade()
        if (track == null)
        {
            yield break;
        }
        if (targetVolume > 0.0f && !track.isPlaying)
        {
            track.volume = 0.0f;
            track.Play();
        }
        while (Mathf.Abs(track.volume - targetVolume) > 0.01f)
        {
            track.volume = Mathf.Lerp(track.volume, targetVolume, speed * Time.deltaTime);
            yield return null;
        }
        track.volume = targetVolume;
        if (targetVolume <= 0.0f)
        {
            track.Stop();
        }
        #endregion
    }
}
