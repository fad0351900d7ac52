using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built from the real scripts as the engine would load them: the menu, and
/// the level layout that the jungle and the desert share. Art and sound are named blanks.
/// </summary>
public static class Scenes
{
    /// <summary>How many animals level n asks for (GameManager.TotalAnimal); group spider n holds that many.</summary>
    static readonly int[] Targets = { 3, 4, 8, 8, 8, 9, 9, 10, 9, 10 };

    /// <summary>
    /// The four scripts share the first object made, and the engine ticks objects in creation
    /// order, so these scripts run before anything else in the menu each frame.
    /// </summary>
    public static void Menu()
    {
        var root = Make("MenuManager");
        var menu = root.AddComponent<MenuManager>();
        var guns = root.AddComponent<GunSelection>();
        var levels = root.AddComponent<LevelSelection>();
        var animals = root.AddComponent<AnimalSelection>();
        // This one AudioSource is also handed to AnimalSelection below, so both scripts play
        // through the same source.
        menu.Audio = root.AddComponent<AudioSource>();
        menu.ButtonPress = Clip("ButtonPress");
        menu.BackPress = Clip("BackPress");
        menu.SlideSound = Clip("SlideSound");
        menu.Menupanel = Make("MenuPanel");
        menu.GunSlectionPanel = Make("GunSlectionPanel");
        menu.LevelSelectionPanel = Make("LevelSelectionPanel");
        menu.ExitPanel = Make("ExitPanel");
        menu.Settingpanel = Make("Settingpanel");
        menu.LoadingPanel = Make("LoadingPanel");
        menu.GunsModel = Make("GunsModel");
        // The camera sits 2 up and 10 back from the origin, where GunsModel stands.
        menu.MovingCam = Make("MovingCam", null, 0, 2, -10);

        var gunPanel = menu.GunSlectionPanel;
        menu.WarningText = Label("WarningText", gunPanel, "");
        // The warning label starts disabled, which Host.State prints as "(hidden)".
        menu.WarningText.enabled = false;
        guns.WeaponScrol = Make("WeaponScrollbar", gunPanel).AddComponent<Scrollbar>();
        guns.Next = Make("Next", gunPanel);
        guns.Previous = Make("Previous", gunPanel);
        guns.Damage = Make("Damage", gunPanel).AddComponent<Image>();
        guns.Force = Make("Force", gunPanel).AddComponent<Image>();
        guns.Range = Make("Range", gunPanel).AddComponent<Image>();
        guns.FireRate = Make("FireRate", gunPanel).AddComponent<Image>();
        // One sprite object is shared by all five gun buttons, and every button starts with the
        // unselected sprite.
        guns.unselected = new Sprite { name = "unselected" };
        guns.selected = new Sprite { name = "selected" };
        guns.ShortGun1 = GunButton("ShortGunButton", gunPanel, guns.unselected);
        guns.MP51 = GunButton("MP5Button", gunPanel, guns.unselected);
        guns.AK47 = GunButton("AK47Button", gunPanel, guns.unselected);
        guns.M41 = GunButton("M4Button", gunPanel, guns.unselected);
        guns.Snipe1 = GunButton("SniperButton", gunPanel, guns.unselected);
        guns.GunSway = Clip("GunSway");
        guns.swap = Clip("swap");
        // The Animation sits on GunsModel, the parent of the six gun models below, so a clip
        // played on it is reported on GunsModel.
        guns.Anim = menu.GunsModel.AddComponent<Animation>();
        guns.ShortGun = Make("ShortGun", menu.GunsModel);
        guns.MP5 = Make("MP5", menu.GunsModel);
        guns.Ak47 = Make("Ak47", menu.GunsModel);
        guns.M4 = Make("M4", menu.GunsModel);
        guns.Sniper = Make("Sniper", menu.GunsModel);
        guns.Bow = Make("Bow", menu.GunsModel);

        // Euler(20, 30, 0) tips the camera's forward 20° downward and turns it 30° about the
        // vertical axis.
        menu.MovingCam.transform.rotation = Quaternion.Euler(20, 30, 0);
        menu.MovingCam.AddComponent<Camera>();
        menu.MovingCam.AddComponent<CameraMove>().target = menu.GunsModel.transform;
        // The animal picker shows through the moving camera, the one object its panel leaves on.
        var picker = Make("AnimalPicker", menu.MovingCam);
        animals.ButtonSlider = Make("AnimalScrollbar", picker).AddComponent<Scrollbar>();
        animals.Next = Make("AnimalNext", picker);
        animals.Previous = Make("AnimalPrevious", picker);
        animals.Audio = menu.Audio;

        levels.ZebraLevels = Make("ZebraLevels", menu.LevelSelectionPanel);
        levels.BoarLevels = Make("BoarLevels", menu.LevelSelectionPanel);
        levels.BearLevels = Make("BearLevels", menu.LevelSelectionPanel);
        levels.StagLevels = Make("StagLevels", menu.LevelSelectionPanel);
        // Only the zebra group starts active, so of the four only its buttons and locks appear
        // under show.
        levels.BoarLevels.SetActive(false);
        levels.BearLevels.SetActive(false);
        levels.StagLevels.SetActive(false);
        // ZebraLevel holds ten buttons, index 0 for level 1. ZebraLock holds nine locks for levels
        // 2 to 10, so ZebraLock[0] is "ZebraLock2" and level 1 has no lock.
        levels.ZebraLevel = Enumerable.Range(1, 10).Select(i =>
        {
            var button = Make("ZebraLevel" + i, levels.ZebraLevels);
            button.AddComponent<Button>();
            return button;
        }).ToArray();
        levels.ZebraLock = Enumerable.Range(2, 9).Select(i => Make("ZebraLock" + i, levels.ZebraLevels)).ToArray();

        var loading = Label("LoadingText", menu.LoadingPanel, "");
        // TextTyper gets both the message and the empty label it writes into.
        var typer = loading.gameObject.AddComponent<TextTyper>();
        typer.message = "LOADING...";
        typer.textComp = loading;
    }

