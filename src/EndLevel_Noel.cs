/*
 * Shows the end-of-level result for collected presents. Start turns the stored Current_Component
 * count into a target gauge height and grants the rewards once. Update then eases the gauge toward
 * that height and plays each present's reward animation once the gauge passes its mark.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndLevel_Noel : MonoBehaviour
{

    public GameObject gauge;
    public Text cadeau_recup_text;

    public Animator cadeau_1;
    public Animator cadeau_2;
    public Animator cadeau_3;
    public Animator cadeau_4;

    public Animator WhiteGradien;

    
    private int present;

    private Vector3 scale_gauge;

    // Start is called before the first frame update
    void Start()
    {
        // The value is Current_Component divided by 138, capped at 1, so 69 collected gives 0.5.
        float valeur = (PlayerPrefs.GetInt("Current_Component") * 100f) / 138 / 100;
        if (valeur > 1)
        {
            valeur = 1;
        }
        Debug.Log("Current Compo : " + PlayerPrefs.GetInt("Current_Component") + " and dfdfs : " + valeur);

        scale_gauge = new Vector3(1, valeur, 1);




        cadeau_recup_text.text = PlayerPrefs.GetInt("Current_Component").ToString();

        Recompences();
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame closes 0.7 × deltaTime of the remaining gap, about 1.2% at 60 fps, so the
        // gauge slows as it nears the target. The marks 0.16, 0.39, 0.69 and 0.95 sit just under
        // 23, 54, 96 and 133 divided by 138.
        gauge.transform.localScale = Vector3.Lerp(gauge.transform.localScale,scale_gauge, 0.7f*Time.deltaTime);

        if(gauge.transform.localScale.y >= 0.16f)
        {
            cadeau_1.Play("Recompence_Gagne");
        }
        if(gauge.transform.localScale.y >= 0.39f)
        {
            
            cadeau_2.Play("Recompence_Gagne");
        }
        if (gauge.transform.localScale.y >= 0.69f)
        {
            
            cadeau_3.Play("Recompence_Gagne");
        }
        if (gauge.transform.localScale.y >= 0.95f)
        {
            
            cadeau_4.Play("Recompence_Gagne");
        }
    }

    void Recompences() 
    {
        // Rewards add up. A count of 96 passes the first three tests and adds 100 + 200 + 350 =
        // 650 to Component, and 133 or more also sets SkinNoel.
        if(PlayerPrefs.GetInt("Current_Component") >= 23)
        {
            int components = PlayerPrefs.GetInt("Component");
            components += 100;
            PlayerPrefs.SetInt("Component", components);
        }
        if (PlayerPrefs.GetInt("Current_Component") >= 54)
        {
            int components = PlayerPrefs.GetInt("Component");
            components += 200;
            PlayerPrefs.SetInt("Component", components);
        }
        if (PlayerPrefs.GetInt("Current_Component") >= 96)
        {
            int components = PlayerPrefs.GetInt("Component");
            components += 350;
            PlayerPrefs.SetInt("Component", components);
        }
        if (PlayerPrefs.GetInt("Current_Component") >= 133)
        {
            PlayerPrefs.SetInt("SkinNoel", 1);
        }
    }

    public void Btn_Menu()
    {

        WhiteGradien.Play("White_Gradien_R");
        StartCoroutine(GoToMenu());
    }

    IEnumerator GoToMenu()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Menu");
    }
}
