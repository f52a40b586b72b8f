/*
 * Drives the in-game pause menu and the settings it exposes. Start reads the stored PlayerPrefs,
 * sets the sprites, toggles, sensitivity slider and hand label to match, then wires the buttons.
 * The other public methods are UI callbacks that write the changed setting back. Pausing sets
 * Time.timeScale to 0 and the static PausedGame flag to 1, which other scripts read.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Paused : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance; it holds 1 while paused and 0 otherwise.
    /// </summary>
    public static int PausedGame = 0;
    LangSelector langSelector;


    public GameObject MenuPause;
    public Button BtnPause;
    public Button BtnBack;
    public Button BtnMenu;
    public Button RightyLefty;

    public Image BtnSound;
    public Image BtnMusic;
    public Toggle ActivationToggle;
    public Toggle ParticleEffetToggle;
    public Transform SpawnMenuPause;
    public Animator WhiteGradien;
    public Text LevelName;
    public Text TextRightLeft;
    public Scrollbar Sensibility;
    public AudioSource musics;

    void Start()
    {
        langSelector = new LangSelector();
        langSelector.SetLanguage("english");
        langSelector.SetLanguage(PlayerPrefs.GetString("Language"));
        musics = GameObject.Find("Music_Background").GetComponent<AudioSource>();
        // For Sound and Music, a stored 0 means on and 1 means off.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            BtnSound.sprite = Resources.Load<Sprite>("Buttons/PictoSon");
        }
        else
        {
            BtnSound.sprite = Resources.Load<Sprite>("Buttons/PictoSon_Desactive");

        }

        if (PlayerPrefs.GetInt("Music") == 0)
        {
            BtnMusic.sprite = Resources.Load<Sprite>("Buttons/PictoMusic");
            
            musics.volume = 0.9f;

        }
        else
        {
            BtnMusic.sprite = Resources.Load<Sprite>("Buttons/PictoMusic_Desactive");
            musics.volume = 0.0f;
        }
        if (PlayerPrefs.GetInt("Vibrate") == 1)
        {
            ActivationToggle.isOn = true;
        }
        else
        {
            ActivationToggle.isOn = false;
        }
        if (PlayerPrefs.GetInt("ParticleEffet") == 1)
        {
            ParticleEffetToggle.isOn = true;
        }
        else
        {
            ParticleEffetToggle.isOn = false;

        }

        // 0 is treated as unset and replaced by the middle level 3. Levels 1 to 5 map to slider
        // values 0.1, 0.2, 0.5, 0.7 and 0.9.
        if (PlayerPrefs.GetInt("Sensibility") == 0)
        {
            PlayerPrefs.SetInt("Sensibility", 3);

        }
        if (PlayerPrefs.GetInt("Sensibility") == 1)
        {
            Sensibility.value = 0.1f;
        }
        if (PlayerPrefs.GetInt("Sensibility") == 2)
        {
            Sensibility.value = 0.2f;

        }
        if (PlayerPrefs.GetInt("Sensibility") == 3)
        {
            Sensibility.value = 0.5f;

        }
        if (PlayerPrefs.GetInt("Sensibility") == 4)
        {
            Sensibility.value = 0.7f;

        }
        if (PlayerPrefs.GetInt("Sensibility") == 5)
        {
            Sensibility.value = 0.9f;

        }

        if (PlayerPrefs.GetInt("RightyLefty") == 0)
        {
            TextRightLeft.text = langSelector.GetStringResource("Btn_Righty");
        }
        else
        {
            TextRightLeft.text = langSelector.GetStringResource("Btn_Lefty");

        }

        BtnPause.onClick.AddListener(Btn_Pause);
        BtnBack.onClick.AddListener(Btn_Pause);
        BtnMenu.onClick.AddListener(Btn_Menu);
        RightyLefty.onClick.AddListener(Righty_Lefty);

        LevelName.text = SceneManager.GetActiveScene().name;
    }
    public void ChangeValueScrollbar()
    {
        // Turns the slider value back into a level from 1 to 5. For 0.5 only the third test passes
        // and 3 is stored. A value of 0.86 passes both the fourth and fifth tests, and the later
        // write leaves 5.
        if (Sensibility.value < 0.11f)
        {
            PlayerPrefs.SetInt("Sensibility", 1);

        }
        if (Sensibility.value > 0.11f && Sensibility.value < 0.38f)
        {
            PlayerPrefs.SetInt("Sensibility", 2);

        }
        if (Sensibility.value > 0.38f && Sensibility.value < 0.62f)
        {
            PlayerPrefs.SetInt("Sensibility", 3);

        }
        if (Sensibility.value > 0.62f && Sensibility.value < 0.87f)
        {
            PlayerPrefs.SetInt("Sensibility", 4);

        }
        if (Sensibility.value > 0.85f)
        {
            PlayerPrefs.SetInt("Sensibility", 5);

        }
    }
    public void Btn_Pause()
    {
        // Toggles on the time scale. When running, it moves the menu onto its spawn point and
        // freezes time. Otherwise it shifts the menu 3000 units left, out of view, and restores
        // time.
        if (Time.timeScale == 1)
        {

            MenuPause.transform.position = new Vector2(SpawnMenuPause.position.x, SpawnMenuPause.position.y);
            Time.timeScale = 0;
            PausedGame = 1;
        }
        else
        {
            MenuPause.transform.position = new Vector2(SpawnMenuPause.position.x - 3000, SpawnMenuPause.position.y);
            Time.timeScale = 1;
            PausedGame = 0;

        }
    }
    public void Righty_Lefty()
    {
        float AdaptMenu = 0;

        // On screens at least 1280 pixels high, the icon moves toward the centre by height/4500.
        // At 1920 that is about 0.427, giving x of 1.643 or -1.643.
        if (Screen.height >= 1280)
        {
            AdaptMenu = Screen.height / 4500f;


        }

        Debug.Log(AdaptMenu);




        // A stored 0 becomes 1 and places the icon at positive x. A stored 1 becomes 0 and places
        // the icon at negative x, mirrored by the negative x scale.
        if (PlayerPrefs.GetInt("RightyLefty") == 0)
        {
            PlayerPrefs.SetInt("RightyLefty", 1);
            TextRightLeft.text = langSelector.GetStringResource("Btn_Lefty");
            Plane.content_Icon.transform.position = new Vector2(2.07f - AdaptMenu, -4.19f);
            Plane.content_Icon.transform.localScale = new Vector3(0.4562446f, 0.4562446f, 0.4562446f);
        }
        else
        {
            PlayerPrefs.SetInt("RightyLefty", 0);
            TextRightLeft.text = langSelector.GetStringResource("Btn_Righty");
            Plane.content_Icon.transform.position = new Vector2(-2.07f + AdaptMenu, -4.19f);
            Plane.content_Icon.transform.localScale = new Vector3(-0.4562446f, 0.4562446f, 0.4562446f);

        }
    }
    public void Btn_Menu()
    {
        // Time must run again before the coroutine starts, because WaitForSeconds counts scaled
        // time. With a time scale of 0 the menu would never load.
        Time.timeScale = 1;
        PausedGame = 0;
        WhiteGradien.Play("White_Gradien_R");
        // The 1.2 s music fade ends before the scene loads 2 s later.
        StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));
        StartCoroutine(GoToMenu());
    }
    /// <summary>
    /// Vibrate and ParticleEffet store 1 for on, the reverse of Sound and Music.
    /// </summary>
    public void VibrateActive()
    {
        if (ActivationToggle.isOn)
        {
            PlayerPrefs.SetInt("Vibrate", 1);
            Debug.Log("Vibrate : ON");
        }
        else
        {
            PlayerPrefs.SetInt("Vibrate", 0);
            Debug.Log("Vibrate : OFF");
        }
    }

    public void ParticleEffect()
    {
        if (ParticleEffetToggle.isOn)
        {
            PlayerPrefs.SetInt("ParticleEffet", 1);
            Debug.Log("Particles : ON");
        }
        else
        {
            PlayerPrefs.SetInt("ParticleEffet", 0);
            Debug.Log("Particles : OFF");
        }
    }

    public void SoundEvent()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            PlayerPrefs.SetInt("Sound", 0);
            BtnSound.sprite = Resources.Load<Sprite>("Buttons/PictoSon");
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 1);
            BtnSound.sprite = Resources.Load<Sprite>("Buttons/PictoSon_Desactive");

        }

    }
    /// <summary>
    /// Turning music on here sets volume 1, while Start uses 0.9 for the same stored setting.
    /// </summary>
    public void MusicEvent()
    {
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            PlayerPrefs.SetInt("Music", 0);
            musics.volume = 1f;
            BtnMusic.sprite = Resources.Load<Sprite>("Buttons/PictoMusic");

        }
        else
        {
            PlayerPrefs.SetInt("Music", 1);
            musics.volume = 0.0f;

            BtnMusic.sprite = Resources.Load<Sprite>("Buttons/PictoMusic_Desactive");


        }
    }

    IEnumerator GoToMenu()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Menu");
    }



}
