/*
 * Builds the craft list from GestionData.objects. It clones this object's first child once per
 * row, fills each copy's texts, sprite and lock state, and wires its click to
 * Control_Craft_Valide.ShowValues. StartScript must run after Awake has set instance and after the
 * data is loaded. After a craft, UpdateButtons refreshes one quantity, saves, and rebuilds the
 * inventory.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Control_Craft_V2 : MonoBehaviour
{

    public static Control_Craft_V2 instance;

    public static GameObject[] btn_Craft;

    void Awake()
    {
        instance = this;
    }

    public static void StartScript()
    {
        // Holds one slot more than there are object rows: index 0 keeps the template child, and
        // row i uses index i + 1.
        btn_Craft = new GameObject[GestionData.objects.GetLength(0) + 1];
        btn_Craft[0] = instance.transform.GetChild(0).gameObject;
        // Afficher les boutons
        ShowButton();
    }

    public static void ShowButton()
    {
        // Afficher les boutons dans l'inventaire
        for (int i = 0; i < GestionData.objects.GetLength(0); i++)
        {
            // Ajouter un bouton
            btn_Craft[i + 1] = Instantiate(btn_Craft[0]);
            // Each copy is placed 2 units below the previous button, so the list grows downward
            // from the template. The template's scale is copied after parenting.
            btn_Craft[i + 1].transform.localPosition = new Vector2(btn_Craft[i].transform.position.x, btn_Craft[i].transform.position.y - 2f);
            btn_Craft[i + 1].transform.parent = instance.gameObject.transform;
            btn_Craft[i + 1].GetComponent<RectTransform>().localScale = btn_Craft[0].GetComponent<RectTransform>().localScale;

            // Recuperer les components les InventaireText
            Text id = btn_Craft[i + 1].transform.GetChild(4).GetChild(2).GetComponent<Text>();
            GameObject lock_gear = btn_Craft[i + 1].transform.GetChild(4).gameObject;
            Text name = btn_Craft[i + 1].transform.GetChild(2).GetComponent<Text>();
            Text name_gear = btn_Craft[i + 1].transform.GetChild(1).GetComponent<Text>();
            Text qte_gear = btn_Craft[i + 1].transform.GetChild(5).GetChild(0).GetComponent<Text>();
            Text price = btn_Craft[i + 1].transform.GetChild(3).GetChild(1).GetComponent<Text>();
            Image image = btn_Craft[i + 1].transform.GetChild(0).GetComponent<Image>();

            // Chercher data dans les dossier et regler les composent selon le tableau
            name_gear.text = GestionData.objects[i, 0];
            id.text = GestionData.objects[i, 4];
            name.text = GestionData.objects[i, 1];
            qte_gear.text = GestionData.objects[i, 3];
            price.text = GestionData.objects[i, 2];
            image.sprite = Resources.Load<Sprite>("Gear/" + name_gear.text);

            // Column 4 of the row is a PlayerPrefs key. A stored 1 hides the lock; any other
            // value, including a missing key, leaves the lock shown and the button disabled.
            if (PlayerPrefs.GetInt(id.text) == 1)
            {
                // Level Ok
                lock_gear.SetActive(false);
            }
            else
            {
                // Level Pas Ok
                btn_Craft[i + 1].GetComponent<Button>().interactable = false;

            }
            // An empty quantity is shown and stored as 0, so later int.Parse calls on column 3 get
            // a number.
            if (qte_gear.text.Equals(string.Empty))
            {
                qte_gear.text = "0";
                GestionData.objects[i, 3] = "0";
            }

            AssignScriptButton(i + 1);
        }
        // The template is hidden only after the loop, so it stays available for cloning while only
        // the filled copies show.
        btn_Craft[0].SetActive(false);
    }

    public static void AssignScriptButton(int id)
    {
        // Assigner le bouton
        btn_Craft[id].GetComponent<Button>().onClick.AddListener(() => CraftValide());
        // The local function captures id and passes id - 1, because button indexes are one ahead
        // of data rows. For example, button 3 opens row 2.
        void CraftValide()
        {
            // Afficher les infos du Craft Valide
            Control_Craft_Valide.ShowValues(id - 1);
        }
        Debug.Log("L'objets " + btn_Craft[id].transform.GetChild(1).GetComponent<Text>().text + " à été ajouté au bouton " + id);
    }

    public static void UpdateButtons(int id)
    {
        // id here is a data row, so its button sits at id + 1.
        Text qte = btn_Craft[id + 1].transform.GetChild(5).GetChild(0).GetComponent<Text>();
        qte.text = GestionData.data.array_Object[id, 3];

        GestionData.SaveFile();
        Control_Inventaire_V2.ReinitializationInventaire();
    }
}
