/*
 * Drives the player's aircraft: touch-drag movement kept inside the playfield, a firing clock that
 * restarts itself, and damage handling that lowers a shared static life value and moves the life
 * bar. Awake stores the instance. Start looks up scene objects by name into static fields, so the
 * static end-of-level methods rely on Start having run. Tagged trigger hits, plus a half-second
 * clock while inside an avalanche, subtract life. The hit after life drops below zero fades the
 * music and starts either GameOver or the endless-run ending, each of which saves values to
 * PlayerPrefs before loading the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Plane : MonoBehaviour
{
    /// <summary>
    /// Empty anchor points. Start creates the gear prefabs chosen in PlayerPrefs at these anchors
    /// and parents the gears to them.
    /// </summary>
    public Transform PlaneFront; // Is a position transform
    public Transform PlaneRightTop; // Is a position transform
    public Transform PlaneLeftTop; // Is a position transform
    public SpriteRenderer Player;
    public GameObject Bullet;
    public GameObject InstanceBullet;
    public int FireRate;
    /// <summary>
    /// Firing cadence read by FireRateClock as fire / 50 seconds; Start replaces an inspector value
    /// of 0 with 40.
    /// </summary>
    public int fire = 0;
    /// <summary>
    /// Shared health, set to 100 in Start. Hits subtract from it, and it can go below zero before
    /// death handling runs.
    /// </summary>
    public static int LifePlayer;
    /// <summary>
    /// The life bar object; its y position is recomputed from LifePlayer after each hit.
    /// </summary>
    public static GameObject Life_GUI;
    public static Transform PositionGUILife;
    public GameObject Explosion;
    public static Animator White_Gradien;
    public static Animator ScreenEffect;
    public static SpriteRenderer LifeColor;
    public static int EnnemieDeath;
    /// <summary>
    /// Running score, zeroed in Start and before each scene change. It is written to Current_Score
    /// at level end or game over.
    /// </summary>
    public static int Score;
    public static Text CurrentComponent;
    public static Text LevelName = null;
    public static GameObject Icon;
    public static GameObject content_Icon;
    /// <summary>
    /// Set in Awake so the static StartEndLevel and EndInfinitRun can start coroutines on a live
    /// component.
    /// </summary>
    public static Plane instance;
    /// <summary>
    /// True only while the plane is inside an Avalanche trigger; DegatContinueClock reads it every
    /// half second.
    /// </summary>
    private bool degatContinue;
    /// <summary>
    /// Both skin flags are set true in Start and cleared by any hit, so they are still true at
    /// EndLevel only if the level was finished without damage.
    /// </summary>
    private static bool unlockYellowSkin;
    private static bool unlockBlueSkin;

    public ParticleSystem smoke;
    public ParticleSystem traine_noel;

    // Camera Animation
    public Animator cameraAnimation;

    public Animator blur;

    public GameObject InstanciateWeapon;

    public static AudioSource musics;

    private void Awake()
    {

        // Must run before any script calls StartEndLevel or EndInfinitRun, because both
        // dereference instance.
        instance = this;

        // Fix the hard process CPU

        Application.targetFrameRate = 60;
    }

    public AudioClip explose;
    public AudioClip explose2;

    public Color colorGreen = new Color(0.2f, 0.8f, 0.3f, 1f);

    // Start is called before the first frame update
    void Start()
    {

        // Every lookup uses an exact scene object name. If an object is missing, Find returns null
        // and the chained GetComponent call throws, so each playable scene needs all of these
        // objects.
        Icon = GameObject.Find("Icon");

        Life_GUI = GameObject.Find("Life");

        PositionGUILife = GameObject.Find("Life").GetComponent<Transform>();

        LifeColor = GameObject.Find("Life").GetComponent<SpriteRenderer>();

        content_Icon = GameObject.Find("Content_Icon");

        CurrentComponent = GameObject.Find("Current_Component").GetComponent<Text>();

        LevelName = GameObject.Find("Level_Name").GetComponent<Text>();

        ScreenEffect = GameObject.Find("Screen_Effect").GetComponent<Animator>();

        White_Gradien = GameObject.Find("Gradien_White").GetComponent<Animator>();

        cameraAnimation = GameObject.Find("Main Camera").GetComponent<Animator>();

        blur = GameObject.Find("BLUR").GetComponent<Animator>();

        explose = Resources.Load<AudioClip>("Musics And Sounds/Sounds/Damage");
        explose2 = Resources.Load<AudioClip>("Musics And Sounds/Sounds/Little_Explode_2");

        // Gives the fire clock a cadence when none is set in the inspector.
        if (fire == 0) { fire = 40; }

        Plane.musics = GameObject.Find("Music_Background").GetComponent<AudioSource>();

        // Load All Skin With Gears
        var varEmission = smoke.emission;
        // Both trails start with emission off. Only the trail matching the saved skin name,
        // Halloween or Noel, is switched back on below.
        varEmission.enabled = false;

        var varEmission2 = traine_noel.emission;
        varEmission2.enabled = false;

        unlockYellowSkin = true;
        unlockBlueSkin = true;

        if (PlayerPrefs.GetString("TexturePlane").Equals("Halloween"))
        {
            varEmission.enabled = true;
        }

        if (PlayerPrefs.GetString("TexturePlane").Equals("Noel"))
        {
            varEmission2.enabled = true;
        }

        // The HUD icon uses the same skin name, loaded from the Normal folder. A hit that leaves
        // life under 30 swaps it for the sprite in the Damage folder.
        Icon.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Skins/Normal/" + PlayerPrefs.GetString("TexturePlane"));

        // In the Boss_5 and Halloween scenes, the plane sprite and gears already in the scene are
        // kept, and no skin or gear prefabs are loaded.
        if (!SceneManager.GetActiveScene().name.Equals("Boss_5"))
        {
            if (!SceneManager.GetActiveScene().name.Equals("Halloween"))
            {

                Player.sprite = Resources.Load<Sprite>("Texture_Yak/" + PlayerPrefs.GetString("TexturePlane"));

                // Each gear is created at its anchor's position and rotation and parented to the
                // anchor, so it moves with the plane.
                Instantiate(Resources.Load<GameObject>("Gear_Prefab/" + PlayerPrefs.GetString("Front")), new Vector2(PlaneFront.position.x, PlaneFront.position.y), PlaneFront.rotation).transform.parent = PlaneFront;
                Instantiate(Resources.Load<GameObject>("Gear_Prefab/" + PlayerPrefs.GetString("Right_Top")), new Vector2(PlaneRightTop.position.x, PlaneRightTop.position.y), PlaneRightTop.rotation).transform.parent = PlaneRightTop;
                Instantiate(Resources.Load<GameObject>("Gear_Prefab/" + PlayerPrefs.GetString("Left_Top")), new Vector2(PlaneLeftTop.position.x, PlaneLeftTop.position.y), PlaneLeftTop.rotation).transform.parent = PlaneLeftTop;
            }
        }

        LevelName.text = PlayerPrefs.GetString("Level_Name");

        // Resetting life, score and the saved per-run keys here means every scene load starts a
        // fresh attempt.
        LifePlayer = 100;
        Score = 0;

        PlayerPrefs.SetInt("Current_Score", 0);
        PlayerPrefs.SetInt("Current_Component", 0);
        PlayerPrefs.SetInt("Bonus_Life", 0);


        if (PlayerPrefs.GetInt("Vibrate") == 1)
        {
            Vibration.Vibrate(30);
        }

        // Horizontal nudge for the icon on tall screens. A height of 1920 px gives 1920 / 4500 ≈
        // 0.43; any height under 1280 px gives 0.
        float RatioAjust = 0f;

        if (Screen.height >= 1280)
        {
            RatioAjust = (Screen.height / 4500f);
        }

        // RightyLefty 0 puts the icon on the left and mirrors it with a negative x scale. Any
        // other value puts it on the right, unmirrored.
        if (PlayerPrefs.GetInt("RightyLefty") == 0)
        {
            content_Icon.transform.position = new Vector2(-2.07f + RatioAjust, -4.19f);
            content_Icon.transform.localScale = new Vector3(-0.4562446f, 0.4562446f, 0.4562446f);
        }
        else
        {
            content_Icon.transform.position = new Vector2(2.07f + RatioAjust, -4.19f);
            content_Icon.transform.localScale = new Vector3(0.4562446f, 0.4562446f, 0.4562446f);
        }

        // Both clocks restart themselves after each wait, so once started here they run for as
        // long as the component does.
        StartCoroutine(FireRateClock());
        StartCoroutine(DegatContinueClock());
    }

    // Update is called once per frame
    void Update()
    {
        // Only the first touch steers, and only while the game is not paused. Its frame delta is
        // scaled by Sensibility / 500, so Sensibility 50 moves the plane 0.1 units per pixel
        // dragged.
        if (Input.touchCount > 0)
        {
            if (Paused.PausedGame == 0)
            {
                transform.Translate(Input.GetTouch(0).deltaPosition * (PlayerPrefs.GetInt("Sensibility") / 500f));


                // The left clamp applies only while life is above 1. After a fatal hit, life ends
                // at 1 or lower, so this clamp does not pull back the plane that GameOver moved to
                // x = -99.99.
                if (transform.position.x < -2.9 && LifePlayer > 1)
                {
                    transform.position = new Vector2(-2.9f, transform.position.y);
                }

                if (transform.position.x > 2.9)
                {
                    transform.position = new Vector2(2.9f, transform.position.y);
                }

                if (transform.position.y < -4.4)
                {
                    transform.position = new Vector2(transform.position.x, -4.4f);
                }

                if (transform.position.y > 4.9)
                {
                    transform.position = new Vector2(transform.position.x, 4.9f);
                }

            }
        }
    }

    /// <summary>
    /// Spawns one bullet half a unit above the plane unless paused, waits fire / 50 seconds, then
    /// starts a fresh copy of itself.
    /// </summary>
    IEnumerator FireRateClock()
    {
        if (Paused.PausedGame == 0)
        {
            Instantiate(InstanceBullet, new Vector2(transform.position.x, transform.position.y + 0.5f), transform.rotation);
        }

        yield return new WaitForSeconds(fire / 50);
        StartCoroutine(FireRateClock());
    }

    /// <summary>
    /// Every half second while degatContinue is set, applies a 5-point hit. It uses the same camera
    /// shake, sounds, red flash and vibration as a trigger hit, and clears the skin flags.
    /// </summary>
    IEnumerator DegatContinueClock()
    {

        if (Paused.PausedGame == 0)
        {

            if (degatContinue)
            {

                // Reset Skin Unlockers
                unlockYellowSkin = false;
                unlockBlueSkin = false;

                cameraAnimation.Rebind();
                cameraAnimation.Play("CameraTremble");

                // Sound 0 means sound is on; both explosion clips play together at the plane's
                // position.
                if (PlayerPrefs.GetInt("Sound") == 0)
                {
                    AudioSource.PlayClipAtPoint(explose, transform.position);
                    AudioSource.PlayClipAtPoint(explose2, transform.position);
                }

                // Death is checked before this tick's damage is applied. The end sequence
                // therefore starts on the tick after life first goes below zero.
                if (LifePlayer < 0)
                {

                    LifePlayer = 1;

                    // Endless-run scenes are recognised here by active scene name, Run_1 to Run_5.
                    // They end through the endless-run summary instead of GameOver.
                    if (SceneManager.GetActiveScene().name.Equals("Run_1") || SceneManager.GetActiveScene().name.Equals("Run_2") || SceneManager.GetActiveScene().name.Equals("Run_3") ||
                        SceneManager.GetActiveScene().name.Equals("Run_4") || SceneManager.GetActiveScene().name.Equals("Run_5"))
                    {
                        StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));
                        StartCoroutine(EndLevelInfinit());
                    }
                    else
                    {
                        StartCoroutine(EasyFadeIn.FadeOut(musics, 1.9f));
                        StartCoroutine(GameOver());
                    }

 
                }

                Plane.ScreenEffect.Rebind();
                Plane.LifePlayer -= 5;
                Plane.ScreenEffect.Play("ScreenEffect_Hurt");

                if (PlayerPrefs.GetInt("Vibrate") == 1)
                {
                    Vibration.Vibrate(70);
                }

                // Life bar height is -10.7 + 3.8 + 0.038 × life, that is -6.9 + 0.038 × life: 100
                // life puts the bar at -3.1, 50 at -5.0 and 0 at -6.9.
                Plane.Life_GUI.transform.position = new Vector2(Plane.PositionGUILife.position.x, (-10.7f + (3.8f + (Plane.LifePlayer * 0.038f))));
            }
        }

        yield return new WaitForSeconds(0.5f);
        StartCoroutine(DegatContinueClock());
    }

    /// <summary>
    /// Each damaging tag subtracts its own amount: Ennemi_Fire 3, Mobs 10, Ennemi_Laser 15, and
    /// Avalanche 3 on entry plus the clock's repeating 5. The low-life check and life-bar update at
    /// the end run after any trigger, including Icon and untagged ones.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Ennemi_Fire"))
        {


            // Reset Skin Unlockers
            unlockYellowSkin = false;
            unlockBlueSkin = false;

            cameraAnimation.Rebind();
            cameraAnimation.Play("CameraTremble");

            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                AudioSource.PlayClipAtPoint(explose, transform.position);
                AudioSource.PlayClipAtPoint(explose2, transform.position);
            }


            
            // As in the clock, death is tested before damage is subtracted. The hit that first
            // drives life below zero only lowers it, and the next hit starts the end sequence. Run
            // levels are recognised here by the level name text containing "Run".
            if (LifePlayer < 0)
            {

                // Setting life to 1 before this hit's damage is subtracted leaves it at -2 here.
                LifePlayer = 1;

                if (LevelName.text.Contains("Run"))
                {
                    StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));
                    StartCoroutine(EndLevelInfinit()); 
                }
                else
                {
                    StartCoroutine(EasyFadeIn.FadeOut(musics, 1.9f));
                    StartCoroutine(GameOver());
                }
            }

            ScreenEffect.Rebind();
            LifePlayer -= 3;
            ScreenEffect.Play("ScreenEffect_Hurt");

            if (PlayerPrefs.GetInt("Vibrate") == 1)
            {
                Vibration.Vibrate(70);
            }
        }

        if (other.gameObject.tag.Equals("Mobs"))
        {

            // Reset Skin Unlockers
            unlockYellowSkin = false;
            unlockBlueSkin = false;

            cameraAnimation.Rebind();
            cameraAnimation.Play("CameraTremble");

            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                AudioSource.PlayClipAtPoint(explose, transform.position);
                AudioSource.PlayClipAtPoint(explose2, transform.position);
            }

            if (LifePlayer < 0)
            {
                LifePlayer = 1;

                if (LevelName.text.Contains("Run"))
                {
                    StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));
                    StartCoroutine(EndLevelInfinit());
                }
                else
                {
                    StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));
                    StartCoroutine(GameOver());
                }
            }

            ScreenEffect.Rebind();
            // Mob collisions cost the most of the plain hits and use the longest vibration.
            LifePlayer -= 10;
            ScreenEffect.Play("ScreenEffect_Hurt");

            if (PlayerPrefs.GetInt("Vibrate") == 1)
            {
                Vibration.Vibrate(100);
            }

        }

        if (other.gameObject.tag.Equals("Ennemi_Laser"))
        {

            // Reset Skin Unlockers
            unlockYellowSkin = false;
            unlockBlueSkin = false;

            cameraAnimation.Rebind();
            cameraAnimation.Play("CameraTremble");

            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                AudioSource.PlayClipAtPoint(explose, transform.position);
                AudioSource.PlayClipAtPoint(explose2, transform.position);
            }


            if (LifePlayer < 0)
            {
                if (LevelName.text.Contains("Run"))
                {
                    StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));
                    StartCoroutine(EndLevelInfinit());
                }
                else
                {
                    StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));
                    StartCoroutine(GameOver());
                }
            }

            ScreenEffect.Rebind();
            LifePlayer -= 15;
            ScreenEffect.Play("ScreenEffect_Hurt");

            if (PlayerPrefs.GetInt("Vibrate") == 1)
            {
                Vibration.Vibrate(70);
            }

        }

        // Overlapping the HUD icon fades it to alpha 90 so the plane stays visible beneath it;
        // OnTriggerExit2D restores full opacity.
        if (other.gameObject.tag.Equals("Icon"))
        {
            Icon.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 90);
        }

        if (other.gameObject.tag.Equals("Avalanche"))
        {
            // Starts the repeating damage in DegatContinueClock, which continues until
            // OnTriggerExit2D clears the flag.
            degatContinue = true;


            // Reset Skin Unlockers
            unlockYellowSkin = false;
            unlockBlueSkin = false;

            cameraAnimation.Rebind();
            cameraAnimation.Play("CameraTremble");

            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                AudioSource.PlayClipAtPoint(explose, transform.position);
                AudioSource.PlayClipAtPoint(explose2, transform.position);
            }



            if (LifePlayer < 0)
            {

                LifePlayer = 1;

                if (LevelName.text.Contains("Run"))
                {
                    StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));
                    StartCoroutine(EndLevelInfinit());
                }
                else
                {
                    StartCoroutine(EasyFadeIn.FadeOut(musics, 1.9f));
                    StartCoroutine(GameOver());
                }

            }

            ScreenEffect.Rebind();
            LifePlayer -= 3;
            ScreenEffect.Play("ScreenEffect_Hurt");

            if (PlayerPrefs.GetInt("Vibrate") == 1)
            {
                Vibration.Vibrate(70);
            }

        }

        // Below 30 life the bar turns red, and the icon plays its damage animation, takes the
        // damage sprite for the current skin, and the screen blur plays.
        if (Plane.LifePlayer < 30)
        {
            LifeColor.color = Color.red;
            Icon.GetComponent<Animator>().Play("Icon_Damage");
            Icon.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Skins/Damage/" + PlayerPrefs.GetString("TexturePlane"));
            blur.Play("ScreenEffect_Blur");
        }
        Plane.Life_GUI.transform.position = new Vector2(Plane.PositionGUILife.position.x, (-10.7f + (3.8f + (Plane.LifePlayer * 0.038f))));

    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Icon"))
        {
            Icon.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        }

        if (other.gameObject.tag.Equals("Avalanche"))
        {
            degatContinue = false;
        }
    }

    /// <summary>
    /// Saves the score, a life bonus of 100 per remaining life point and the level name for the
    /// Game_Over scene. Then it leaves an explosion, hides the plane, plays the white fade, waits
    /// three seconds and loads Game_Over.
    /// </summary>
    IEnumerator GameOver()
    {

        instance.StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));

        // Set Total Score To Game Over
        PlayerPrefs.SetInt("Current_Score", Score);

        // Set Life Score To Game Over
        PlayerPrefs.SetInt("Bonus_Life", Plane.LifePlayer * 100);
        PlayerPrefs.SetString("Level_Name", LevelName.text);

        // The explosion spawns at the plane's current position and rotation, before the plane is
        // moved.
        Explosion = Instantiate(Explosion, new Vector2(Plane.instance.transform.position.x, Plane.instance.transform.position.y), Plane.instance.transform.rotation);

        // The plane is moved off-screen rather than destroyed. Destroying it would stop this
        // coroutine, which runs on the plane's own component.
        Plane.instance.transform.position = new Vector2(-99.99f, Plane.instance.transform.position.y);
        White_Gradien.Play("White_Gradien_R");

        yield return new WaitForSeconds(3);

        Score = 0;

        SceneManager.LoadScene("Game_Over");
    }

    /// <summary>
    /// Entry point for other scripts when a level is won. It goes through instance because EndLevel
    /// is static and needs a component to run on.
    /// </summary>
    public static void StartEndLevel()
    {
        instance.StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));
        instance.StartCoroutine(EndLevel());
    }

    /// <summary>
    /// Saves the score, a life bonus such as 85 life → 8500, and the level name. It unlocks skins
    /// for a hit-free level, advances the music slot, waits three seconds, then loads the next
    /// scene by level name.
    /// </summary>
    static IEnumerator EndLevel()
    {
        // Set Total Score To font level end
        PlayerPrefs.SetInt("Current_Score", Score);

        // Set Life Score To font level end
        PlayerPrefs.SetInt("Bonus_Life", Plane.LifePlayer * 100);
        PlayerPrefs.SetString("Level_Name", Plane.LevelName.text);

        // Unlock Skins
        if (unlockYellowSkin)
        {
            PlayerPrefs.SetInt("SkinBlackYellow", 1);
        }
        // The blue skin also needs a hit-free run, but only in the Boss_2 scene.
        if (unlockBlueSkin)
        {
            if (SceneManager.GetActiveScene().name.Equals("Boss_2"))
            {
                PlayerPrefs.SetInt("SkinBlue", 1);
            }
        }

        White_Gradien.Play("White_Gradien_R");

        // MusicTime cycles through 1, 2 and 3. A stored 3 becomes 4 and is reset to 1, and an
        // unset key reads 0 and becomes 1.
        int timeMusic = PlayerPrefs.GetInt("MusicTime") + 1;

        if (timeMusic == 4)
        {
            // Reset To Music 1
            PlayerPrefs.SetInt("MusicTime", 1);
        }
        else
        {
            // Turn Next Song
            PlayerPrefs.SetInt("MusicTime", timeMusic);
        }
        // The three-second wait lets the white fade and the music fade play before the scene
        // loads.
        yield return new WaitForSeconds(3);

        // Each load branch zeroes Score and then yields every frame until the asynchronous load
        // reports done.
        if (LevelName.text.Contains("Run_"))
        {

            Score = 0;
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("End_Level_Infinit");
            while (!asyncLoad.isDone)
            {
                yield return null;
            }
        }

        // The listed level names lead to their own cinematic, ending or menu scene; any other name
        // goes to End_Level.
        if (Plane.LevelName.text.Equals("Level_1_1"))
        {
            Score = 0;
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Cinematic_Level_1_2");
            while (!asyncLoad.isDone)
            {
                yield return null;
            }
        }
        else if (Plane.LevelName.text.Equals("Boss_1"))
        {
            Score = 0;
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Cinematic_Level_1_16");
            while (!asyncLoad.isDone)
            {
                yield return null;
            }
        }
        else if (Plane.LevelName.text.Equals("Level_3_9"))
        {
            Score = 0;
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Cinematic_Level_3_10");
            while (!asyncLoad.isDone)
            {
                yield return null;
            }
        }
        else if (Plane.LevelName.text.Equals("Level_5_15"))
        {
            Score = 0;
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Cinematic_Level_5_14");
            while (!asyncLoad.isDone)
            {
                yield return null;
            }
        }
        else if (Plane.LevelName.text.Equals("Boss_5"))
        {
            Score = 0;
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Cinematic_Level_5_16");
            while (!asyncLoad.isDone)
            {
                yield return null;
            }
        }
        else if (Plane.LevelName.text.Equals("Noel"))
        {
            Score = 0;
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("End_Level_Noel");
            while (!asyncLoad.isDone)
            {
                yield return null;
            }
        }
        else if (Plane.LevelName.text.Equals("Nebuleuse"))
        {
            Score = 0;
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Menu");
            while (!asyncLoad.isDone)
            {
                yield return null;
            }
        }
        else
        {
            Score = 0;
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("End_Level");
            while (!asyncLoad.isDone)
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Ends an endless run from other scripts. Unlike StartEndLevel, its coroutine saves only the
    /// level name, not the score, life bonus or skin unlocks.
    /// </summary>
    public static void EndInfinitRun()
    {
        instance.StartCoroutine(EasyFadeIn.FadeOut(musics, 1.2f));
        instance.StartCoroutine(EndLevelInfinit());
    }

    /// <summary>
    /// Saves the level name, plays the white fade, waits three seconds, zeroes Score and loads the
    /// endless-run summary scene.
    /// </summary>
    static IEnumerator EndLevelInfinit()
    {

        PlayerPrefs.SetString("Level_Name", Plane.LevelName.text);

        White_Gradien.Play("White_Gradien_R");

        yield return new WaitForSeconds(3);

        Score = 0;
        SceneManager.LoadScene("End_Level_Infinit");
    }
}
