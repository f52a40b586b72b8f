/*
 * Builds the end-of-level results screen from values the finished run saved in PlayerPrefs, then
 * decides where the player goes next and saves that choice. Start does all the work once. It
 * computes the bonus and the component total, rates the run in stars, rewrites Level_Name to the
 * next level or boss, sets unlock flags and keeps the best star rating for each level. NewLevel
 * holds the destination until Btn_Next loads it after a two-second fade. Each visit raises
 * countAds, and Update shows an interstitial once that count reaches two.
 */
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class End_Level_Script : MonoBehaviour
{
    public Text LevelName;
    public Text Score;
    public Text Component;
    public Text HealBonus;
    public Text TotalComponent;
    public Text MeterRun;

    public GameObject unlockHalloween;

    public string NewLevel;

    public Animator WhiteGradien;

    public Image SprStars;
    public string Stars = string.Empty;
    private GameObject StarsObject;

    public InterstitialAd interstitial;
    private bool shown = false;

    /// <summary>
    /// Ads are only set up while NoAds is 0, so the interstitial field stays null when ads are off;
    /// Update checks the same key before using it.
    /// </summary>
    private void Awake()
    {
        var appId = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";
        if (PlayerPrefs.GetInt("NoAds") == 0)
            MobileAds.Initialize(appId);
    }

    private void Start()
    {
        var unitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            interstitial = new InterstitialAd(unitId);
            var request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }

        // Integer division drops remainders: with Bonus_Life 8700 and Current_Score 4500 the bonus
        // is 8 + 4 = 12.
        var HealBonusInt = PlayerPrefs.GetInt("Bonus_Life") / 1000 + PlayerPrefs.GetInt("Current_Score") / 1000;

        var TotalComponentInt = PlayerPrefs.GetInt("Component") + HealBonusInt +
                                PlayerPrefs.GetInt("Current_Component");

        //SCENE HALLOWEEN
        unlockHalloween = GameObject.Find("Unlock_Halloween");
        // The panel is looked up while it is still active, because GameObject.Find does not return
        // inactive objects. It stays hidden until the Halloween branch near the end shows it.
        unlockHalloween.SetActive(false);
        //SCENE HALLOWEEN

        if (PlayerPrefs.GetInt("Bonus_Life") >= 8500) Stars = "3_Stars";
        // With the line above, a Bonus_Life of 8500 or more rates 3 stars, 3501 to 8499 rates 2,
        // and 3500 or less rates 1; for example, 6000 gives 2_Stars.
        if (PlayerPrefs.GetInt("Bonus_Life") < 8500 && PlayerPrefs.GetInt("Bonus_Life") > 3500) Stars = "2_Stars";
        if (PlayerPrefs.GetInt("Bonus_Life") <= 3500) Stars = "1_Stars";
        // A bonus of 1000 or less also sets the SkinBlackPink flag, on top of the 1-star rating.
        if (PlayerPrefs.GetInt("Bonus_Life") <= 1000) PlayerPrefs.SetInt("SkinBlackPink", 1);


        //LEVEL NAME TEXT LABEL
        LevelName.text = PlayerPrefs.GetString("Level_Name");

        // On Level_1_1 the bonus and the total are both forced to zero, so the displayed total and
        // the saved Component value both become 0.
        if (LevelName.text.Equals("Level_1_1"))
        {
            HealBonusInt = 0;
            TotalComponentInt = 0;
        }

        //END LEVEL SCORE
        Score.text = PlayerPrefs.GetInt("Current_Score").ToString();

        //END LEVEL COMPONENTS
        Component.text = PlayerPrefs.GetInt("Current_Component") + " + " + HealBonusInt + " Bonus";

        //END LEVEL BONUS
        HealBonus.text = PlayerPrefs.GetInt("Bonus_Life").ToString();

        //END LEVEL TOTAL COMPONENTS (ALL)
        TotalComponent.text = TotalComponentInt.ToString();
        PlayerPrefs.SetInt("Component", TotalComponentInt);

        //IF STATE OF THE LEVEL END
        if (!LevelName.text.Equals("Halloween") && !LevelName.text.Contains("Boss_"))
        {
            Debug.Log(LevelName.text);
            // The name must be an 8-character prefix followed by an integer: "Level_1_3" gives 3 +
            // 1 = 4, so NewLevel becomes "Level_1_4". Halloween and Boss_ names skip this step,
            // and NewLevel keeps its earlier value for them.
            var number = int.Parse(LevelName.text.Substring(8)) + 1;
            NewLevel = LevelName.text.Substring(0, 8) + number;
            PlayerPrefs.SetString("Level_Name", NewLevel);
        }

        //IF NEXT LEVEL IS THE 16TH => GO TO BOSS
        if (NewLevel.Equals("Level_1_16"))
        {
            // Stepping past the fifteenth level of a world gives a _16 name, which is replaced by
            // that world's boss; for example, Level_1_15 leads to Boss_1.
            NewLevel = "Boss_1";
            PlayerPrefs.SetString("Level_Name", NewLevel);
            Debug.Log("Go to boss 1");
        }
        if (NewLevel.Equals("Level_2_16"))
        {
            NewLevel = "Boss_2";
            PlayerPrefs.SetString("Level_Name", NewLevel);
        }
        if (NewLevel.Equals("Level_3_16"))
        {
            NewLevel = "Boss_3";
            PlayerPrefs.SetString("Level_Name", NewLevel);
        }
        if (NewLevel.Equals("Level_4_16"))
        {
            NewLevel = "Boss_4";
            PlayerPrefs.SetString("Level_Name", NewLevel);
        }
        if (NewLevel.Equals("Level_5_16"))
        {
            NewLevel = "Boss_5";
            PlayerPrefs.SetString("Level_Name", NewLevel);
        }

        //IF BOSS IS DEFEATED => UNLOCK NEXT LEVELS WITH CINEMATICS
        if (LevelName.text.Equals("Boss_1"))
        {
            // After a boss, Next goes to a cinematic scene. Level_Name already points at the first
            // level of the following world, and that level is flagged as unlocked along with a
            // Run_ key.
            NewLevel = "Cinematic_Level_2_1";
            PlayerPrefs.SetString("Level_Name", "Level_2_1");
            PlayerPrefs.SetInt("Level_2_1", 1);
            PlayerPrefs.SetInt("Run_11111", 1);
        }

        //CINEMATIC
        if (NewLevel.Equals("Level_2_9"))
        {
            // A Level_2_9 reached by the increment step is sent through its cinematic scene
            // instead.
            NewLevel = "Cinematic_Level_2_9";
            PlayerPrefs.SetInt("Level_2_9", 1);
        }


        if (LevelName.text.Equals("Boss_2"))
        {
            PlayerPrefs.SetInt("Level_3_1", 1);
            NewLevel = "Cinematic_Level_3_1";
            PlayerPrefs.SetString("Level_Name", "Level_3_1");
            PlayerPrefs.SetInt("Run_22222", 1);
        }

        if (LevelName.text.Equals("Boss_3"))
        {
            PlayerPrefs.SetInt("Level_4_1", 1);
            NewLevel = "Cinematic_Level_4_1";
            PlayerPrefs.SetString("Level_Name", "Level_4_1");
            PlayerPrefs.SetInt("Run_33333", 1);
        }

        if (LevelName.text.Equals("Boss_4"))
        {
            PlayerPrefs.SetInt("Level_5_1", 1);
            NewLevel = "Cinematic_Level_4_16";
            PlayerPrefs.SetString("Level_Name", "Level_5_1");
            PlayerPrefs.SetInt("Run_44444", 1);
        }

        if (LevelName.text.Equals("Level_5_15"))
        {
            PlayerPrefs.SetInt("Boss_5", 1);
            // NewLevel was already turned into Boss_5 above; here it becomes the cinematic, while
            // Level_Name stays Boss_5.
            NewLevel = "Cinematic_Level_5_15";
        }

        if (LevelName.text.Equals("Boss_5")) PlayerPrefs.SetInt("Run_55555", 1);
        //CINEMATIC

        //SAVE STARS LEVEL
        if (Stars.Equals("3_Stars")) PlayerPrefs.SetString("Stars" + LevelName.text, Stars);

        // With the line above, the best rating is kept under "Stars" plus the level name. A 3-star
        // run always overwrites the stored rating. A 2-star run overwrites anything except a
        // stored 3. A 1-star run is only written when nothing is stored, so a 3-star level
        // replayed for 1 star stays at 3.
        if (Stars.Equals("2_Stars") && PlayerPrefs.GetString("Stars" + LevelName.text) != "3_Stars")
            PlayerPrefs.SetString("Stars" + LevelName.text, Stars);

        if (PlayerPrefs.GetString("Stars" + LevelName.text) == string.Empty)
            PlayerPrefs.SetString("Stars" + LevelName.text, Stars);
        //SAVE STARS LEVEL

        StartCoroutine(SpawnStars());

        // NewLevel is flagged as unlocked before the branch below may swap it for the Levels scene
        // name, so the flag goes to the real next level or cinematic.
        PlayerPrefs.SetInt(NewLevel, 1);
        MeterRun.text = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "Meter").ToString();

        //STATES
        if (!NewLevel.Contains("Cinematic") && !NewLevel.Contains("Boss_"))
        {
            // Ordinary levels return to the Levels selection scene instead of loading the next
            // level directly.
            Debug.Log("Selection : Level");
            NewLevel = "Levels";
        }

        if (PlayerPrefs.GetString("Level_Name").Equals("Halloween"))
        {
            // Level_Name is still Halloween here because the increment step skipped that name.
            // This branch sends Next to Menu and shows the unlock panel.
            NewLevel = "Menu";
            PlayerPrefs.SetInt("SkinHalloween", 1);
            unlockHalloween.SetActive(true);
        }

        // countAds grows by one per results screen and only drops back to 0 when an interstitial
        // is actually shown.
        var count = PlayerPrefs.GetInt("countAds");
        count++;
        PlayerPrefs.SetInt("countAds", count);
    }


    private void OnDestroy()
    {
        if (interstitial != null) interstitial.Destroy();
    }

    private void RequestInterstitial()
    {
        // Update polls this every frame, so nothing shows and the else branch logs until the ad
        // finishes loading.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            shown = true;
            PlayerPrefs.SetInt("countAds", 0);
        }
        else
        {
            Debug.Log("Interstitial is not ready yet.");
        }
    }

    private void Update()
    {
        if (!shown && PlayerPrefs.GetInt("countAds") >= 2 && PlayerPrefs.GetInt("NoAds") == 0)
        {
            RequestInterstitial();
            Debug.Log("Not yet...");
        }
    }

    public void Btn_Menu()
    {
        WhiteGradien.Play("White_Gradien_R");
        StartCoroutine(GoToMenu());
    }

    public void Btn_Next()
    {
        WhiteGradien.Play("White_Gradien_R");
        StartCoroutine(NextLevel());
    }


    private IEnumerator GoToMenu()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("Menu");
    }

    private IEnumerator NextLevel()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(NewLevel);
    }

    private IEnumerator SpawnStars()
    {
        yield return new WaitForSeconds(4f);

        // The sprite uses the saved best rating, not this run's Stars; for example, an earlier
        // 3-star clear loads "Stars/3_Stars_Lite". The 4-second wait lets it appear after the
        // other results.
        SprStars.sprite = Resources.Load<Sprite>("Stars/" + PlayerPrefs.GetString("Stars" + LevelName.text) + "_Lite");
        SprStars.GetComponent<Animator>().Play("Stars_Anim");
    }
}
