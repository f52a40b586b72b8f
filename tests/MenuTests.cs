/*
 * Tests of the main menu, each driving the game as a player would: Start writes an optional
 * hand-made save to the per-test PlayerPrefs file and starts the game, Run passes command strings
 * to the player one at a time and in order, and the test then reads scene objects by path and
 * checks PlayerPrefs or GestionData. GestionData is reset and Random is seeded in the base
 * constructor, so tests do not share state. A test also fails if Host records any error.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// One string with embedded newlines, so WriteAllLines puts it in the file as six separate
    /// lines, and any extra arguments to Start follow it as further lines.
    /// </summary>
    const string Saved = "FirstLaunchGame=1\nFront=NoIMG\nRight_Top=NoIMG\nLeft_Top=NoIMG\nLanguage=english\nSensibility=3";

    [Fact]
    public void FirstLaunchWritesTheDefaultsAndASecondStartKeepsThem()
    {
        Start();
        Assert.Equal("NoIMG", PlayerPrefs.GetString("Front"));
        Assert.Equal(3, PlayerPrefs.GetInt("Sensibility"));
        // Only the combination is pinned, so defaults such as 1+1-1 or 1+0-0 both pass.
        Assert.Equal(1, PlayerPrefs.GetInt("Vibrate") + PlayerPrefs.GetInt("ParticleEffet") - PlayerPrefs.GetInt("NotifReport"));
        Assert.Equal("english", PlayerPrefs.GetString("Language"));
        Assert.True(File.Exists(Path.Combine(dataPath, "objects.dat")));
        Assert.Equal("0", Get<Text>("txt_price_craft").text);
        Assert.True(Find("NotifReport").activeSelf);

        PlayerPrefs.SetInt("Sensibility", 5);
        // Both keys are changed before the second Start, so the kept value of 5 shows the defaults
        // were not written again, and the background reads the new key.
        PlayerPrefs.SetInt("Zerora", 2);
        Start();
        Assert.Equal(5, PlayerPrefs.GetInt("Sensibility"));
        Assert.Equal("Players/Background_Menu_Z", Get<SpriteRenderer>("Background").sprite.name);
    }

    [Fact]
    public void FirstLaunchOnAFrenchSystemIsInFrench()
    {
        // This replaces the en_US value set by the base constructor for this test only, because
        // the next test's constructor sets it again.
        System.Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
        Start();
        Assert.Equal("french", PlayerPrefs.GetString("Language"));
        Assert.Equal("Jouer", Get<Text>("Text_Btn_Play").text);
    }

    [Fact]
    public void MenuButtonsPlayTheirPanelsAndTheClick()
    {
        Start();
        Run("send Change_Scene Btn_Garage");
        Assert.Equal("Buttons_Garage", Get<Animator>("Btn_Garage").state);
        Assert.Equal("Buttons_Menu_R", Get<Animator>("Buttons_Menu").state);
        Assert.True(Get<AudioSource>("Clic_Sound").isPlaying);
        Run("send Change_Scene Options", "send Change_Scene Back_Options");
        Assert.Equal("Buttons_Options_R", Get<Animator>("Buttons_Options").state);
        Assert.Equal("Zoom_Menu_Smooth_R", Get<Animator>("Background_Menu").state);
    }

    [Fact]
    public void ChangingTheLanguageReloadsTheMenuInIt()
    {
        Start();
        Assert.Equal("Play", Get<Text>("Text_Btn_Play").text);
        // The text is checked only after the wait, because the menu is read in the new language
        // after the reload.
        Run("send Change_Scene ChangeLanguage spanish", "wait 2.1");
        Assert.Equal("spanish", PlayerPrefs.GetString("Language"));
        Assert.Equal("Jugar", Get<Text>("Text_Btn_Play").text);
        Assert.Equal("Volver", Get<Text>("Text_Btn_Back3").text);
    }

    [Fact]
    public void LevelSelectShowsTheUnlockedLevelsWithTheirStars()
    {
        // Level_1_3 has no key in this save, so it is expected to be locked and to have no label.
        Start(Saved, "Level_1_2=1", "StarsLevel_1_1=3_Stars", "Run_11111=1");
        Assert.True(Get<Button>("Level_1_2").interactable);
        Assert.Equal("2", Get<Text>("Level_1_2/Level").text);
        Assert.Equal("1", Get<Text>("Run_11111/Level").text);
        Assert.False(Get<Button>("Level_1_3").interactable);
        Assert.Equal("", Get<Text>("Level_1_3/Level").text);
        Assert.NotNull(Find("Level_1_1/3_Stars(Clone)"));

        // Le doigt levé, la barre glisse vers le chapitre le plus proche
        Run("set ScrollbarSelectChapter 0.2", "wait 0.5");
        // The bar starts at 0.2 and must end above 0.25, so it has moved on its own rather than
        // stayed where it was set.
        Assert.True(Get<Scrollbar>("ScrollbarSelectChapter").value > 0.25f);
        Assert.Null(Find("Level_1_1/Lock"));
        Run("set ScrollbarSelectChapter 0.3", "touch 0 0");
        // With a touch held the value stays exactly 0.3, so the snap is expected only once no
        // finger is down.
        Assert.Equal(0.3f, Get<Scrollbar>("ScrollbarSelectChapter").value);
    }

    [Fact]
    public void OptionsToggleSoundMusicSensitivityAndHand()
    {
        Start(Saved);
        // Saved has no Sound or Music key, so one toggle each is expected to store 1 and mute the
        // matching AudioSource.
        Run("send Control_Options SoundEvent", "send Control_Options MusicEvent");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("Buttons/PictoSon_Desactive", Get<Image>("BtnSound").sprite.name);
        Assert.Equal(0, Get<AudioSource>("Clic_Sound").volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(0, Get<AudioSource>("Music_Background").volume);

        Run("set Sensibility 0.9", "wait 0.1");
        Assert.Equal(5, PlayerPrefs.GetInt("Sensibility"));
        Run("click RightyLefty");
        Assert.Equal(1, PlayerPrefs.GetInt("RightyLefty"));
        Assert.Equal("Lefty", Get<Text>("TextRightLeft").text);
    }

    [Fact]
    public void ReportsShowWhenUnlockedAndOpen()
    {
        // Report1 needs no key, Report3 is shown by its saved key, and Report4 has none, so it
        // stays hidden.
        Start(Saved, "NotifReport=1", "Report3=1");
        Assert.True(Find("Report1").activeSelf);
        Assert.True(Find("Report3").activeSelf);
        Assert.False(Find("Report4").activeSelf);
        Assert.Equal("The first enemies have fallen.", Get<Text>("Report2").text);

        Run("send Change_Scene Btn_Report");
        Assert.Equal(0, PlayerPrefs.GetInt("NotifReport"));
        Assert.False(Find("NotifReport").activeSelf);
        Run("send Change_Scene Btn_Report_Text Report3");
        Assert.Equal("Report_Text", Get<Animator>("Report3").state);
        Run("send Change_Scene Btn_Report_Text_Exit Report3");
        Assert.Equal("Report_Text_R", Get<Animator>("Report3").state);
    }

    [Fact]
    public void CraftingPaysOnlyWithEnoughComponents()
    {
        Start(Saved, "Level_1_2=1", "Component=50", "Boss_5=1");
        Run("send Change_Scene Btn_Garage", "click Control_Craft_V2/2");
        Assert.Equal("First GX", Get<Text>("Control_Craft_Valide/4").text);
        Assert.Equal("100", Get<Text>("Control_Craft_Valide/8").text);
        // 50 components against a price of 100, so the confirm button is disabled.
        Assert.False(Get<Button>("Control_Craft_Valide/14").interactable);
        // Sending the confirm message directly, without the button, must not spend anything
        // either.
        Run("send Change_Scene Btn_Garage_Craft_ValideCraft");
        Assert.Equal(50, PlayerPrefs.GetInt("Component"));
        Assert.False(Get<Button>("Control_Craft_V2/3").interactable); // Buf-92 attend Level_1_10

        // Une quantite vide dans la sauvegarde compte pour 0
        GestionData.data.array_Object[0, 3] = "";
        // The empty quantity only takes effect once written to objects.dat, which the next Start
        // reads.
        GestionData.SaveFile();
        PlayerPrefs.SetInt("Component", 500);
        Start();
        Run("click Control_Craft_V2/2", "click Control_Craft_Valide/14");
        // 500 minus the price of 100 leaves 400, and the empty quantity becomes 1 after one craft.
        Assert.Equal(400, PlayerPrefs.GetInt("Component"));
        Assert.Equal("400", Get<Text>("txt_price").text);
        Assert.Equal("1", Get<Text>("Control_Craft_V2/2/6/1").text);
        Run("wait 2.1");
        Assert.Equal("1", Get<Text>("Control_Inventaire_V2/3/2/1").text);
        Assert.Equal("Buttons_Garage_Craft_Valide_R", Get<Animator>("Btn_Garage").state);

        // A new ObjectData loaded from disk shows that the craft was saved and not only held in
        // memory.
        GestionData.data = new ObjectData();
        GestionData.LoadFile();
        Assert.Equal("1", GestionData.objects[0, 3]);
        Assert.Equal("1", GestionData.objects[0, 5]);

        // La derniere ligne d'ObjectData a aussi son bouton
        PlayerPrefs.SetInt("Component", 9999);
        Start();
        Run("click Control_Craft_V2/18", "click Control_Craft_Valide/14");
        // 9999 drops to exactly 0, so the price of the last row is 9999.
        Assert.Equal(0, PlayerPrefs.GetInt("Component"));
        Assert.Equal("1", Get<Text>("Control_Craft_V2/18/6/1").text);
    }

    [Fact]
    public void GearIsEquippedFromTheInventoryAndGivenBack()
    {
        // The inventory is set up and saved before Start, since the constructor has already
        // replaced GestionData.data with a fresh ObjectData.
        GestionData.data.array_Object[0, 3] = "1";
        GestionData.data.array_Object[0, 5] = "1";
        GestionData.data.array_Object[16, 3] = "1";
        GestionData.data.array_Object[16, 5] = "1";
        GestionData.SaveFile();
        Start(Saved);
        Run("send Change_Scene Btn_Garage_Gear_Select Front", "click Control_Inventaire_V2/3");
        Assert.Equal("First GX", PlayerPrefs.GetString("Front"));
        // Column 5 goes to 0 while the item is equipped and back to 1 once it is removed, while
        // column 3 stays at 1.
        Assert.Equal("0", GestionData.objects[0, 5]);
        Assert.Equal("Gear/First GX", Get<Image>("Equiped_Gear_Front").sprite.name);
        Assert.Equal("EquipGear", Get<Animator>("Equiped_Gear_Front").state);
        Assert.False(Get<Button>("Control_Inventaire_V2/5").interactable);

        Run("send Change_Scene Btn_RemoveObjectPlane");
        Assert.Equal("NoIMG", PlayerPrefs.GetString("Front"));
        Assert.Equal("1", GestionData.objects[0, 5]);
        Assert.Equal("Gear/NoIMG", Get<Image>("Object_Gear_Front").sprite.name);

        // The short wait comes before the next slot is selected.
        Run("wait 0.1", "send Change_Scene Btn_Garage_Gear_Select Left_Top", "click Control_Inventaire_V2/4");
        Assert.Equal("Rainbow Otter", PlayerPrefs.GetString("Left_Top"));
    }

    [Fact]
    public void SkinsChangeWhenUnlockedAndTellHowOtherwise()
    {
        Start(Saved, "SkinHalloween=1");
        Run("click Control_Skins/Red");
        Assert.True(Find("Message_Lock_SkinBtn").activeSelf);
        Assert.Equal("Shoot down boss 1 within 16 seconds", Get<Text>("Message_Lock_SkinBtn/3").text);
        // A locked skin only shows the unlock condition and leaves the default texture in place.
        Assert.Equal("GreyBlue", PlayerPrefs.GetString("TexturePlane"));

        Run("click Control_Skins/Halloween");
        Assert.Equal("Halloween", PlayerPrefs.GetString("TexturePlane"));
        Assert.Equal("Texture_Yak/Halloween", Get<Image>("Base_Spr_Yak").sprite.name);
        Assert.True(Get<ParticleSystem>("smoke_garage").emission.enabled);
    }
}
