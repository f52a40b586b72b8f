/*
 * Ends a cinematic through a skip button or through ten clicks on the nebula button. Both paths
 * fade the screen and the background music before loading the next scene asynchronously.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Skip_Cinematic : MonoBehaviour
{
    public Animator WhiteGradien;

    public Animator click_nebula_anim;

    public string LevelName;

    public AudioSource musics;

    private int nbr_click;

    private void Start()
    {
        musics = GameObject.Find("Music_Background").GetComponent<AudioSource>();
        // A Music value of 1 mutes the background track during the cinematic.
        if (PlayerPrefs.GetInt("Music") == 1) musics.volume = 0;
    }

    public void Skip(string SceneName)
    {
        LevelName = SceneName;

        // End_Level is a results scene rather than a level, so it is not saved as Level_Name.
        if (!SceneName.Equals("End_Level"))
            PlayerPrefs.SetString("Level_Name", LevelName);

        //IF EXTENDED CINEMATIC
        if (SceneManager.GetActiveScene().name.Equals("Cinematic_Level_16"))
            WhiteGradien.Play("White_Gradien_R_Slow");
        else
            WhiteGradien.Play("White_Gradien_R");

        // Boss levels, End_Level, Menu and Level_1_1 load directly. Any other name, for example
        // Level_2_1, is stored as Level_Name, and the Levels selection scene loads instead.
        if (!SceneName.Contains("Boss_") && !SceneName.Equals("End_Level") && !SceneName.Equals("Menu") && !SceneName.Equals("Level_1_1"))
            StartCoroutine(LevelSkip("Levels"));
        else
            StartCoroutine(LevelSkip(SceneName));
    }

    private IEnumerator LevelSkip(string level)
    {
        // The 1.2-second music fade runs alongside the 2-second wait, so the music has faded out
        // before loading starts. The loop then yields each frame until the load completes.
        StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));
        yield return new WaitForSeconds(2f);
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(level);
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }

    public void click()
    {
        nbr_click++;
        click_nebula_anim.Rebind();
        click_nebula_anim.Play("Flash_Blanc");

        // The tenth click disables the button, so no further click can start another load.
        if (nbr_click >= 10)
        {
            var button = GameObject.Find("Button_Nabuleuse").GetComponent<Button>();
            button.interactable = false;

            PlayerPrefs.SetString("Level_Name", "Nebuleuse");
            StartCoroutine(LevelSkip("Nebuleuse"));
        }
    }
}
