// The host's part: opens the level picker, then reads one command a line (see README).
using System;
using System.Globalization;
using UnityEngine;

// Scenes must be registered before any Load, since Load looks the name up in Player's list.
Scenes.Register();
Player.Load("LevelSelection");
string line;
// The loop ends when standard input runs out, since ReadLine then returns null.
while ((line = Console.ReadLine()) != null)
{
    string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (a.Length == 0)
        continue;
    switch (a[0])
    {
        case "scene": Player.Load(a[1]); break;
        case "mission":
            Main_Menu.missionNumber = int.Parse(a[1]);
            PlayerPrefs.SetInt("SelectMission", Main_Menu.missionNumber);
            break;
        case "pref": PlayerPrefs.SetInt(a[1], int.Parse(a[2])); break;
        case "get": Console.WriteLine(a[1] + " = " + PlayerPrefs.GetInt(a[1])); break;
        case "click": Player.Click(Number(a[1]), Number(a[2])); break;
        case "touch": Player.Touch(Number(a[1]), Number(a[2]), Enum.Parse<TouchPhase>(a[3], true)); break;
        case "mouseup":
            // Unity sends it to the collider under the mouse: the player's.
            GameObject.FindGameObjectWithTag("Player").SendMessage("OnMouseUp");
            // SendMessage ran the handler outside any frame; this Frame lets the destroys and
            // scene loads it queued take effect at the frame's end.
            Player.Frame();
            break;
        case "frames": Frames(int.Parse(a[1])); break;
        // Seconds become frames at 60 a second, the player's fixed rate, so "wait 1.5" runs 90
        // frames.
        case "wait": Frames((int)Math.Round(Number(a[1]) * 60)); break;
        case "screen": Player.Gui.ForEach(Console.WriteLine); break;
        default: Console.WriteLine("unknown command: " + line); break;
    }
}

// The invariant culture makes "0.5" parse the same under any system locale.
static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static void Frames(int count)
{
    for (int i = 0; i < count; i++)
        Player.Frame();
}
