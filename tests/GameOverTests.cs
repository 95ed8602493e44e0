/*
 * Checks the Game Over scene's two outcomes and the level unlocking around them. Each case saves
 * LevelStatus, Level and UnlockedLevels before Play.Start loads a scene, clicks buttons through
 * Play.Do, then reads back the loaded scene, shown panels and prefs.
 */
using UnityEngine;
using Xunit;

public class GameOverTests
{
    [Fact]
    public void AClearShowsItsPanelAndUnlocksTheNextLevelAFailShowsItsOwn()
    {
        // Play.Start saves Level 1, so clearing it with one level unlocked raises UnlockedLevels
        // to 2, and NextLevel then saves Level 2.
        Play.Start("Game Over", () => { PlayerPrefs.SetString("LevelStatus", "LevelClear"); PlayerPrefs.SetInt("UnlockedLevels", 1); });
        Assert.True(Play.Shown("LevelCleared"));
        Assert.False(Play.Shown("LevelFailed"));
        Assert.True(Play.Get<AudioSource>("LevelCompleteSound").isPlaying);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
        Play.Do("GameOver.NextLevel");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal("Game Play", Engine.scene);

        Play.Start("Game Over", () => PlayerPrefs.SetString("LevelStatus", "GameOver"));
        Assert.True(Play.Shown("LevelFailed"));
        Assert.False(Play.Shown("LevelCleared"));
        Assert.True(Play.Get<AudioSource>("LevelFailSound").isPlaying);
        Play.Do("GameOver.RestartLevel");
        Assert.Equal("Game Play", Engine.scene);
        Play.Start("Game Over");
        Play.Do("GameOver.MainMenu");
        Assert.Equal("Main Menu", Engine.scene);
    }

    [Fact]
    public void ClearingALevelAgainUnlocksNothingMore()
    {
        // AddCash(400) clears level 1 here; with two levels already unlocked, the count stays at
        // 2.
        Play.Start("Game Play", () => PlayerPrefs.SetInt("UnlockedLevels", 2));
        Play.Get<GameManager>("GameManager").AddCash(400);
        Play.Do("wait 0.04");
        Assert.True(Play.Shown("LevelCleared"));
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void AfterTheLastLevelNextLevelPlaysItAgainAndEveryLevelIsUnlocked()
    {
        // Level 3 is the last level, so NextLevel loads Level3 again instead of a fourth.
        Play.Start("Game Over", () => { PlayerPrefs.SetString("LevelStatus", "LevelClear"); PlayerPrefs.SetInt("Level", 3); PlayerPrefs.SetInt("UnlockedLevels", 3); });
        Play.Do("GameOver.NextLevel");
        Assert.True(Play.Find("Level3").activeSelf);

        // With UnlockedLevels at 4, Level3's first child is hidden and Level1 stays scaled to 1.1.
        Play.Start("Level Selection", () => PlayerPrefs.SetInt("UnlockedLevels", 4));
        Assert.False(Play.Find("Level3").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(1.1f, Play.Find("Level1").transform.localScale.x);
    }
}
