/*
 * Builds the skin selection buttons from this object's children. A skin whose Skin-prefixed flag
 * is 1 gets a click that applies its texture and hides its lock overlay, while a locked skin's
 * click opens a localized message for that skin.
 */
using UnityEngine;
using UnityEngine.UI;

public class Control_Skins : MonoBehaviour
{
    private LangSelector langSelector;
    public GameObject[] btn_skin;
    public GameObject messageUnlock;

    void Start()
    {
        // The two grey skins are stored as unlocked on every start, so they can always be chosen.
        PlayerPrefs.SetInt("SkinGreyBlue",1); PlayerPrefs.SetInt("SkinGreyGreen",1);
        langSelector = new LangSelector();
        btn_skin = new GameObject[transform.childCount];
        // Find only sees active objects, so the message must be active in the scene when this
        // runs; it is hidden right after.
        messageUnlock = GameObject.Find("Message_Lock_SkinBtn");
        messageUnlock.SetActive(false);
        AssignButton();
    }
    public void AssignButton()
    {
        for(int i = 0 ; i< this.transform.childCount; i++){ btn_skin[i] = this.transform.GetChild(i).gameObject; Unlock(i); }
    }

    public void Unlock(int id)
    {
        string IdObjectAsk = "Skin" + btn_skin[id].name;
        if(PlayerPrefs.GetInt(IdObjectAsk) == 1  ){
            btn_skin[id].GetComponent<Button>().onClick.AddListener(()=>{ Change_Scene.Btn_Change_Texture(btn_skin[id].name); });
            GameObject Equiped_Lock = btn_skin[id].transform.GetChild(1).gameObject; Equiped_Lock.SetActive(false);
        }else{
            btn_skin[id].GetComponent<Button>().onClick.AddListener(()=>{ MessageUnlock(id); });
        }

    }

    public void MessageUnlock(int id)
    {
        messageUnlock.SetActive(true);  Text name_Skin = messageUnlock.transform.GetChild(2).GetComponent<Text>();
        langSelector.SetLanguage(PlayerPrefs.GetString("Language")); 
        name_Skin.text = langSelector.GetStringResource("Txt_LockSkin_"+btn_skin[id].name);
        
        
    }
    public void CancelMessageUnlock()
    {
        messageUnlock.SetActive(false);
    }
}
