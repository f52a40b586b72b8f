/*
 * Drives the main menu scene. On start it writes default settings on the first launch, loads the
 * saved data, starts the inventory and craft lists, and stores scene objects in static fields.
 * Button handlers play paired Animator states that slide menu panels in and out. The level buttons
 * end in a coroutine that fades the music and loads another scene. Update snaps the chapter
 * scrollbar to the nearest chapter once the mouse is released. Other scripts, such as the craft
 * panel, reuse the static fields (garage animator, component counters, click sound, smoke), so
 * those fields only work after Start has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class Change_Scene : MonoBehaviour
{
    public Animator Background_Menu;
    public Animator Buttons_Menu;
    public Animator Buttons_Level;
    /// <summary>
    /// Static and filled in Start by finding the Btn_Garage object, so static handlers here and
    /// Control_Craft_Valide can play garage panel states without a reference to this component.
    /// </summary>
    public static Animator Buttons_Garage;
    public Animator Buttons_Report;
    public Animator Buttons_Options;
    public Animator Buttons_Language;
    public Animator Title;
    public Animator ParticleMenu;
    public UnityEngine.UI.Scrollbar ScrollbarSelectChapter;
    /// <summary>
    /// Frame counter for the scrollbar snap. Update adds one each frame and sets it to -15 while
    /// the left mouse button is held, so snapping starts about 15 frames after release.
    /// </summary>
    public int ClickMouse;

    public UnityEngine.UI.Text PartPlaneSelectText; // Gear Select
    public UnityEngine.UI.Text ObjectCraftActive;
    public UnityEngine.UI.Text DescriptionObjectCraft;
    public UnityEngine.UI.Text PriceObjectCraft;
    public UnityEngine.UI.Image CraftValideImage;
    public SpriteRenderer Background;
    public GameObject NotifReport;
    public AudioSource music;
    /// <summary>
    /// Both component counters are static so that Control_Craft_Valide.Craft can refresh them after
    /// spending components. Start fills them from the Component preference.
    /// </summary>
    public static UnityEngine.UI.Text MyCompenent;
    public static UnityEngine.UI.Text MyCompenentCraft;
    /// <summary>
    /// Index 0 holds the garage smoke and index 1 the gear smoke. Start builds the array and
    /// UpdateSmoke reads both entries.
    /// </summary>
    public static ParticleSystem[] smoke;
    private int TimerRefresh;

    public Transform PositionSpawnReport;
    public TextAsset levelXML; // Balise XML entrée
    public System.Xml.XmlDocument xmlDocument; // Document XML

    public string SelectLevel; // Enregistre le lvl sélectionné
    public static string PartPlaneSelect = string.Empty;

    public static AudioSource clic;

    public GameObject[] btn_craft;

    // Start is called before the first frame update
    void Start()
    {
        /////////////////////////////////////////////////////////   Creation Sauvegarde
        if (PlayerPrefs.GetInt("FirstLaunchGame") == 0)
        {
            // GetInt returns 0 for a missing key, so this block runs only until FirstLaunchGame is
            // set to 1 at its end. It writes the initial save file and default preferences before
            // LoadFile reads them below.
            GestionData.SaveFile();
            PlayerPrefs.SetString("Front", "NoIMG");
            PlayerPrefs.SetString("Right_Top", "NoIMG");
            PlayerPrefs.SetString("Left_Top", "NoIMG");

            PlayerPrefs.SetInt("Sensibility", 3);
            PlayerPrefs.SetInt("Vibrate", 1);
            PlayerPrefs.SetInt("ParticleEffet", 1);
            PlayerPrefs.SetInt("NotifReport", 1);
            PlayerPrefs.SetInt("RecuperationAncienObjets", 1);

            // English is the default language; it is replaced by French only when the device
            // reports French as its system language.
            PlayerPrefs.SetString("Language", "english");
            if (Application.systemLanguage.ToString() == "French")
            {
                PlayerPrefs.SetString("Language", "french");
            }

            PlayerPrefs.SetInt("FirstLaunchGame", 1);
        }
        /////////////////////////////////////////////////////////   Creation Sauvegarde

        if (PlayerPrefs.GetInt("Zerora") == 2)  // Si le joueur a fini L'extra_Level (Z)
        {
            Background.sprite = Resources.Load<Sprite>("Players/Background_Menu_Z");
        }

        // Loading has to come before the inventory and craft lists start, because
        // Control_Craft_V2.StartScript sizes its buttons from GestionData.objects.
        GestionData.LoadFile();  // chargement des data

        Control_Inventaire_V2.StartScript();
        // Control_Craft_V2.StartScript uses the instance set in its Awake. Unity runs Awake on
        // active objects before any Start, so this order holds inside the scene.
        Control_Craft_V2.StartScript();
        Control_Gear.UpdateYak();

        // GameObject.Find returns null when no object has that exact name, and the following
        // GetComponent would then throw. The scene must therefore contain each named object.
        Buttons_Garage = GameObject.Find("Btn_Garage").GetComponent<Animator>();

        MyCompenent = GameObject.Find("txt_price").GetComponent<UnityEngine.UI.Text>();
        MyCompenentCraft = GameObject.Find("txt_price_craft").GetComponent<UnityEngine.UI.Text>();
        MyCompenent.text = PlayerPrefs.GetInt("Component").ToString();
        MyCompenentCraft.text = PlayerPrefs.GetInt("Component").ToString();

        clic = GameObject.Find("Clic_Sound").GetComponent<AudioSource>();

        // The smoke array must be filled before UpdateSmoke, which reads both entries to switch
        // emission on or off for the current texture.
        smoke = new ParticleSystem[2];
        smoke[0] = GameObject.Find("smoke_garage").GetComponent<ParticleSystem>();
        smoke[1] = GameObject.Find("smoke_gear").GetComponent<ParticleSystem>();
        UpdateSmoke();

        // The report badge shows while NotifReport is 1. It starts at 1 on the first launch, and
        // Btn_Report sets it to 0.
        if (PlayerPrefs.GetInt("NotifReport") == 1) // Notif Report
        {
            NotifReport.SetActive(true);
        }
        else
        {
            NotifReport.SetActive(false);
        }
    }

    void Update()
    {
        ClickMouse++;

        if (Input.GetMouseButton(0))  // Chrono au controller dès que l'on clique
        {
            ClickMouse = -15;
        }

        // Snapping only runs once the counter has climbed back to zero and the button is up.
        // Inside each chapter the value drifts at 0.3 per second toward a band edge, so it settles
        // near 0, 0.255, 0.502, 0.746 or the top. For example, 0.30 lies in the 0.256 to 0.36
        // band, so at 60 frames per second it loses 0.005 each frame and sinks toward 0.256.
        if (ClickMouse >= 0 && !Input.GetMouseButton(0))
        {
            if (ScrollbarSelectChapter.value < 0.11f) // chapitre 1
            {
                ScrollbarSelectChapter.value -= Time.deltaTime * 0.3f;
            }
            if (ScrollbarSelectChapter.value > 0.11f && ScrollbarSelectChapter.value < 0.255f)
            {
                ScrollbarSelectChapter.value += Time.deltaTime * 0.3f;
            }


            if (ScrollbarSelectChapter.value > 0.256f && ScrollbarSelectChapter.value < 0.36f)  // Chapitre 2
            {
                ScrollbarSelectChapter.value -= Time.deltaTime * 0.3f;
            }
            if (ScrollbarSelectChapter.value > 0.36f && ScrollbarSelectChapter.value < 0.502f)
            {
                ScrollbarSelectChapter.value += Time.deltaTime * 0.3f;
            }


            if (ScrollbarSelectChapter.value > 0.503f && ScrollbarSelectChapter.value < 0.62f)  // Chapitre 3
            {
                ScrollbarSelectChapter.value -= Time.deltaTime * 0.3f;
            }
            if (ScrollbarSelectChapter.value > 0.62f && ScrollbarSelectChapter.value < 0.746f)
            {
                ScrollbarSelectChapter.value += Time.deltaTime * 0.3f;
            }


            if (ScrollbarSelectChapter.value > 0.747f && ScrollbarSelectChapter.value < 0.85f)  // Chapitre 4 et extra
            {
                ScrollbarSelectChapter.value -= Time.deltaTime * 0.3f;
            }
            // Above 0.85 the value keeps rising toward the top of the scrollbar, which holds the
            // last chapter and the extra level.
            if (ScrollbarSelectChapter.value > 0.85f)
            {
                ScrollbarSelectChapter.value += Time.deltaTime * 0.3f;
            }
        }
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////// 

    public static void UpdateSmoke()
    {
        // Both emissions are turned off first and turned on again only for the Halloween plane
        // texture, so switching away from Halloween also stops the smoke. Needs the smoke array
        // filled in Start.
        var smoke_Garage = smoke[0].emission;
        var smoke_Gear = smoke[1].emission;
        smoke_Garage.enabled = false;
        smoke_Gear.enabled = false;
        if (PlayerPrefs.GetString("TexturePlane").Equals("Halloween"))
        {
            smoke_Garage.enabled = true;
            smoke_Gear.enabled = true;
        }
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////// Bouton

    public void Btn_PlayGame(string Level)
    {
        // Plays the exit animations for the main buttons, title and level panel. The Halloween
        // level gets its own background zoom.
        clic.Play();
        Buttons_Menu.Play("Buttons_Menu_R");

        Title.Play("Title_Menu_R");
        if (Level.Equals("Halloween"))
        {
            Background_Menu.Play("Zoom_Menu_Halloween");
        }
        else
        {
            Background_Menu.Play("Zoom_Menu");
        }

        ParticleMenu.Play("Particle_Menu");

        Buttons_Level.Play("Buttons_Level_R");

        // The level name is stored in PlayerPrefs before loading, so it survives the scene change.
        // Cinematics, bosses, Level_1_1, Halloween and Noel each have their own scene and are
        // loaded by name. Level_2_3, for example, matches none of these and loads the shared
        // Levels scene.
        SelectLevel = Level;
        PlayerPrefs.SetString("Level_Name", Level);
        if (SelectLevel.Contains("Cinematic_Level_") || SelectLevel.Contains("Boss_") || SelectLevel.Equals("Level_1_1") ||
            SelectLevel.Equals("Halloween") || SelectLevel.Equals("Noel"))
        {
            StartCoroutine(ChangeScene(SelectLevel));
        }
        else
        {
            StartCoroutine(ChangeScene("Levels"));
        }
    }

    public void Btn_InfinitPlayGame(string Level)
    {
        // Plays the same exit animations as Btn_PlayGame but without the Halloween zoom. Any level
        // chosen here loads the Run scene, with its name kept in Level_Name.
        clic.Play();
        Buttons_Menu.Play("Buttons_Menu_R");

        Title.Play("Title_Menu_R");
        Background_Menu.Play("Zoom_Menu");

        ParticleMenu.Play("Particle_Menu");

        Buttons_Level.Play("Buttons_Level_R");

        SelectLevel = Level;
        PlayerPrefs.SetString("Level_Name", Level);
        StartCoroutine(ChangeScene("Run"));
    }


    /////////////////////////////////////////////////////////////////////////////////////////////////// OPTIONS

    public void Options()
    {
        // Options, Report, Garage and Language each hide the main buttons and title, and their
        // Back handlers play the matching reverse states to bring the menu back.
        clic.Play();
        Buttons_Options.Play("Buttons_Options");

        Title.Play("Title_Menu_R");
        Background_Menu.Play("Zoom_Menu_Smooth");
        Buttons_Menu.Play("Buttons_Menu_R");
    }

    public void Back_Options() // Retour au menu depuis options
    {
        clic.Play();
        Buttons_Menu.Play("Background_Menu_R");
        Buttons_Options.Play("Buttons_Options_R");

        Title.Play("Title_Menu_R_Smooth");
        Background_Menu.Play("Zoom_Menu_Smooth_R");
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////// Report

    public void Btn_Report() // Bouton vers Report
    {
        clic.Play();
        Buttons_Menu.Play("Buttons_Menu_R");

        Title.Play("Title_Menu_R");
        Background_Menu.Play("Zoom_Menu_Smooth");

        Buttons_Report.Play("Buttons_Report");

        // Opening the report clears the badge for good: NotifReport stays 0, so Start keeps the
        // badge hidden on later visits.
        PlayerPrefs.SetInt("NotifReport", 0); // Notif Report
        NotifReport.SetActive(false);
    }

    public void Btn_Report_Back() // Bouton Back depuis Report vers Menu
    {
        clic.Play();

        Background_Menu.Play("Zoom_Menu_Smooth_R");
        Buttons_Menu.Play("Background_Menu_R");
        Buttons_Report.Play("Buttons_Report_R");

        Title.Play("Title_Menu_R_Smooth");
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////// SelectLevel

    public void Btn_SelectLevel() // Bouton vers SelectLevel
    {
        clic.Play();
        Buttons_Menu.Play("Buttons_Menu_R");
        Buttons_Level.Play("Buttons_Level");

        Title.Play("Title_Menu_R");

        Background_Menu.Play("Background_SelectLevel");
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////// Garage

    public void Btn_Garage() // Bouton Garage
    {
        clic.Play();
        Buttons_Menu.Play("Buttons_Menu_R");
        Title.Play("Title_Menu_R");
        // All garage panels run on the static Buttons_Garage animator. Each sub panel is a state
        // of that one animator, and each Back handler plays the _R state of the panel being left.
        Buttons_Garage.Play("Buttons_Garage");
        Background_Menu.Play("Zoom_Menu_Smooth");
    }

    /////////////////////////////////////////////// Craft

    public void Btn_Garage_Buy() // Boutons d'onglets crafting
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Buy");
    }
    public void Btn_Garage_Buy_Back()
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Buy_R");
    }
    public void Btn_Garage_Craft()
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Craft");
    }
    public void Btn_Garage_Craft_ValideCraft()
    {
        clic.Play();
        // Control_Craft_Valide.Craft does the price check and the spending itself, on the row last
        // passed to ShowValues.
        Control_Craft_Valide.Craft();
    }
    /////////////////////////////////////////////// Gear Plane

    public void Btn_Garage_Gear() // Bouton Gear
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Gear");
    }
    public void Btn_Garage_Gear_Select(string PartPlane) // Bouton Gear Select
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Gear_Select");
        // The chosen part slot is passed to Control_Inventaire_V2.planePart as the gear selection
        // panel opens.
        Control_Inventaire_V2.planePart = PartPlane;
    }
    public void Btn_RemoveObjectPlane() // Retirer les pièces plane
    {
        clic.Play();
        Control_Inventaire_V2.RemoveGear();
    }
    public void Btn_Garage_Gear_Texture() // Boutons Textures
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Gear_Texture");
    }
    /// <summary>
    /// Static, so it can be called without a menu instance. It saves the chosen texture first,
    /// because UpdateYak and UpdateSmoke both refresh from the new TexturePlane value.
    /// </summary>
    public static void Btn_Change_Texture(string TextureName)
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Gear_Texture_R");
        PlayerPrefs.SetString("TexturePlane", TextureName);
        Control_Gear.UpdateYak();
        UpdateSmoke();
    }
    /////////////////////////////////////////////////////////////////////////////////////////////////// Back Select Level

    public void Btn_Back_Level() // Back SelectLevel
    {
        clic.Play();
        Background_Menu.Play("Background_SelectLevel_R");
        Buttons_Menu.Play("Background_Menu_R");
        Buttons_Level.Play("Buttons_Level_R");

        Title.Play("Title_Menu_R_Smooth");
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////// Back Garage

    public void Btn_Back_Garage()  // Back Garage
    {
        clic.Play();
        Background_Menu.Play("Zoom_Menu_Smooth_R");
        Buttons_Menu.Play("Background_Menu_R");
        Buttons_Garage.Play("Buttons_Garage_R");
        Title.Play("Title_Menu_R_Smooth");
    }

    /////////////////////////////////////////////// Back Craft
    public void Btn_Back_Garage_Craft()
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Craft_R");
    }
    public void Btn_Back_Garage_Craft_Valide()
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Craft_Valide_R");
    }
    /////////////////////////////////////////////// Back Gear Plane

    public void Btn_Back_Garage_Gear()
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Gear_R");
    }
    public void Btn_Back_Garage_Gear_Select()
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Gear_Select_R");
    }
    public void Btn_Back_Garage_Gear_Texture()
    {
        clic.Play();
        Buttons_Garage.Play("Buttons_Garage_Gear_Texture_R");
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////// Language

    public void Btn_Language()
    {
        clic.Play();
        Buttons_Language.Play("Buttons_Language");
        Buttons_Menu.Play("Buttons_Menu_R");
        Background_Menu.Play("Background_SelectLevel");

        Title.Play("Title_Menu_R");
    }
    public void Btn_Back_Language()
    {
        clic.Play();
        Buttons_Language.Play("Buttons_Language_R");
        Buttons_Menu.Play("Background_Menu_R");
        Background_Menu.Play("Background_SelectLevel_R");

        Title.Play("Title_Menu_R_Smooth");
    }

    public void ChangeLanguage(string Langue)
    {
        clic.Play();
        PlayerPrefs.SetString("Language", Langue);
        Buttons_Language.Play("Buttons_Language_R");
        Background_Menu.Play("Zoom_Menu");
        // Saves the language and then reloads the Menu scene, so the whole menu starts again with
        // the new setting.
        SelectLevel = "Menu";
        StartCoroutine(ChangeScene(SelectLevel));
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////// Next Cinematic

    public void Btn_Next_Cinematic(string Level)
    {
        clic.Play();
        Title.Play("Chapter_1_R");
        Background_Menu.Play("Zoom_Menu");
        Buttons_Garage.Play("Buttons_Level_R");
        ParticleMenu.Play("Particle_Menu");

        // This level is loaded by its own scene name and is not written to Level_Name.
        SelectLevel = Level;

        StartCoroutine(ChangeScene(SelectLevel));
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////// Report Text
    public void Btn_Report_Text(GameObject Report)
    {
        clic.Play();
        // Rebind resets the report animator so Report_Text plays from the start each time. Only x
        // and y of the spawn point are copied, so the panel's z becomes 0.
        Report.GetComponent<Animator>().Rebind();
        Report.transform.position = new Vector2(PositionSpawnReport.position.x, PositionSpawnReport.position.y);
        Report.GetComponent<Animator>().Play("Report_Text");
    }
    public void Btn_Report_Text_Exit(GameObject Report)
    {
        clic.Play();
        Report.GetComponent<Animator>().Play("Report_Text_R");
    }

    /////////////////////////////////////////////////////////////////////////////////////////////////// Change Scene

    IEnumerator ChangeScene(string level)
    {
        // Starts the music fade with 0.9 as its argument and gives the exit animations two
        // seconds. It then loads the scene asynchronously and yields one frame at a time until the
        // load reports done.
        StartCoroutine(EasyFadeIn.FadeOut(music, 0.9f));
        yield return new WaitForSeconds(2.0f);
        AsyncOperation asyncLoad = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(level);

        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
    IEnumerator ChangeScene1s()
    {
        // Shorter variant: waits one second, then loads SelectLevel synchronously.
        StartCoroutine(EasyFadeIn.FadeOut(music, 0.05f));
        yield return new WaitForSeconds(1.0f);
        SceneManager.LoadScene(SelectLevel);
    }
}
