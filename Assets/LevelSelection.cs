/*
 * Shows a level-selection screen for the current mission, drawn with immediate-mode GUI on a fixed
 * 1024x768 layout that is stretched to the real screen each frame. OnGUI reads the "night"
 * preference to pick which set of per-level unlock keys to use, then draws an open or a lock
 * button for each of eight levels. Clicking an open level stores its number in "SelectLevel",
 * optionally plays a click sound, asks the main camera to show an interstitial, starts the device
 * activity indicator through Loader and loads the "Game" scene. Start must have found the Sound
 * object before any click, since every button handler messages it. SetPrefernces is a separate
 * helper that bulk-writes the day-mode unlock keys for missions 0 to 7.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Design-space width; every Rect below is laid out against this and the height, and both are
    /// fixed in the constructor.
    /// </summary>
    private float originalWidth;

    private float originalHeight;

    /// <summary>
    /// Per-frame ratio of real screen size to the design size, rebuilt at the top of every OnGUI
    /// call.
    /// </summary>
    private Vector3 scale;

    /// <summary>
    /// Cached in Start and used by every button to play the click sound; if no Sound object exists
    /// it stays null and any click that reaches it would fail.
    /// </summary>
    private Sound sound;

    public Texture bgTexture;

    public GUIStyle backButton;

    public GUIStyle unlockLevel1;

    public GUIStyle unlockLevel2;

    public GUIStyle unlockLevel3;

    public GUIStyle unlockLevel4;

    public GUIStyle unlockLevel5;

    public GUIStyle unlockLevel6;

    public GUIStyle unlockLevel7;

    public GUIStyle unlockLevel8;

    public GUIStyle lockLevel;

    public AudioClip buttonSound;

    /// <summary>
    /// Loop counter for SetPrefernces only; kept as a field rather than a local.
    /// </summary>
    private int missionIndex;

    /// <summary>
    /// Value written to every unlock key by SetPrefernces; nothing in this class assigns it, so it
    /// keeps the int default of 0.
    /// </summary>
    private int prefValue;

    public LevelSelection()
    {
        originalWidth = 1024f;
        originalHeight = 768f;
    }

    /// <summary>
    /// Runs once before the first OnGUI, so the Sound lookup and the interstitial request happen
    /// before any button can be pressed.
    /// </summary>
    public virtual void Start()
    {
        sound = (Sound)UnityEngine.Object.FindObjectOfType(typeof(Sound));
        // SendMessage with default options requires some component on "Main Camera" to have this
        // method, and GameObject.Find must return a camera object with that name.
        GameObject.Find("Main Camera").SendMessage("requestInterstitial");
    }

    public virtual void OnGUI()
    {
        // Example: on a 2048x1536 screen scale becomes (2, 2), so the level 1 button at (250, 233,
        // 111, 110) covers (500, 466, 222, 220) in pixels.
        scale.x = UnityEngine.Screen.width / originalWidth;
        scale.y = UnityEngine.Screen.height / originalHeight;
        // Z stays 1 so the matrix only stretches x and y.
        scale.z = 1f;
        // The previous GUI matrix is saved here and restored at the end, so other OnGUI code drawn
        // later this frame is not scaled.
        Matrix4x4 matrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.DrawTexture(new Rect(0f, 0f, originalWidth, originalHeight), bgTexture);
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install reads as day mode
        // here and below.
        Debug.Log("Selection :" + PlayerPrefs.GetInt("night"));
        // Day mode reads keys "Level_<mission>_<n>"; for mission 3 and level 5 that is
        // "Level_3_5".
        if (PlayerPrefs.GetInt("night") == 0)
        {
            // In day mode, as at night, level 1 is always open, and levels 2-8 open only while
            // their key reads exactly 1. The lock overlays below test for exactly 0, so any other
            // stored value draws neither button for that level.
            if (GUI.Button(new Rect(250f, 233f, 111f, 110f), string.Empty, unlockLevel1))
            {
                // The chosen level is passed to the Game scene only through this preference.
                PlayerPrefs.SetInt("SelectLevel", 1);
                // An "FX" value of 0, including a missing key, means effects are enabled.
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                // The activity indicator starts before the scene load is requested, so it is
                // visible while "Game" loads.
                Loader();
                Application.LoadLevel("Game");
            }
            // The && short-circuits, so GUI.Button is only called, and the button only drawn, when
            // the level is unlocked.
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_2") == 1 && GUI.Button(new Rect(381f, 233f, 111f, 110f), string.Empty, unlockLevel2))
            {
                PlayerPrefs.SetInt("SelectLevel", 2);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_3") == 1 && GUI.Button(new Rect(512f, 233f, 111f, 110f), string.Empty, unlockLevel3))
            {
                PlayerPrefs.SetInt("SelectLevel", 3);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            // Offsets from originalWidth resolve to fixed design x values: 1024 - 385 = 639 for
            // level 4.
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_4") == 1 && GUI.Button(new Rect(originalWidth - 385f, 233f, 111f, 110f), string.Empty, unlockLevel4))
            {
                PlayerPrefs.SetInt("SelectLevel", 4);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            // Second row: 1024 - 770 = 254 here, and levels 8, 7 and 6 land at 384, 514 and 642,
            // so the row reads 5, 8, 7, 6 from left to right.
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_5") == 1 && GUI.Button(new Rect(originalWidth - 770f, 355f, 111f, 110f), string.Empty, unlockLevel5))
            {
                PlayerPrefs.SetInt("SelectLevel", 5);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_6") == 1 && GUI.Button(new Rect(originalWidth - 382f, 355f, 111f, 110f), string.Empty, unlockLevel6))
            {
                PlayerPrefs.SetInt("SelectLevel", 6);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_7") == 1 && GUI.Button(new Rect(originalWidth - 510f, 355f, 111f, 110f), string.Empty, unlockLevel7))
            {
                PlayerPrefs.SetInt("SelectLevel", 7);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_8") == 1 && GUI.Button(new Rect(originalWidth - 640f, 355f, 111f, 110f), string.Empty, unlockLevel8))
            {
                PlayerPrefs.SetInt("SelectLevel", 8);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            // Lock overlays sit on the same rectangles as the open buttons; their conditions
            // exclude each other, and their empty bodies make a click do nothing.
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_2") == 0 && GUI.Button(new Rect(381f, 233f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_3") == 0 && GUI.Button(new Rect(512f, 233f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_4") == 0 && GUI.Button(new Rect(originalWidth - 385f, 233f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_5") == 0 && GUI.Button(new Rect(originalWidth - 770f, 355f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_6") == 0 && GUI.Button(new Rect(originalWidth - 382f, 355f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_7") == 0 && GUI.Button(new Rect(originalWidth - 510f, 355f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_8") == 0 && GUI.Button(new Rect(originalWidth - 640f, 355f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            // Day-mode back button returns to the "mission" scene.
            if (GUI.Button(new Rect(10f, 620f, 163f, 108f), string.Empty, backButton))
            {
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                Application.LoadLevel("mission");
            }
        }
        else
        {
            // Night mode keeps the same layout and handlers but reads keys with an "N" suffix,
            // such as "Level_3_5N" for mission 3, level 5.
            if (GUI.Button(new Rect(250f, 233f, 111f, 110f), string.Empty, unlockLevel1))
            {
                PlayerPrefs.SetInt("SelectLevel", 1);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            // Night unlocks are separate from day unlocks, so opening a level in one mode does not
            // open it in the other.
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_2N") == 1 && GUI.Button(new Rect(381f, 233f, 111f, 110f), string.Empty, unlockLevel2))
            {
                PlayerPrefs.SetInt("SelectLevel", 2);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_3N") == 1 && GUI.Button(new Rect(512f, 233f, 111f, 110f), string.Empty, unlockLevel3))
            {
                PlayerPrefs.SetInt("SelectLevel", 3);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_4N") == 1 && GUI.Button(new Rect(originalWidth - 385f, 233f, 111f, 110f), string.Empty, unlockLevel4))
            {
                PlayerPrefs.SetInt("SelectLevel", 4);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_5N") == 1 && GUI.Button(new Rect(originalWidth - 770f, 355f, 111f, 110f), string.Empty, unlockLevel5))
            {
                PlayerPrefs.SetInt("SelectLevel", 5);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_6N") == 1 && GUI.Button(new Rect(originalWidth - 382f, 355f, 111f, 110f), string.Empty, unlockLevel6))
            {
                PlayerPrefs.SetInt("SelectLevel", 6);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_7N") == 1 && GUI.Button(new Rect(originalWidth - 510f, 355f, 111f, 110f), string.Empty, unlockLevel7))
            {
                PlayerPrefs.SetInt("SelectLevel", 7);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_8N") == 1 && GUI.Button(new Rect(originalWidth - 640f, 355f, 111f, 110f), string.Empty, unlockLevel8))
            {
                PlayerPrefs.SetInt("SelectLevel", 8);
                if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
                GameObject.Find("Main Camera").SendMessage("showInterstitial");
                Loader();
                Application.LoadLevel("Game");
            }
            // Missing night keys read as 0, so on a fresh install levels 2 to 8 show as locked
            // here.
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_2N") == 0 && GUI.Button(new Rect(381f, 233f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_3N") == 0 && GUI.Button(new Rect(512f, 233f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_4N") == 0 && GUI.Button(new Rect(originalWidth - 385f, 233f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_5N") == 0 && GUI.Button(new Rect(originalWidth - 770f, 355f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_6N") == 0 && GUI.Button(new Rect(originalWidth - 382f, 355f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_7N") == 0 && GUI.Button(new Rect(originalWidth - 510f, 355f, 111f, 110f), string.Empty, lockLevel))
            {
            }
            if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_8N") == 0 && GUI.Button(new Rect(originalWidth - 640f, 355f, 111f, 110f), string.Empty, lockLevel))
            {
            }
        }
        // Drawn after both branches at the same rectangle as the day-mode back button; it picks
        // the mission scene for the current mode from the "night" flag.
        if (GUI.Button(new Rect(10f, 620f, 163f, 108f), string.Empty, backButton))
        {
            if (PlayerPrefs.GetInt("night") == 0)
                Application.LoadLevel("mission");
            else
                Application.LoadLevel("mission_N");
            // The sound message is sent after the load request in this handler, in the reverse of
            // the day-mode order.
            if (PlayerPrefs.GetInt("FX") == 0) sound.SendMessage("Play_FxSound");
        }
        // Restores the matrix saved at the start so the scaling does not leak into later GUI
        // drawing.
        GUI.matrix = matrix;
    }

    /// <summary>
    /// Shows the large device spinner; nothing in this class stops it, so it stays up until
    /// something else clears it or the app changes scene state.
    /// </summary>
    public virtual void Loader()
    {
        // The style must be set before StartActivityIndicator for it to take effect on that call.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
    }

    /// <summary>
    /// Writes prefValue to keys "Level_&lt;m&gt;_1" through "Level_&lt;m&gt;_8" for m from 0 to 7,
    /// 64 keys in all; night ("N") keys are left as they are.
    /// </summary>
    public virtual void SetPrefernces()
    {
        // The counter is reset on each call, so calling this again rewrites the same 64 keys.
        missionIndex = 0;
        while (missionIndex < 8)
        {
            // OnGUI never reads the "_1" keys, because level 1 is always open there.
            PlayerPrefs.SetInt("Level_" + missionIndex + "_1", prefValue);
            PlayerPrefs.SetInt("Level_" + missionIndex + "_2", prefValue);
            PlayerPrefs.SetInt("Level_" + missionIndex + "_3", prefValue);
            PlayerPrefs.SetInt("Level_" + missionIndex + "_4", prefValue);
            PlayerPrefs.SetInt("Level_" + missionIndex + "_5", prefValue);
            PlayerPrefs.SetInt("Level_" + missionIndex + "_6", prefValue);
            PlayerPrefs.SetInt("Level_" + missionIndex + "_7", prefValue);
            PlayerPrefs.SetInt("Level_" + missionIndex + "_8", prefValue);
            // After the loop missionIndex is left at 8.
            missionIndex++;
        }
    }

    public virtual void Main()
    {
    }
}
