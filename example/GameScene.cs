using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>Scene 1, "Game": the classic waves of falling items.</summary>
public static class GameScene
{
    public const int Kinds = 5;

    public static void Build()
    {
        // First, so that its Awake loads the save (and sets normal speed) before any other script runs.
        Add<CashController>(Obj("CashController"));

        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        LevelController level = Add<LevelController>(camera);
        Add<Timer>(camera);
        SpawnItem spawn = Add<SpawnItem>(camera);
        ClassicMenu menu = Add<ClassicMenu>(camera);
        LoseMenu lose = Add<LoseMenu>(camera);
        Add<ClassicBanner>(camera);

        for (int i = 0; i < Kinds; i++) Obj("Spawn" + i).transform.position = new Vector3(-2f + i, 0f, 0f);
        spawn.SpawnPoint1 = Point("SpawnPoint1", -2f);
        spawn.SpawnPoint2 = Point("SpawnPoint2", 0f);
        spawn.SpawnPoint3 = Point("SpawnPoint3", 2f);

        GameObject hit = Effect("Hit"), explosion = Effect("ExplosionEffect"), plusOne = Effect("PlusOne");
        level.StartWaveItems = new GameObject[Kinds];
        spawn.Items = new GameObject[Kinds];
        for (int i = 0; i < Kinds; i++)
        {
            GameObject start = Obj("StartItem" + i);
            Add<ItemsParametrs>(start);
            Add<Animator>(start);
            level.StartWaveItems[i] = Engine.MakePrefab(start);

            GameObject item = Obj("Item" + i);
            DestroyWhenClick falling = Add<DestroyWhenClick>(item);
            falling.ExplosionEffect = explosion;
            falling.Hit = hit;
            Add<ItemsParametrs>(item);
            Add<Animator>(item);
            spawn.Items[i] = Engine.MakePrefab(item);
        }
        GameObject gem = Obj("Almaz");
        DestroyAlmaz almaz = Add<DestroyAlmaz>(gem);
        almaz.Hit = hit;
        almaz.PlusOne = plusOne;
        spawn.ALMAZ = Engine.MakePrefab(gem);
        level.Item = new ItemsParametrs[Kinds];
        level.DWC = new DestroyWhenClick[Kinds];

        Add<AudioSource>(Obj("ForAllSounds"));
        foreach (string text in new[] { "DiamondsText", "GameScoreText", "HighGameScoreText", "WaveText", "NumWaveText" }) Label(text);

        Wire(Picture("TapToPlay").gameObject, level.TapPlaying);
        GameObject dim = Obj("zatemnenie");
        Add<Animator>(dim);
        Add<SpriteRenderer>(dim);

        Image tutorialImage = Picture("Tutorial");
        TutorialClassic tutorial = Add<TutorialClassic>(tutorialImage.gameObject);
        tutorial.TutorialScrins = new[] { Art("TutorialPage1"), Art("TutorialPage2"), Art("TutorialPage3") };
        Wire(Obj("NextScreenButton", tutorialImage.gameObject), tutorial.NextScreen);

        Image pause = Picture("PlayAndPauseButton");
        pause.sprite = menu.PauseSprite;
        Add<Animator>(pause.gameObject);
        Wire(pause.gameObject, menu.ActivateGameMenu);
        Wire(Obj("RestartClassicButton"), menu.RestartGame);
        Wire(Obj("ExitToMainMenuButton"), menu.ExitToMainMenu);
        Add<Animator>(Obj("ScorePanel"));

        GameObject loseMenu = Obj("LoseMenu");
        lose.LoseMenuAnim = Add<Animator>(loseMenu);
        Label("ScoreText", loseMenu);
        Label("HighScoreText", loseMenu);
        Picture("NewHighscore", loseMenu);
        Wire(Obj("LoseRestartButton", loseMenu), lose.RestartLevel);
        Wire(Obj("LoseExitButton", loseMenu), lose.ExitToLoseMainMenu);
    }

    static Transform Point(string name, float x)
    {
        GameObject o = Obj(name);
        o.transform.position = new Vector3(x, 6f, 0f);
        return o.transform;
    }

    static GameObject Effect(string name)
    {
        return Engine.MakePrefab(Obj(name));
    }
}
