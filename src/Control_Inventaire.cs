using UnityEngine;
using UnityEngine.UI;
using System.Xml; //---> Dependance pour utilisation du fichirer Object.xml
/// <summary>
/// One inventory slot; NbrCase.text holds the slot id that stored objects are matched against.
/// </summary>
public class Control_Inventaire : MonoBehaviour
{
    /// <summary>
    /// Static, so one flag drives every slot; GearPlane clears it for all of them.
    /// </summary>
    public static bool updateInventory;
    public Text NbrCase;
    public Image ImgCase;
    public Button BtnCase;
    public GameObject ObjectNbrObject;
    public Text NbrObject, NamePartPlane;
    public Animator BackGear;
    public string Desc, NameObject;
    int TimerRefreshInventory = 0, TimerRefreshInventoryIn = 0;
    public TextAsset levelXML;
    public XmlDocument xmlDocument;
    private void Start() {  
   
    BtnCase.onClick.AddListener(GearPlane); //---- Script si le bouton est appuyé
    NbrCase.color = new Color(0,0,0,0); //---- Pas de style pour le texte
    }

    private void Update() {
            if(updateInventory){    TimerRefreshInventory++; 
            // Refreshes once every 50 frames, so the real delay depends on frame rate.
            if(TimerRefreshInventory == 50){   TimerRefreshInventory = 0;
                //---- On recherche si un objet correspond != si id = 0 --> Pas d'objet
                levelXML = Resources.Load("object", typeof(TextAsset)) as TextAsset;               //--- On charge le fichier Object.xml
                xmlDocument = new XmlDocument();  xmlDocument.LoadXml(levelXML.text);
                // Hidden and locked by default; only a matching object turns the slot back on.
                ImgCase.enabled = false;  ObjectNbrObject.SetActive(false);     //--- Desactiver les icons d'objet
                BtnCase.interactable = false;                                   //--- Bloque le bouton
                //------  On recherche dans IndexGearPlayer si un object est équiper correspond avec ID
                for(int i = 0;i<xmlDocument.DocumentElement.ChildNodes.Count;i++){
                XmlNode nodeObject = xmlDocument.DocumentElement.ChildNodes[i];
                string nameDataObject = nodeObject.Attributes["name"].Value; 
                // --- SI L'id === l'Id inscrit dans l'object alors on montre le quota
                    if(PlayerPrefs.GetString(nameDataObject).Substring(1).Equals(NbrCase.text)){     
                    ImgCase.enabled = true;  BtnCase.interactable = true;
                    ImgCase.sprite =  Resources.Load<Sprite>("Gear/"+nameDataObject);
                    ObjectNbrObject.SetActive(true);                //--- Activer les icons d'objet
                    // The count is a single character, so only 0 to 9 can be read.
                    NbrObject.text = PlayerPrefs.GetString(nameDataObject).Substring(0,1);
                    NameObject = nameDataObject;
                       // "-" is tested first so int.Parse never sees it.
                       if( NbrObject.text.Equals("-") || int.Parse(NbrObject.text) < 1){
                           NbrObject.text = "0";
                           BtnCase.interactable = false;                //--- Bloque le bouton
                       }
                    }
                }   
            }
            }
    }

    private void GearPlane(){
        // Same format as the slot check: first character is the count, the rest the slot id.
        int NbrObjectInventaire = (int.Parse(PlayerPrefs.GetString(NameObject).Substring(0,1)));
        string NbrObjectInventaireEv2 = (PlayerPrefs.GetString(NameObject).Substring(1));

        // Clamped so equipping with no stock leaves the count at 0.
        if(NbrObjectInventaire < 1){    NbrObjectInventaire = 1;    }
        // int plus string concatenates, e.g. 2 + "12" gives "212".
        string NbrObjectInventaire_F =  NbrObjectInventaire-1 + NbrObjectInventaireEv2;
        PlayerPrefs.SetString(NameObject,NbrObjectInventaire_F);

        //---- Ajout de la quota de l'objet dans l'inventaire !== NoIMG !! ---- L'objet Pack_NoIMG ne pas etre pris en compte
        if(PlayerPrefs.GetString(NamePartPlane.text) != "NoIMG"){
            // The part key holds the name of the object equipped now; its count goes up by one,
            // e.g. "012" becomes "112".
            string NbrOldObject = (PlayerPrefs.GetString(PlayerPrefs.GetString(NamePartPlane.text)).Substring(0,1));
            string NbrOldObjectEv2 = (PlayerPrefs.GetString(PlayerPrefs.GetString(NamePartPlane.text)).Substring(1));
            string NbrOldObjectF = int.Parse(NbrOldObject)+1 + NbrOldObjectEv2;
            PlayerPrefs.SetString(PlayerPrefs.GetString(NamePartPlane.text),NbrOldObjectF);
        }
        // Must come after the block above, which reads the previous object name from this key.
        PlayerPrefs.SetString(NamePartPlane.text,NameObject);
        BackGear.Play("Buttons_Garage_Gear_Select_R"); 
        updateInventory = false;
    }
}
