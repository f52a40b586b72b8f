// The player's builders for the scenes after a level, the cinematics and the secret scenes.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Cinematic scene names. Build sends any name its switch does not match to its default case,
    /// which looks the name up here. Each of these twelve names gets the same Cinematic setup, and
    /// a name missing from the list makes Build return false.
    /// </summary>
    static readonly string[] Cinematics =
    {
        "Cinematic_Level_1_2", "Cinematic_Level_1_16", "Cinematic_Level_2_1", "Cinematic_Level_2_9", "Cinematic_Level_3_1", "Cinematic_Level_3_10",
        "Cinematic_Level_4_1", "Cinematic_Level_4_16", "Cinematic_Level_5_14", "Cinematic_Level_5_15", "Cinematic_Level_5_16", "Cinematic_Level_16"
    };

    /// <summary>
    /// Each Name[N] entry makes Translations fill that Traduction array with N null slots and
    /// create no Text objects. "Btn_Back[11]" splits on ':', '[' and ']' into "Btn_Back", "11" and
    /// an empty part, and three parts select null.
    /// </summary>
    static readonly string[] NullArrays = { "Btn_Back[11]", "Btn_InfinitRun[5]", "Btn_Craft[2]", "Txt_LockLevelObject[15]" };

    /// <summary>
    /// Puts the null arrays ahead of the scene's own fields and hands the joined list to the params
    /// overload. A lone string[] argument binds to that overload in its normal form, which C#
    /// prefers over this one's expanded form, so the call does not recurse.
    /// </summary>
    static Traduction Translations(string[] arrays, params string[] fields)
    {
        var all = new string[arrays.Length + fields.Length];
        arrays.CopyTo(all, 0);
        fields.CopyTo(all, arrays.Length);
        return Translations(all);
    }

    static void EndLevel()
    {
        var gradient = Add<Animator>("Gradien_White");
        var end = Script<End_Level_Script>();
        end.LevelName = Add<Text>("Level_Name");
        end.Score = Add<Text>("Score");
        end.Component = Add<Text>("Component");
        end.HealBonus = Add<Text>("HealBonus");
        end.TotalComponent = Add<Text>("TotalComponent");
        end.MeterRun = Add<Text>("MeterRun");
        end.WhiteGradien = gradient;
        end.SprStars = Add<Image>("Stars");
        end.SprStars.gameObject.AddComponent<Animator>();
        Obj("Unlock_Halloween");

        var report = Script<Report_EndLevel>();
        report.NotifReport = Obj("Notif_Report");
        report.AllReports = Obj("AllReports");
        // Eighteen children named "Report 1" to "Report 18", with a space, all under AllReports.
        for (int i = 1; i <= 18; i++) Add<Animator>("Report " + i, report.AllReports.transform);
        report.ReportName = Add<Text>("Report_Name");
        report.ReportName.text = "Report 1";
        // Both scripts hold the same Level_Name Text, so the scene has one such object.
        report.LevelName = end.LevelName;
        report.PositionSpawnReport = Obj("PositionSpawnReport").transform;

        Translations(NullArrays, "Txt_Score", "Txt_CompenentGained", "Txt_HealtBonus", "Txt_TotalCompenent", "Txt_ReportUnlock", "Btn_Menu", "Btn_Next");
    }

    static void GameOver()
    {
        var over = Script<GameOver_Script>();
        over.LevelName = Add<Text>("Level_Name");
        // The Destroy_Explosion object is built in the scene and passed to Prefab, and Explosion
        // holds what Prefab returns.
        over.Explosion = Prefab(Script<Destroy_Explosion>().gameObject);
        over.WhiteGradien = Add<Animator>("Gradien_White");
        Translations(NullArrays, "Btn_Menu");
    }

    static void EndRun()
    {
        var end = Script<Control_EndRun>();
        end.LevelName = Add<Text>("Level_Name");
        end.MeterRun = Add<Text>("MeterRun");
        end.BestMeterRun = Add<Text>("BestMeterRun");
        end.WhiteGradien = Add<Animator>("Gradien_White");
        Translations(NullArrays, "Txt_Meter", "Txt_BestMeter", "Btn_Menu");
    }

    static void EndNoel()
    {
        var end = Script<EndLevel_Noel>();
        end.gauge = Obj("Gauge");
        // The gauge starts with a height scale of zero.
        end.gauge.transform.localScale = new Vector3(1, 0, 1);
        end.cadeau_recup_text = Add<Text>("Presents");
        end.cadeau_1 = Add<Animator>("Reward_1");
        end.cadeau_2 = Add<Animator>("Reward_2");
        end.cadeau_3 = Add<Animator>("Reward_3");
        end.cadeau_4 = Add<Animator>("Reward_4");
        end.WhiteGradien = Add<Animator>("Gradien_White");
        // "Txt_CompenentGainedChrismas:3" gives an array of three Texts, named
        // Text_Txt_CompenentGainedChrismas0 to 2.
        Translations(NullArrays, "Txt_TitleChristmasEvent", "Txt_PresentGained", "Txt_SkinChrismaxUnlock", "Txt_CompenentGainedChrismas:3", "Btn_Menu");
    }

    static void Cinematic()
    {
        Add<AudioSource>("Music_Background");
        var skip = Script<Skip_Cinematic>();
        skip.WhiteGradien = Add<Animator>("Gradien_White");
        skip.click_nebula_anim = Add<Animator>("Flash");
        // The skip button's click is wired in code to Skip_Cinematic.click, on the same instance
        // that holds the Flash and gradient animators.
        Add<Button>("Button_Nabuleuse").onClick.AddListener(skip.click);
    }

    static void Secret(string scene)
    {
        // Only the four names that Build routes here are handled; any other name builds nothing.
        switch (scene)
        {
            case "MenuC":
                Script<MenuC>().Background = Add<Animator>("Background");
                break;
            case "Level_13321123121":
                Script<SpawnZerora>();
                break;
            case "Speak":
                var speak = Script<Speak>();
                speak.Message = Add<Text>("Message");
                speak.Message.text = "...";
                speak.Message1 = Add<Image>("Message1");
                speak.Message2 = Add<Image>("Message2");
                speak.Message3 = Add<Image>("Message3");
                speak.LilyaZ = Add<Animator>("LilyaZ");
                break;
            case "End":
                var end = Script<Speak_End>();
                end.Message = Add<Text>("Message");
                end.LilyaZ = Add<Animator>("LilyaZ");
                break;
        }
    }
}
