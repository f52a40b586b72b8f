using UnityEngine;
using UnityEngine.UI;
using System.Xml;   //---> Dependance pour utilisation du fichirer Object.xml

/// <summary>
/// Builds the inventory grid from GestionData.objects, and equips or removes gear for the part
/// named by planePart.
/// </summary>
public class Control_Inventaire_V2 : MonoBehaviour
{
    #region Public
    public static GameObject[] btn_Inventory;
    public static Control_Inventaire_V2 instance;
    public static string planePart;
    #endregion


    #region Unity CallBacks
    void Awake() 
    {
    instance = this;
    }
    #endregion


    #region Public Methodes

        public static void StartScript()
        {
        // Same slot scheme as the craft list, but the model is child 1.
        btn_Inventory = new GameObject[GestionData.objects.GetLength(0)+1];
        btn_Inventory[0] = instance.transform.GetChild(1).gameObject;
        ShowButton();
        }
        //---- Ajoute l'ensemble des objet a l'inventaire
        public static void ShowButton()
        {
            // The grid uses local units. x starts at 73 and steps by -180; past -290 it wraps to
            // 253 and y rises by 170. So x runs 73, -107, -287, then 253, 73, -107, -287: three
            // buttons in the first row, four in each row after.
            int decal = 73, decal2 = -243; //Décalage des bouttons
            for(int i = 0;i< GestionData.objects.GetLength(0);i++ ){

                // Rows whose column 3 is "0" get no button and use no grid step.
                if(!GestionData.objects[i,3].Equals("0")){  //---- Si le magin actif
                //------ Monter les objets Disponible dans le GetGameObjects
                btn_Inventory[i+1] = Instantiate(btn_Inventory[0]);     btn_Inventory[i+1].transform.parent = instance.gameObject.transform;
                btn_Inventory[i+1].transform.localPosition = new Vector2(decal, decal2);    btn_Inventory[i+1].transform.localRotation = btn_Inventory[0].transform.localRotation;
                btn_Inventory[i+1].transform.localScale = btn_Inventory[0].transform.localScale;

                Image ImgCase = btn_Inventory[i+1].transform.GetChild(0).GetComponent<Image>();
                Text NbrCase = btn_Inventory[i+1].transform.GetChild(1).GetChild(0).GetComponent<Text>();
                
                ImgCase.sprite = Resources.Load<Sprite>("Gear/"+GestionData.objects[i,0]);
                // Column 5 is the count shown. A row at "0" still shows but cannot be clicked.
                NbrCase.text = GestionData.objects[i,5];
                if(NbrCase.text.Equals("0")){   btn_Inventory[i+1].GetComponent<Button>().interactable = false; }

                decal -= 180;   if(decal < -290){   decal = 253;    decal2 += 170;  }

                AssignScriptButton(i+1);

                }
            }
            btn_Inventory[0].SetActive(false);
        }

        //------ Rafraichi l'inventaire des instances
        public static void ReinitializationInventaire()
        {
            // Destroy takes effect at the end of the frame. The model is shown again so the new
            // copies start active, and ShowButton hides it afterwards.
            for(int i =0;i<btn_Inventory.Length-1;i++){     Destroy(btn_Inventory[i+1]);    }
            btn_Inventory[0].SetActive(true);
            ShowButton();
            
        }

        //----- Assigne un script au boutton / ID = 1 objet ID = 1 script !
        public static void AssignScriptButton(int id){
            // planePart is read at click time, not when the listener is added.
            btn_Inventory[id].GetComponent<Button>().onClick.AddListener(()=>{ SelectGear(planePart,GestionData.objects[id-1,0],id-1);  });
                Debug.Log("Script assigné aux boutons Inventaires ");
        }

        //------- Select un Gear depuis l'inventaire dans les slot
        public static void SelectGear(string partName,string objectName,int idObject)
        {
            // A part never set reads as empty, not "NoIMG", so it goes through RemoveGear first.
            // From the buttons, partName is planePart, which RemoveGear sets to "NoIMG", so the
            // second call equips.
            if(PlayerPrefs.GetString(partName).Equals("NoIMG")){
            // Equipping takes one from column 5 and leaves column 3 as in objects.
            int ObjectInventory = int.Parse(GestionData.data.array_Object[idObject,5]) - 1; //---- on enleve le quota de l'objet
            GestionData.data.array_Object[idObject,5] = ObjectInventory.ToString();
            GestionData.data.array_Object[idObject,3] = GestionData.objects[idObject,3];    //---- On met le Nbr de l'inventaire a jour
            PlayerPrefs.SetString(partName,objectName);                    //---- On met a jour lapart dans le viwer
            GestionData.SaveFile();                                                         //---- On sauvegarde la data
            ReinitializationInventaire();                                                   //----- On met a jour l'inventaire
            Control_Gear.UpdateYak();                                                       //---- On met a jour l'image du plane dans le viewer
            Animator anim = GameObject.Find("Equiped_Gear_"+partName).GetComponent<Animator>();  //L'affichage d'un parti bouge en bas du viewer
            anim.Rebind();  anim.Play("EquipGear");                         
            Change_Scene.Buttons_Garage.Play("Buttons_Garage_Gear_Select_R");               //---- On ferme l'inventaire
            }else{                                                                          //--- si il y'a pas NoIMG alors on supprime le gear 
            RemoveGear();
            SelectGear(partName,objectName,idObject);   //---- On remet les bon parametre de l'objet
            }
        }

        //------ Supprimer le Gear dans l'observateur de P51
        public static void RemoveGear()
        {
            for(int i = 0 ;i<GestionData.objects.GetLength(0);i++){
                // Only the equipped row changes; every other row is copied over from objects.
                if(PlayerPrefs.GetString(planePart).Equals(GestionData.objects[i,0])){
                    // Removing puts one back into column 5. A row whose column 3 is "0" gets "1"
                    // in both columns, so ShowButton lists it again.
                    int objectInventoryQuota = int.Parse(GestionData.objects[i,5]) + 1;
                    if(GestionData.objects[i,3].Equals("0")){   
                    Debug.Log("Ancien obkect detecté");
                    GestionData.data.array_Object[i,3] = "1";   GestionData.data.array_Object[i,5] = "1";
                    }else{  

                    GestionData.data.array_Object[i,3] = GestionData.objects[i,3];  GestionData.data.array_Object[i,5] = objectInventoryQuota.ToString(); }
                
                 Debug.Log("L'object "+GestionData.data.array_Object[i,0]+"à été retiré. "+GestionData.data.array_Object[i,3]+GestionData.data.array_Object[i,5] );
                }else{  GestionData.data.array_Object[i,3] = GestionData.objects[i,3];  GestionData.data.array_Object[i,5] = GestionData.objects[i,5]; }
                
               
            }
            // The slot is marked empty and saved before the viewer and the inventory refresh.
            PlayerPrefs.SetString(planePart,"NoIMG"); GestionData.SaveFile();
            Control_Gear.UpdateYak(); Change_Scene.Buttons_Garage.Play("Buttons_Garage_Gear_Select_R");
            ReinitializationInventaire();
        }

    #endregion
}
