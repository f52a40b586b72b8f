/*
 * Runs a timed scripted scene. It hides three message images, clears the text, shows each image in
 * turn, shows short lines, plays the LilyaZ animation, saves Zerora as 1 and quits the
 * application. The whole sequence takes 42.5 seconds from Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Speak : MonoBehaviour
{
    public Text Message;
    public Image Message1;
    public Image Message2;
    public Image Message3;

    public Animator LilyaZ;

    // Use this for initialization
    private void Start()
    {
        Message1.enabled = false;
        Message2.enabled = false;
        Message3.enabled = false;
        StartCoroutine(Dialogue());
    }

    private IEnumerator Dialogue()
    {
        // timeScale is reset to 1 because WaitForSeconds uses scaled time; at a scale of 0 left by
        // an earlier scene, the sequence would never advance.
        Time.timeScale = 1;

        yield return new WaitForSeconds(4.0f);
        Message.text = string.Empty;

        yield return new WaitForSeconds(4.0f);
        // Each image stays visible for 4 seconds, with 3-second gaps between them.
        Message1.enabled = true;
        yield return new WaitForSeconds(4.0f);
        Message1.enabled = false;

        yield return new WaitForSeconds(3.0f);
        Message2.enabled = true;
        yield return new WaitForSeconds(4.0f);
        Message2.enabled = false;

        yield return new WaitForSeconds(3.0f);
        Message3.enabled = true;
        yield return new WaitForSeconds(4.0f);
        Message3.enabled = false;

        yield return new WaitForSeconds(2.0f);
        Message.text = "I...";

        yield return new WaitForSeconds(2.0f);
        Message.text = string.Empty;

        yield return new WaitForSeconds(2.0f);
        Message.text = "I just want to...";

        yield return new WaitForSeconds(2.0f);
        Message.text = string.Empty;

        yield return new WaitForSeconds(4.0f);
        Message.text = "see you";

        yield return new WaitForSeconds(1.5f);
        LilyaZ.Play("LilyaZ");

        Message.text = string.Empty;
        // Speak_End sets this same key to 2 instead.
        PlayerPrefs.SetInt("Zerora", 1);

        yield return new WaitForSeconds(3.0f);
        Application.Quit();
    }
}
