// The player's builders for the scenes in which the plane flies. Nothing animates here, so things are placed so
// that they meet: the plane low on the screen firing up, what the spawners send on its line of fire, ten units up.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Each name becomes the Resources key Prefabs_Ennemis/name, holding a Mob of life 40 built in
    /// Flying.
    /// </summary>
    static readonly string[] RunMobs =
    {
        "BU93Left", "BU93Right", "DK07Left", "DK07Right", "Prem01Left", "Prem01Right", "LP3Left", "LP3Right",
        "AraciceLeft", "AraciceRight", "MonsterIce", "SpeedSearchLeft", "SpeedSearchRight", "Bliz44",
        "AkuDollLeft", "AkuDollRight", "BoomKiller", "CrackerLeft", "CrackerRight", "Mine45Left", "Mine45Right", "Royal77Left", "Royal77Right",
        "DK08Left", "DK08Right", "EagleDesertLeft", "EagleDesertRight", "EatTriLeft", "EatTriRight", "Roz15Left", "Roz15Right", "Lzy7",
        "HellBU93Left", "HellBU93Right", "HellDK07Left", "HellDK07Right", "HellLP3Left", "HellLP3Right", "HellPrem01Left", "HellPrem01Right",
        "HellTaffatRPLeft", "HellTaffatRPRight"
    };

    /// <summary>
    /// Shared by the builders below and filled in Flying. Mob and Enemy read explosion, component
    /// and fireMobs, so Flying must set these before it builds any mob. All four end up as prefabs,
    /// out of the scene.
    /// </summary>
    static GameObject bullet, explosion, component, fireMobs;

    /// <summary>
    /// Takes the object and all of its children out of the scene and returns that same object.
    /// </summary>
    static GameObject Prefab(GameObject go) => Host.MakePrefab(go);

    static T At<T>(T c, float x, float y) where T : Component
    {
        // Sets the world position with z forced to 0. The same component is returned so calls can
        // nest, as in At(Script<Plane>(), 0, -3).
        c.transform.position = new Vector3(x, y, 0);
        return c;
    }

    static BoxCollider2D Collider(Component c, string tag, float w = 1, float h = 1)
    {
        // The tag goes on the whole GameObject, replacing any tag set before; the box defaults to
        // 1 by 1.
        c.gameObject.tag = tag;
        var box = c.gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        return box;
    }

    // Ce qui prend les balles, sous son Content : le Mobs d'un mob, le Boss d'un boss (nommé et tagué comme son script)
    static void Enemy<T>(GameObject content, int life, int dropChance, float w, float h) where T : MonoBehaviour
    {
        // The body is named and tagged with the script's type name, such as Mobs or Boss, and sits
        // under content.
        var body = Obj(typeof(T).Name, content.transform);
        Collider(body.transform, typeof(T).Name, w, h);
        body.AddComponent<SpriteRenderer>();
        var enemy = body.AddComponent<T>();
        var values = new (string, object)[] { ("Content", content), ("Damage", body.AddComponent<Animator>()), ("Life", life),
            ("DropComponentChance", dropChance), ("Component", component), ("InstanceExplosion", explosion), ("InstanceExplosionDead", explosion) };
        // Fields are set by name through reflection, so T must declare public fields with these
        // exact names and fitting types; otherwise GetField gives null and SetValue throws. Both
        // explosion fields take the same prefab, and Damage gets a fresh Animator on the body.
        foreach (var (field, value) in values) typeof(T).GetField(field).SetValue(enemy, value);
    }

    // Un mob : le Content animé, le Mobs qui prend les balles, et un canon à côté
    static GameObject Mob(string name, int life)
    {
        var content = Obj(name);
        // Only mobs get an Animator on their Content; Boss leaves the content bare.
        content.AddComponent<Animator>();
        // Mobs get a 1 by 1 body and drop chance 50. The gun below fires fireMobs with FireRate
        // 30, while the plane's gun gears use 10.
        Enemy<Mobs>(content, life, 50, 1, 1);
        var gun = Script<Prefabs_Fire>(content.transform);
        gun.BulletPrefabs = fireMobs;
        gun.FireRate = 30;
        return content;
    }

    static GameObject Boss(string name, int life)
    {
        var content = Obj(name);
        // Bosses get a 3 by 2 body and drop chance 100.
        Enemy<Boss>(content, life, 100, 3, 2);
        return content;
    }

    static void Flying(string scene)
    {
        // Les prefabs communs
        explosion = Prefab(Script<Destroy_Explosion>().gameObject);
        explosion.AddComponent<SpriteRenderer>();
        // The explosion prefab carries a child named Light with its own SpriteRenderer.
        Add<SpriteRenderer>("Light", explosion.transform);
        bullet = Script<Fire>().gameObject;
        // Tag and box are added before Prefab, so the prefab carries them; bullet still refers to
        // the same object, now out of the scene.
        Collider(bullet.transform, "Bullets", 0.2f, 0.4f);
        Prefab(bullet);
        var pickUp = Script<Control_Component>();
        pickUp.GrabeEffect = pickUp.gameObject.AddComponent<Animator>();
        pickUp.gameObject.AddComponent<AudioSource>();
        // Pick-ups stay Untagged, with a half-unit box.
        Collider(pickUp, "Untagged", 0.5f, 0.5f);
        component = Prefab(pickUp.gameObject);
        var fire = Script<FireMobs>();
        fire.InstanceLittleExplosion = explosion;
        // Enemy shots are tagged Ennemi_Fire and get the same 0.2 by 0.4 box as the plane's
        // bullets.
        Collider(fire, "Ennemi_Fire", 0.2f, 0.4f);
        fireMobs = Prefab(fire.gameObject);
        foreach (var name in RunMobs) Resources.Register("Prefabs_Ennemis/" + name, Mob(name, 40));
        // One gear is built per row of the shared object table, named by column 0. The row
        // Present-Protecc becomes a shield gear, and every other row a gun gear firing the plane's
        // bullet with FireRate 10; all are registered under Gear_Prefab/name. The rows come from
        // GestionData.data, so the gear set follows whatever table is loaded.
        for (int i = 0; i < GestionData.data.array_Object.GetLength(0); i++)
        {
            string name = GestionData.data.array_Object[i, 0];
            if (name == "Present-Protecc")
            {
                var shield = Script<Protecc_Plane>();
                shield.gameObject.AddComponent<Animator>();
                Collider(shield, "Protecc", 1.5f, 0.5f);
                var gear = Add<Gear_Protec_Plane>(name);
                // The shield, tagged Protecc with a 1.5 by 0.5 box, becomes a prefab that the gear
                // holds.
                gear.protecc = Prefab(shield.gameObject);
                Resources.Register("Gear_Prefab/" + name, gear.gameObject);
                continue;
            }
            var gun = Add<Prefabs_Fire>(name);
            gun.BulletPrefabs = bullet;
            gun.FireRate = 10;
            Resources.Register("Gear_Prefab/" + name, gun.gameObject);
        }

        // L'interface que Plane.Start cherche
        var icon = Add<SpriteRenderer>("Icon", Obj("Content_Icon").transform);
        icon.gameObject.AddComponent<Animator>();
        Collider(icon, "Icon");
        At(Add<SpriteRenderer>("Life"), 2.6f, -3.1f);
        Add<Text>("Current_Component");
        Add<Text>("Level_Name");
        Add<Animator>("Screen_Effect");
        // This one Animator serves as Paused's WhiteGradien and as the level spawner's
        // White_Gradien.
        var gradient = Add<Animator>("Gradien_White");
        var camera = Add<Animator>("Main Camera");
        Add<Animator>("BLUR");

        // The plane sits at (0, -3), tagged Player. Its fire points are placed in world units just
        // above it: the front at y -2.4, and the two top points at x ±0.4, y -2.7.
        var plane = At(Script<Plane>(), 0, -3);
        Collider(plane, "Player");
        plane.Player = plane.gameObject.AddComponent<SpriteRenderer>();
        plane.PlaneFront = At(Obj("PlaneFront", plane.transform).transform, 0, -2.4f);
        plane.PlaneRightTop = At(Obj("PlaneRightTop", plane.transform).transform, 0.4f, -2.7f);
        plane.PlaneLeftTop = At(Obj("PlaneLeftTop", plane.transform).transform, -0.4f, -2.7f);
        // The plane's shots use the bullet prefab, the same one the gun gears fire.
        plane.InstanceBullet = bullet;
        plane.Explosion = explosion;
        plane.smoke = Add<ParticleSystem>("smoke", plane.transform);
        plane.traine_noel = Add<ParticleSystem>("traine_noel", plane.transform);

        var paused = Script<Paused>();
        var menu = paused.transform;
        // MenuPause is parked at x -3000, far from everything else placed here.
        paused.MenuPause = At(Obj("MenuPause", menu).transform, -3000, 0).gameObject;
        paused.SpawnMenuPause = Obj("SpawnMenuPause", menu).transform;
        paused.BtnPause = Add<Button>("BtnPause", menu);
        paused.BtnBack = Add<Button>("BtnBack", menu);
        paused.BtnMenu = Add<Button>("BtnMenu", menu);
        paused.RightyLefty = Add<Button>("RightyLefty", menu);
        paused.BtnSound = Add<Image>("BtnSound", menu);
        paused.BtnMusic = Add<Image>("BtnMusic", menu);
        paused.ActivationToggle = Add<Toggle>("ActivationToggle", menu);
        paused.ParticleEffetToggle = Add<Toggle>("ParticleEffetToggle", menu);
        paused.WhiteGradien = gradient;
        paused.LevelName = Add<Text>("Scene_Name", menu);
        paused.TextRightLeft = Add<Text>("TextRightLeft", menu);
        paused.Sensibility = Add<Scrollbar>("Sensibility", menu);
        // La musique après Paused : MusicTime.Start la fait monter depuis le volume que Paused lui donne
        var music = Add<AudioSource>("Music_Background");
        music.gameObject.AddComponent<MusicTime>();

        Script<Backgrounds_Levels>();
        Add<SpriteRenderer>("Background_1");
        Add<SpriteRenderer>("Background_2");
        var clouds = Obj("Clouds").transform;
        Add<SpriteRenderer>("Clouds_1", clouds);
        Add<SpriteRenderer>("Clouds_2", clouds);
        var blizzards = Add<Control_Background_Level2>("Blizzards");
        // Blizzard is a child of Blizzards, placed at (15.4, 14.3).
        blizzards.Blizzard = At(Add<SpriteRenderer>("Blizzard", blizzards.transform), 15.4f, 14.3f).gameObject;

        Translations(NullArrays, "Txt_Paused", "Txt_Sensibility", "Txt_Vibrate", "Btn_Menu");

        // Ce qui vole vers l'avion, selon la scène
        switch (scene)
        {
            // These three scene names share one build: the level-1 spawner at (0, -8) with its
            // eight mob prefabs.
            case "Levels": case "Level_1_1": case "Halloween":
                var spawn = At(Script<Spawn_Level_1_1>(), 0, -8);
                // The test and FW190 mobs have life 20, the Messerschmitt and Dornier 40, and the
                // Horten 100; each is made a prefab for the spawner.
                spawn.MobsTestLeft = Prefab(Mob("MobsTestLeft", 20));
                spawn.MobsTestRight = Prefab(Mob("MobsTestRight", 20));
                spawn.FW190Left = Prefab(Mob("FW190Left", 20));
                spawn.FW190Right = Prefab(Mob("FW190Right", 20));
                spawn.MesserschmittMe262 = Prefab(Mob("MesserschmittMe262", 40));
                spawn.DornierDo335Left = Prefab(Mob("DornierDo335Left", 40));
                spawn.DornierDo335Right = Prefab(Mob("DornierDo335Right", 40));
                spawn.HortenHo229 = Prefab(Mob("HortenHo229", 100));
                spawn.White_Gradien = gradient;
                break;
            case "Boss_1":
                var boss1 = Boss("XtremChavotV2", 300);
                var chapter1 = boss1.AddComponent<Boss1_Chapter1>();
                // The gears are children of the boss at (±1.5, -1); the GearBoss fields hold these
                // same objects' transforms.
                chapter1.GearLeft = At(Obj("GearLeft", boss1.transform).transform, -1.5f, -1).gameObject;
                chapter1.GearRight = At(Obj("GearRight", boss1.transform).transform, 1.5f, -1).gameObject;
                chapter1.GearBossLeft = chapter1.GearLeft.transform;
                chapter1.GearBossRight = chapter1.GearRight.transform;
                // Both lasers are tagged Ennemi_Laser, with a tall 0.5 by 4 box.
                chapter1.GiantLaserLeft = Collider(Add<Animator>("GiantLaserLeft", boss1.transform), "Ennemi_Laser", 0.5f, 4).gameObject;
                chapter1.GiantLaserRight = Collider(Add<Animator>("GiantLaserRight", boss1.transform), "Ennemi_Laser", 0.5f, 4).gameObject;
                chapter1.LifeGUIBoss = Add<SpriteRenderer>("Life_Boss", boss1.transform).gameObject;
                // The boss becomes the spawner's prefab only after its chapter script and children
                // are added, so the prefab, children included, carries them.
                var spawn1 = BossSpawner<Spawn_Level_1_16>();
                spawn1.XtremChavotV2 = Prefab(boss1);
                spawn1.BigExplosion = explosion;
                break;
            case "Boss_2":
                var boss2 = Boss("Taffat3000000", 300);
                var chapter2 = boss2.AddComponent<Boss2_Chapter2>();
                chapter2.HandLeft = Add<Animator>("HandLeft", boss2.transform).gameObject;
                chapter2.HandRight = Add<Animator>("HandRight", boss2.transform).gameObject;
                chapter2.LifeGUIBoss = Add<SpriteRenderer>("Life_Boss", boss2.transform).gameObject;
                var spawn2 = BossSpawner<Spawn_Level_2_16>();
                spawn2.Taffat3000000 = Prefab(boss2);
                spawn2.BigExplosion = explosion;
                break;
            case "Boss_3":
                // Boss_3 has only the Enemy body: no chapter script or life display is built for
                // Ive3000.
                var spawn3 = BossSpawner<Spawn_Level_3_16>();
                spawn3.Ive3000 = Prefab(Boss("Ive3000", 400));
                spawn3.BigExplosion = explosion;
                break;
            case "Boss_4": case "Boss_5":
                var spawn4 = BossSpawner<Spawn_Level_4_16>();
                // Boss_4 and Boss_5 share Spawn_Level_4_16 and its Ive3000 field; for Boss_5, the
                // boss placed there is named LilyaZ. Both have life 500.
                spawn4.Ive3000 = Prefab(Boss(scene == "Boss_4" ? "Ive3000" : "LilyaZ", 500));
                spawn4.BigExplosion = explosion;
                break;
            case "Run":
                // Run gets a spawner at (0, -8) with no prefabs set here, and a Control_InfinitRun
                // that shows its meter in a Text named Meter.
                At(Script<Spawn_Level_1_run>(), 0, -8);
                Script<Control_InfinitRun>().ShowMeterText = Add<Text>("Meter");
                break;
            case "Noel":
                // Noel takes the Main Camera Animator's object as camera_tremble.
                Noel(camera.gameObject);
                break;
            case "Nebuleuse":
                Script<Gestion_Nebuleuse>();
                break;
        }
    }

    /// <summary>
    /// Used by the boss scenes: the spawner sits at (0, -8), and T must have a public WARNING field
    /// able to hold an Animator, or GetField gives null and SetValue throws.
    /// </summary>
    static T BossSpawner<T>() where T : MonoBehaviour
    {
        var spawn = At(Script<T>(), 0, -8);
        typeof(T).GetField("WARNING").SetValue(spawn, Add<Animator>("WARNING"));
        return spawn;
    }

    static void Noel(GameObject camera)
    {
        // The Noel spawner stands at (0, 3); the sleigh above it, at (1.1, 4.6), carries a Drop
        // child.
        var noel = At(Add<Gestion_Noel>("Spawner"), 0, 3);
        noel.ennemi_1 = At(Add<Animator>("Sleigh"), 1.1f, 4.6f).gameObject;
        Add<Animator>("Drop", noel.ennemi_1.transform);
        // Avalanches 1 and 2 share the spot (3.4, -2), and 3 mirrors them at x -3.4; each is
        // tagged Avalanche with a 2 by 2 box.
        noel.hote_1 = Collider(At(Add<Animator>("Avalanche_1"), 3.4f, -2), "Avalanche", 2, 2).gameObject;
        noel.hote_2 = Collider(At(Add<Animator>("Avalanche_2"), 3.4f, -2), "Avalanche", 2, 2).gameObject;
        noel.hote_3 = Collider(At(Add<Animator>("Avalanche_3"), -3.4f, -2), "Avalanche", 2, 2).gameObject;
        // Le dernier ennemi attend hors de la ligne de tir : on le vise en pilotant
        noel.ennemi_2 = At(Mob("Last_Enemy", 60).transform, 2.5f, 2).gameObject;
        var present = Script<Present_Mobs>();
        present.gameObject.AddComponent<Animator>();
        // The present is Untagged with a 1 by 1 box; its explosion is the shared prefab.
        Collider(present, "Untagged");
        present.explose = explosion;
        // Un cadeau touché éclate en sept pièces
        var burst = Obj("Presents");
        // The seven copies of the pick-up prefab become children of Presents, so Prefab(burst)
        // takes them out of the scene with it, since MakePrefab follows the children.
        for (int i = 0; i < 7; i++) Object.Instantiate(component).transform.SetParent(burst.transform);
        present.presents = Prefab(burst);
        // present is made a prefab only after its presents field is set, so the Noel spawner's
        // prefab carries the burst.
        noel.present = Prefab(present.gameObject);
        noel.explose = explosion;
        noel.light_effect = Obj("Light_Effect");
        noel.camera_tremble = camera;
        noel.enerve = Add<AudioSource>("Enerve");
        noel.panique = Add<AudioSource>("Panique");
        noel.avalanche = Add<AudioSource>("Avalanche");
        // A Finish strip, 20 wide and 1 high, at y -6.5 and tagged Finish.
        Collider(At(Obj("Finish").transform, 0, -6.5f), "Finish", 20, 1);
    }
}