    public static void Level()
    {
        // Made before GameManager, so the level's own spawn point, set later in the frame, wins.
        var mover = Make("playermovement").AddComponent<playermovement>();
        var managerObject = Make("GameManager");
        var gm = managerObject.AddComponent<GameManager>();
        gm.Audio = managerObject.AddComponent<AudioSource>();
        gm.Audio.clip = Clip("LevelMusic");
        var mission = managerObject.AddComponent<MissionDescription>();
        gm.ButtonPress = Clip("ButtonPress");
        gm.LevelCompleteSound = Clip("LevelCompleteSound");
        gm.GameOverSound = Clip("GameOverSound");

        // The camera and, under it, every weapon slot are children of the player, so they move and
        // turn with it.
        var player = gm.Player = Make("Player");
        gm._FPSPlayer = player.AddComponent<FPSPlayer>();
        var weapons = player.AddComponent<PlayerWeapons>();
        player.AddComponent<GunSelected>()._PlayerWeapon = weapons;
        var camera = Make("MainCamera", player, 0, 1.6f, 0);
        // Tagged so that FindWithTag("MainCamera") finds it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // There are nine slots, all inactive, each with its own WeaponBehavior. weaponOrder keeps
        // this order, so index 2 is M1911 and index 8 is Bow.
        string[] slots = { "Slot0", "Slot1", "M1911", "ShotGun", "MP5", "AK47", "M4", "Sniper", "Bow" };
        weapons.weaponOrder = slots.Select(name =>
        {
            var weapon = Make(name, camera);
            weapon.SetActive(false);
            weapon.AddComponent<WeaponBehavior>();
            return weapon;
        }).ToArray();

        var spawns = Make("PlayerSpawnpoints");
        // Spawn point i (1 to 10) stands at x = i and faces i × 36°, e.g. point 5 is at (5, 0, 0)
        // facing 180°. Array index 0 holds point 1.
        gm.PlayerSpawnpoint = Enumerable.Range(1, 10).Select(i =>
        {
            var point = Make("PlayerSpawnpoint" + i, spawns, i, 0, 0);
            point.transform.rotation = Quaternion.Euler(0, i * 36, 0);
            point.AddComponent<DrawGizmos>();
            return point;
        }).ToArray();
        mover.PlayerMain = player;
        mover.level1Point = gm.PlayerSpawnpoint[0];

        var ways = Make("WayPoints");
        // Twenty waypoints lie on a radius-80 circle every 18°: W1 at 18°, W5 at (80, 0, 0), and
        // W20 at 360°, about (0, 0, 80). Only these carry DrawGizmosRed.
        for (int i = 1; i <= 20; i++) Ring("W" + i, ways, 80, i * 18).AddComponent<DrawGizmosRed>();
        // Seven more lie on a radius-60 circle, from P1 at 266° to P7 at 314°, 8° apart.
        for (int i = 1; i <= 7; i++) Ring("P" + i, ways, 60, 258 + i * 8);
        // Besides its tag, AttackHead is handed to the animals through the "p" pair below.
        var attackHead = Make("AttackHead", null, 0, 0, 90);
        attackHead.tag = "AttackHead";
        // The train starts 2 units in from TrainStart, on the line between TrainStart (-20, 0,
        // 100) and TrainEnd (20, 0, 100).
        var train = Make("train2", null, -18, 0, 100).AddComponent<train2>();
        train.startps = Make("TrainStart", null, -20, 0, 100);
        train.endps = Make("TrainEnd", null, 20, 0, 100);
        Make("pp1", null, -10, 0, 105);
        Make("pp2", null, 10, 0, 105);

        var game = gm.GamePanel = Make("GamePanel");
        gm.Scoretext = Label("Score", game, "0");
        gm.AnimalRemanText = Label("Kills", game, "");
        gm.Timertext = Label("Timer", game, "");
        gm.HealthSlider = Make("HealthSlider", game).AddComponent<Slider>();
        gm.HealthSlider.value = 100;
        mission.TargetDes = Label("TargetDes", game, "TARGET");
        mission.description = Label("Description", game, "");
        gm.Lookpad = Make("Lookpad");
        gm.Firebutton = Make("Firebutton");
        gm.zoombutton = Make("zoombutton");
        gm.PausePanel = Make("PausePanel");
        var complete = gm.CompletePanel = Make("CompletePanel");
        gm.HeadShotTextLComplte = Label("CompleteHeadShots", complete, "");
        gm.BodyShottextLComplete = Label("CompleteBodyShots", complete, "");
        gm.ScoreTextLComlete = Label("CompleteScore", complete, "");
        gm.Reviewpanel = Make("Reviewpanel", complete);
        var over = gm.GameOverPanel = Make("GameOverPanel");
        gm.HeadShotTextGOver = Label("GameOverHeadShots", over, "");
        gm.BodyShotTextGOver = Label("GameOverBodyShots", over, "");
        gm.ScoretextGOver = Label("GameOverScore", over, "");
        gm.LoadingPanel = Make("LoadingPanel");
        // These five start hidden, while GamePanel, Lookpad, Firebutton and zoombutton stay on.
        // Reviewpanel, under CompletePanel, is hidden twice over.
        foreach (var panel in new[] { gm.PausePanel, complete, gm.Reviewpanel, over, gm.LoadingPanel }) panel.SetActive(false);

        // Name-value pairs for Wire, shared by every animal. ShotText and ScoreText each appear
        // twice, as TextMesh and as Text, and Wire only sets a field from a value its type
        // accepts, so a field typed TextMesh gets the first and a field typed Text the second.
        // Both spellings, Attacksound and AttackSound, get a clip named AttackSound.
        var prefabs = new object[]
        {
            "BloodFX", Prefab("BloodFX"),
            "ShotText", FloatingText<TextMesh>("ShotText"), "ShotText", FloatingText<Text>("ShotText"),
            "ScoreText", FloatingText<TextMesh>("ScoreText"), "ScoreText", FloatingText<Text>("ScoreText"),
            "DeathSound", Clip("DeathSound"), "RunSound", Clip("RunSound"), "IdleSound", Clip("IdleSound"),
            "Attacksound", Clip("AttackSound"), "AttackSound", Clip("AttackSound"), "WalkSound", Clip("WalkSound"),
            "p", attackHead,
        };
        // Group g holds Targets[g] animals plus its bystander: spider1 has 3 and spider10 has 10.
        // All groups start inactive, so none of their scripts tick until one is switched on.
        var groups = new GameObject[10];
        for (int g = 0; g < groups.Length; g++)
        {
            groups[g] = Make("spider" + (g + 1));
            groups[g].SetActive(false);
            // Each group's own bystander is paired with the name CrocodileAttack and handed only
            // to that group's hunted animals, not to the bystander itself.
            var hunted = new object[] { "CrocodileAttack", Bystander(groups[g], prefabs) };
            for (int k = 1; k <= Targets[g]; k++) Animal(k, groups[g], prefabs, hunted);
        }
        gm.spider1 = groups[0];
        gm.spider2 = groups[1];
        gm.spider3 = groups[2];
        gm.spider4 = groups[3];
        gm.spider5 = groups[4];
        gm.spider6 = groups[5];
        gm.spider7 = groups[6];
        gm.spider8 = groups[7];
        gm.spider9 = groups[8];
        gm.spider10 = groups[9];
    }

