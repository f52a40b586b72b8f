/*
 * Drives the end-of-level, cinematic, event and secret-code scenes through the shared test host
 * and checks the stored preferences, scene names, texts and animator states they leave behind.
 * Each test calls Start with a saved-preferences text of key=value lines plus extra pairs for its
 * case, then moves on with Host.LoadScene or Run commands such as "wait", "send" and "click",
 * asserting after each step. Later parts of a test keep the preferences left by earlier parts.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AfterTests : GameTest
{
    /// <summary>
    /// Newline-separated key=value pairs: no gear in the Front, Right_Top and Left_Top slots
    /// (NoIMG), English text, Sensibility 3, the GreyBlue plane texture and vibration off.
    /// </summary>
    const string Saved = "FirstLaunchGame=1\nFront=NoIMG\nRight_Top=NoIMG\nLeft_Top=NoIMG\nLanguage=english\nSensibility=3\nTexturePlane=GreyBlue\nVibrate=0";

    [Fact]
    public void TheEndOfALevelCountsKeepsTheBestStarsAndLeadsToTheBoss()
    {
        // The run of level 1_15 earned 10 components on top of 5 saved, and the level already
        // holds 3 stars, which the end screen must keep.
        Start(Saved, "Level_Name=Level_1_15", "Current_Score=4000", "Bonus_Life=7600", "Current_Component=10", "Component=5",
            "StarsLevel_1_15=3_Stars", "countAds=1");
        Host.LoadScene("End_Level");
        // Une pub pas encore chargee garde le compte jusqu'a ce qu'elle se montre
        var end = Get<End_Level_Script>("End_Level_Script");
        end.interstitial = new InterstitialAd("unit");
        // With countAds at 1 the end screen raises it to 2 within 0.1 s; the ad is loaded only
        // after that check, so the reset to 0 is only seen after the later 4.1 s wait.
        Run("wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("countAds"));
        end.interstitial.LoadAd(new AdRequest.Builder().Build());
        Assert.Equal("4000", Get<Text>("Score").text);
        Assert.Equal("10 + 11 Bonus", Get<Text>("Component").text);
        // The total is 5 saved + 10 earned + 11 bonus = 26, and the same sum is written back to
        // Component.
        Assert.Equal("26", Get<Text>("TotalComponent").text);
        Assert.Equal(26, PlayerPrefs.GetInt("Component"));
        Assert.Equal("3_Stars", PlayerPrefs.GetString("StarsLevel_1_15"));
        // After level 1_15 the stored next level is the first boss, and that boss is unlocked with
        // a 1.
        Assert.Equal("Boss_1", PlayerPrefs.GetString("Level_Name"));
        Assert.Equal(1, PlayerPrefs.GetInt("Boss_1"));
        // The Halloween unlock banner stays hidden after an ordinary level; the Halloween test
        // expects it shown.
        Assert.False(Find("Unlock_Halloween").activeSelf);
        Run("wait 4.1");
        Assert.Equal(0, PlayerPrefs.GetInt("countAds"));
        // After the star animation the image shows the 3-star sprite, matching the grade that was
        // kept.
        Assert.Equal("Stars/3_Stars_Lite", Get<Image>("Stars").sprite.name);
        Run("send End_Level_Script Btn_Next", "wait 2.1");
        Assert.Equal("Boss_1", Scene);

        // Apres le 5_15, sa cinematique mene au boss 5, qui s'ouvre aussi dans la selection
        PlayerPrefs.SetString("Level_Name", "Level_5_15");
        // Only Level_Name changes; loading End_Level again runs its end logic at once, as the
        // immediate Boss_5 check shows.
        Host.LoadScene("End_Level");
        Assert.Equal(1, PlayerPrefs.GetInt("Boss_5"));
        Run("send End_Level_Script Btn_Next", "wait 2.1");
        Assert.Equal("Cinematic_Level_5_15", Scene);
    }

    [Fact]
    public void ABossEndUnlocksTheNextChapterAndItsCinematic()
    {
        // A boss end with a bonus life of 900 records one star and unlocks the next chapter's
        // first level, a run and a skin.
        Start(Saved, "Level_Name=Boss_1", "Bonus_Life=900");
        Host.LoadScene("End_Level");
        Assert.Equal(1, PlayerPrefs.GetInt("Level_2_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Run_11111"));
        Assert.Equal(1, PlayerPrefs.GetInt("SkinBlackPink"));
        Assert.Equal("1_Stars", PlayerPrefs.GetString("StarsBoss_1"));
        Run("send End_Level_Script Btn_Next", "wait 2.1");
        Assert.Equal("Cinematic_Level_2_1", Scene);
    }

    [Fact]
    public void AReportUnlockedAtALevelEndShowsAndOpens()
    {
        Start(Saved, "Level_Name=Level_1_2", "Bonus_Life=9000");
        Host.LoadScene("End_Level");
        // Level 1_2 unlocks report 3; its notification is active after a short wait and
        // NotifReport is set to 1.
        Run("wait 0.1");
        Assert.True(Find("Notif_Report").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Report3"));
        Assert.Equal(1, PlayerPrefs.GetInt("NotifReport"));
        Run("send Report_EndLevel BtnReport");
        // Opening plays the report's text animation and moves the report onto the spawn point;
        // closing plays the state with the _R suffix.
        Assert.Equal("Report_Text", Get<Animator>("AllReports/Report 3").state);
        Assert.Equal(Find("PositionSpawnReport").transform.position, Find("AllReports/Report 3").transform.position);
        Run("send Report_EndLevel BtnReportClose");
        Assert.Equal("Report_Text_R", Get<Animator>("AllReports/Report 3").state);
    }

    [Fact]
    public void ChristmasRewardsFollowThePresents()
    {
        // 60 presents turn the saved 10 components into 310 as soon as the scene loads.
        Start(Saved, "Current_Component=60", "Component=10");
        Host.LoadScene("End_Level_Noel");
        Assert.Equal("60", Get<Text>("Presents").text);
        Assert.Equal(310, PlayerPrefs.GetInt("Component"));
        Run("wait 10");
        Assert.Equal("Recompence_Gagne", Get<Animator>("Reward_2").state);
        // An empty state means Reward_3's animator never played, so 60 presents reach the second
        // reward but not the third.
        Assert.Equal("", Get<Animator>("Reward_3").state);

        PlayerPrefs.SetInt("Current_Component", 133);
        Host.LoadScene("End_Level_Noel");
        // Reloading with 133 presents adds 650 to the 310 left by the first part and unlocks the
        // Christmas skin.
        Assert.Equal(960, PlayerPrefs.GetInt("Component"));
        Assert.Equal(1, PlayerPrefs.GetInt("SkinNoel"));
        Run("wait 10", "send EndLevel_Noel Btn_Menu", "wait 2.1");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void ACinematicIsSkippedAndTenClicksOpenTheNebulaWhichEndsInTheMenu()
    {
        // With Music=1 the background volume is 0 during the cinematic; the second part sets Music
        // to 0 and the volume rises again.
        Start(Saved, "Music=1", "MusicTime=3");
        Run("send Change_Scene Btn_PlayGame Cinematic_Level_1_16", "wait 2.1");
        Assert.Equal(0, Get<AudioSource>("Music_Background").volume);
        // Skip takes the next level as its argument: it becomes Level_Name and the Levels scene is
        // loaded.
        Run("send Skip_Cinematic Skip Level_2_1", "wait 2.1");
        Assert.Equal("Levels", Scene);
        Assert.Equal("Level_2_1", PlayerPrefs.GetString("Level_Name"));

        PlayerPrefs.SetInt("Music", 0);
        Host.LoadScene("Cinematic_Level_1_2");
        // Nine clicks leave the cinematic in place; only the tenth changes scene.
        for (int i = 0; i < 9; i++) Run("click Button_Nabuleuse");
        Assert.Equal("Cinematic_Level_1_2", Scene);
        Run("click Button_Nabuleuse", "wait 2.1");
        Assert.Equal("Nebuleuse", Scene);
        // The nebula scene starts the music 116 s in and fades the volume from below 0.5 up to 1
        // within about a second.
        Assert.Equal(116, Get<AudioSource>("Music_Background").time);
        Assert.True(Get<AudioSource>("Music_Background").volume < 0.5f);
        Run("wait 1.1");
        Assert.Equal(1, Get<AudioSource>("Music_Background").volume);
        Run("wait 22");
        Assert.Equal("Menu", Scene);
        // The nebula returns to the menu on its own after 22 s, leaving MusicTime at 1.
        Assert.Equal(1, PlayerPrefs.GetInt("MusicTime"));
    }

    [Fact]
    public void HalloweenUnlocksItsSkinAndLeadsToTheMenu()
    {
        Start(Saved);
        Run("send Change_Scene Btn_PlayGame Halloween", "wait 2.1");
        // The plane shows no sprite in the Halloween level, although a story level shows the
        // stored GreyBlue texture.
        Assert.Null(Get<SpriteRenderer>("Plane").sprite);
        Run("wait 140");
        Assert.Equal("End_Level", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("SkinHalloween"));
        // Halloween ends on the ordinary End_Level scene, which this time shows the unlock banner
        // and whose Next button leads to the menu.
        Assert.True(Find("Unlock_Halloween").activeSelf);
        Run("send End_Level_Script Btn_Next", "wait 2.1");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void TheSecretCodeLeadsToZeroraAndTheEnd()
    {
        Start(Saved);
        Run("send Change_Scene Options");
        // Each '1' of the code sends MusicEvent and each '2' sends SoundEvent to the options
        // controller, one Run per press.
        foreach (var c in "11212221") Run(c == '1' ? "send Control_Options MusicEvent" : "send Control_Options SoundEvent");
        Run("wait 0.1");
        Assert.Equal("MenuC", Scene);
        Run("wait 3.1");
        Assert.Equal("Background_Black", Get<Animator>("Background").state);
        // The game reached from MenuC runs at double speed and spawns one of three player prefabs,
        // so the check accepts any of their clone names.
        Run("send MenuC PlayRealGame", "wait 0.1", "wait 16");
        Assert.Equal(2, Time.timeScale);
        Assert.NotNull(Find("PlayerSurprise(Clone)") ?? Find("PlayerSurprise1(Clone)") ?? Find("PlayerSurprise7(Clone)"));
        Run("wait 30");
        Assert.Equal("Speak", Scene);
        Run("wait 60");
        // The sequence ends by asking the application to quit and records the ending with Zerora
        // 1.
        Assert.True(Host.QuitRequested);
        Assert.Equal(1, PlayerPrefs.GetInt("Zerora"));

        // The same code now leads to End and Zerora becomes 2, which holds only if the 1 stored by
        // the first pass is still there.
        Start();
        Run("send Change_Scene Options");
        foreach (var c in "11212221") Run(c == '1' ? "send Control_Options MusicEvent" : "send Control_Options SoundEvent");
        Run("wait 0.1");
        Assert.Equal("End", Scene);
        Run("wait 80");
        Assert.True(Host.QuitRequested);
        Assert.Equal(2, PlayerPrefs.GetInt("Zerora"));
    }
}
