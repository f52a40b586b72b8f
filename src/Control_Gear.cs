/*
 * Looks up the garage gear images and the plane and button texture images by scene object name,
 * then fills them with sprites chosen from saved preferences. UpdateYak calls AssignImage first,
 * so the static image fields point at the current scene before any sprite is set. Each of the
 * three gear slots (front, right top, left top) drives three images at once, and the texture key
 * drives both plane sprites and the button sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class Control_Gear : MonoBehaviour
{
    /// <summary>
    /// Static, so these hold whatever scene objects the last AssignImage call found and go stale
    /// until that call runs again in a new scene.
    /// </summary>
    public static Image CaseFront, CaseRight_Top, CaseLeft_Top, PlaneFront, PlaneRight_Top, PlaneLeft_Top, FinalyPlaneFront, FinalyPlaneRight_Top, FinalyPlaneLeft_Top, TextureYak, TextureYakGear, TextureButton;
    
    //-----  Initialisation des composant de Gear
    public static void  AssignImage()
    {
        // GameObject.Find returns only active objects, so each named object must exist and be
        // active here, or GetComponent is called on null and throws.
        CaseFront = GameObject.Find("Object_Gear_Front").GetComponent<Image>();
        CaseRight_Top = GameObject.Find("Object_Gear_Right_Top").GetComponent<Image>();
        CaseLeft_Top = GameObject.Find("Object_Gear_Left_Top").GetComponent<Image>();
        
        PlaneFront = GameObject.Find("Equiped_Gear_Front").GetComponent<Image>();
        PlaneRight_Top = GameObject.Find("Equiped_Gear_Right_Top").GetComponent<Image>();
        PlaneLeft_Top = GameObject.Find("Equiped_Gear_Left_Top").GetComponent<Image>();

        FinalyPlaneFront = GameObject.Find("Base_Gear_Front").GetComponent<Image>();
        FinalyPlaneRight_Top = GameObject.Find("Base_Gear_Right_Top").GetComponent<Image>();
        FinalyPlaneLeft_Top = GameObject.Find("Base_Gear_Left_Top").GetComponent<Image>();

        TextureYak = GameObject.Find("Base_Spr_Yak").GetComponent<Image>();
        TextureYakGear = GameObject.Find("Equiped_Spr_Yak").GetComponent<Image>();
        TextureButton = GameObject.Find("Img_Button_Texture").GetComponent<Image>();
        // An unset key reads back as an empty string, so on a first run GreyBlue is stored as the
        // texture before UpdateYak builds resource paths from it.
        if(PlayerPrefs.GetString("TexturePlane").Equals(string.Empty))   { PlayerPrefs.SetString("TexturePlane", "GreyBlue");   }
        
        CaseFront.sprite = Resources.Load<Sprite>("Gear/NoIMG");
        CaseRight_Top.sprite = Resources.Load<Sprite>("Gear/NoIMG");
        CaseLeft_Top.sprite = Resources.Load<Sprite>("Gear/NoIMG");
    }
    //----- Mise a jour de l'apparence du jouer dans Gear
    public static void UpdateYak()
    {
        AssignImage();
        TextureYak.sprite = Resources.Load<Sprite>("Texture_Yak/"+PlayerPrefs.GetString("TexturePlane"));
        TextureYakGear.sprite = Resources.Load<Sprite>("Texture_Yak/"+PlayerPrefs.GetString("TexturePlane"));
        TextureButton.sprite = Resources.Load<Sprite>("Texture_Btn/"+PlayerPrefs.GetString("TexturePlane"));
        
        // Each slot key holds a sprite name under Resources/Gear; for example, a Front value of
        // NoIMG loads Gear/NoIMG, the same empty-slot picture AssignImage sets.
        CaseFront.sprite = Resources.Load<Sprite>("Gear/"+PlayerPrefs.GetString("Front"));
        CaseRight_Top.sprite = Resources.Load<Sprite>("Gear/"+PlayerPrefs.GetString("Right_Top"));
        CaseLeft_Top.sprite = Resources.Load<Sprite>("Gear/"+PlayerPrefs.GetString("Left_Top"));
        PlaneFront.sprite = Resources.Load<Sprite>("Gear/"+PlayerPrefs.GetString("Front"));
        PlaneRight_Top.sprite = Resources.Load<Sprite>("Gear/"+PlayerPrefs.GetString("Right_Top"));
        PlaneLeft_Top.sprite = Resources.Load<Sprite>("Gear/"+PlayerPrefs.GetString("Left_Top"));

        FinalyPlaneFront.sprite = Resources.Load<Sprite>("Gear/"+PlayerPrefs.GetString("Front"));
        FinalyPlaneRight_Top.sprite = Resources.Load<Sprite>("Gear/"+PlayerPrefs.GetString("Right_Top"));
        FinalyPlaneLeft_Top.sprite = Resources.Load<Sprite>("Gear/"+PlayerPrefs.GetString("Left_Top"));
    }
}
