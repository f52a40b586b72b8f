/*
 * Plays the flying scenes through the shared test host: story levels, the endless run, bosses, the
 * Christmas waves, the pause menu and gear mounted on the plane. Each test starts from the same
 * saved preferences, changes scene with "send Change_Scene" and a 2.1 s wait, then steers with
 * "touch" drags and lets time pass with "wait" before checking positions, texts, animator states
 * and stored preferences.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlyingTests : GameTest
{
    const string Saved = "FirstLaunchGame=1\nFront=NoIMG\nRight_Top=NoIMG\nLeft_Top=NoIMG\nLanguage=english\nSensibility=3\nTexturePlane=GreyBlue\nVibrate=0";

    /// <summary>
    /// Reads life from the gauge's height: the tests treat a lower y as less life.
    /// </summary>
    static float Life => Find("Life").transform.position.y;

    [Fact]
    public void AStoryLevelIsSteeredShotThroughAndEnds()
    {
        Start(Saved, "Level_1_2=1");
        Run("send Change_Scene Btn_PlayGame Level_1_2", "wait 2.1");
        Assert.Equal("Levels", Scene);
        Assert.Equal("Level_1_2", Get<Text>("Level_Name").text);
        Assert.Equal("Texture_Yak/GreyBlue", Get<SpriteRenderer>("Plane").sprite.name);

        // The moves fit a relative drag of 0.006 per pixel clamped to the play area: 100 gives x
        // 0.6, 1000 more would give 6.6 but stops at 2.9 (and y at -4.4), and -483.3333 takes 2.9
        // back to 0.
        Run("touch 100 0");
        Assert.Equal(0.6f, Find("Plane").transform.position.x, 3);
        Run("touch 1000 -1000");
        Assert.Equal(new Vector2(2.9f, -4.4f), (Vector2)Find("Plane").transform.position);
        Run("touch -483.3333 233.3333");
        Assert.Equal(0, Find("Plane").transform.position.x, 2);

        float life = Life;
        Run("wait 70");
        // After 70 s the score, the components picked up and the lost life show that both shooting
        // and hits took place.
        Assert.True(Plane.Score >= 500);
        Assert.True(int.Parse(Get<Text>("Current_Component").text) > 0);
        Assert.True(Life < life);

        // Un niveau quitté par la pause ne garde pas son score
        Run("click BtnPause", "click BtnMenu", "wait 2.1", "send Change_Scene Btn_PlayGame Level_1_2", "wait 2.1");
        // Leaving through the pause menu and starting again resets Plane.Score to 0.
        Assert.Equal(0, Plane.Score);
        Run("wait 140");
        Assert.Equal("End_Level", Scene);
        // The second attempt, left to run for 140 s, reaches End_Level with at least 3000 points
        // and leaves MusicTime at 2.
        Assert.True(PlayerPrefs.GetInt("Current_Score") >= 3000);
        Assert.Equal(2, PlayerPrefs.GetInt("MusicTime"));
    }

    [Fact]
    public void BackgroundsFollowTheChapterAndItsHalf()
    {
        Start(Saved);
        Run("send Change_Scene Btn_PlayGame Level_2_3", "wait 2.1");
        // Level 2_3 swaps the clouds for blizzards and tints the first background; a blizzard must
        // fall within half a second.
        Assert.False(Find("Clouds").activeSelf);
        Assert.True(Find("Blizzards").activeSelf);
        Assert.Equal(new Color(154 / 255f, 238 / 255f, 1, 1), Get<SpriteRenderer>("Background_1").color);
        var blizzard = Find("Blizzard").transform.position;
        Run("wait 0.5");
        Assert.True(Find("Blizzard").transform.position.y < blizzard.y);

        // Level 1_12 brings the clouds back and tints the second background and the clouds
        // instead.
        Run("send Paused Btn_Menu", "wait 2.1", "send Change_Scene Btn_PlayGame Level_1_12", "wait 2.1");
        Assert.True(Find("Clouds").activeSelf);
        Assert.False(Find("Blizzards").activeSelf);
        Assert.Equal(new Color(120 / 255f, 57 / 255f, 82 / 255f, 1), Get<SpriteRenderer>("Background_2").color);
        Assert.Equal(new Color(136 / 255f, 153 / 255f, 153 / 255f, 1), Get<SpriteRenderer>("Clouds_1").color);
    }

    [Fact]
    public void PauseStopsEverythingUntilResumedAndSetsTheOptions()
    {
        Start(Saved);
        // The pause click comes 3 s into the run, so bullets and metres already exist when the
        // freeze starts.
        Run("send Change_Scene Btn_InfinitPlayGame Run_1", "wait 2.1", "wait 3", "click BtnPause", "wait 0.1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Find("SpawnMenuPause").transform.position, Find("MenuPause").transform.position);
        var meter = Get<Text>("Meter").text;
        var bullets = Host.SceneObjects.Count(o => o.name == "Fire(Clone)");
        // While timeScale is 0, two seconds and a drag of 300 change neither the meter, the bullet
        // count nor the plane's x.
        Run("wait 2", "touch 300 0");
        Assert.Equal(meter, Get<Text>("Meter").text);
        Assert.Equal(bullets, Host.SceneObjects.Count(o => o.name == "Fire(Clone)"));
        Assert.Equal(0, Find("Plane").transform.position.x);

        // Each option is set on its control and then its handler is sent: a scrollbar value of 0.1
        // is stored as Sensibility 1, the toggle turns vibration on, Sound becomes 1, the music
        // volume drops to 0 and the hand switches to Lefty.
        Run("set Sensibility 0.1", "send Paused ChangeValueScrollbar", "set ActivationToggle true", "send Paused VibrateActive",
            "send Paused SoundEvent", "send Paused MusicEvent", "click RightyLefty");
        Assert.Equal(1, PlayerPrefs.GetInt("Sensibility"));
        Assert.Equal(1, PlayerPrefs.GetInt("Vibrate"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0, Get<AudioSource>("Music_Background").volume);
        Assert.Equal(1, PlayerPrefs.GetInt("RightyLefty"));
        // Switching to Lefty moves the icon panel to the right, past x 1.6.
        Assert.True(Find("Content_Icon").transform.position.x > 1.6f);
        Assert.Equal("Lefty", Get<Text>("Paused/TextRightLeft").text);

        // Back restores timeScale 1, and the meter moves again within a second.
        Run("click BtnBack", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.NotEqual(meter, Get<Text>("Meter").text);
    }

    [Fact]
    public void EquippedGearIsMountedAndFiresAndTheShieldTakesFiveHits()
    {
        // The right slot gets the Protecc shield and the left slot First GX in place of NoIMG.
        Start(Saved.Replace("Right_Top=NoIMG", "Right_Top=Present-Protecc").Replace("Left_Top=NoIMG", "Left_Top=First GX"));
        Run("send Change_Scene Btn_InfinitPlayGame Run_1", "wait 2.1", "wait 0.5");
        Assert.NotNull(Find("PlaneLeftTop/First GX(Clone)"));
        // Bullets at x -0.4 come from the left-top gear, and the shield sits 0.5 above the
        // right-top mount.
        Assert.Contains(Host.SceneObjects, o => o.name == "Fire(Clone)" && System.Math.Abs(o.transform.position.x + 0.4f) < 0.01f);
        var shield = Find("Protecc_Plane(Clone)");
        Assert.Equal(Find("PlaneRightTop").transform.position.y + 0.5f, shield.transform.position.y, 3);

        float life = Life;
        Run("wait 20");
        // After 20 s the shield has broken, its collider is off and the life gauge has not moved,
        // so the shield took the hits.
        Assert.Equal("Protecc_Destroy", shield.GetComponent<Animator>().state);
        Assert.False(shield.GetComponent<Collider2D>().enabled);
        Assert.Equal(life, Life);
        Run("wait 10");
        // Ten seconds later the _R state plays and the collider is back on.
        Assert.Equal("Protecc_Destroy_R", shield.GetComponent<Animator>().state);
        Assert.True(shield.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void TheFirstBossIsBeatenAndItsCinematicFollows()
    {
        Start(Saved, "Boss_1=1", "MusicTime=2");
        Run("send Change_Scene Btn_PlayGame Boss_1", "wait 2.1", "wait 20");
        // The warning plays 20 s into the boss level; 5 s later the boss is there and its life bar
        // is already below full.
        Assert.Equal("WARNING_Effect", Get<Animator>("WARNING").state);
        Run("wait 5");
        var boss = Find("XtremChavotV2(Clone)");
        Assert.True(Find("XtremChavotV2(Clone)/Life_Boss").transform.localScale.x < 1);
        // Each giant laser sits on its gear.
        Assert.Equal(Find("XtremChavotV2(Clone)/GearLeft").transform.position, Find("XtremChavotV2(Clone)/GiantLaserLeft").transform.position);
        Run("wait 5");
        // == null is true for a destroyed object, so this checks that the boss was destroyed.
        Assert.True(boss == null);
        Assert.Equal(1, PlayerPrefs.GetInt("SkinRed"));
        // Beating the boss unlocks the red skin and, 6.1 s later, its cinematic, with MusicTime
        // raised from 2 to 3.
        Run("wait 6.1");
        Assert.Equal("Cinematic_Level_1_16", Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("MusicTime"));
    }

    [Fact]
    public void DyingInALevelEndsInGameOverWhichContinuesTheBoss()
    {
        Start(Saved);
        // After the drag the plane is left for 40 s until it dies; Game_Over names the level so
        // Continue can restart that boss.
        Run("send Change_Scene Btn_PlayGame Boss_2", "wait 2.1", "touch 0 800", "wait 40");
        Assert.Equal("Game_Over", Scene);
        Assert.Equal("Boss_2", Get<Text>("Level_Name").text);
        Run("send GameOver_Script Btn_Continue", "wait 2.1");
        Assert.Equal("Boss_2", Scene);
        Run("send Paused Btn_Menu", "wait 2.1");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void ARunCountsMetresUntilDeathAndKeepsTheBest()
    {
        Start(Saved, "MeterRunRun_1=100");
        Run("send Change_Scene Btn_InfinitPlayGame Run_1", "wait 2.1");
        int start = Get<Control_InfinitRun>("Control_InfinitRun").MeterSecond;
        Run("wait 1");
        // One second adds 180 m to the meter's starting value.
        Assert.Equal(start + 180 + "m", Get<Text>("Meter").text);
        Run("touch 0 800", "wait 40");
        Assert.Equal("End_Level_Infinit", Scene);
        int metres = PlayerPrefs.GetInt("MeterRun");
        Assert.Equal(metres + "m", Get<Text>("BestMeterRun").text);
        // The best for Run_1, preset to 100, now equals this run's distance and is the one shown.
        Assert.Equal(metres, PlayerPrefs.GetInt("MeterRunRun_1"));

        PlayerPrefs.SetInt("MeterRun", 25000);
        PlayerPrefs.SetInt("MeterRunRun_1", 30000);
        // A run of 25000 below a best of 30000 keeps and shows the best, and it unlocks the
        // BlackWhite skin.
        Host.LoadScene("End_Level_Infinit");
        Assert.Equal("30000m", Get<Text>("BestMeterRun").text);
        Assert.Equal(1, PlayerPrefs.GetInt("SkinBlackWhite"));
        Run("send Control_EndRun Btn_Menu", "wait 2.1");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void ChristmasWavesFollowOneAnotherUntilTheLastEnemyIsShot()
    {
        Start(Saved);
        Run("send Change_Scene Btn_PlayGame Noel", "wait 2.1", "wait 30");
        var noel = Get<Gestion_Noel>("Spawner");
        // After 30 s at least four waves have started and presents have been collected.
        Assert.True(noel.nextWave >= 4);
        Assert.True(int.Parse(Get<Text>("Current_Component").text) > 0);
        // Au bord de l'écran, l'avalanche coûte de la vie (pendant la vague 5, qui ne lâche rien)
        Run("wait 18");
        float life = Life;
        // The drag of -2000 pins the plane to the left edge, and 483.3333 (2.9 at 0.006 per pixel)
        // brings it back to the centre.
        Run("touch -2000 0", "wait 1", "touch 483.3333 0");
        Assert.True(Life < life);
        Run("wait 150");
        // After 150 more seconds the wave counter stands at 11; the drag of 417 then lines up with
        // the last enemy, whose end leads to End_Level_Noel within 12 s.
        Assert.Equal(11, noel.nextWave);
        Run("touch 417 0", "wait 12");
        Assert.Equal("End_Level_Noel", Scene);
        // At least 23 presents are shown, and the stored components reach 100 or more.
        Assert.True(int.Parse(Get<Text>("Presents").text) >= 23);
        Assert.True(PlayerPrefs.GetInt("Component") >= 100);
    }
}
