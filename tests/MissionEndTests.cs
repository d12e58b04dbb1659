/*
 * Plays missions to their end states: all enemies killed, health below zero, the timer running
 * out, and the pause menu. Each test checks the time scale, the drawn backgrounds, the saved
 * unlock keys, the ads and the scene loads. Some tests set FPSInputController flags directly to
 * reach the end screen without playing.
 */
using UnityEngine;
using Xunit;

public class MissionEndTests : GameTest
{
    [Fact]
    public void AllKilledCompletesTheMissionAndNextOpensTheNextLevel()
    {
        StartMission(1, 1);
        Fire();
        // 0.2 s gives 13 frames, enough for the single enemy of mission 1 level 1 to die and the
        // mission to complete.
        Wait(0.2f);
        Assert.True(FPSInputController.level_Complete);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Drawn("bgMissionComplete"));
        // The video ad is shown only after further frames, not on the completing frame.
        Frames(3);
        Assert.Equal(1, Count("[ads] Unity Ads video shown"));
        // Next from mission 1 level 1 unlocks Level_1_2, selects level 2 and reloads Game, so Game
        // has now loaded twice.
        Player.Click(470, 477);
        Assert.Equal(1, PlayerPrefs.GetInt("Level_1_2"));
        Assert.Equal(2, PlayerPrefs.GetInt("SelectLevel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(2, Count("[scene] Game\n"));
    }

    [Fact]
    public void NextSavesTheNightKeyAndLevelEightWritesNine()
    {
        StartMission(3, 1, night: 1);
        // Setting the flag skips play and shows the end screen directly.
        FPSInputController.level_Complete = true;
        Player.Click(470, 477);
        Assert.Equal(1, PlayerPrefs.GetInt("Level_3_2N"));
        // A night completion writes only the N key.
        Assert.Equal(0, PlayerPrefs.GetInt("Level_3_2"));
        Assert.Equal(2, Count("[scene] Game_N\n"));
        StartMission(8, 8);
        FPSInputController.level_Complete = true;
        Player.Click(470, 477);
        // Level 8 still writes a level 9 key and selects 9.
        Assert.Equal(1, PlayerPrefs.GetInt("Level_8_9"));
        Assert.Equal(9, PlayerPrefs.GetInt("SelectLevel"));
    }

    [Fact]
    public void HealthBelowZeroEndsTheGameOnce()
    {
        StartMission(2, 2);
        // Health of exactly 0 does not end the game; it must fall below zero.
        FPSInputController.health = 0;
        Frames(1);
        Assert.False(FPSInputController.game_Over);
        FPSInputController.health = -1;
        Frames(3);
        Assert.True(FPSInputController.game_Over);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Drawn("bgGameOver"));
        // Three frames past game over give one death sound and one ad, so the end is handled once.
        Assert.Equal(1, Count("[audio] one shot playerDeathSound"));
        Assert.Equal(1, Count("[ads] Unity Ads video shown"));
        // Restart reloads Game and restores the time scale to 1.
        Player.Click(470, 397);
        Assert.Equal(2, Count("[scene] Game\n"));
        Assert.Equal(1f, Time.timeScale);
        Frames(1);
        // One frame after the reload, game_Over is cleared.
        Assert.False(FPSInputController.game_Over);
    }

    [Fact]
    public void TimerShowsTheTimeAndEndsTheGameWhenOut()
    {
        StartMission(1, 2);
        var timer = (TimerScript)Object.FindObjectOfType(typeof(TimerScript));
        // 75.6 is shown as the whole number 76.
        timer.time = 75.6f;
        Frames(1);
        Assert.Contains("label \"Time :76\" def", Player.Gui);
        // 0.01 s runs out within two frames, ending the game.
        timer.time = 0.01f;
        Frames(2);
        Assert.True(FPSInputController.game_Over);
        Player.Click(470, 547);
        Assert.Equal(1, Count("[scene] mainmenu"));
    }

    [Fact]
    public void PauseShowsTheInterstitialAndResumeRequestsTheNext()
    {
        StartMission(1, 2);
        Player.Click(950, 249);
        float time = Time.time;
        Frames(5);
        Assert.True(FPSInputController.game_pause);
        // Time.time stays fixed over five paused frames.
        Assert.Equal(time, Time.time);
        Assert.True(Drawn("bgPause"));
        Player.Click(470, 367);
        Assert.Equal(1f, Time.timeScale);
        Player.Click(950, 249);
        // The second pause shows another interstitial with none missing, so resuming requested the
        // next one.
        Assert.Equal(2, Count("[ads] interstitial shown"));
        Assert.Equal(0, Count("[ads] interstitial not loaded"));
        Player.Click(470, 597);
        Assert.Equal(1, Count("[scene] mainmenu"));
    }

    [Fact]
    public void InfraredButtonTogglesNightVisionAtNight()
    {
        StartMission(1, 1);
        // The day scene draws no infrared button.
        Assert.False(Drawn("dis_infraredButton"));
        StartMission(1, 1, night: 1);
        var nightVision = ThePlayer.GetComponent<NightVision>();
        // The button toggles the NightVision component, and the overlay is drawn the next frame.
        Player.Click(100, 515);
        Assert.True(nightVision.enabled);
        Frames(1);
        Assert.True(Drawn("overlay"));
        Player.Click(100, 515);
        Assert.False(nightVision.enabled);
    }

    [Fact]
    public void KillCounterShowsTheMissionsBirdAndKills()
    {
        StartMission(5, 3);
        Fire();
        Assert.True(Drawn("enemiesBackground"));
        Assert.True(Drawn("pigeonTexture"));
        // After one kill, mission 5 level 3 shows the pigeon and 1/3.
        Assert.Contains("label \": 1/3\" enemiesStyle", Player.Gui);
        StartMission(7, 3);
        // Mission 7 draws neither bird.
        Assert.False(Drawn("duckTexture") || Drawn("pigeonTexture"));
    }
}
