/*
 * Sets up the options screen from saved preferences and keeps them in step with the controls:
 * sound and music toggles, a sensitivity scrollbar mapped to levels 1 to 5, and a righty/lefty
 * switch whose label comes from the language selector. Each music or sound toggle also appends a
 * digit to Code, and Update checks that string every frame to decide whether to load another
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Control_Options : MonoBehaviour
{
    private LangSelector langSelector;
    
    public Image BtnSound,BtnMusic,test;
    public AudioSource music,clic;
    public Button RightyLefty;
    public Scrollbar Sensibility;
    public Text TextRightLeft;
    public string Code;
    private void Start() {
        
        langSelector = new LangSelector(); langSelector.SetLanguage("english"); langSelector.SetLanguage(PlayerPrefs.GetString("Language"));
        //-----Option Audio R
        clic = GameObject.Find("Clic_Sound").GetComponent<AudioSource>();

        // A stored 0 means enabled, so a fresh install with no key starts with both sound and
        // music on.
        if(PlayerPrefs.GetInt("Sound") == 0){  BtnSound.sprite = Resources.Load<Sprite>("Buttons/PictoSon"); clic.volume = 0.4f; }else{ BtnSound.sprite = Resources.Load<Sprite>("Buttons/PictoSon_Desactive");   clic.volume = 0.0f;}
        if(PlayerPrefs.GetInt("Music") == 0){ BtnMusic.sprite = Resources.Load<Sprite>("Buttons/PictoMusic");  music.volume = 0.9f; }else{  BtnMusic.sprite = Resources.Load<Sprite>("Buttons/PictoMusic_Desactive");  music.volume = 0.0f; }

        //-----Option Sensibilité
        if(PlayerPrefs.GetInt("Sensibility") == 0){  PlayerPrefs.SetInt("Sensibility",3);    }
 
        // An unset value reads as 0 and was replaced by 3 just above, so the scrollbar starts at
        // 0.5; levels 1 to 5 map to 0.1, 0.2, 0.5, 0.7 and 0.9.
        if(PlayerPrefs.GetInt("Sensibility") == 1){  
            Sensibility.value = 0.1f;
         }
        if(PlayerPrefs.GetInt("Sensibility") == 2){  
            Sensibility.value = 0.2f;
         }
        if(PlayerPrefs.GetInt("Sensibility") == 3){
         Sensibility.value = 0.5f;
         }
        if(PlayerPrefs.GetInt("Sensibility") == 4){ 
         Sensibility.value = 0.7f;
         }
        if(PlayerPrefs.GetInt("Sensibility") == 5){ 
         Sensibility.value = 0.9f;
         }
          
        RightyLefty.onClick.AddListener(Righty_Lefty);
        if(PlayerPrefs.GetInt("RightyLefty") == 0){  TextRightLeft.text = langSelector.GetStringResource("Btn_Righty");   }else{ TextRightLeft.text = langSelector.GetStringResource("Btn_Lefty"); }
    }

    private void Update() {

    // Runs every frame and saves the band the scrollbar sits in; for example, 0.75 lies between
    // 0.62 and 0.87 and stores level 4.
    if(Sensibility.value < 0.11f ){  PlayerPrefs.SetInt("Sensibility",1); }
    if(Sensibility.value > 0.11f && Sensibility.value< 0.38f){ PlayerPrefs.SetInt("Sensibility",2); }
    if(Sensibility.value > 0.38f && Sensibility.value< 0.62f){ PlayerPrefs.SetInt("Sensibility",3); }
    if(Sensibility.value > 0.62f  && Sensibility.value< 0.87f){ PlayerPrefs.SetInt("Sensibility",4); }
    if(Sensibility.value > 0.85f){ PlayerPrefs.SetInt("Sensibility",5); }

    // Code only grows from MusicEvent and SoundEvent clicks; once it contains this digit sequence,
    // the Zerora flag chooses which scene loads.
    if(Code.Contains("11212221")) {  
        if(PlayerPrefs.GetInt("Zerora") == 0){ SceneManager.LoadScene("MenuC"); }
        if(PlayerPrefs.GetInt("Zerora") == 1){ SceneManager.LoadScene("End"); }
    }
  }

    public void Righty_Lefty(){   
    if(PlayerPrefs.GetInt("RightyLefty") == 1){   TextRightLeft.text = langSelector.GetStringResource("Btn_Righty");   PlayerPrefs.SetInt("RightyLefty",0);   }
    else{ TextRightLeft.text = langSelector.GetStringResource("Btn_Lefty");   PlayerPrefs.SetInt("RightyLefty",1); }
    }

    public void MusicEvent(){
    // Flips the stored flag, where 1 means muted, and swaps the icon to match the new state.
    if(PlayerPrefs.GetInt("Music") == 1){  PlayerPrefs.SetInt("Music",0);   music.volume = 1f;  BtnMusic.sprite = Resources.Load<Sprite>("Buttons/PictoMusic"); }
    else{   PlayerPrefs.SetInt("Music",1); music.volume =0f; 
    BtnMusic.sprite = Resources.Load<Sprite>("Buttons/PictoMusic_Desactive"); }
    Code += '1';
    }
    public void SoundEvent(){
    if(PlayerPrefs.GetInt("Sound") == 1){  PlayerPrefs.SetInt("Sound",0); clic.volume = 0.4f;  BtnSound.sprite = Resources.Load<Sprite>("Buttons/PictoSon"); }
    else{   PlayerPrefs.SetInt("Sound",1); clic.volume =0f; 
    BtnSound.sprite = Resources.Load<Sprite>("Buttons/PictoSon_Desactive"); }
    Code += '2';
    }
}
