/*
 * Plays a longer timed monologue: each line stays for 2 to 5 seconds, with blank gaps between
 * lines. The LilyaZ_End animation starts with the line "Now.", and at the end Zerora is saved as 2
 * and the application quits. The sequence lasts 69 seconds in total.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Speak_End : MonoBehaviour
{
    public Text Message;

    public Animator LilyaZ;

    // Use this for initialization
    private void Start()
    {
        StartCoroutine(Dialogue());
    }

    private IEnumerator Dialogue()
    {
        // As in Speak, timeScale is reset so that the scaled WaitForSeconds delays advance.
        Time.timeScale = 1;

        yield return new WaitForSeconds(7.0f);
        Message.text = "...";

        yield return new WaitForSeconds(2.0f);
        Message.text = string.Empty;

        yield return new WaitForSeconds(3.0f);
        Message.text = "Are you still there ?";

        yield return new WaitForSeconds(5.0f);
        Message.text = string.Empty;

        yield return new WaitForSeconds(3.0f);
        Message.text = "I did not want to frighten you...";

        yield return new WaitForSeconds(5.0f);
        Message.text = string.Empty;

        yield return new WaitForSeconds(3.0f);
        Message.text = "I want to frighten nobody...";

        yield return new WaitForSeconds(5.0f);
        Message.text = string.Empty;

        yield return new WaitForSeconds(3.0f);
        Message.text = "It is maybe because of that, they locked me...";

        yield return new WaitForSeconds(5.0f);
        Message.text = string.Empty;

        yield return new WaitForSeconds(3.0f);
        Message.text = "Do not stay there, that risks to begin again";

        yield return new WaitForSeconds(5.0f);
        Message.text = string.Empty;

        yield return new WaitForSeconds(3.0f);
        Message.text = "Now.";

        // The animation starts at 60 seconds, in the same frame as the text above, not after a
        // separate wait.
        LilyaZ.Play("LilyaZ_End");

        yield return new WaitForSeconds(5.0f);
        Message.text = string.Empty;

        yield return new WaitForSeconds(3.0f);
        Message.text = "...";

        yield return new WaitForSeconds(3.0f);
        Message.text = string.Empty;

        yield return new WaitForSeconds(3.0f);
        Message.text = "GET OUT !";

        yield return new WaitForSeconds(3.0f);
        Message.text = string.Empty;

        // Unlike Speak, the quit comes straight after the last line is cleared, with no extra
        // wait; Application.Quit has no effect in the editor.
        PlayerPrefs.SetInt("Zerora", 2);
        Application.Quit();
    }
}
