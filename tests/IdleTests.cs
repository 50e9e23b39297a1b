using System;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IdleTests
{
    static WagonController Wagons { get { return Play.Get<WagonController>("Main Camera"); } }

    // From the menu, as a player: a save (tutorial done unless said), then the world's tap.
    static Play EnterIdle(Action set = null, string world = "World11", bool tutorialDone = true)
    {
        UnityEngine.Random.InitState(11);
        Play play = Play.Start(Play.Saved(() =>
        {
            if (tutorialDone) PlayerPrefs.SetInt("ObuchenieIdle", 2);
            if (set != null) set();
        }));
        play.Run("wait 0.1", "tap " + world, "wait 1.72");
        Assert.Equal(2, Engine.LoadedScene);
        play.Run("wait 0.04");
        return play;
    }

    static string Mesh(string name) { return Play.Find(name).GetComponentInChildren<TextMesh>().text; }

    [Fact]
    public void OpenWorldLoadsIdleAfterItsAnimationAndALockedOneIgnoresTheTap()
    {
        Play play = Play.Start();
        play.Run("wait 0.1", "tap World22", "wait 2");
        Assert.Equal(0, Engine.LoadedScene);
        play.Run("tap World11");
        Assert.True(Play.Bool("Menu_anim", "ReversMenu1"));
        play.Run("wait 0.04");
        Assert.False(Play.Bool("Menu_anim", "ReversMenu1"));
        Assert.True(Play.Bool("Saloon", "AnimRevers"));
        play.Run("wait 1.64");
        Assert.Equal(0, Engine.LoadedScene);
        play.Run("wait 0.04");
        Assert.Equal(2, Engine.LoadedScene);
    }

    [Fact]
    public void OfflineEarningsAreShownAddedAndClosedAndCooldownsRestored()
    {
        DateTime cooldown = DateTime.Now.AddMinutes(5);
        Play play = EnterIdle(() =>
        {
            AlmazAndMoney.MaxNumLevel = AlmazAndMoney.WorldNumLevel = AlmazAndMoney.NumLevel = AlmazAndMoney.CurWorldNumLevel = 5;
            TimeAndMoney.Skill1TimeEndCoolDown = cooldown;
            TimeAndMoney.SaveCurTime();
            PlayerPrefs.SetString("TimeExit", DateTime.Now.AddSeconds(-1000).ToString());
        });
        Assert.Equal("5.06K", Play.Text("RobbedGoldText"));
        Assert.True(AlmazAndMoney.MoneyCount >= 5062.5);
        Assert.Equal(cooldown.ToString(), TimeAndMoney.Skill1TimeEndCoolDown.ToString());
        play.Run("tap CloseRobbedWindow", "wait 0.02");
        Assert.Null(Play.Find("RobbedWindow"));

        EnterIdle();
        Assert.Null(Play.Find("RobbedWindow"));
        Assert.Equal(0, AlmazAndMoney.MoneyCount);
    }

    [Fact]
    public void TapsAndDpsOpenTheWagonWhichThenPays()
    {
        Play play = EnterIdle();
        LockedWagonHealth wagon = Play.Get<LockedWagonHealth>("Wagon");
        play.Run("tap Wagon", "wait 0.02");
        Assert.Equal(14, wagon.currentHealth);
        AlmazAndMoney.ChanseCriticalClickDamage = 100;
        AlmazAndMoney.CriticalClickMultiplier = 5;
        play.Run("tap Wagon", "wait 0.02");
        Assert.Equal(9, wagon.currentHealth);
        Assert.Equal("9", Mesh("HealthBar1"));
        Assert.Equal(0.6f, Play.Find("FillArea1").transform.localScale.x, 3);

        AlmazAndMoney.LVLSunyaDamage = 1;
        play.Run("wait 0.5");
        Assert.Equal("15/sec", Mesh("DPS1"));
        play.Run("wait 0.5");
        Assert.True(wagon.open);
        Assert.True(Play.Bool("LockOpen", "OpenDoor"));
        Assert.True(Play.Bool("LockZamok", "OpenZamok"));
        double money = AlmazAndMoney.MoneyCount;
        play.Run("wait 1");
        Assert.Equal(money + 1, AlmazAndMoney.MoneyCount);
        AlmazAndMoney.Chance10xGold = 100;
        play.Run("tap Wagon");
        Assert.Equal(money + 11, AlmazAndMoney.MoneyCount);

        AlmazAndMoney.MoneyCount = 12345;
        AlmazAndMoney.AlmazCount = 7;
        play.Run("wait 0.02");
        Assert.Equal(new[] { "12.35K", "7", "1/sec" }, new[] { Mesh("Coin1"), Mesh("Almaz1"), Mesh("Money1") });
    }

    [Fact]
    public void OpenedWagonsOpenLevelsAndIconsMoveBetweenThem()
    {
        Play play = EnterIdle(() =>
        {
            AlmazAndMoney.MaxNumLevel = AlmazAndMoney.WorldNumLevel = AlmazAndMoney.NumLevel = AlmazAndMoney.CurWorldNumLevel = 3;
            AlmazAndMoney.ChanseToSpawnChest = 100;
        });
        Assert.Equal(2, AlmazAndMoney.CurWorldNumLevel);
        Assert.True(Play.Get<LockedWagonHealth>("Wagon").open);
        Assert.Equal(new[] { "LevelSelect 2", "LevelSelect 3", "LevelSelect 4" }, Play.All<LevelButtonController>().Select(l => l.name));

        play.Run("wait 0.1", "tap LevelSelect 4", "wait 0.1");
        Assert.False(Wagons.ToHigherLevel);
        play.Run("tap LevelSelect 3");
        Assert.True(Wagons.CustomSpriteActive);
        play.Run("wait 0.3");
        Assert.True(Play.Bool("CurWagon", "NextWag"));
        Assert.True(Play.Bool("BackWagon", "CurToBackWag"));
        LockedWagonHealth next = Play.Get<LockedWagonHealth>("CurWagon");
        Assert.Equal(10 * Math.Pow(1.5, 3), next.HealthWagon, 6);
        Assert.False(next.open);
        play.Run("wait 1");
        Assert.Null(Play.Find("BackWagon"));
        Assert.False(Wagons.CustomSpriteActive);

        AlmazAndMoney.StartClickDamage = 1000;
        play.Run("wait 0.02", "tap CurWagon", "wait 0.1");
        Assert.Equal(4, AlmazAndMoney.WorldNumLevel);
        Assert.Equal(4, AlmazAndMoney.MaxNumLevel);
        Assert.NotNull(Play.Find("LevelSelect 5"));
        Assert.Null(Play.Find("LevelSelect 2"));
        play.Run("wait 0.5");
        Assert.Same(Play.Find("WagonSprite").transform, Play.Find("Sunduk(Clone)").transform.parent);

        play.Run("wait 1", "tap LevelSelect 3", "wait 0.1");
        Assert.Equal(3, AlmazAndMoney.CurWorldNumLevel);
        Assert.True(Play.Get<LockedWagonHealth>("CurWagon").open);
    }

    [Fact]
    public void UnopenedWagonOnTheNewestLevelDropsBackWhenItsTimerRunsOut()
    {
        Play play = EnterIdle(() =>
        {
            AlmazAndMoney.MaxNumLevel = AlmazAndMoney.WorldNumLevel = AlmazAndMoney.NumLevel = AlmazAndMoney.CurWorldNumLevel = 2;
            AlmazAndMoney.TimerForOpenWagon = 3;
        });
        play.Run("wait 0.1", "tap LevelSelect 2", "wait 1");
        Assert.Equal("2", Mesh("Timer2"));
        play.Run("wait 3");
        Assert.True(Wagons.FailOpenWagon);
        Assert.Equal(1, AlmazAndMoney.CurWorldNumLevel);
        Assert.True(Play.Get<LockedWagonHealth>("CurWagon").open);
    }

    [Fact]
    public void PassingLevelFiftyCompletesTheFirstWorld()
    {
        Play play = EnterIdle(() => AlmazAndMoney.MaxNumLevel = AlmazAndMoney.WorldNumLevel = AlmazAndMoney.NumLevel = AlmazAndMoney.CurWorldNumLevel = 50);
        play.Run("wait 0.1", "tap LevelSelect 50", "wait 0.1");
        Assert.NotNull(Play.Find("CurWagon"));
        Assert.Equal(60, AlmazAndMoney.AlmazCount);
        Assert.Equal(1, AlmazAndMoney.LVLMihaDamage);
        Assert.Equal(5f, AlmazAndMoney.DPSMultiplier);
        play.Run("wait 3");
        Assert.NotNull(Play.Find("REWARD_PREFAB"));
        // While Complete holds, WagonController moves up every frame, and once BackWagonDestroyer
        // has removed the locomotive those moves throw, as they would in Unity; the load goes on.
        play.WaitFor(() => Engine.LoadedScene == 0, 7f);
        Engine.Errors.Clear();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(51, PlayerPrefs.GetInt("MaxNumLVL"));
        play.Run("wait 0.1");
        Assert.Equal("1/250", Play.Get<TextMesh>("WorldText22").text);
        Assert.False(Play.Get<StartIdle>("World22").locked);
    }

    [Fact]
    public void ReachingLevelThreeHundredOpensTheThirdWorld()
    {
        Play play = EnterIdle(() =>
        {
            AlmazAndMoney.MaxNumLevel = AlmazAndMoney.NumLevel = 299;
            AlmazAndMoney.WorldNumLevel = AlmazAndMoney.CurWorldNumLevel = 249;
            AlmazAndMoney.StartClickDamage = 1e60;
        }, "World22");
        play.Run("wait 0.1", "tap LevelSelect 249", "wait 1.1", "tap CurWagon", "wait 0.1");
        Assert.Equal(0, Engine.LoadedScene);
        Assert.Equal(301, PlayerPrefs.GetInt("MaxNumLVL"));
        play.Run("wait 0.1");
        Assert.Equal("1/1000", Play.Get<TextMesh>("WorldText33").text);
    }
}
