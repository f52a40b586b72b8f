/*
 * Shows the game-over screen: it labels the failed level, plays three timed explosions and tries
 * to show an interstitial on every visit while ads are on. Start picks the scene that Continue
 * loads, and both buttons fade for two seconds before loading.
 */
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver_Script : MonoBehaviour
{
    public Text LevelName;
    public GameObject Explosion;

    public Animator WhiteGradien;

    public InterstitialAd interstitial;
    private string level;

    private bool shown = false;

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

        //STATES
        LevelName.text = PlayerPrefs.GetString("Level_Name");

        // Boss, Halloween, Level_1_1 and Noel are reloaded by their own scene name; any other
        // level, for example Level_2_7, continues to the Levels selection scene.
        if (PlayerPrefs.GetString("Level_Name").Contains("Boss_") ||
            PlayerPrefs.GetString("Level_Name").Equals("Halloween") || PlayerPrefs.GetString("Level_Name").Equals("Level_1_1") || PlayerPrefs.GetString("Level_Name").Equals("Noel"))
            level = PlayerPrefs.GetString("Level_Name");
        else
            level = "Levels";

        StartCoroutine(Explode());
    }

    private void OnDestroy()
    {
        if (interstitial != null) interstitial.Destroy();
    }

    private void RequestInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            shown = true;
        }
        else
        {
            Debug.Log("Interstitial is not ready yet.");
        }
    }

    private void Update()
    {
        // Unlike the results screen, there is no countAds threshold here. The ad is tried every
        // frame until it loads, and then it is shown once.
        if (!shown && PlayerPrefs.GetInt("NoAds") == 0)
        {
            RequestInterstitial();
            Debug.Log("Not yet...");
        }
    }

    private IEnumerator Explode()
    {
        // Explosions appear at 0.1, 0.5 and 0.9 seconds after Start, at fixed world positions,
        // using this object's rotation.
        yield return new WaitForSeconds(0.1f);
        Instantiate(Explosion, new Vector2(-2.35f, 3.27f), transform.rotation);
        yield return new WaitForSeconds(0.4f);
        Instantiate(Explosion, new Vector2(1.95f, -1.99f), transform.rotation);
        yield return new WaitForSeconds(0.4f);
        Instantiate(Explosion, new Vector2(-1.41f, 0.52f), transform.rotation);
    }


    public void Btn_Menu()
    {
        WhiteGradien.Play("White_Gradien_R");
        StartCoroutine(GoToMenu());
    }

    public void Btn_Continue()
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
        SceneManager.LoadScene(level);
    }
}
