using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>Scene 2, "Idle": the wagon train, the band and its upgrades, skills, and the rewarded video.</summary>
public static class IdleScene
{
    static readonly string[] Heroes = { "Sunya", "Jon", "Tony", "Miha", "Parsh", "Anna", "Sara", "Bob", "Gnum" };
    static readonly string[] Bandits = { "True_Bob", "Jess_prefab", "Garreth", "Angel", "Slendear", "Mr.Shmidth", "Anna_prefab", "Jack Man", "Sammy_prefab" };

    public static void Build()
    {
        // First, so that its Awake loads the save before any other script runs.
        Add<CashController>(Obj("CashController"));

        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        WagonController wagons = Add<WagonController>(camera);

        wagons.CurWagon = Wagon();
        wagons.NextWagon = Engine.MakePrefab(Wagon());
        GameObject loko = Obj("Loko_prefab");
        Add<Animator>(loko);
        Add<MoveWagon>(loko).NextAnim = new AnimationClip { name = "NextAnim", length = 1f };
        Customs(loko);
        wagons.Poezd = Engine.MakePrefab(loko);
        wagons.Sunduk = Engine.MakePrefab(Obj("Sunduk"));
        wagons.SpawnerPoezd = Obj("SpawnerPoezd").transform;
        wagons.SpawnerNextWagon = Obj("SpawnerNextWagon").transform;
        wagons.SpawnerBackWagon = Obj("SpawnerBackWagon").transform;
        wagons.WindowLevelSkin = new GUISkin { name = "WindowLevelSkin" };

        GameObject icon = Obj("LevelIcon");
        Add<LevelButtonController>(icon);
        Picture("ImageLock", icon);
        Add<Image>(icon);
        Add<Button>(icon);
        Label("LevelText", icon);
        wagons.LevelIconPrefab = Engine.MakePrefab(icon);
        wagons.LevelParent = Obj("LevelParent");
        wagons.sc = Add<Scrollbar>(Obj("LevelScrollbar"));
        Wire(Obj("ExitButton"), wagons.ExitIdle);

        Add<Animator>(Obj("Import_cowboy"));
        Obj("SpawnerMoneyText");
        Add<Image>(Obj("REWARD_PREFAB"));

        Image tutorialImage = Picture("Tutorial");
        TutorialIdle tutorial = Add<TutorialIdle>(tutorialImage.gameObject);
        tutorial.TutorialScrins = new[] { Art("TutorialPage1"), Art("TutorialPage2"), Art("TutorialPage3") };
        Wire(Obj("NextScreenButton", tutorialImage.gameObject), tutorial.NextScreen);

        CurDateTime time = Add<CurDateTime>(Obj("CurDateTime"));
        GameObject robbed = Picture("RobbedWindow").gameObject;
        Label("RobbedGoldText", robbed);
        Wire(Obj("CloseRobbedWindow", robbed), time.DestroyRobbedWindow);

        Band(Upgrades());
        Advertice();
        Scenery();
    }

    // One wagon with the parts that LockedWagonHealth and the level scripts find and rename.
    static GameObject Wagon()
    {
        GameObject wagon = Obj("Wagon");
        LockedWagonHealth health = Add<LockedWagonHealth>(wagon);
        health.MoneySprite = Engine.MakePrefab(Obj("MoneySprite"));
        health.DamagSprite = Engine.MakePrefab(Obj("DamagSprite"));
        Add<MoveWagon>(wagon).NextAnim = new AnimationClip { name = "NextAnim", length = 1f };
        Add<Animator>(wagon);
        Add<Animator>(Obj("DVERI", wagon));
        Add<Animator>(Obj("ZAMOK", wagon));
        Mesh("TimerText", Obj("Timer", wagon));
        GameObject bar = Obj("HealthBar", wagon);
        Add<TextMesh>(bar);
        Obj("FillArea", bar);
        foreach (string hud in new[] { "Coin", "Almaz", "DPStoSec", "MoneyToSec" }) Mesh(hud + "Text", Obj(hud, wagon));
        Obj("SundukSpawn", Obj("WagonSprite", wagon));
        Customs(wagon);
        return wagon;
    }

    static void Customs(GameObject holder)
    {
        GameObject customs = Obj("SpawnerCustoms", holder);
        Add<RandomSpawnerCustoms>(customs);
        Add<SpriteRenderer>(customs);
    }

