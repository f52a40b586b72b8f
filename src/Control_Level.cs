/*
 * Unlocks a level button when its saved flag is set, shows any earned star prefab over the lock,
 * then rewrites the label into a short level number.
 */
using UnityEngine;
using UnityEngine.UI;

public class Control_Level : MonoBehaviour
{
    public Image Lock;
    public Text Level;
    public Button Btn_Level;
    GameObject Stars;
    
    
    private void Start() {
        Btn_Level.interactable = false;
        PlayerPrefs.SetInt("Level_1_1", 1); //--- Desactiver si on veut retirer le premier niveau
        if(PlayerPrefs.GetInt(Level.text) == 1){
            if(PlayerPrefs.GetString("Stars" + Level.text) != string.Empty){    
                Stars = Instantiate(Resources.Load <GameObject>("Stars/"+PlayerPrefs.GetString("Stars"+ Level.text)),new Vector2(Btn_Level.transform.position.x,Btn_Level.transform.position.y),transform.rotation);
                Stars.transform.position = new Vector2(Lock.transform.position.x,Lock.transform.position.y);
                Stars.transform.parent = Btn_Level.transform;
            }
            Btn_Level.interactable = true; Destroy(Lock.gameObject);
            // Level.text served above as the preference key, so it is only overwritten now; for
            // example, Level_1_5 becomes 5, and any boss label becomes 16.
            if(!Level.text.Contains("Boss_")){    Level.text = Level.text.Substring(8);    }else{   Level.text = "16"; }
        }else{   Level.text = string.Empty; }
    }
    
}
