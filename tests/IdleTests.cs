/*
 * Drives the idle scene the way a player would, with taps, waits and trigger exits, and checks the
 * game's static state, saved prefs, animator flags and on-screen text. Most tests go through
 * EnterIdle: it builds a save, taps a world in the menu, waits for scene 2 to load, and then
 * changes AlmazAndMoney statics during the run. Field reads and writes AlmazAndMoney fields by
 * names built from strings, so each theory row can share one test body across heroes. Times in the
 * command lists are game seconds that the host advances.
 */
using System;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IdleTests
{
    /// <summary>
    /// Looked up again on every read, so it returns the controller of whichever Main Camera exists
    /// after the latest scene load.
    /// </summary>
    static WagonController Wagons { get { return Play.Get<WagonController>("Main Camera"); } }

    // From the menu, as a player: a save (tutorial done unless said), then the world's tap.
    static Play EnterIdle(Action set = null, string world = "World11", bool tutorialDone = true)
    {
        // Seeds Unity's generator with a fixed value before the run starts, ahead of any roll the
        // game makes.
        UnityEngine.Random.InitState(11);
        // Saved resets the statics, runs this lambda and writes AlmazAndMoney.Save to a temp prefs
        // file; Start then resets the statics again and loads that file, so a value set here
        // reaches the game only if Save writes it.
        Play play = Play.Start(Play.Saved(() =>
        {
            // Value 2 is what the tutorial test expects to be saved after the last page, so
            // presetting it starts the scene with the tutorial already finished.
            if (tutorialDone) PlayerPrefs.SetInt("ObuchenieIdle", 2);
            if (set != null) set();
        }));
        // The 1.72 s wait matches the open-world test, where the scene is still 0 at 1.68 s after
        // the tap and 2 at 1.72 s.
        play.Run("wait 0.1", "tap " + world, "wait 1.72");
        Assert.Equal(2, Engine.LoadedScene);
        // A short extra wait so the new scene's first frames run before the caller reads anything.
        play.Run("wait 0.04");
        return play;
    }

    /// <summary>
    /// Labels drawn in world space use TextMesh instead of UI Text, so they are read from the
    /// object's child component.
    /// </summary>
    static string Mesh(string name) { return Play.Find(name).GetComponentInChildren<TextMesh>().text; }

    [Fact]
    public void OpenWorldLoadsIdleAfterItsAnimationAndALockedOneIgnoresTheTap()
    {
        // With a fresh, empty prefs file only World11 is open, so the World22 tap should leave the
        // menu loaded even after 2 s.
        Play play = Play.Start();
        play.Run("wait 0.1", "tap World22", "wait 2");
        Assert.Equal(0, Engine.LoadedScene);
        play.Run("tap World11");
        Assert.True(Play.Bool("Menu_anim", "ReversMenu1"));
        play.Run("wait 0.04");
        Assert.False(Play.Bool("Menu_anim", "ReversMenu1"));
        Assert.True(Play.Bool("Saloon", "AnimRevers"));
        // Load timing: scene 0 at 0.04 + 1.64 = 1.68 s after the tap, scene 2 by 1.72 s.
        play.Run("wait 1.64");
        Assert.Equal(0, Engine.LoadedScene);
        play.Run("wait 0.04");
        Assert.Equal(2, Engine.LoadedScene);
    }

    [Fact]
    public void OfflineEarningsAreShownAddedAndClosedAndCooldownsRestored()
    {
        // A skill cooldown five minutes ahead is saved with the current time; the test expects the
        // offline-earnings pass to leave it unchanged.
        DateTime cooldown = DateTime.Now.AddMinutes(5);
        Play play = EnterIdle(() =>
        {
            AlmazAndMoney.MaxNumLevel = AlmazAndMoney.WorldNumLevel = AlmazAndMoney.NumLevel = AlmazAndMoney.CurWorldNumLevel = 5;
            TimeAndMoney.Skill1TimeEndCoolDown = cooldown;
            TimeAndMoney.SaveCurTime();
            // An exit 1000 s in the past at level 5 is expected to credit about 5062.5 coins,
            // shown rounded as "5.06K"; the check uses >= because more game time passes before the
            // read.
            PlayerPrefs.SetString("TimeExit", DateTime.Now.AddSeconds(-1000).ToString());
        });
        Assert.Equal("5.06K", Play.Text("RobbedGoldText"));
        Assert.True(AlmazAndMoney.MoneyCount >= 5062.5);
        Assert.Equal(cooldown.ToString(), TimeAndMoney.Skill1TimeEndCoolDown.ToString());
        play.Run("tap CloseRobbedWindow", "wait 0.02");
        Assert.Null(Play.Find("RobbedWindow"));

        // A second EnterIdle builds a new save with no TimeExit, so no window opens and the coin
        // count stays 0.
        EnterIdle();
        Assert.Null(Play.Find("RobbedWindow"));
        Assert.Equal(0, AlmazAndMoney.MoneyCount);
    }

    [Fact]
    public void TapsAndDpsOpenTheWagonWhichThenPays()
    {
        Play play = EnterIdle();
        // One plain tap takes the wagon from 15 to 14 health; 14 comes from this tap and 15 from
        // the fill check below.
        LockedWagonHealth wagon = Play.Get<LockedWagonHealth>("Wagon");
        play.Run("tap Wagon", "wait 0.02");
        Assert.Equal(14, wagon.currentHealth);
        // With a 100% crit chance and multiplier 5 the next tap deals 5, so 14 - 5 = 9 remain and
        // the fill bar reads 9/15 = 0.6.
        AlmazAndMoney.ChanseCriticalClickDamage = 100;
        AlmazAndMoney.CriticalClickMultiplier = 5;
        play.Run("tap Wagon", "wait 0.02");
        Assert.Equal(9, wagon.currentHealth);
        Assert.Equal("9", Mesh("HealthBar1"));
        Assert.Equal(0.6f, Play.Find("FillArea1").transform.localScale.x, 3);

        // Giving Sunya level 1 starts damage per second; after another 0.5 s the remaining health
        // is gone and the lock animations are flagged.
        AlmazAndMoney.LVLSunyaDamage = 1;
        play.Run("wait 0.5");
        Assert.Equal("15/sec", Mesh("DPS1"));
        play.Run("wait 0.5");
        Assert.True(wagon.open);
        Assert.True(Play.Bool("LockOpen", "OpenDoor"));
        Assert.True(Play.Bool("LockZamok", "OpenZamok"));
        // An open wagon is expected to pay 1 coin per second, and a tap with a 100% chance of 10x
        // gold adds 10 more, for money + 11.
        double money = AlmazAndMoney.MoneyCount;
        play.Run("wait 1");
        Assert.Equal(money + 1, AlmazAndMoney.MoneyCount);
        AlmazAndMoney.Chance10xGold = 100;
        play.Run("tap Wagon");
        Assert.Equal(money + 11, AlmazAndMoney.MoneyCount);

        // 12345 coins is expected to show as "12.35K", rounded to two decimals; the gem and
        // per-second labels are read in the same frame.
        AlmazAndMoney.MoneyCount = 12345;
        AlmazAndMoney.AlmazCount = 7;
        play.Run("wait 0.02");
        Assert.Equal(new[] { "12.35K", "7", "1/sec" }, new[] { Mesh("Coin1"), Mesh("Almaz1"), Mesh("Money1") });

        // Whole coins are shown, but the fraction stays stored: 12.4 shows "12" and keeps 0.4.
        AlmazAndMoney.MoneyCount = 12.4;
        play.Run("wait 0.02");
        Assert.Equal("12", Mesh("Coin1"));
        Assert.Equal(0.4, AlmazAndMoney.MoneyCount % 1, 6);
    }

    [Fact]
    public void OpenedWagonsOpenLevelsAndIconsMoveBetweenThem()
    {
        // All level counters set to 3 with a 100% chest chance; the scene is expected to open on
        // level 2 with its wagon already open and buttons for levels 2 to 4.
        Play play = EnterIdle(() =>
        {
            AlmazAndMoney.MaxNumLevel = AlmazAndMoney.WorldNumLevel = AlmazAndMoney.NumLevel = AlmazAndMoney.CurWorldNumLevel = 3;
            AlmazAndMoney.ChanseToSpawnChest = 100;
        });
        Assert.Equal(2, AlmazAndMoney.CurWorldNumLevel);
        Assert.True(Play.Get<LockedWagonHealth>("Wagon").open);
        Assert.Equal(new[] { "LevelSelect 2", "LevelSelect 3", "LevelSelect 4" }, Play.All<LevelButtonController>().Select(l => l.name));

        // Tapping level 4 is not expected to start a move up; tapping 3 swaps wagons with a custom
        // sprite and flags the next and back animations.
        play.Run("wait 0.1", "tap LevelSelect 4", "wait 0.1");
        Assert.False(Wagons.ToHigherLevel);
        play.Run("tap LevelSelect 3");
        Assert.True(Wagons.CustomSpriteActive);
        play.Run("wait 0.3");
        Assert.True(Play.Bool("CurWagon", "NextWag"));
        Assert.True(Play.Bool("BackWagon", "CurToBackWag"));
        LockedWagonHealth next = Play.Get<LockedWagonHealth>("CurWagon");
        // Expected health of the new wagon: 10 * 1.5^3 = 33.75, checked to six decimals.
        Assert.Equal(10 * Math.Pow(1.5, 3), next.HealthWagon, 6);
        Assert.False(next.open);
        play.Run("wait 1");
        Assert.Null(Play.Find("BackWagon"));
        Assert.False(Wagons.CustomSpriteActive);

        // 1000 click damage opens the wagon in one tap, which is expected to raise the world and
        // max levels to 4 and shift the buttons to levels 3 to 5.
        AlmazAndMoney.StartClickDamage = 1000;
        play.Run("wait 0.02", "tap CurWagon", "wait 0.1");
        Assert.Equal(4, AlmazAndMoney.WorldNumLevel);
        Assert.Equal(4, AlmazAndMoney.MaxNumLevel);
        Assert.NotNull(Play.Find("LevelSelect 5"));
        Assert.Null(Play.Find("LevelSelect 2"));
        play.Run("wait 0.5");
        // With the 100% chest chance, a chest clone is expected to appear under WagonSprite.
        Assert.Same(Play.Find("WagonSprite").transform, Play.Find("Sunduk(Clone)").transform.parent);

        // Going back to level 3 finds its wagon still open.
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
            // A 3 s open timer: 1 s after selecting level 2 it reads "2", and once it runs out the
            // game is expected to fail the wagon and drop back to the open level 1.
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
        // Selecting level 50 is expected to apply the world's rewards at once: 60 gems, Miha at
        // level 1 and a DPS multiplier of 5.
        Play play = EnterIdle(() => AlmazAndMoney.MaxNumLevel = AlmazAndMoney.WorldNumLevel = AlmazAndMoney.NumLevel = AlmazAndMoney.CurWorldNumLevel = 50);
        play.Run("wait 0.1", "tap LevelSelect 50", "wait 0.1");
        Assert.NotNull(Play.Find("CurWagon"));
        Assert.Equal(60, AlmazAndMoney.AlmazCount);
        Assert.Equal(1, AlmazAndMoney.LVLMihaDamage);
        Assert.Equal(5f, AlmazAndMoney.DPSMultiplier);
        play.Run("wait 3");
        Assert.NotNull(Play.Find("REWARD_PREFAB"));
        // The reward prefab is up 3 s later; the menu must load within 7 more seconds with time
        // scale back to 1 and max level 51 saved.
        play.WaitFor(() => Engine.LoadedScene == 0, 7f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(51, PlayerPrefs.GetInt("MaxNumLVL"));
        play.Run("wait 0.1");
        // After the return, World22 is unlocked and shows its progress as 1 of 250.
        Assert.Equal("1/250", Play.Get<TextMesh>("WorldText22").text);
        Assert.False(Play.Get<StartIdle>("World22").locked);
    }

    [Fact]
    public void ReachingLevelThreeHundredOpensTheThirdWorld()
    {
        // World22 progress: max level 299 and world level 249, with click damage high enough that
        // one tap opens the wagon.
        Play play = EnterIdle(() =>
        {
            AlmazAndMoney.MaxNumLevel = AlmazAndMoney.NumLevel = 299;
            AlmazAndMoney.WorldNumLevel = AlmazAndMoney.CurWorldNumLevel = 249;
            AlmazAndMoney.StartClickDamage = 1e60;
        }, "World22");
        // Opening that wagon is expected to return to the menu within 0.1 s, save max level 301
        // and show World33 at 1 of 1000.
        play.Run("wait 0.1", "tap LevelSelect 249", "wait 1.1", "tap CurWagon", "wait 0.1");
        Assert.Equal(0, Engine.LoadedScene);
        Assert.Equal(301, PlayerPrefs.GetInt("MaxNumLVL"));
        play.Run("wait 0.1");
        Assert.Equal("1/1000", Play.Get<TextMesh>("WorldText33").text);
    }

    // Each row: coins buy levels until its counter reaches 10, then one gem purchase gives the buff.
    [Theory]
    [InlineData("Click", "", "CriticalClickMultiplier", 10f)]
    [InlineData("Sunya", "", "SkillPlusChanceCrit", 20)]
    [InlineData("Jon", "Sunya", "SkillMultiplierBigClickDamage", 50)]
    [InlineData("Tony", "Jon", "TimerForOpenWagon", 21f)]
    [InlineData("Parsh", "Miha", "PlusGoldDrop", 2f)]
    [InlineData("Anna", "Parsh", "ClickPlusDpsMultiplier", 0.01f)]
    [InlineData("Bob", "Sara", "Chance10xGold", 1)]
    [InlineData("Gnum", "Bob", "HPWagMultiplier", 0.98f)]
    public void UpgradeRowsBuyWithCoinsThenABuffWithGems(string hero, string before, string buff, object expected)
    {
        Play play = EnterIdle(() =>
        {
            // Each row unlocks only after the hero before it has a level, so that hero is saved at
            // level 1; "" means no prerequisite.
            if (before != "") Field("LVL" + before + "Damage").SetValue(null, 1);
        });
        // The click row's objects have no hero prefix.
        string row = hero == "Click" ? "ClickUpgrade" : hero + "ClickUpgrade";
        Func<int> level = () => (int)Field("LVL" + hero + "Damage").GetValue(null);
        Func<double> cost = () => (double)Field("Cost" + hero + "Upgrade").GetValue(null);
        int startLevel = level();
        double startCost = cost();
        // The starting coins buy nothing: the level stays the same and the locked image shows.
        play.Run("wait 0.1", "tap " + row, "wait 0.02");
        Assert.Equal(startLevel, level());
        Assert.NotNull(Play.Find("Buy" + hero + "LockedImage"));

        // 1e40 coins covers every coin price that follows.
        AlmazAndMoney.MoneyCount = 1e40;
        play.Run("wait 0.02", "tap " + row, "wait 0.02");
        Assert.Equal(startLevel + 1, level());
        Assert.True(cost() > startCost);
        Assert.Null(Play.Find("Buy" + hero + "LockedImage"));
        Assert.Equal("" + level(), Play.Text(hero == "Click" ? "LVLText" : hero + "LVLText"));
        while (Play.Get<Image>(hero + "CoinImage1").sprite.name != "AlmazSprite") play.Run("tap " + row, "wait 0.02");
        Assert.Equal(10, level());
        double coins = AlmazAndMoney.MoneyCount;
        // The gem purchase leaves coins untouched, is expected to leave 9 gems, takes the level to
        // 11 and sets the buff field to the row's value.
        play.Run("tap " + row, "wait 0.02");
        Assert.Equal(coins, AlmazAndMoney.MoneyCount);
        Assert.Equal(9, AlmazAndMoney.AlmazCount);
        Assert.Equal(11, level());
        // ChangeType converts the row's int or float to the field's own type so Equal compares
        // like with like.
        Assert.Equal(Convert.ChangeType(expected, Field(buff).FieldType), Field(buff).GetValue(null));
        Assert.Equal("CoinSprite", Play.Get<Image>(hero + "CoinImage1").sprite.name);
        play.Run("wait 0.02");
        // DPS is expected to equal the sum of the nine heroes' damage.
        double dps = AlmazAndMoney.SunyaDamage + AlmazAndMoney.JonDamage + AlmazAndMoney.TonyDamage + AlmazAndMoney.MihaDamage + AlmazAndMoney.ParshDamage + AlmazAndMoney.AnnaDamage + AlmazAndMoney.SaraDamage + AlmazAndMoney.BobDamage + AlmazAndMoney.GnumDamage;
        Assert.Equal(dps, AlmazAndMoney.DPS);
    }

    [Theory]
    [InlineData("Miha", "Tony", 50, "DPSMultiplier", 6f)]
    [InlineData("Sara", "Anna", 10, "GoldMultiplier", 1.2f)]
    public void GemOnlyRowsBuyTheirMultiplierWithGems(string hero, string before, int price, string multiplier, float expected)
    {
        Play play = EnterIdle(() =>
        {
            // Saves the previous hero at level 1 and zero gems, so only the coin route is tried on
            // the first tap.
            Field("LVL" + before + "Damage").SetValue(null, 1);
            AlmazAndMoney.AlmazCount = 0;
        });
        AlmazAndMoney.MoneyCount = 1e40;
        play.Run("wait 0.1", "tap " + hero + "ClickUpgrade", "wait 0.02");
        Assert.Equal(0, Field("LVL" + hero + "Damage").GetValue(null));
        Assert.NotNull(Play.Find("Buy" + hero + "LockedImage"));

        // Exactly the price in gems buys level 1, leaves 0 gems, sets the multiplier and swaps the
        // icon to the unlocked sprite.
        AlmazAndMoney.AlmazCount = price;
        play.Run("wait 0.02", "tap " + hero + "ClickUpgrade", "wait 0.02");
        Assert.Equal(1, Field("LVL" + hero + "Damage").GetValue(null));
        Assert.Equal(0, AlmazAndMoney.AlmazCount);
        Assert.Equal(expected, (float)Field(multiplier).GetValue(null), 4);
        Assert.Equal("UnlockIcon", Play.Get<Image>(hero + "Icon").sprite.name);
    }

    /// <summary>
    /// GetField(string) finds only public fields, static ones included; an unknown name gives null.
    /// </summary>
    static System.Reflection.FieldInfo Field(string name) { return typeof(AlmazAndMoney).GetField(name); }

    [Fact]
    public void BandMembersWindowsAndSkillButtonsAppearWithProgress()
    {
        Play play = EnterIdle();
        play.Run("wait 0.1");
        Assert.Null(Play.Find("JonClickUpgrade"));
        Assert.Null(Play.Find("True_Bob"));
        // At 800 coins the Jon row is expected to appear; buying Sunya shows Bob's window and
        // brings the band count to 2.
        AlmazAndMoney.MoneyCount = 800;
        play.Run("wait 0.02");
        Assert.NotNull(Play.Find("JonClickUpgrade"));
        play.Run("tap SunyaClickUpgrade", "wait 0.02");
        Assert.NotNull(Play.Find("True_Bob"));
        Assert.Equal(2, AlmazAndMoney.BandCount);
        Assert.Null(Play.Find("50PercentCritChance"));
        // The crit-chance skill button appears at Sunya level 11, and the Miha row once Tony has a
        // level.
        AlmazAndMoney.LVLSunyaDamage = 11;
        play.Run("wait 0.02");
        Assert.NotNull(Play.Find("50PercentCritChance"));

        Assert.Null(Play.Find("MihaClickUpgrade"));
        AlmazAndMoney.LVLTonyDamage = 1;
        play.Run("wait 0.02");
        Assert.NotNull(Play.Find("MihaClickUpgrade"));

        // The band button toggles its window: the first tap sets the open flags, the second clears
        // OpenWindow.
        play.Run("tap BandButton", "wait 0.02");
        Assert.True(Play.Bool("BandButton", "Open"));
        Assert.True(Play.Bool("BandUpgradeWindow", "OpenWindow"));
        play.Run("tap BandButton", "wait 0.02");
        Assert.False(Play.Bool("BandUpgradeWindow", "OpenWindow"));
    }

    [Fact]
    public void BuffButtonsShowTheirBuffForFourSecondsOrUntilTappedAgain()
    {
        string[] heroes = { "Click", "Sunya", "Jon", "Tony", "Miha", "Parsh", "Anna", "Sara", "Bob", "Gnum" };
        // Only Sunya is at level 11, so only its buff text shows values; Miha and Sara open at
        // level 1 and the others at level 11.
        Play play = EnterIdle(() => AlmazAndMoney.LVLSunyaDamage = 11);
        play.Run("wait 0.1");
        foreach (string hero in heroes) play.Run("tap " + hero + "Baf");
        play.Run("wait 0.02");
        foreach (string hero in heroes)
        {
            string expected = hero == "Sunya" ? "+0% Critical Click Chance 0 sec duration of Skill" : hero == "Miha" || hero == "Sara" ? "Open at LVL 1" : "Open at LVL 11";
            Assert.Equal(expected, Play.Text(hero + "BafText"));
            Assert.True(Play.Get<Image>("Baf" + hero + "Image").enabled);
        }
        // Texts still show at 4.02 s and are all empty by 4.22 s.
        play.Run("wait 3.9");
        Assert.Equal("Open at LVL 11", Play.Text("ClickBafText"));
        play.Run("wait 0.2");
        Assert.All(heroes, hero => Assert.Equal("", Play.Text(hero + "BafText")));

        // A second tap within the four seconds clears the text and hides the buff image.
        play.Run("tap ClickBaf", "wait 1", "tap ClickBaf", "wait 0.02");
        Assert.Equal("", Play.Text("ClickBafText"));
        Assert.False(Play.Get<Image>("BafClickImage").enabled);
    }

    [Fact]
    public void SkillsActThenCoolDownForTenMinutesAcrossARestart()
    {
        Play play = EnterIdle(() =>
        {
            // The three skill heroes at level 11, with short 3 s durations for the crit and
            // gold-drop skills.
            AlmazAndMoney.LVLJonDamage = AlmazAndMoney.LVLSunyaDamage = AlmazAndMoney.LVLParshDamage = 11;
            AlmazAndMoney.SkillMultiplierBigClickDamage = 5;
            AlmazAndMoney.SkillPlusChanceCrit = 20;
            AlmazAndMoney.TimeActivePlusChanceSkill = 3;
            AlmazAndMoney.PlusGoldDrop = 2;
            AlmazAndMoney.TimeActiveGoldDropSkill = 3;
        });
        // The 100x skill with multiplier 5 is expected to leave the wagon at 10 health.
        play.Run("tap 100xText", "wait 0.02");
        Assert.Equal(10, Play.Get<LockedWagonHealth>("Wagon").currentHealth);
        play.Run("tap 50PercentCritChance", "tap 100PercGoldDropText", "wait 0.02");
        Assert.Equal(20, AlmazAndMoney.ChanseCriticalClickDamage);
        Assert.Equal(2, AlmazAndMoney.MoneyToWagon);
        // Each cooldown shows 9:58 or 9:59 right after use, out of ten minutes; the pattern allows
        // a second of drift.
        Assert.Matches("^9:5[89]$", Play.Text("100xText"));
        Assert.Matches("^9:5[89]$", Play.Text("50PercentTimerText"));
        Assert.Matches("^9:5[89]$", Play.Text("100PercGoldDropText"));
        // After 3.1 s the timed effects are expected to end: crit chance back to 0 and wagon pay
        // back to 1.
        play.Run("wait 3.1");
        Assert.Equal(0, AlmazAndMoney.ChanseCriticalClickDamage);
        Assert.Equal(1, AlmazAndMoney.MoneyToWagon);

        play.Run("tap ExitButton", "wait 2");
        // Across a restart the cooldown is expected to be read back, and tapping again must not
        // turn on 100x damage.
        play.Restart().Run("wait 0.1", "tap World11", "wait 1.76");
        Assert.Matches("^9:5[0-9]$", Play.Text("100xText"));
        play.Run("tap 100xText", "wait 0.02");
        Assert.False(Play.Get<Skill_100xDamage>("ClickUpgrade").Get100xDamage);
    }

    [Fact]
    public void ACritSkillLeftWhileActiveIsTakenOffAtTheNextLoad()
    {
        Play play = EnterIdle(() =>
        {
            AlmazAndMoney.LVLSunyaDamage = 11;
            AlmazAndMoney.SkillPlusChanceCrit = 20;
            AlmazAndMoney.TimeActivePlusChanceSkill = 20;
        });
        // Leaving 0.02 s into a 20 s crit skill; the menu is expected to show crit chance 0
        // afterwards.
        play.Run("tap 50PercentCritChance", "wait 0.02", "tap ExitButton", "wait 2");
        Assert.Equal(0, Engine.LoadedScene);
        Assert.Equal(0, AlmazAndMoney.ChanseCriticalClickDamage);
    }

    [Fact]
    public void RewardedVideoPaysTwoSecondsLaterAndItsButtonRestsFourMinutes()
    {
        Play play = EnterIdle();
        Assert.NotNull(Play.Find("VIDEOADS"));
        play.Run("tap VIDEOADS", "wait 0.02");
        Assert.NotNull(Play.Find("VideoPanel"));
        int gems = AlmazAndMoney.AlmazCount;
        double money = AlmazAndMoney.MoneyCount;
        play.Run("tap WatchVideoButton", "wait 0.02");
        // Appodeal.Shown records the ad type passed to each show call; 2 is expected here.
        Assert.Equal(new[] { 2 }, Appodeal.Shown);
        Assert.Null(Play.Find("VideoPanel"));
        Assert.Null(Play.Find("VIDEOADS"));
        play.Run("wait 1.9");
        Assert.Null(Play.Find("NagradaVideo"));
        play.Run("wait 0.1");
        // The reward is random: either 20 gems or 600 coins, and the matching count must grow by
        // exactly that.
        string reward = Play.Text("NagradaText");
        Assert.True(reward == "20" ? AlmazAndMoney.AlmazCount == gems + 20 : reward == "600" && AlmazAndMoney.MoneyCount == money + 600, reward);
        play.Run("tap CloseNagradaButton", "wait 0.02");
        Assert.Null(Play.Find("NagradaVideo"));
        // Counting from the watch tap, 0.02 + 1.9 + 0.1 + 0.02 + 237 = 239.04 s the button is
        // still hidden, and at 240.04 s it is back, matching four minutes.
        play.Run("wait 237");
        Assert.Null(Play.Find("VIDEOADS"));
        play.Run("wait 1");
        Assert.NotNull(Play.Find("VIDEOADS"));

        // With Skip set, the ad is still shown but no reward window appears and neither count
        // changes.
        Appodeal.Skip = true;
        gems = AlmazAndMoney.AlmazCount;
        money = AlmazAndMoney.MoneyCount;
        play.Run("tap VIDEOADS", "wait 0.02", "tap WatchVideoButton", "wait 2.1");
        Assert.Equal(new[] { 2, 2 }, Appodeal.Shown);
        Assert.Null(Play.Find("NagradaVideo"));
        Assert.Equal(gems, AlmazAndMoney.AlmazCount);
        Assert.Equal(money, AlmazAndMoney.MoneyCount);
    }

    [Fact]
    public void TutorialPagesGoOnAndTheLastOneHidesAndSavesIt()
    {
        Play play = EnterIdle(tutorialDone: false);
        Assert.Equal("TutorialPage1", Play.Get<Image>("Tutorial").sprite.name);
        // Each tap moves one page forward; the tap on page 3 hides the tutorial and saves 2.
        play.Run("tap NextScreenButton", "tap NextScreenButton", "wait 0.02");
        Assert.Equal("TutorialPage3", Play.Get<Image>("Tutorial").sprite.name);
        play.Run("tap NextScreenButton", "wait 0.04");
        Assert.Null(Play.Find("Tutorial"));
        Assert.Equal(2, PlayerPrefs.GetInt("ObuchenieIdle"));
    }

    [Fact]
    public void ExitSavesAndTheMenuLoadsAfterTheWagonsLeave()
    {
        Play play = EnterIdle();
        AlmazAndMoney.AlmazCount = 33;
        // Exit is expected to save TimeExit and the gems at once and start the leave animations;
        // the menu loads between 1.84 and 1.94 s.
        play.Run("tap ExitButton", "wait 0.04");
        Assert.True(PlayerPrefs.HasKey("TimeExit"));
        Assert.Equal(33, PlayerPrefs.GetInt("Almaz"));
        Assert.True(Play.Bool("Wagon", "Exit"));
        Assert.True(Play.Bool("Fon", "ReversAnim"));
        play.Run("wait 1.8");
        Assert.Equal(2, Engine.LoadedScene);
        play.Run("wait 0.1");
        Assert.Equal(0, Engine.LoadedScene);
    }

    [Fact]
    public void BackdropFollowsTheWorldAndGroundPiecesRespawn()
    {
        Play play = EnterIdle();
        Assert.Equal("World1Sprite", Play.Get<SpriteRenderer>("Fon").sprite.name);
        Assert.Same(Play.Find("SandParent").transform, Play.Find("SandFon(Clone)").transform.parent);
        GetMetalRoadParent first = Play.All<GetMetalRoadParent>().Single();
        // When a piece leaves its trigger a new one is expected under the same parent, giving two
        // of each.
        play.Run("wait 3", "exit SandTrigger SandFon(Clone)", "exit MetalRoadTrigger MetalRoad(Clone)", "wait 0.04");
        Assert.Equal(2, Play.All<GetSandParent>().Count(p => p.transform.parent == Play.Find("SandParent").transform));
        Assert.Equal(2, Play.All<GetMetalRoadParent>().Count(p => p.transform.parent == Play.Find("MetalRoadParent").transform));
        play.Run("exit SandTrigger MetalRoad(Clone)", "wait 7");
        Assert.Equal(2, Play.All<GetSandParent>().Count);
        // A destroyed Unity object compares equal to null, so this checks that the first road
        // piece was removed after leaving the sand trigger.
        Assert.True(first == null);
        Assert.Single(Play.All<GetMetalRoadParent>());

        // With World22 and max level 60, the backdrop switches sprite and its blue channel is
        // expected at 0.5.
        EnterIdle(() => AlmazAndMoney.MaxNumLevel = 60, "World22");
        Assert.Equal("World2Sprite", Play.Get<SpriteRenderer>("Fon").sprite.name);
        Assert.Equal(0.5f, Play.Get<SpriteRenderer>("Fon").color.b);
    }
}
