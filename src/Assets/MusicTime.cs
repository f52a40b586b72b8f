/*
 * Starts the background music at a stored position of 1, 50 or 116 seconds, chosen by MusicTime,
 * with a one second fade in. An unset value of 0 is stored as 1 first, and for any value outside 1
 * to 3 this code does not play the music.
 */
using UnityEngine;

public class MusicTime : MonoBehaviour
{
    private AudioSource music;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("MusicTime") == 0)
        {
            PlayerPrefs.SetInt("MusicTime", 1);
        }
        music = gameObject.GetComponent<AudioSource>();
        SelectTimeMusic();
    }

    private void SelectTimeMusic()
    {
        if (PlayerPrefs.GetInt("MusicTime") == 1)
        {
            music.time = 1;
            music.Play();
            StartCoroutine(EasyFadeIn.FadeIn(music, 1f));
        }
        if (PlayerPrefs.GetInt("MusicTime") == 2)
        {
            music.time = 50;
            StartCoroutine(EasyFadeIn.FadeIn(music, 1f));
            music.Play();
        }
        if (PlayerPrefs.GetInt("MusicTime") == 3)
        {
            music.time = 116;
            StartCoroutine(EasyFadeIn.FadeIn(music, 1f));
            music.Play();
        }
    }


}
