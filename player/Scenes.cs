// The player's scene builders (there are no scene files): each scene gets only the objects that its scripts look
// up, hold in public fields or walk by child index, with the field values, tags, colliders and prefabs that its
// Inspector would set. An object that holds a script is named after it, unless a script finds it by another name.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Returns true once it has built the named scene, and false when the name is neither in the
    /// switch nor in Cinematics. For example, "Cinematic_Level_2_9" falls to the default case, is
    /// found in the list and gets Cinematic, while "Level_1_2" matches nothing and gives false.
    /// </summary>
    public static bool Build(string scene)
    {
        switch (scene)
        {
            case "Menu": Menu(); return true;
            case "Levels": case "Level_1_1": case "Halloween": case "Noel": case "Nebuleuse": case "Run":
            case "Boss_1": case "Boss_2": case "Boss_3": case "Boss_4": case "Boss_5":
                Flying(scene); return true;
            case "End_Level": EndLevel(); return true;
            case "Game_Over": GameOver(); return true;
            case "End_Level_Infinit": EndRun(); return true;
            case "End_Level_Noel": EndNoel(); return true;
            case "MenuC": case "Level_13321123121": case "Speak": case "End":
                Secret(scene); return true;
            default:
                // Array.IndexOf gives -1 for a name that is not in the list.
                if (System.Array.IndexOf(Cinematics, scene) < 0) return false;
                Cinematic(); return true;
        }
    }

    /// <summary>
    /// Without a parent the object stays at the scene's root.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// Each call creates a new object, so two calls with one name give two objects of that name.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

    static T Script<T>(Transform parent = null) where T : MonoBehaviour => Add<T>(typeof(T).Name, parent);

    // The Traduction's texts: one object for each field, and arrays of the sizes that ChangerLangue walks,
    // of texts (Name:N) or of empty slots (Name[N])
    static Traduction Translations(params string[] fields)
    {
        // Each field must name a public field of Traduction. GetField returns null for any other
        // name and the SetValue call then throws, and int.Parse throws if the count is not a
        // number.
        var traduction = Script<Traduction>();
        foreach (var field in fields)
        {
            // "Txt_LockLevelObject:15" splits into two parts and gives fifteen Texts,
            // Text_Txt_LockLevelObject0 to 14. "Btn_Play" stays one part and gives one Text named
            // Text_Btn_Play.
            var parts = field.Split(':', '[', ']');
            var info = typeof(Traduction).GetField(parts[0]);
            if (parts.Length == 1) info.SetValue(traduction, Add<Text>("Text_" + field));
            else info.SetValue(traduction, Enumerable.Range(0, int.Parse(parts[1])).Select(i => parts.Length == 3 ? null : Add<Text>("Text_" + parts[0] + i)).ToArray());
        }
        return traduction;
    }

    static void Menu()
    {
        // This one AudioSource is shared by Change_Scene and Control_Options.
        var music = Add<AudioSource>("Music_Background");
        Add<AudioSource>("Clic_Sound");
        Add<ParticleSystem>("smoke_garage");
        Add<ParticleSystem>("smoke_gear");
        Add<Animator>("Btn_Garage");
        Add<Text>("txt_price");
        Add<Text>("txt_price_craft");
        foreach (var part in new[] { "Front", "Right_Top", "Left_Top" })
        {
            Add<Image>("Object_Gear_" + part);
            Add<Image>("Equiped_Gear_" + part).gameObject.AddComponent<Animator>();
            Add<Image>("Base_Gear_" + part);
        }
        Add<Image>("Base_Spr_Yak");
        Add<Image>("Equiped_Spr_Yak");
        Add<Image>("Img_Button_Texture");

        var scene = Script<Change_Scene>();
        scene.Background_Menu = Add<Animator>("Background_Menu");
        scene.Buttons_Menu = Add<Animator>("Buttons_Menu");
        scene.Buttons_Level = Add<Animator>("Buttons_Level");
        scene.Buttons_Report = Add<Animator>("Buttons_Report");
        scene.Buttons_Options = Add<Animator>("Buttons_Options");
        scene.Buttons_Language = Add<Animator>("Buttons_Language");
        scene.Title = Add<Animator>("Title");
        scene.ParticleMenu = Add<Animator>("ParticleMenu");
        scene.ScrollbarSelectChapter = Add<Scrollbar>("ScrollbarSelectChapter");
        scene.Background = Add<SpriteRenderer>("Background");
        scene.NotifReport = Obj("NotifReport");
        scene.music = music;
        scene.PositionSpawnReport = Obj("PositionSpawnReport").transform;

        // Here the arrays are written Name:N and get real Text objects, while the scenes after a
        // level pass the same fields as Name[N] with only null slots.
        var traduction = Translations("Btn_Play", "Btn_Report", "Btn_Garage", "Btn_Back:11", "Btn_InfinitRun:5", "Btn_Craft:2", "Btn_Gear", "Btn_Buy",
            "Txt_SelectLanguage", "Txt_Options", "Txt_SelectChapter", "Txt_Chapter1", "Txt_Chapter2", "Txt_Chapter3", "Txt_Chapter4", "Txt_Chapter5",
            "Txt_FinishChapter1", "Txt_FinishChapter2", "Txt_FinishChapter3", "Txt_FinishChapter4", "Txt_FinishChapter5", "Txt_LockLevelObject:15",
            "Txt_Sure", "Txt_Price", "Txt_YouAre", "Txt_SelectYourItem", "Txt_FirstMessage");

        var options = Script<Control_Options>();
        options.BtnSound = Add<Image>("BtnSound");
        options.BtnMusic = Add<Image>("BtnMusic");
        options.music = music;
        options.RightyLefty = Add<Button>("RightyLefty");
        options.Sensibility = Add<Scrollbar>("Sensibility");
        options.TextRightLeft = Add<Text>("TextRightLeft");

        // Les rapports, chacun avec son texte traduit
        var report = Script<Control_Report>();
        // Each Report object serves twice: its GameObject goes into Control_Report's field ReportN
        // and its Text into Traduction's Txt_ReportN. Both fields are found by name through
        // reflection, so renaming either makes GetField return null and SetValue throw.
        for (int i = 1; i <= 18; i++)
        {
            var text = Add<Text>("Report" + i, report.transform);
            text.gameObject.AddComponent<Animator>();
            typeof(Control_Report).GetField("Report" + i).SetValue(report, text.gameObject);
            typeof(Traduction).GetField("Txt_Report" + i).SetValue(traduction, text);
        }

        // Un bouton par niveau que les scripts débloquent
        var levels = Enumerable.Range(1, 5).SelectMany(c => Enumerable.Range(1, 15).Select(n => "Level_" + c + "_" + n))
            .Concat(Enumerable.Range(1, 5).Select(c => "Boss_" + c)).Concat(Enumerable.Range(1, 5).Select(c => "Run_" + new string((char)('0' + c), 5)));
        // The names are Level_c_n for five chapters of fifteen levels (75 names), then Boss_1 to
        // Boss_5, then runs whose digit is repeated five times. For example, (char)('0' + 3) gives
        // '3' and the name Run_33333. That makes 85 buttons, all under Buttons_Level.
        foreach (var name in levels)
        {
            var level = Add<Control_Level>(name, scene.Buttons_Level.transform);
            level.Btn_Level = level.gameObject.AddComponent<Button>();
            level.Lock = Add<Image>("Lock", level.transform);
            level.Level = Add<Text>("Level", level.transform);
            level.Level.text = name;
        }

        var skins = Script<Control_Skins>();
        // Nine skin buttons under Control_Skins, each with an Image child and then a Lock child.
        foreach (var skin in new[] { "GreyBlue", "GreyGreen", "BlackYellow", "Blue", "BlackPink", "Red", "Halloween", "Noel", "BlackWhite" })
        {
            var button = Add<Button>(skin, skins.transform);
            Add<Image>("Image", button.transform);
            Obj("Lock", button.transform);
        }
        // The lock message sits at the root, not under the skins.
        var message = Obj("Message_Lock_SkinBtn");
        Add<Image>("Image", message.transform);
        Add<Button>("Btn_Cancel", message.transform);
        Add<Text>("Txt_LockSkin", message.transform);

        var inventory = Script<Control_Inventaire_V2>();
        Add<Button>("Btn_RemoveObjectPlane", inventory.transform);
        var gear = Add<Button>("Btn_Inventory", inventory.transform);
        Add<Image>("Image", gear.transform);
        Add<Text>("Text", Obj("Count", gear.transform).transform);

        var craft = Script<Control_Craft_V2>();
        // The craft template's children hang under the RectTransform added to the Btn_Craft
        // button. They are added in the order of their child indices, which scripts may walk, so
        // reordering these lines can change what a script finds.
        var template = Add<Button>("Btn_Craft", craft.transform).gameObject.AddComponent<RectTransform>();
        Add<Image>("Image", template);
        Add<Text>("Name", template);
        Add<Text>("Description", template);
        var price = Obj("Price", template).transform;
        Obj("Icon", price);
        Add<Text>("Text", price);
        var locked = Obj("Lock", template).transform;
        Obj("Image", locked);
        Obj("Text", locked);
        Add<Text>("Level", locked);
        Add<Text>("Text", Obj("Quantity", template).transform);

        var valide = Script<Control_Craft_Valide>().transform;
        Obj("Background", valide);
        Add<Image>("Image", valide);
        Obj("Frame", valide);
        Add<Text>("Name", valide);
        Add<Text>("Details", valide);
        Obj("Line", valide);
        Obj("Icon", valide);
        Add<Text>("Price", valide);
        // Eight children come first, at indices 0 to 7, so the five Decor objects take indices 8
        // to 12, the loop's range. Btn_Craft and Craft_Animation follow at 13 and 14.
        for (int i = 8; i < 13; i++) Obj("Decor", valide);
        // The confirm button calls Change_Scene's craft handler, wired here as an Inspector event
        // would be.
        Add<Button>("Btn_Craft", valide).onClick.AddListener(scene.Btn_Garage_Craft_ValideCraft);
        // The craft animation's name Text and gear Image are its children.
        var animation = Add<Animator>("Craft_Animation", valide).transform;
        Add<Text>("Text_Name_Carft_Animation", animation);
        Add<Image>("Craft_Gear_Image_Animation", animation);
    }
}
