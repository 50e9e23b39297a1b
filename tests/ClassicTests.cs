/*
 * Drives classic mode through the Play harness the way a player would, then checks scene index,
 * score, timers, on-screen text, saved prefs and ad calls. Each test builds on the same helpers:
 * EnterGame loads scene 1 from a chosen save, StartWave taps TapToPlay once the start items are
 * laid out, and PlayUntil keeps restarting waves until a condition holds. Tests set Level.Score
 * high so misses cannot end the run, or to 10 so one penalty forces a lose.
 */
using System;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClassicTests
{
    /// <summary>
    /// Looked up on every access because a restart replaces the Main Camera object, so a cached
    /// reference would point at the old scene.
    /// </summary>
    static LevelController Level { get { return Play.Get<LevelController>("Main Camera"); } }

    // From the menu, as a player: a save with the tutorial done (or not), then StartClassics.
    static Play EnterGame(bool tutorialDone = true)
    {
        // A fixed seed keeps spawn positions and item kinds the same on every run, so the waits
        // below line up with the same items.
        UnityEngine.Random.InitState(7);
        Play play = Play.Start(Play.Saved(() =>
        {
            // Without this key at 2 the tutorial screen is shown; the tutorial test expects the
            // first wave to store 2 here.
            if (tutorialDone) PlayerPrefs.SetInt("Obuchenie", 2);
        }));
        // The scene loads about 0.9 s after the tap, so 1.9 s leaves a margin before asserting
        // scene 1.
        play.Run("wait 0.1", "tap StartClassics", "wait 1.9");
        Assert.Equal(1, Engine.LoadedScene);
        return play;
    }

    static Play StartWave(Play play)
    {
        // 3.1 s covers the start-item layout and TapToPlay becoming enabled, and the 0.1 s after
        // the tap lets the wave start.
        play.Run("wait 3.1", "tap TapToPlay", "wait 0.1");
        return play;
    }

    /// <summary>
    /// Taps on shown items add 10 and taps on the others cost 20, as the scoring test traces from
    /// 100 to 110 and then to 90.
    /// </summary>
    static DestroyWhenClick[] Falling(bool shown) { return Play.All<DestroyWhenClick>().Where(d => d.ActiveItem == shown).ToArray(); }

    /// <summary>
    /// Start items lack DestroyWhenClick, which separates the preview layout from falling items;
    /// tapping TapToPlay clears them.
    /// </summary>
    static ItemsParametrs[] StartItems() { return Play.All<ItemsParametrs>().Where(i => i.GetComponent<DestroyWhenClick>() == null).ToArray(); }

    // Keeps tapping TapToPlay at each new wave until the condition holds.
    static void PlayUntil(Play play, Func<bool> condition)
    {
        play.WaitFor(() =>
        {
            // Tapping only while the image is enabled restarts each wave that ends during the
            // wait, so conditions can be met across waves.
            if (Play.Get<Image>("TapToPlay").enabled) play.Run("tap TapToPlay");
            return condition();
        }, 600f);
    }

    [Fact]
    public void StartClassicsLoadsTheGameOnceAfterItsAnimation()
    {
        Play play = Play.Start();
        play.Run("wait 0.1", "tap StartClassics", "wait 1");
        Assert.True(Play.Bool("Menu_anim", "StartClassic"));
        Assert.True(Play.Bool("Saloon", "AnimRevers"));
        // The second tap during the animation must not start another load: the camera is still the
        // same object 1.5 s after the load.
        play.Run("tap StartClassics", "wait 0.86");
        Assert.Equal(0, Engine.LoadedScene);
        play.Run("wait 0.04");
        Assert.Equal(1, Engine.LoadedScene);
        GameObject camera = Play.Find("Main Camera");
        play.Run("wait 1.5");
        Assert.Same(camera, Play.Find("Main Camera"));
    }

    [Fact]
    public void WaveLaysOutStartItemsThenItemsFallFromTheSpawnPoints()
    {
        Play play = EnterGame();
        // Start items appear between 2.0 and 2.2 s after entry, one on the first wave, at Spawn0's
        // x.
        play.Run("wait 1.9");
        Assert.Empty(StartItems());
        play.Run("wait 0.2");
        Assert.Single(StartItems());
        Assert.Equal(Play.Find("Spawn0").transform.position.x, StartItems()[0].transform.position.x);
        Assert.False(Play.Get<Image>("TapToPlay").enabled);
        play.Run("wait 1");
        Assert.True(Play.Get<Image>("TapToPlay").enabled);

        play.Run("tap TapToPlay", "wait 0.1");
        Assert.Empty(StartItems());
        Assert.True(Play.Get<Timer>("Main Camera").StartTimer);
        play.Run("wait 3.1");
        // Plain items and gems are counted together; with seed 7, three exist after 3.1 s, each at
        // x -2, 0 or 2.
        Component[] falling = Play.All<DestroyWhenClick>().Cast<Component>().Concat(Play.All<DestroyAlmaz>()).ToArray();
        Assert.Equal(3, falling.Length);
        Assert.All(falling, f => Assert.Contains(f.transform.position.x, new[] { -2f, 0f, 2f }));
        // The diamonds text has a leading space, so " 10" is compared exactly.
        Assert.Equal(new[] { "0", "0", " 10", "1" }, new[] { Play.Text("GameScoreText"), Play.Text("HighGameScoreText"), Play.Text("DiamondsText"), Play.Text("NumWaveText") });
    }

    [Fact]
    public void TapsAndMissedItemsScoreAndAScoreOfZeroLoses()
    {
        Play play = StartWave(EnterGame());
        Level.Score = 100;
        PlayUntil(play, () => Falling(true).Any() && Falling(false).Any());
        play.Run("tap " + Falling(true)[0].name);
        Assert.Equal(110, Level.Score);
        play.Run("tap " + Falling(false)[0].name, "wait 0.02");
        Assert.Equal(90, Level.Score);
        Assert.Contains("vibrate", play.Log.ToString());

        PlayUntil(play, () => Falling(true).Any());
        DestroyWhenClick shown = Falling(true).First();
        // A shown item that passes y = -4.2 without a tap costs 20 each, so one miss takes 90 to
        // 70.
        play.WaitFor(() => shown.transform.position.y < -4.2f);
        play.Run("wait 1");
        Assert.Equal(90 - 20 * Falling(true).Count(d => d.transform.position.y < -4.2f), Level.Score);

        Level.Score = 10;
        PlayUntil(play, () => Falling(false).Any());
        play.Run("tap " + Falling(false)[0].name);
        // From 10 a 20-point penalty leaves the score at 0, which opens the lose menu.
        Assert.Equal(0, Level.Score);
        Assert.True(Play.Get<LoseMenu>("Main Camera").isMenuOpen);
        // The lose menu slows time to 0.00001, not 0.
        Assert.Equal(0.00001f, Time.timeScale);
    }

    [Fact]
    public void AnItemTappedInTheFrameThatItAppearsScores()
    {
        Play play = StartWave(EnterGame());
        Level.Score = 100;
        // Speed 0 and a unique name pick an item that has just spawned and not yet moved.
        Func<DestroyWhenClick> fresh = () => Falling(true).FirstOrDefault(d => d.speed == 0f && Falling(true).Count(o => o.name == d.name) == 1);
        PlayUntil(play, () => fresh() != null);
        play.Run("tap " + fresh().name);
        Assert.Equal(110, Level.Score);
    }

    [Fact]
    public void GemsPayWhenTappedAndGoAfterFiveSeconds()
    {
        Play play = StartWave(EnterGame());
        Level.Score = 1000000;
        PlayUntil(play, () => Play.All<DestroyAlmaz>().Any());
        int gems = AlmazAndMoney.AlmazCount;
        // Run returns an empty string for this tap; the gem count rises by AlmazMultiplier, and
        // that many PlusOne clones appear.
        Assert.Equal("", play.Run("tap Almaz(Clone)", "wait 0.02"));
        Assert.Equal(gems + AlmazAndMoney.AlmazMultiplier, AlmazAndMoney.AlmazCount);
        Assert.Equal(AlmazAndMoney.AlmazMultiplier, Engine.Objects.Count(o => o.name == "PlusOne(Clone)"));

        PlayUntil(play, () => Play.All<DestroyAlmaz>().Any());
        DestroyAlmaz untapped = Play.All<DestroyAlmaz>()[0];
        // An untapped gem still exists at 4.9 s and is gone by 5.1 s.
        play.Run("wait 4.9");
        Assert.True(untapped != null);
        play.Run("wait 0.2");
        Assert.True(untapped == null);
    }

    [Fact]
    public void TimerEndsTheWaveAndTheFifthWaveStartsAHarderCycle()
    {
        Play play = StartWave(EnterGame());
        Level.Score = 1000000;
        Timer timer = Play.Get<Timer>("Main Camera");
        play.Run("wait 1.9");
        // The timer reads 20 until about 2 s into the wave, then counts down; 38.5 s more ends
        // wave 1.
        Assert.Equal(20, timer.time);
        play.Run("wait 0.2");
        Assert.Equal(19, timer.time);
        play.Run("wait 38.5");
        Assert.Equal(2, Level.NumWave);
        play.Run("wait 4.2");
        Assert.Equal(2, StartItems().Length);
        Assert.NotEqual(StartItems()[0].ID, StartItems()[1].ID);

        // Setting wave 5 and the timer to 1 ends the fifth wave quickly, which resets NumWave to 1
        // and raises the multipliers, penalty and speed.
        Level.NumWave = 5;
        play.Run("wait 1", "tap TapToPlay", "wait 0.1");
        timer.time = 1;
        play.Run("wait 2.1");
        Assert.Equal(1, Level.NumWave);
        Assert.Equal(3, Level.HeadNumWave);
        Assert.Equal(2, AlmazAndMoney.ClassicWaveMultiplier);
        Assert.Equal(2, AlmazAndMoney.AlmazMultiplier);
        Assert.Equal(100, Level.Penalty);
        Assert.Equal(0.9f, Level.TimeToSpawn, 4);
        Assert.Equal(3f, Level.SpeedLevelItem);
    }

    [Fact]
    public void PauseFreezesAndRestartOrExitLeaveIt()
    {
        Play play = StartWave(EnterGame());
        play.WaitFor(() => Play.All<DestroyWhenClick>().Any());
        play.Run("wait 0.02");
        Assert.Null(Play.Find("RestartClassicButton"));
        // Pausing sets time to 0.00001, shows the exit button and stops item animators; resuming
        // undoes all three.
        play.Run("tap PlayAndPauseButton", "wait 0.04");
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.NotNull(Play.Find("ExitToMainMenuButton"));
        Assert.False(Play.All<DestroyWhenClick>()[0].GetComponent<Animator>().enabled);
        play.Run("tap PlayAndPauseButton", "wait 0.04");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Play.Find("ExitToMainMenuButton"));
        Assert.Null(Play.Find("RestartClassicButton"));
        Assert.True(Play.All<DestroyWhenClick>()[0].GetComponent<Animator>().enabled);

        GameObject camera = Play.Find("Main Camera");
        // Restart reloads scene 1 with a new camera and normal time.
        play.Run("tap PlayAndPauseButton", "tap RestartClassicButton", "wait 0.04");
        Assert.NotSame(camera, Play.Find("Main Camera"));
        Assert.Equal(1, Engine.LoadedScene);
        Assert.Equal(1f, Time.timeScale);

        AlmazAndMoney.AlmazCount = 42;
        // Exit takes between 0.5 and 1.1 s to reach scene 0, and the gem count is saved under
        // "Almaz" on the way.
        play.Run("wait 0.1", "tap PlayAndPauseButton", "tap ExitToMainMenuButton", "wait 0.5");
        Assert.Equal(1, Engine.LoadedScene);
        play.Run("wait 0.6");
        Assert.Equal(0, Engine.LoadedScene);
        Assert.Equal(42, PlayerPrefs.GetInt("Almaz"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LoseMenuShowsScoresSavesARecordAndRestartsOrExits()
    {
        Play play = StartWave(EnterGame());
        Level.Score = 30;
        // The score stands at 30 for one frame, so 30 becomes the run's result even though the
        // lose happens from 10.
        play.Run("wait 0.02");
        Level.Score = 10;
        PlayUntil(play, () => Falling(false).Any());
        play.Run("tap " + Falling(false)[0].name, "wait 0.02");
        Assert.Equal(new[] { "30", "30" }, new[] { Play.Text("ScoreText"), Play.Text("HighScoreText") });
        Assert.NotNull(Play.Find("NewHighscore"));
        Assert.Equal(30, PlayerPrefs.GetInt("Highscore"));

        play.Run("tap LoseRestartButton", "wait 0.02");
        Assert.Equal(1f, Time.timeScale);
        StartWave(play);
        Level.Score = 10;
        PlayUntil(play, () => Falling(false).Any());
        play.Run("tap " + Falling(false)[0].name, "wait 0.02");
        // A run that peaks at 10 shows the stored record of 30 and no NewHighscore marker.
        Assert.Equal(new[] { "10", "30" }, new[] { Play.Text("ScoreText"), Play.Text("HighScoreText") });
        Assert.Null(Play.Find("NewHighscore"));

        play.Run("tap LoseExitButton", "wait 1.1");
        Assert.Equal(0, Engine.LoadedScene);
    }

    [Fact]
    public void EveryThirdLoseShowsTheBanner()
    {
        Play play = EnterGame();
        // No score is set, so each wave runs until a lose; the banner call comes only on the third
        // lose, and the counter then returns to 0.
        for (int run = 1; run <= 3; run++)
        {
            Assert.Empty(Appodeal.Shown);
            StartWave(play);
            PlayUntil(play, () => Play.Get<LoseMenu>("Main Camera").isMenuOpen);
            play.Run("wait 0.02");
            if (run < 3) play.Run("tap LoseRestartButton", "wait 0.02");
        }
        Assert.Equal(new[] { 1 }, Appodeal.Shown);
        Assert.Equal(0, AlmazAndMoney.CounterForBanner);
    }

    [Fact]
    public void TutorialPagesGoOnAndTheFirstWaveHidesIt()
    {
        Play play = EnterGame(tutorialDone: false);
        play.Run("wait 0.1");
        Assert.Equal("TutorialPage1", Play.Get<Image>("Tutorial").sprite.name);
        // The next button moves from page 1 to page 2; starting the first wave removes the
        // tutorial and stores 2.
        play.Run("tap NextScreenButton", "wait 0.02");
        Assert.Equal("TutorialPage2", Play.Get<Image>("Tutorial").sprite.name);
        play.Run("wait 3", "tap TapToPlay", "wait 0.02");
        Assert.Null(Play.Find("Tutorial"));
        Assert.Equal(2, PlayerPrefs.GetInt("Obuchenie"));
    }
}
