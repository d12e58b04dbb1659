/*
 * Gives each test a fresh start, then drives the game from outside and reads back what it did. The
 * constructor clears PlayerPrefs, sets the time scale to 1 and the platform to Linux, and sends
 * Console output into Output. The helpers load scenes, step frames, and touch or click the screen.
 * Tests then count logged lines in Output and look for drawn GUI lines.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scenes and plays them through the player loop, printing into Output.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// A static constructor runs once, before the first test, so the scenes are registered once for
    /// the whole run.
    /// </summary>
    static GameTest() => Scenes.Register();

    /// <summary>
    /// Keeps the original Console.Out so Dispose can put it back after the test.
    /// </summary>
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Console.SetOut(Output);
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Player.Frame();
    }

    /// <summary>
    /// Assumes 60 frames per second. For example, 0.2 s gives (int)12 + 1 = 13 frames. The +1 means
    /// even 0.01 s steps one frame.
    /// </summary>
    protected static void Wait(float seconds) => Frames((int)(seconds * 60) + 1);

    protected static void OpenPicker(int mission, int night)
    {
        Main_Menu.missionNumber = mission;
        PlayerPrefs.SetInt("SelectMission", mission);
        PlayerPrefs.SetInt("night", night);
        Player.Load("LevelSelection");
        // One frame lets the loaded scene run its start before the test clicks.
        Frames(1);
    }

    protected static void StartMission(int mission, int level, int night = 0)
    {
        PlayerPrefs.SetInt("SelectMission", mission);
        PlayerPrefs.SetInt("SelectLevel", level);
        PlayerPrefs.SetInt("night", night);
        // Night 0 loads the day scene; any other value loads Game_N.
        Player.Load(night == 0 ? "Game" : "Game_N");
        Frames(2);
    }

    protected static void Fire() => Player.Touch(940, 100, TouchPhase.Began);

    protected static GameObject ThePlayer => GameObject.FindGameObjectWithTag("Player");

    /// <summary>
    /// Splitting on the line gives one more piece than there are matches: two matches give three
    /// pieces, so the result is 2.
    /// </summary>
    protected int Count(string line) => Output.ToString().Split(line).Length - 1;

    /// <summary>
    /// The spaces around the style keep a name from matching inside a longer style name.
    /// </summary>
    protected static bool Drawn(string style) => Player.Gui.Exists(l => l.Contains(" " + style + " "));
}
