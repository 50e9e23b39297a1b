/*
 * Starts the menu scene from a save built by Play.Saved, or from an empty prefs file, and checks
 * what the player sees and what gets saved. It covers world progress labels and locks taken from
 * the max level, camera size from the screen ratio, the world picker and music toggle, clearing
 * the save, games-service sign-in and reports, and the back key. World keys "11", "22" and "33"
 * are joined to object names to reach each world's text, button and lock sprite.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests
{
    // locks and shown: one letter a world, 1 for a locked world and for a LOCKED sprite still shown.
    [Theory]
    [InlineData(30, 30, "30/50", "", "", "011", "011")]
    [InlineData(120, 70, "COMPLETE", "70/250", "", "101", "001")]
    [InlineData(400, 100, "COMPLETE", "COMPLETE", "100/1000", "110", "000")]
    [InlineData(1400, 1, "COMPLETE", "COMPLETE", "COMPLETE", "111", "111")]
    public void WorldsShowProgressAndLockByMaxLevel(int maxLevel, int worldLevel, string w1, string w2, string w3, string locks, string shown)
    {
        Play.Start(Play.Saved(() =>
        {
            // The world level is shown only for the world the max level falls in; finished worlds
            // read COMPLETE.
            AlmazAndMoney.MaxNumLevel = maxLevel;
            AlmazAndMoney.WorldNumLevel = worldLevel;
        })).Run("wait 0.1");

        Assert.Equal(new[] { w1, w2, w3 }, new[] { Play.Get<TextMesh>("WorldText11").text, Play.Get<TextMesh>("WorldText22").text, Play.Get<TextMesh>("WorldText33").text });
        string actualLocks = "", actualShown = "";
        // Builds one character per world in order, so "011" means World11 open and the other two
        // locked.
        foreach (string world in new[] { "11", "22", "33" })
        {
            actualLocks += Play.Get<StartIdle>("World" + world).locked ? "1" : "0";
            actualShown += Play.Get<SpriteRenderer>("LOCKED" + world).enabled ? "1" : "0";
        }
        Assert.Equal(locks, actualLocks);
        Assert.Equal(shown, actualShown);
    }

    [Theory]
    [InlineData(960, 640, 3.48f)]
    [InlineData(1920, 1080, 3f)]
    public void CameraFollowsScreenRatioAndMenuSettles(int width, int height, float size)
    {
        // Expected size: 3.48 for a 1.5 ratio (960x640) and 3 for 16:9.
        Play play = Play.Start(width: width, height: height);
        play.Run("wait 1");
        Assert.Equal(size, Play.Get<Camera>("Main Camera").orthographicSize);
        // The settle flag is expected to be set between 1 and 1.2 s.
        Assert.False(Play.Bool("Menu_anim", "EmptyTrue"));
        play.Run("wait 0.2");
        Assert.True(Play.Bool("Menu_anim", "EmptyTrue"));
    }

    [Fact]
    public void WorldPickerOpensAndClosesAfterItsAnimation()
    {
        Play play = Play.Start();
        play.Run("wait 0.1", "tap StartIdleMenus", "wait 0.1");
        Assert.True(Play.Bool("Menu_anim", "StartIdleWorld"));
        // The closing animation keeps the collider for 0.7 s; it is gone by 0.9 s, and a tap on it
        // then prints the host's no-object message.
        play.Run("tap Collaider", "wait 0.7");
        Assert.False(Play.Bool("Menu_anim", "StartIdleWorld"));
        Assert.NotNull(Play.Find("Collaider"));
        play.Run("wait 0.2");
        Assert.Null(Play.Find("Collaider"));
        Assert.Contains("no active object: Collaider", play.Run("tap Collaider"));
    }

    [Fact]
    public void MusicButtonTogglesAndTheChoiceSurvivesARestart()
    {
        Play play = Play.Start();
        // Volume is still 1 at 0.2 s and 0 at 0.4 s, and the off choice is saved as 0.
        play.Run("wait 0.1", "tap MusicButton", "wait 0.2");
        Assert.Equal(1f, Play.Get<AudioSource>("ForAllSounds").volume);
        play.Run("wait 0.2");
        Assert.Equal(0f, Play.Get<AudioSource>("ForAllSounds").volume);
        Assert.Equal("OffMusic", Play.Get<SpriteRenderer>("MusicButton").sprite.name);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicMenu"));

        // Restart reloads the same prefs file, so the music starts muted.
        play.Restart().Run("wait 0.1");
        Assert.Equal(0f, Play.Get<AudioSource>("ForAllSounds").volume);
        play.Run("tap MusicButton", "wait 0.4");
        Assert.Equal(1f, Play.Get<AudioSource>("ForAllSounds").volume);
        Assert.Equal("OnMusic", Play.Get<SpriteRenderer>("MusicButton").sprite.name);
    }

    [Fact]
    public void ClearSaveDeletesEveryKey()
    {
        Play play = Play.Start(Play.Saved(() => AlmazAndMoney.MaxNumLevel = 80));
        // The tap itself is expected to delete the keys, with no wait afterwards.
        play.Run("wait 0.1", "tap ClearSaveData");
        Assert.False(PlayerPrefs.HasKey("Money"));
        Assert.False(PlayerPrefs.HasKey("MaxNumLVL"));
    }

    [Fact]
    public void GamesServiceSignsInAtStartThenReportsAndShowsBoards()
    {
        Play play = Play.Start(Play.Saved(() =>
        {
            AlmazAndMoney.MoneyCount = 5000;
            AlmazAndMoney.HighScore = 340;
            AlmazAndMoney.MaxNumLevel = 60;
        }));
        // A tap before the first frame comes after Start (signed in) but before any OnGUI report.
        play.Run("tap OpenAcievment");
        Assert.Equal("achievements: ", PlayGamesPlatform.Instance.Shown);

        // After a frame, the achievements earned for 5000 coins and max level 60 are listed, and
        // the leaderboard gets the high score of 340.
        play.Run("wait 0.1", "tap OpenAcievment");
        Assert.Equal("achievements: ACHIEVEMENT_ID_PLACEHOLDER_1, ACHIEVEMENT_ID_PLACEHOLDER_4", PlayGamesPlatform.Instance.Shown);
        Assert.Contains("games: leaderboards: LEADERBOARD_ID_PLACEHOLDER 340", play.Run("tap OpenLeaderboard", "show"));
    }

    [Fact]
    public void BackKeySavesAndQuits()
    {
        Play play = Play.Start();
        play.Run("wait 0.1");
        AlmazAndMoney.AlmazCount = 77;
        // Escape is expected to save the gem count and then quit.
        play.Run("key Escape");
        Assert.True(play.Quit);
        Assert.Equal(77, PlayerPrefs.GetInt("Almaz"));
    }
}
