using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Control_EndRun : MonoBehaviour
{
    public Text LevelName; // Afficher le nom du Level
    public Text MeterRun; // Afficher la distance que l'on a parcouru
    public Text BestMeterRun; // Le score enregistré depuis le début pour le level
    public Animator WhiteGradien; // Animation de retour au menu

    void Start()
    {
        // A run of more than 20000 m unlocks the skin. Nothing here ever clears the flag.
        if (PlayerPrefs.GetInt("MeterRun") > 20000)
        {
            PlayerPrefs.SetInt("SkinBlackWhite", 1);
        }

        LevelName.text = PlayerPrefs.GetString("Level_Name");
        MeterRun.text = PlayerPrefs.GetInt("MeterRun").ToString() + "m";
        // The best score is kept per level under "MeterRun" plus the level name, e.g.
        // "MeterRunLevel_2". A missing key reads 0.
        BestMeterRun.text = PlayerPrefs.GetInt("MeterRun" + LevelName.text).ToString() + "m";

        // A strict comparison, so an equal run leaves the record unchanged.
        if (PlayerPrefs.GetInt("MeterRun" + LevelName.text) < PlayerPrefs.GetInt("MeterRun") )
        {
            BestMeterRun.text = PlayerPrefs.GetInt("MeterRun").ToString() + "m"; //BestMeterRun
            PlayerPrefs.SetInt("MeterRun" + LevelName.text, PlayerPrefs.GetInt("MeterRun"));
        }
    }

    ////////////////////////////////////////////////////////////////// Btn Back
    public void Btn_Menu()
    {
        WhiteGradien.Play("White_Gradien_R");
        StartCoroutine(GoToMenu());
    }

    IEnumerator GoToMenu()
    {
        // The menu loads 2 s after White_Gradien_R starts.
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("Menu");
    }

}
