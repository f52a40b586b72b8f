/*
 * Coroutines that fade an audio source's volume frame by frame, doing so only when the saved Music
 * flag is 0; callers run them with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class EasyFadeIn
{  
public static IEnumerator FadeOut(AudioSource audioSource, float FadeTime) {
        if(PlayerPrefs.GetInt("Music") == 0){
        float startVolume = audioSource.volume;
    
        while (audioSource.volume > 0) {
            // Removing a fixed share of the start volume each frame reaches zero after about
            // FadeTime seconds; for example, 0.9 over 2 seconds drops 0.45 per second.
            audioSource.volume -= startVolume * Time.deltaTime / FadeTime;
            yield return null;
        }
        }
}
//--- Fade IN the audio from a target audio source
public static IEnumerator FadeIn(AudioSource audioSource, float FadeTime) {
       if(PlayerPrefs.GetInt("Music") == 0){ 
            audioSource.volume = 0f;
            float startVolume = 1f;

            while (audioSource.volume < 1f) {
                audioSource.volume += startVolume * Time.deltaTime / FadeTime;
                yield return null;
            }
        }
    }
}
