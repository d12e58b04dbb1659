/*
 * Checks the level picker. Clicking an open level stores its number in SelectLevel and loads the
 * day scene. Locked levels do nothing, and Back returns to the day or night mission screen.
 * SetPrefernces clears day unlock keys and leaves night keys alone.
 */
using UnityEngine;
using Xunit;

public class LevelPickerTests : GameTest
{
    [Fact]
    public void DayOpenLevelStartsTheGame()
    {
        OpenPicker(3, 0);
        // Keys read Level_{mission}_{level}, and night keys add N. The key is set after the picker
        // opens, yet the click still finds it.
        PlayerPrefs.SetInt("Level_3_2", 1);
        Player.Click(436, 288);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectLevel"));
        Assert.Equal(1, Count("[audio] one shot click"));
        Assert.Equal(1, Count("[ads] interstitial shown"));
        Assert.Equal(1, Count("[indicator] Large"));
        // The "\n" keeps the count from also matching Game_N.
        Assert.Equal(1, Count("[scene] Game\n"));
        OpenPicker(3, 0);
        PlayerPrefs.SetInt("Level_3_1", 1);
        Player.Click(305, 288);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectLevel"));
    }

    [Fact]
    public void NightLevelOneIsAlwaysOpenAndOthersReadTheNightKeys()
    {
        OpenPicker(2, 1);
        // Night level 1 opens even when its key is 0.
        PlayerPrefs.SetInt("Level_2_1N", 0);
        Player.Click(305, 288);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectLevel"));
        OpenPicker(2, 1);
        PlayerPrefs.SetInt("Level_2_8N", 1);
        Player.Click(439, 410);
        Assert.Equal(8, PlayerPrefs.GetInt("SelectLevel"));
        Assert.Equal(2, Count("[scene] Game\n"));
    }

    [Fact]
    public void LockedLevelsDoNothingAndDayUnlocksStayByDay()
    {
        OpenPicker(1, 0);
        // Nothing is set for day, and at night only the day key of level 3 is set, so both clicks
        // hit a locked level.
        Player.Click(567, 288);
        OpenPicker(1, 1);
        PlayerPrefs.SetInt("Level_1_3", 1);
        Player.Click(567, 288);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectLevel"));
        // Without "\n", this also catches a Game_N load.
        Assert.Equal(0, Count("[scene] Game"));
        Assert.Equal(0, Count("[audio]"));
    }

    [Fact]
    public void BackGoesToTheMissionScreenOfDayOrNight()
    {
        OpenPicker(1, 0);
        Player.Click(90, 670);
        OpenPicker(1, 1);
        Player.Click(90, 670);
        Assert.Equal(1, Count("[scene] mission\n"));
        Assert.Equal(1, Count("[scene] mission_N\n"));
        // Each Back plays one click sound.
        Assert.Equal(2, Count("[audio] one shot click"));
    }

    [Fact]
    public void SetPreferncesWritesTheDayKeysOfEveryMission()
    {
        OpenPicker(1, 0);
        PlayerPrefs.SetInt("Level_7_8", 1);
        PlayerPrefs.SetInt("Level_0_1", 1);
        PlayerPrefs.SetInt("Level_7_8N", 1);
        GameObject.Find("LevelSelection").SendMessage("SetPrefernces");
        Assert.Equal(0, PlayerPrefs.GetInt("Level_7_8"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level_0_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level_7_8N"));
    }
}
