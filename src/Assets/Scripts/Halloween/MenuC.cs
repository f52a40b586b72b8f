/*
 * Plays the Background_Black animation three seconds after the menu starts, and loads a fixed
 * scene by name when PlayRealGame is called.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuC : MonoBehaviour
{
    public Animator Background;

    private void Start()
    {
        StartCoroutine(AnimationBackground());
    }

    private IEnumerator AnimationBackground()
    {
        yield return new WaitForSeconds(3f);
        Background.Play("Background_Black");
    }


    public void PlayRealGame()
    {
        SceneManager.LoadScene("Level_13321123121");
    }
}