    /// <summary>The innocent animal that the hunters (AttackingAI) go for.</summary>
    static GameObject Bystander(GameObject group, object[] shared)
    {
        // The bystander stands at 290° on a radius-70 circle, outside the animals' circles of 40
        // and 55.
        var body = Body("Bystander", group, 70, 290, out var parts);
        // It is the only body given a clip here.
        body.GetComponent<AudioSource>().clip = Clip("WalkSound");
        // Both scripts receive the same parts and shared pairs, and each keeps only the fields it
        // declares.
        Wire(body.AddComponent<OtherAnimalAI>(), parts, shared);
        Wire(body.AddComponent<AudioManager>(), parts, shared);
        return body;
    }

    /// <summary>Huntable animal k: SurvivalAI, AttackingAI, AttackingAI1 and AttackingBeastAI in turn.</summary>
    static void Animal(int k, GameObject group, object[] shared, object[] hunted)
    {
        // AttackingAI1 waits nearer, within its 50 units of charging range once an animal dies.
        var body = Body("Animal" + k, group, (k - 1) % 4 == 2 ? 40 : 55, k * 36, out var parts);
        MonoBehaviour ai;
        // The kind cycles every four animals: k = 1, 5, 9 get SurvivalAI; 2, 6, 10 get
        // AttackingAI; 3, 7 get AttackingAI1; 4, 8 get AttackingBeastAI. Bodies stand at k × 36°,
        // so no two in a group share a spot.
        switch ((k - 1) % 4)
        {
            case 0: ai = body.AddComponent<SurvivalAI>(); break;
            case 1: ai = body.AddComponent<AttackingAI>(); break;
            case 2:
                ai = body.AddComponent<AttackingAI1>();
                ((AttackingAI1)ai).ScoreAnim = Make("ScoreAnim", body);
                break;
            default:
                ai = body.AddComponent<AttackingBeastAI>();
                // The beast's own camera sits 3 up and 6 behind the body, starts disabled, and is
                // handed to the script as AnimalCam.
                var animalCam = Make("AnimalCam", body, 0, 3, -6).AddComponent<Camera>();
                animalCam.enabled = false;
                ((AttackingBeastAI)ai).AnimalCam = animalCam;
                break;
        }
        // Only these hunters receive the hunted pair, so only they can have CrocodileAttack
        // filled.
        Wire(ai, parts, shared, hunted);
    }

