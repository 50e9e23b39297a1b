using UnityEngine;
using static SceneKit;

/// <summary>Scene 0, the menu: the saloon, the three idle worlds, the classic start and the settings.</summary>
public static class MenuScene
{
    public static void Build()
    {
        // First, so that its Awake loads the save before any other script runs.
        Add<CashController>(Obj("CashController"));

        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        Add<StartMenuCameraSize>(camera);

        GameObject menuAnim = Obj("Menu_anim");
        Add<Animator>(menuAnim);
        Add<EmptyActivity>(menuAnim);

        GameObject saloon = Obj("Saloon");
        Add<Animator>(saloon);
        Add<SaloonAnimController>(saloon);

        Add<StartGame>(Obj("StartClassics"));
        foreach (string world in new[] { "11", "22", "33" })
        {
            GameObject w = Obj("World" + world);
            Add<StartIdle>(w);
            Mesh("WorldText" + world, w);
            Add<SpriteRenderer>(Obj("LOCKED" + world)).sprite = Art("LOCKED" + world);
        }

        Add<ActiveWorldIdleMenu>(Obj("StartIdleMenus"));
        Add<OffFonCollaider>(Obj("Collaider"));

        Add<AudioSource>(Obj("ForAllSounds"));
        GameObject music = Obj("MusicButton");
        Add<SpriteRenderer>(music);
        Add<OnOffMusicInMenu>(music);

        Add<ClearSaveData>(Obj("ClearSaveData"));
        Add<OpenLeaderboard>(Obj("OpenLeaderboard"));
        Add<OpenAcievment>(Obj("OpenAcievment"));
        GameObject games = Obj("GamesService");
        testGPGSmenu gpgs = Add<testGPGSmenu>(games);
        Wire(games, gpgs.ShowLeaderboard);
    }
}
