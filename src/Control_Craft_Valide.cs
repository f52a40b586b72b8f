/*
 * Shows the details of one craftable gear and performs the craft. ShowValues fills the panel from
 * a row of GestionData.objects, remembers that row in a static id, and enables the craft button
 * only when the saved Component count covers the price. Craft then spends the components, raises
 * the row's quantity and total, refreshes the craft list and plays a two second animation. Start
 * must have cached the child UI elements before ShowValues is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Control_Craft_Valide : MonoBehaviour
{
    public static Control_Craft_Valide instance;

    void Awake()
    {
        instance = this;
    }

    // Variables
    public static Image gear_img;
    public static Text name_text;
    public static Text details_text;
    public static Text price_text;

    public static Text name_text_animation;
    public static Image gear_img_animation;

    public static Button btn_craft;

    public static GameObject anim_gear; // Animator


    void Start()
    {
        // Child indexes 1, 3, 4, 7, 13 and 14 fix the panel layout, so reordering the children
        // breaks these lookups.
        gear_img = gameObject.transform.GetChild(1).GetComponent<Image>();
        name_text = gameObject.transform.GetChild(3).GetComponent<Text>();
        details_text = gameObject.transform.GetChild(4).GetComponent<Text>();
        price_text = gameObject.transform.GetChild(7).GetComponent<Text>();

        btn_craft = gameObject.transform.GetChild(13).GetComponent<Button>();

        anim_gear = gameObject.transform.GetChild(14).gameObject;

        name_text_animation = GameObject.Find("Text_Name_Carft_Animation").GetComponent<Text>();
        gear_img_animation = GameObject.Find("Craft_Gear_Image_Animation").GetComponent<Image>();

        anim_gear.SetActive(false);
    }

    /// <summary>
    /// Row chosen by the last ShowValues call; Craft reads and updates this row.
    /// </summary>
    private static int id;
    public static void ShowValues(int objects)
    {
        id = objects;

        // Afficher les values
        gear_img.sprite = Resources.Load<Sprite>("Gear/" + GestionData.objects[objects, 0]);
        gear_img_animation.sprite = Resources.Load<Sprite>("Gear/" + GestionData.objects[objects, 0]);
        name_text.text = GestionData.objects[objects, 0];
        name_text_animation.text = GestionData.objects[objects, 0];
        details_text.text = GestionData.objects[objects, 1];
        price_text.text = GestionData.objects[objects, 2];
        // Si il na pas de componants
        if (PlayerPrefs.GetInt("Component") < int.Parse(price_text.text))
        {
            btn_craft.interactable = false;
        }
        else
        {
            btn_craft.interactable = true;
        }
        // Activer l'animator
        Change_Scene.Buttons_Garage.Play("Buttons_Garage_Craft_Valide");
    }

    public static void Craft()
    {
        // Si l'on peux acheter du craft
        if (PlayerPrefs.GetInt("Component") >= int.Parse(price_text.text))
        {
            // Components prendre
            int components = PlayerPrefs.GetInt("Component") - int.Parse(price_text.text);
            PlayerPrefs.SetInt("Component", components);

            // Quantité ajouter
            int Qte = int.Parse(GestionData.objects[id, 3]) + 1;
            GestionData.data.array_Object[id, 3] = Qte.ToString();

            // QuantitéTotal ajouter
            int QteT = int.Parse(GestionData.objects[id, 5]) + 1;
            GestionData.data.array_Object[id, 5] = QteT.ToString();

            // Refresh bouton
            Control_Craft_V2.UpdateButtons(id);

            // Animation de crafting
            instance.StartCoroutine(Animation_Gear());

            // Mise a jour du texte de l'argent
            Change_Scene.MyCompenent.text = PlayerPrefs.GetInt("Component").ToString();
            Change_Scene.MyCompenentCraft.text = PlayerPrefs.GetInt("Component").ToString();
        }
        else
        {
            Debug.Log("Pas assez de components");
        }
    }

    static IEnumerator Animation_Gear()
    {
        anim_gear.SetActive(true);
        anim_gear.GetComponent<Animator>().Play("Craft_Animation");
        // After two seconds the craft confirmation panel closes and the animation object is hidden
        // until the next craft.
        yield return new WaitForSeconds(2f);
        Change_Scene.Buttons_Garage.Play("Buttons_Garage_Craft_Valide_R");
        anim_gear.SetActive(false);
    }
}