    /// <summary>
    /// Places a body on the ring and gives it a rigid body, a body collider, and a head collider
    /// one unit up and one forward. parts offers the four components to Wire under the field names
    /// agent, Anim, Audio and HeadCollider.
    /// </summary>
    static GameObject Body(string name, GameObject group, float radius, float degrees, out object[] parts)
    {
        var body = Ring(name, group, radius, degrees);
        body.AddComponent<Rigidbody>();
        body.AddComponent<BoxCollider>();
        var head = Make("Head", body, 0, 1, 1).AddComponent<BoxCollider>();
        parts = new object[]
        {
            "agent", body.AddComponent<NavMeshAgent>(), "Anim", body.AddComponent<Animation>(),
            "Audio", body.AddComponent<AudioSource>(), "HeadCollider", head,
        };
        return body;
    }

    /// <summary>Sets each named field that the script has and that takes the value, as the scene file does.</summary>
    static void Wire(MonoBehaviour script, params object[][] namesAndValues)
    {
        // Pairs are read as a name at the even index followed by its value. A name the script
        // lacks, a value of the wrong type or a null value is skipped silently, and a later
        // matching pair overwrites an earlier one.
        foreach (var pairs in namesAndValues)
            for (int i = 0; i < pairs.Length; i += 2)
            {
                var field = script.GetType().GetField((string)pairs[i]);
                if (field != null && field.FieldType.IsInstanceOfType(pairs[i + 1])) field.SetValue(script, pairs[i + 1]);
            }
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        // Setting the parent first keeps the new object at the world origin, and localPosition
        // then places it relative to the parent: MainCamera ends up 1.6 above the player wherever
        // the player stands.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Ring(string name, GameObject parent, float radius, float degrees)
    {
        // Converts degrees to radians. 0° gives (0, 0, r) and 90° gives (r, 0, 0), so seen from
        // above, angles grow clockwise from +z.
        var d = degrees * System.Math.PI / 180;
        return Make(name, parent, radius * (float)System.Math.Sin(d), 0, radius * (float)System.Math.Cos(d));
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button GunButton(string name, GameObject parent, Sprite sprite)
    {
        var button = Make(name, parent);
        button.AddComponent<Image>().sprite = sprite;
        return button.AddComponent<Button>();
    }

    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        // MakePrefab takes the new object and its children out of the object list, so they are
        // never ticked, found or shown; only copies made by Instantiate enter the scene.
        Engine.MakePrefab(prefab);
        return prefab;
    }

    /// <summary>A hit text that rises and goes (TextScript) once a copy is in the scene.</summary>
    static T FloatingText<T>(string name) where T : Component, new()
    {
        var prefab = Prefab(name);
        prefab.AddComponent<TextScript>();
        // Returns the component rather than the object, so Instantiate on it returns the matching
        // component of the copy.
        return prefab.AddComponent<T>();
    }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }
}