    // The ten upgrade rows, each with its buy button, texts, icons and lock images, and the ten
    // buff buttons; returns the click row, which also holds two of the skills.
    static GameObject Upgrades()
    {
        GameObject click = Obj("ClickUpgrade");
        Add<Image>(click);
        Wire(click, Add<ClickUpgradeButton>(click), "BuyUpgrade");
        Add<Skill_100xDamage>(click);
        Add<Skill_100PercGoldDrop>(click);
        RowParts(click, "Click", "", "LVLText");
        foreach (string hero in Heroes)
        {
            GameObject row = Obj(hero + "ClickUpgrade");
            Add<Image>(row);
            Wire(row, Add(row, Type.GetType(hero + "UpgradeButton, Assembly-CSharp")), "BuyUpgrade");
            Picture(hero + "Icon", row);
            RowParts(row, hero, hero, hero + "LVLText");
        }
        foreach (string hero in new[] { "Click" }.Concat(Heroes))
        {
            GameObject baf = Obj(hero + "Baf");
            Wire(baf, Add(baf, Type.GetType(hero + "Baf, Assembly-CSharp")), "ActivateBafText");
            Label(hero + "BafText", baf);
            Picture("Baf" + hero + "Image");
        }
        return click;
    }

    static void RowParts(GameObject row, string hero, string costPrefix, string levelText)
    {
        Picture(hero + "LockedImage", row);
        Picture("Buy" + hero + "LockedImage", row);
        Picture(hero + "CoinImage1", row);
        Label(costPrefix + "\u0421ostClickUpgradeText", row);
        Label(hero + "DamageText", row);
        Label(levelText, row);
        Label(hero + "PlusDPSText", row);
    }

    static void Band(GameObject click)
    {
        Add<FullBandController>(Obj("FullBandController"));
        foreach (string bandit in Bandits) Picture(bandit);

        GameObject crit = Picture("50PercentCritChance").gameObject;
        Wire(crit, Add<Skill_50PercentCritChance>(crit), "MegaChance");
        Label("50PercentTimerText", crit);
        Picture("50PercentActiveImage");
        Picture("100xDamageSkill");
        Wire(Label("100xText").gameObject, click.GetComponent<Skill_100xDamage>(), "BigDamage");
        Picture("100PercGoldDropped");
        Wire(Label("100PercGoldDropText").gameObject, click.GetComponent<Skill_100PercGoldDrop>(), "MegaChance");
        Picture("100PercGoldtActiveImage");

        GameObject bandButton = Obj("BandButton");
        Add<Animator>(bandButton);
        Wire(bandButton, Add<OpenBandWindow>(bandButton), "SetStatusBandWindow");
        Add<Animator>(Obj("BandUpgradeWindow"));
    }

    static void Advertice()
    {
        GameObject service = Obj("AdverticeService");
        AdverticeService ads = Add<AdverticeService>(service);
        Wire(Picture("VIDEOADS").gameObject, ads.OpenPanel);
        GameObject panel = Picture("VideoPanel").gameObject;
        Wire(Obj("WatchVideoButton", panel), ads.ShowVideo);
        Wire(Obj("CloseVideoButton", panel), ads.ClosePanel);
        GameObject reward = Picture("NagradaVideo").gameObject;
        Label("NagradaText", reward);
        Picture("NagradaIcon", reward);
        Wire(Obj("CloseNagradaButton", reward), ads.CloseNagrada);
    }

    static void Scenery()
    {
        GameObject fon = Obj("Fon");
        Add<SpriteRenderer>(fon);
        Add<FonController>(fon);
        Add<SpriteColorController>(fon).NightColor = new Color(0.2f, 0.2f, 0.5f);
        Add<Animator>(fon);
        Add<StartReversAnim>(fon);

        Obj("SandParent");
        Obj("MetalRoadParent");
        GameObject sand = Obj("SandFon");
        Add<GetSandParent>(sand);
        Add<Collider>(sand);
        GameObject road = Obj("MetalRoad");
        Add<GetMetalRoadParent>(road);
        Add<Collider>(road);
        Add<DestroyMetalRoad>(road).t = 10f;
        SpawnSand sandSpawn = Add<SpawnSand>(Obj("SandTrigger"));
        sandSpawn.Sand = Engine.MakePrefab(sand);
        sandSpawn.SpawnerSand = Obj("SpawnerSand").transform;
        SpawnWhenOutTrigger roadSpawn = Add<SpawnWhenOutTrigger>(Obj("MetalRoadTrigger"));
        roadSpawn.MetalRoad = Engine.MakePrefab(road);
        roadSpawn.SpawnerMetalRoad = Obj("SpawnerMetalRoad").transform;
        // The pieces on screen when the scene opens.
        UnityEngine.Object.Instantiate(sandSpawn.Sand);
        UnityEngine.Object.Instantiate(roadSpawn.MetalRoad);
    }
}
